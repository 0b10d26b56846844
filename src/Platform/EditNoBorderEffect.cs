using System.Windows;
using System.Windows.Controls;

using Xamarin.Forms.Platform.WPF;

namespace UniLightHub.WPF.Platform
{
    public class EditNoBorderEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
            // Only FormsTextBox controls lose their border, and OnDetached does not restore it.
            if (this.Control is FormsTextBox tb)
            {
                tb.BorderThickness = new Thickness(0);
            }
        }
        protected override void OnDetached()
        {
        }
    }
}
