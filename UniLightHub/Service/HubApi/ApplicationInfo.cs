/*
 * The JSON body of the server's application info, naming its latest version.
 */
namespace UniLightHub.Service.HubApi
{
    public class ApplicationInfo
    {
        public string LatestVersion { get; set; }
    }
}
