using System;
using System.Diagnostics;
using System.IO;
using System.Threading.Tasks;

using UniLightHub.Common;
using UniLightHub.Service;
using UniLightHub.WPF.Config;

using Xunit;

namespace UniLightHub.Tests
{
    /// <summary>
    /// The stand-in server over a folder of two made-up installers, on a free port.
    /// </summary>
    public sealed class HubServer : IDisposable
    {
        public readonly string Folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
        public readonly string Url;
        private readonly Process _process;

        public HubServer()
        {
            Directory.CreateDirectory(this.Folder);
            File.WriteAllBytes(Path.Combine(this.Folder, "UniLightDesk_1.1.0.msi"), new byte[] { 1 });
            File.WriteAllBytes(Path.Combine(this.Folder, "UniLightDesk_1.10.0.msi"), new byte[] { 1, 10 });
            this._process = Process.Start(new ProcessStartInfo("python3", $"../../../../stubs/hub_server.py --port 0 --dir {this.Folder} --token secret") { UseShellExecute = false, RedirectStandardOutput = true });
            this.Url = $"http://127.0.0.1:{this._process.StandardOutput.ReadLine()}/";
        }

        public void Dispose()
        {
            this._process.Kill();
            Directory.Delete(this.Folder, true);
        }
    }

    public class HubServerTests : IClassFixture<HubServer>
    {
        private readonly HubServer _server;

        public HubServerTests(HubServer server)
        {
            this._server = server;
        }

        [Fact]
        public async Task NewerVersionIsReportedAndTheNewestIsNot()
        {
            AppStartup.Run(new[] { "-u", this._server.Url, "-t", "secret" });
            var versions = DependencyResolver.Resolve<INewVersionHandlerService>();
            var newer = new TaskCompletionSource<string>();
            var same = new TaskCompletionSource<string>();

            versions.GetLatestVersion("1.2.0.0", v => newer.SetResult(v));
            versions.GetLatestVersion("1.10.0.0", v => same.SetResult(v));

            Assert.Same(newer.Task, await Task.WhenAny(newer.Task, Task.Delay(5000)));
            Assert.Equal("1.10.0", await newer.Task);
            await Task.Delay(1000);
            Assert.False(same.Task.IsCompleted);
        }

        [Fact]
        public async Task DownloadGivesTheInstallerAndNothingWithAWrongToken()
        {
            AppStartup.Run(new[] { "-u", this._server.Url, "-t", "secret" });
            Assert.Equal(new byte[] { 1, 10 }, await DependencyResolver.Resolve<HubApiService>().DownloadAppVersion("1.10.0"));

            AppStartup.Run(new[] { "-u", this._server.Url, "-t", "wrong" });
            Assert.Null(await DependencyResolver.Resolve<HubApiService>().DownloadAppVersion("1.10.0"));
        }
    }
}
