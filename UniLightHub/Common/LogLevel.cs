/*
 * Severity levels passed to ILogger.Log, listed from Debug up to Error.
 */
namespace UniLightHub.Common
{
    public enum LogLevel
    {
        Debug,
        Information,
        Warning,
        Error
    }
}
