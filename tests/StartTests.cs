/*
 * Checks argument parsing, culture, logging and the launcher, then runs the update check and
 * download against a local hub server process. Tests run one at a time, since each AppStartup.Run
 * replaces process-wide registrations and the UI culture.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

using UniLightHub.Common;
using UniLightHub.Service;
using UniLightHub.WPF.Config;

using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace UniLightHub.Tests
{
    public class StartTests
    {
        [Theory]
        [InlineData("-t", "-p", "-l", "-u", "-b")]
        [InlineData("--token", "--profile", "--language", "--url", "--baudCheck")]
        public void StartTakesAllFiveOptions(string token, string profile, string language, string url, string baudCheck)
        {
            // The baud-check option is a flag with no value; the other four each take the next
            // argument.
            Assert.True(AppStartup.Run(new[] { token, "secret", profile, "line.json", language, "de", url, "http://localhost:1/", baudCheck }));

            var options = DependencyResolver.Resolve<IHubOptions>();
            Assert.Equal(new object[] { "secret", "line.json", "de", "http://localhost:1/", true }, new object[] { options.AuthToken, options.DeviceProfilePath, options.Language, options.ServerUrl, options.BaudCheck });
            // The "de" culture makes resource lookups return German text.
            Assert.Equal("Senden", "txt_send".Format());
        }

        [Fact]
        public void UnknownOptionDoesNotStart()
        {
            // An unknown option fails parsing, so Run returns false.
            Assert.False(AppStartup.Run(new[] { "--colour" }));
        }

        [Fact]
        public void InfoReachesTheLogFile()
        {
            AppStartup.Run(new string[0]);

            var message = Guid.NewGuid().ToString();
            message.Info();

            // FileShare.ReadWrite lets the file be read while the logger may still have it open
            // for writing.
            using (var reader = new StreamReader(new FileStream("UniLightHub.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains("INFO  " + message, reader.ReadToEnd());
            }
        }

        [Fact]
        public async Task LauncherRefusesARelativePath()
        {
            AppStartup.Run(new string[0]);
            // A relative path is rejected with ArgumentException.
            await Assert.ThrowsAsync<ArgumentException>(() => DependencyResolver.Resolve<ILauncherService>().OpenAsync("index.html"));
        }
    }

    // Each test starts the stand-in server on a free port, over a folder of two made-up installers.
    public class HubServerTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance per test, so each test gets its own random temp folder.
        /// </summary>
        private readonly string _folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName())).FullName;
        private readonly Process _server;
        private readonly string _url;

        public HubServerTests()
        {
            File.WriteAllBytes(Path.Combine(this._folder, "UniLightDesk_1.2.0.msi"), new byte[] { 1 });
            // 1.10.0 is newer than 1.2.0 by version but sorts lower as text, so these files tell
            // numeric comparison from text comparison.
            File.WriteAllBytes(Path.Combine(this._folder, "UniLightDesk_1.10.0.msi"), new byte[] { 1, 10 });
            // Port 0 lets the system pick a free port; the server prints it as its first output
            // line, read below.
            this._server = Process.Start(new ProcessStartInfo("python3", $"../../../../stubs/hub_server.py --port 0 --dir {this._folder} --token secret") { UseShellExecute = false, RedirectStandardOutput = true });
            this._url = $"http://127.0.0.1:{this._server.StandardOutput.ReadLine()}/";
        }

        public void Dispose()
        {
            // Kills the server and deletes the folder with both installers.
            this._server.Kill();
            Directory.Delete(this._folder, true);
        }

        [Fact]
        public async Task NewerVersionIsReportedAndTheNewestIsNot()
        {
            AppStartup.Run(new[] { "-u", this._url, "-t", "secret" });
            var versions = DependencyResolver.Resolve<INewVersionHandlerService>();
            var newer = new TaskCompletionSource<string>();
            var same = new TaskCompletionSource<string>();

            versions.GetLatestVersion("1.2.0.0", newer.SetResult);
            versions.GetLatestVersion("1.10.0.0", same.SetResult);

            Assert.Same(newer.Task, await Task.WhenAny(newer.Task, Task.Delay(5000)));
            Assert.Equal("1.10.0", await newer.Task);
            await Task.Delay(1000);
            Assert.False(same.Task.IsCompleted);
        }

        [Fact]
        public async Task DownloadGivesTheInstallerAndNothingWithAWrongToken()
        {
            AppStartup.Run(new[] { "-u", this._url, "-t", "secret" });
            // With the right token the download returns the bytes written for 1.10.0.
            Assert.Equal(new byte[] { 1, 10 }, await DependencyResolver.Resolve<HubApiService>().DownloadAppVersion("1.10.0"));

            // A second run registers a new HubApiService with the wrong token; the server's
            // non-success answer makes DownloadAppVersion return null.
            AppStartup.Run(new[] { "-u", this._url, "-t", "wrong" });
            Assert.Null(await DependencyResolver.Resolve<HubApiService>().DownloadAppVersion("1.10.0"));
        }
    }
}
