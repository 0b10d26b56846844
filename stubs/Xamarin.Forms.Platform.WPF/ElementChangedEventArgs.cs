// Stand-in for the platform's ElementChangedEventArgs.
using System;

namespace Xamarin.Forms.Platform.WPF
{
    public class ElementChangedEventArgs<TElement> : EventArgs
    {
    }
}
