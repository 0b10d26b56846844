using System.Threading.Tasks;

namespace UniLightHub.Service
{
    /// <summary>
    /// Opens a URL; the page uses it to show the hub server address.
    /// </summary>
    public interface ILauncherService
    {
        Task OpenAsync(string url);
    }
}
