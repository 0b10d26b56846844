using System.Windows;

using UniLightHub.WPF.Config;

namespace UniLightHub.WPF
{
    public partial class App : Application
    {
        protected override void OnStartup(StartupEventArgs e)
        {
            base.OnStartup(e);
            // On --help or an unknown option the help is written and no window opens.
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
