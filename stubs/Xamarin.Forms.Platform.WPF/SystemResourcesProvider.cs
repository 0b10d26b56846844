// Stand-in: the platform's system resources are an empty dictionary.
using Xamarin.Forms.Internals;

namespace Xamarin.Forms.Platform.WPF
{
    public class SystemResourcesProvider : ISystemResourcesProvider
    {
        public IResourceDictionary GetSystemResources()
        {
            return new ResourceDictionary();
        }
    }
}
