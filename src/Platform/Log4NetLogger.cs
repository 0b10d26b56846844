/*
 * Passes the hub's log calls on to log4net through one logger named "UniLight", which is looked up
 * on each call. Only the four mapped levels are logged.
 */
using log4net;

namespace UniLightHub.WPF.Platform
{
    using Common;

    /// <summary>
    /// Implementation für Logger.
    /// </summary>
    public class Log4NetLogger : ILogger
    {
        public void Log(LogLevel level, string message)
        {
            var logger = LogManager.GetLogger("UniLight");
            // The switch has no default branch, so any other LogLevel value is dropped without
            // output.
            switch (level)
            {
                case LogLevel.Debug: logger.Debug(message); break;
                case LogLevel.Information: logger.Info(message); break;
                case LogLevel.Warning: logger.Warn(message); break;
                case LogLevel.Error: logger.Error(message); break;
            }
        }
    }
}
