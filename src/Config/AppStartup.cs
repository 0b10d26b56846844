/*
 * Parses the command line, sets the UI culture, configures log4net and registers every service the
 * page and clients resolve. Each run replaces the earlier registrations, so a second run with
 * other arguments swaps options, logger, device and clients.
 */
using System.Globalization;
using System.Threading;

using CommandLine;

using log4net.Config;

using UniLightHub.Common;
using UniLightHub.Device;
using UniLightHub.Service;
using UniLightHub.WPF.DeviceInterface;
using UniLightHub.WPF.Platform;

namespace UniLightHub.WPF.Config
{
    // The part of the start that needs no WPF type: options, culture, logging and services.
    public static class AppStartup
    {
        // False, with the help written, on --help or arguments that do not parse.
        public static bool Run(string[] args)
        {
            if (!(Parser.Default.ParseArguments<ParsedOptions>(args) is Parsed<ParsedOptions> parsed))
            {
                return false;
            }
            var options = parsed.Value;
            if (options.Language != null)
            {
                // Sets both the current thread and the default for new threads, so resource
                // lookups on worker threads get the chosen language too; an unknown culture name
                // throws.
                CultureInfo.DefaultThreadCurrentUICulture = Thread.CurrentThread.CurrentUICulture = new CultureInfo(options.Language);
            }
            XmlConfigurator.Configure();

            // Options come first: HubApiService reads URL and token from them in its constructor
            // below.
            DependencyResolver.Register<IHubOptions>(options);
            DependencyResolver.Register<ILogger>(new Log4NetLogger());
            DependencyResolver.Register<IDeviceInterface>(new SerialPortDeviceInterface());
            DependencyResolver.Register<INewVersionHandlerService>(new AppVersionDownloader());
            DependencyResolver.Register<IVersionProvider>(new AssemblyVersionProvider());
            DependencyResolver.Register<ILauncherService>(new LauncherService());
            DependencyResolver.Register(new CancellationTokenSource());
            // Built here, so it keeps the URL and token of this run's options even if options are
            // later replaced without a new run.
            DependencyResolver.Register(new HubApiService());
            return true;
        }
    }
}
