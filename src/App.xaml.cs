/*
 * Runs the shared start-up with the command-line arguments, then shows the main window, or shuts
 * the application down when start-up returns false.
 */
using System.Windows;

using UniLightHub.WPF.Config;

namespace UniLightHub.WPF
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            if (AppStartup.Run(e.Args))
            {
                new MainWindow().Show();
            }
            else
            {
                this.Shutdown();
            }
        }
    }
}
