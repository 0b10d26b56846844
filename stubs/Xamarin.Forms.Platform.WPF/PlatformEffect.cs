// Stand-in for the platform's PlatformEffect, over WPF elements.
using System.Windows;

namespace Xamarin.Forms.Platform.WPF
{
    public abstract class PlatformEffect : PlatformEffect<FrameworkElement, FrameworkElement>
    {
    }
}
