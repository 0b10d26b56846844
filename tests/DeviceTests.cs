/*
 * Drives the hub page and the serial device end to end: StartPage runs the real start-up and
 * builds App, then the tests select pickers, send text and read what arrives at the far end of the
 * line. Forms.Init sets platform services that run main-thread work inline, so the page's labels
 * have changed before the asserts.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;

using UniLightHub.Common;
using UniLightHub.Device;
using UniLightHub.WPF.Config;

using Xamarin.Forms;

using Xunit;

namespace UniLightHub.Tests
{
    // Needs the stand-in line of stubs/serial: /dev/ttyUSB42, with its far end at /tmp/peer.
    public class DeviceTests
    {
        [Fact]
        public async Task ChosenPortAndProfileConnectAndTextReachesTheLine()
        {
            var profile = Path.GetTempFileName();
            File.WriteAllText(profile, "{\"Name\": \"Line B\", \"BaudRate\": 9600}");
            // "-p" adds the profile from the temp file and "-b" adds the baud picker, giving three
            // pickers in layout order: ports, profiles, baud rates.
            var views = StartPage("-p", profile, "-b");
            var pickers = views.OfType<Picker>().ToList();

            // Choosing the port connects with the default profile at 19200; profile index 1 then
            // reconnects at 9600, and the baud picker changes the open line back to 19200.
            pickers[0].SelectedItem = "/dev/ttyUSB42";
            pickers[1].SelectedIndex = 1;
            pickers[2].SelectedItem = 19200;
            var entry = views.OfType<Entry>().Single();
            entry.Text = "hello";
            // Raises Completed, which writes "hello" as ASCII to the open line.
            entry.SendCompleted();

            Assert.Equal("Line B", pickers[1].Items[1]);
            // The last view is the message label, which holds the connect message.
            Assert.Equal("txt_connected".Format("/dev/ttyUSB42"), ((Label)views.Last()).Text);
            Assert.Equal("hello", await ReadPeer(5));
            DependencyResolver.Resolve<IDeviceInterface>().Close();
        }

        [Fact]
        public void NoBaudRatePickerWithoutBaudCheck()
        {
            // Without -b only the port and profile pickers exist.
            Assert.Equal(2, StartPage().OfType<Picker>().Count());
        }

        [Fact]
        public async Task OneCallbackAtATimeAndNothingWrittenWhileClosed()
        {
            AppStartup.Run(new string[0]);
            var device = DependencyResolver.Resolve<IDeviceInterface>();
            Action<byte[], int, int> callback = (buffer, offset, count) => { };

            device.ConnectTo("/dev/ttyUSB42");
            device.SetDataCallback(callback);
            // A second callback while one is set throws; after Close a callback can be set again.
            Assert.Throws<InvalidOperationException>(() => device.SetDataCallback(callback));
            device.Close();
            device.SetDataCallback(callback);
            // Written while closed, 'a' never reaches the far end, so only "b" is read.
            device.Write(new[] { (byte)'a' }, 0, 1);
            device.Open();
            device.Write(new[] { (byte)'b' }, 0, 1);

            Assert.Equal("b", await ReadPeer(1));
            device.Close();
        }

        private static IList<View> StartPage(params string[] args)
        {
            AppStartup.Run(args);
            Forms.Init();
            return ((StackLayout)((ContentPage)new App().MainPage).Content).Children;
        }

        private static async Task<string> ReadPeer(int count)
        {
            using (var peer = new FileStream("/tmp/peer", FileMode.Open, FileAccess.Read))
            {
                var buffer = new byte[count];
                var read = peer.ReadAsync(buffer, 0, count);
                // Fails when the read does not finish within five seconds.
                Assert.Same(read, await Task.WhenAny(read, Task.Delay(5000)));
                return Encoding.ASCII.GetString(buffer, 0, await read);
            }
        }
    }
}
