/*
 * One logging sink, taking a severity level and the message text.
 */
namespace UniLightHub.Common
{
    public interface ILogger
    {
        void Log(LogLevel level, string message);
    }
}
