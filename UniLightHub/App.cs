/*
 * Builds the hub page, registers it as the notification service and shows it as the main page.
 */
using UniLightHub.Common;
using UniLightHub.Service;

using Xamarin.Forms;

namespace UniLightHub
{
    public class App : Application
    {
        public App()
        {
            var page = new HubPage();
            DependencyResolver.Register<INotificationService>(page);
            this.MainPage = page;
        }
    }
}
