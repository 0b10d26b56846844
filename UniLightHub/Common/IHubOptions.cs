/*
 * Read-only start-up settings, read by the hub page and the server client.
 */
namespace UniLightHub.Common
{
    public interface IHubOptions
    {
        string AuthToken { get; }
        string DeviceProfilePath { get; }
        string Language { get; }
        string ServerUrl { get; }
        bool BaudCheck { get; }
    }
}
