/*
 * Update checks: GetLatestVersion reports a newer version through its callback; the registered
 * action signals that CanShowNewVersionInfo may have changed.
 */
using System;

namespace UniLightHub.Service
{
    public interface INewVersionHandlerService
    {
        bool CanShowNewVersionInfo();
        void HandleNewVersionAction(string version);
        void RegisterCanShowNewVersionInfoChanged(Action changedAction);
        void GetLatestVersion(string version, Action<string> versionCallback);
    }
}
