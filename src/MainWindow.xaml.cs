/*
 * Hosts the Xamarin.Forms app inside a WPF window. Forms.Init must run before LoadApplication
 * creates the shared App. On close, it cancels the shared CancellationTokenSource from
 * DependencyResolver so that background work tied to that token stops.
 */
using System.ComponentModel;
using System.Threading;

using UniLightHub.Common;

using Xamarin.Forms.Platform.WPF;

namespace UniLightHub.WPF
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : FormsApplicationPage
    {
        #region Constructor (+ Init)

        public MainWindow()
        {
            this.InitializeComponent();
            
            Xamarin.Forms.Forms.Init();

            this.LoadApplication(new UniLightHub.App());
        }

        #endregion

        #region Overrides

        protected override void OnClosing(CancelEventArgs e)
        {
            // The token source is resolved from the container, so whatever registered it there
            // owns it. Cancelling here signals every operation that observes its token.
            DependencyResolver.Resolve<CancellationTokenSource>().Cancel();
            base.OnClosing(e);
        }

        #endregion
    }
}
