// Stand-in for the platform's PickerRenderer, whose control is a ComboBox. It renders nothing.
using System.Windows.Controls;

namespace Xamarin.Forms.Platform.WPF
{
    public class PickerRenderer
    {
        public ComboBox Control { get; } = new ComboBox();

        protected virtual void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
        }
    }
}
