/*
 * Replaces the renderer for every Xamarin.Forms Picker on WPF. After the base renderer builds the
 * native control, editing is turned off so users can only choose from the listed items.
 */
using Xamarin.Forms;
using Xamarin.Forms.Platform.WPF;

[assembly: ExportRenderer(typeof(Picker), typeof(UniLightHub.WPF.Platform.CustomPickerRenderer))]

namespace UniLightHub.WPF.Platform
{
    public class CustomPickerRenderer : PickerRenderer
    {
        protected override void OnElementChanged(Xamarin.Forms.Platform.WPF.ElementChangedEventArgs<Picker> e)
        {
            base.OnElementChanged(e);
            this.Control.IsEditable = false;
        }
    }
}
