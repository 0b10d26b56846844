using System.IO;

using UniLightHub.Common;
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
            Assert.True(AppStartup.Run(new[] { token, "secret", profile, "line.json", language, "en", url, "http://localhost:1/", baudCheck }));

            var options = DependencyResolver.Resolve<IHubOptions>();
            Assert.Equal("secret", options.AuthToken);
            Assert.Equal("line.json", options.DeviceProfilePath);
            Assert.Equal("en", options.Language);
            Assert.Equal("http://localhost:1/", options.ServerUrl);
            Assert.True(options.BaudCheck);
        }

        [Fact]
        public void UnknownOptionDoesNotStart()
        {
            Assert.False(AppStartup.Run(new[] { "--colour" }));
        }

        [Fact]
        public void GermanTextsWithLanguageDe()
        {
            AppStartup.Run(new[] { "-l", "de" });

            Assert.Equal("Senden", "txt_send".Format());
        }

        [Fact]
        public void InfoReachesTheLogFile()
        {
            AppStartup.Run(new string[0]);

            "a message for the log".Info();

            using (var reader = new StreamReader(new FileStream("UniLightHub.log", FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                Assert.Contains("INFO  a message for the log", reader.ReadToEnd());
            }
        }
    }
}
