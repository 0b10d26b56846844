/*
 * Lets the user save a newer installer and checks for newer versions. HandleNewVersionAction asks
 * for a target .msi path, sets the availability flag to false and starts the download. When the
 * download task ends, successfully or not, the flag goes back to true. The registered change
 * action runs after each flip so the UI can hide or show the new-version info. The flag, the
 * change action and the version check share _syncRoot.
 */
using System;
using System.IO;
using System.Threading.Tasks;

using Microsoft.Win32;

using UniLightHub.Common;
using UniLightHub.Service;

namespace UniLightHub.WPF.Platform
{
    public class AppVersionDownloader : INewVersionHandlerService
    {
        #region methods

        private bool _available = true;

        public bool CanShowNewVersionInfo()
        {
            return this._available;
        }

        public void HandleNewVersionAction(string version)
        {
            // The suggested file name is built from the version, so "2.1.0" gives
            // UniLightDesk_2.1.0.msi. AddExtension appends .msi when the user leaves it out.
            var dialog = new SaveFileDialog() { Title = "txt_download_new_version".Format(version), FileName = "UniLightDesk_" + version + ".msi", Filter = "Windows installer package (*.msi)|*.msi", DefaultExt = "msi", AddExtension = true };
            if (dialog.ShowDialog() == true)
            {
                var fileName = dialog.FileName;
                lock (_syncRoot)
                {
                    this._available = false;
                    // The continuation runs for faulted and canceled downloads too. Only a
                    // completed, non-null result is written, and the user is notified only in that
                    // case.
                    DependencyResolver.Resolve<HubApiService>().DownloadAppVersion(version).ContinueWith((task)=>
                    {
                        try
                        {
                            if (task.Status == TaskStatus.RanToCompletion
                            && task.Result != null)
                            {
                                File.WriteAllBytes(fileName, task.Result);
                                LoggerExtensions.Get().Info("Downloaded new application version to " + fileName);
                                DependencyResolver.Resolve<INotificationService>().PostUserMessage("txt_new_version_downloaded".Format(fileName));
                            }
                        }
                        finally
                        {
                            // The finally block restores availability even if writing the file
                            // throws, so the new-version info can be offered again.
                            lock (_syncRoot)
                            {
                                this._available = true;
                                this._changedAction?.Invoke();
                            }
                        }
                    });
                    // Notifies listeners about the false state that was just set. The continuation
                    // later notifies them again when the state becomes true.
                    this._changedAction?.Invoke();
                }
            }
        }

        public void RegisterCanShowNewVersionInfoChanged(Action changedAction)
        {
            this._changedAction = changedAction;
        }

        /// <summary>
        /// An async void method, so its caller cannot await it. The callback fires only when the
        /// server reports a version greater than the one passed in.
        /// </summary>
        public async void GetLatestVersion(string version, Action<string> versionCallback)
        {
            var info = await DependencyResolver.Resolve<HubApiService>().GetApplicationInfo(version);
            if (info != null)
            {
                lock (_syncRoot)
                {
                    if (info.LatestVersion.IsVersionGreater(version))
                    {
                        versionCallback(info.LatestVersion);
                    }
                }
            }
        }
        #endregion methods

        #region Private fields

        private Action _changedAction;
        private readonly object _syncRoot = new object();

        #endregion Private fields
    }
}
