/*
 * Shortcuts that log at Information level through the ILogger in DependencyResolver; Get throws
 * until a logger is registered.
 */
namespace UniLightHub.Common
{
    public static class LoggerExtensions
    {
        public static ILogger Get()
        {
            return DependencyResolver.Resolve<ILogger>();
        }

        public static void Info(this ILogger logger, string message)
        {
            logger.Log(LogLevel.Information, message);
        }

        public static void Info(this string message)
        {
            Get().Info(message);
        }
    }
}
