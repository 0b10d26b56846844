/*
 * The hub's single screen picks a serial port and a device profile, reconnects on each change of
 * either, sends typed text as ASCII and appends received ASCII to a label. It also shows the app
 * version and, once the update service reports a newer one, a download button whose enabled state
 * follows that service. Its services come from DependencyResolver in field initializers and the
 * constructor, so they must be registered before the page is built. As the notification service,
 * it shows posted messages in the bottom label on the main thread.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

using Newtonsoft.Json;

using UniLightHub.Common;
using UniLightHub.Device;
using UniLightHub.Service;

using Xamarin.Forms;

namespace UniLightHub
{
    public class HubPage : ContentPage, INotificationService
    {
        private readonly IDeviceInterface _device = DependencyResolver.Resolve<IDeviceInterface>();
        private readonly Picker _ports = new Picker { Title = "txt_port".Format() };
        private readonly Picker _profiles = new Picker { Title = "txt_profile".Format(), ItemDisplayBinding = new Binding("Name") };
        private readonly Label _received = new Label();
        private readonly Label _message = new Label();

        public HubPage()
        {
            var options = DependencyResolver.Resolve<IHubOptions>();
            var version = DependencyResolver.Resolve<IVersionProvider>().GetVersion();
            var versions = DependencyResolver.Resolve<INewVersionHandlerService>();
            var download = new Button { IsVisible = false };
            // Re-reads CanShowNewVersionInfo on each change so the button's enabled state follows
            // the service; the change may be signalled from another thread, hence OnMainThread.
            versions.RegisterCanShowNewVersionInfoChanged(() => OnMainThread(() => download.IsEnabled = versions.CanShowNewVersionInfo()));
            // The button stays hidden until this callback runs with a version to offer.
            versions.GetLatestVersion(version, latest => OnMainThread(() =>
            {
                download.Text = "txt_download_new_version".Format(latest);
                download.IsEnabled = versions.CanShowNewVersionInfo();
                download.IsVisible = true;
                download.Clicked += (sender, e) => versions.HandleNewVersionAction(latest);
            }));

            // The built-in profile at 19200 baud is always first, so index 0 exists even when the
            // file is missing or unreadable.
            var profiles = new List<DeviceProfile> { new DeviceProfile { Name = "txt_default_profile".Format(), BaudRate = 19200 } };
            try
            {
                if (options.DeviceProfilePath != null)
                {
                    profiles.Add(JsonConvert.DeserializeObject<DeviceProfile>(File.ReadAllText(options.DeviceProfilePath)));
                }
            }
            catch (Exception ex)
            {
                // A missing or unreadable file or bad JSON only costs the extra profile; the page
                // goes on with the default.
                LoggerExtensions.Get().Log(LogLevel.Warning, "Device profile left out: " + ex.Message);
            }
            this._profiles.ItemsSource = profiles;
            // Selected before the handler is attached, so picking the default does not call
            // Connect.
            this._profiles.SelectedIndex = 0;
            this._profiles.SelectedIndexChanged += (sender, e) => this.Connect();
            // The device interface answers with a completed task.
            this._ports.ItemsSource = this._device.GetAvailablePorts().Result;
            // Either picker change reconnects; Connect does nothing until a port is chosen.
            this._ports.SelectedIndexChanged += (sender, e) => this.Connect();

            var send = new Entry { Placeholder = "txt_send".Format(), Effects = { Effect.Resolve("UniLightHub.EditNoBorderEffect") } };
            send.Completed += (sender, e) =>
            {
                // An empty entry sends zero bytes; characters outside ASCII go out as '?'.
                var bytes = Encoding.ASCII.GetBytes(send.Text ?? "");
                this._device.SetBusy(true);
                this._device.Write(bytes, 0, bytes.Length);
                this._device.SetBusy(false);
                send.Text = "";
            };
            var server = new Button { Text = "txt_open_server".Format() };
            // Both services are resolved on each click, so later registrations take effect.
            server.Clicked += (sender, e) => DependencyResolver.Resolve<ILauncherService>().OpenAsync(DependencyResolver.Resolve<HubApiService>().ServerUrl);
            var layout = new StackLayout
            {
                Children = { new Label { Text = "txt_version".Format(version) }, download, this._ports, this._profiles, send, this._received, server, this._message }
            };
            if (options.BaudCheck)
            {
                var baudRates = new Picker { Title = "txt_baud_rate".Format(), ItemsSource = new[] { 9600, 19200, 38400, 57600, 115200 } };
                baudRates.SelectedIndexChanged += (sender, e) =>
                {
                    // Applies only to an open line; a rate chosen while closed is not kept, since
                    // Connect opens with the profile's rate.
                    if (this._device.IsOpened)
                    {
                        this._device.ChangeBaudRate((int)baudRates.SelectedItem);
                    }
                };
                // Index 4 follows the version label, download button, port picker and profile
                // picker, so the baud picker sits just before the entry.
                layout.Children.Insert(4, baudRates);
            }
            this.Content = layout;
        }

        public void PostUserMessage(string message)
        {
            OnMainThread(() => this._message.Text = message);
        }

        private static void OnMainThread(Action action)
        {
            Xamarin.Forms.Device.BeginInvokeOnMainThread(action);
        }

        private void Connect()
        {
            // SelectedItem is null until a port is chosen, so a profile change alone does not
            // connect.
            if (this._ports.SelectedItem is string port)
            {
                this._device.ConnectTo(port, ((DeviceProfile)this._profiles.SelectedItem).BaudRate);
                // The device interface reuses its buffer: the bytes are copied here.
                this._device.SetDataCallback((buffer, offset, count) =>
                {
                    var text = Encoding.ASCII.GetString(buffer, offset, count);
                    OnMainThread(() => this._received.Text += text);
                });
                this._device.Open();
                // The result is read from IsOpened after Open, so a port that failed to open is
                // reported as not connected.
                this.PostUserMessage(this._device.IsOpened ? "txt_connected".Format(port) : "txt_not_connected".Format());
            }
        }
    }
}
