// Stand-in for the platform's FormsTextBox, the TextBox of an Entry.
using System.Windows.Controls;

namespace Xamarin.Forms.Platform.WPF
{
    public class FormsTextBox : TextBox
    {
    }
}
