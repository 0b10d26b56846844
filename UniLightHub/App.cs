using Xamarin.Forms;

namespace UniLightHub
{
    public class App : Application
    {
        public App()
        {
            this.MainPage = new ContentPage();
        }
    }
}
