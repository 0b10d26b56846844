// Stand-in for Xamarin.Forms.Platform.WPF's Forms: it sets up the Xamarin.Forms core only, so
// that an Application and its pages can be built. It touches no WPF type.
using Xamarin.Forms.Internals;
using Xamarin.Forms.Platform.WPF;

namespace Xamarin.Forms
{
    public static class Forms
    {
        public static void Init()
        {
            Device.PlatformServices = new PlatformServices();
            DependencyService.Register<ISystemResourcesProvider, SystemResourcesProvider>();
        }
    }
}
