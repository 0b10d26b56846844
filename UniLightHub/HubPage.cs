using UniLightHub.Common;
using UniLightHub.Service;

using Xamarin.Forms;

namespace UniLightHub
{
    /// <summary>
    /// The hub's page. It shows the messages posted to the user.
    /// </summary>
    public class HubPage : ContentPage, INotificationService
    {
        private readonly Label _message = new Label();
        private readonly Button _download = new Button { IsVisible = false };
        private string _latestVersion;

        public HubPage()
        {
            var version = DependencyResolver.Resolve<IVersionProvider>().GetVersion();
            var versions = DependencyResolver.Resolve<INewVersionHandlerService>();
            versions.RegisterCanShowNewVersionInfoChanged(() => Xamarin.Forms.Device.BeginInvokeOnMainThread(() => this._download.IsEnabled = versions.CanShowNewVersionInfo()));
            versions.GetLatestVersion(version, latest => Xamarin.Forms.Device.BeginInvokeOnMainThread(() =>
            {
                this._latestVersion = latest;
                this._download.Text = "txt_download_new_version".Format(latest);
                this._download.IsEnabled = versions.CanShowNewVersionInfo();
                this._download.IsVisible = true;
            }));
            this._download.Clicked += (sender, e) => versions.HandleNewVersionAction(this._latestVersion);

            this.Content = new StackLayout
            {
                Children = { new Label { Text = "txt_version".Format(version) }, this._download, this._message }
            };
        }

        public void PostUserMessage(string message)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(() => this._message.Text = message);
        }
    }
}
