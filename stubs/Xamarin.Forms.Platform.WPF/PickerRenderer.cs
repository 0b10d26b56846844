// Stand-in for the platform's PickerRenderer: its control is a ComboBox, made when an element is
// set.
using System.Windows.Controls;

namespace Xamarin.Forms.Platform.WPF
{
    public class PickerRenderer
    {
        public ComboBox Control { get; private set; }

        protected virtual void OnElementChanged(ElementChangedEventArgs<Picker> e)
        {
            if (e.NewElement != null && this.Control == null)
            {
                this.Control = new ComboBox();
            }
        }
    }
}
