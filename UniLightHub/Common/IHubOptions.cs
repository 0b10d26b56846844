namespace UniLightHub.Common
{
    /// <summary>
    /// The command-line options, as the start registers them. Unset ones are null, or false.
    /// </summary>
    public interface IHubOptions
    {
        string AuthToken { get; }
        string DeviceProfilePath { get; }
        string Language { get; }
        string ServerUrl { get; }
        bool BaudCheck { get; }
    }
}
