// Stand-in for the platform's FormsApplicationPage: a Window that holds the loaded Application.
// It renders nothing.
using System.Windows;

namespace Xamarin.Forms.Platform.WPF
{
    public class FormsApplicationPage : Window
    {
        public void LoadApplication(Application application)
        {
            Application.Current = application;
        }
    }
}
