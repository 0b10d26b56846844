/*
 * A platform effect that removes the border from text boxes. It registers under the group
 * "UniLightHub", so shared code references it as "UniLightHub.EditNoBorderEffect". Only controls
 * rendered as FormsTextBox are changed, and the border is not restored when the effect is
 * detached.
 */
using System.Windows;

using Xamarin.Forms.Platform.WPF;

[assembly: Xamarin.Forms.ResolutionGroupName("UniLightHub")]
[assembly: Xamarin.Forms.ExportEffect(typeof(UniLightHub.WPF.Platform.EditNoBorderEffect), nameof(UniLightHub.WPF.Platform.EditNoBorderEffect))]

namespace UniLightHub.WPF.Platform
{
    public class EditNoBorderEffect : PlatformEffect
    {
        protected override void OnAttached()
        {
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
