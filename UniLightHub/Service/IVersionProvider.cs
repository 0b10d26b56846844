/*
 * Gives the running app's version string, shown on the page and sent to the update check.
 */
namespace UniLightHub.Service
{
    public interface IVersionProvider
    {
        string GetVersion();
    }
}
