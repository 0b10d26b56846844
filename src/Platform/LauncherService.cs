/*
 * Opens an absolute URL with the shell's default handler. Malformed or relative input throws
 * synchronously, before any task is created.
 */
using System;
using System.Diagnostics;
using System.Threading.Tasks;

using UniLightHub.Service;

namespace UniLightHub.WPF.Platform
{
    public class LauncherService : ILauncherService
    {
        public Task OpenAsync(string url)
        {
            if (!Uri.IsWellFormedUriString(url, UriKind.Absolute))
            {
                throw new ArgumentException("Argument is not an URL");
            }
            return Task.Run(() =>
            {
                // UseShellExecute lets the operating system pick the program registered for the
                // URL's scheme, such as the default browser for http.
                Process.Start(new ProcessStartInfo { FileName = url, UseShellExecute = true });
            });
        }
    }
}
