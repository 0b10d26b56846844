using System.Reflection;

using UniLightHub.Service;

namespace UniLightHub.WPF.Platform
{
    public class AssemblyVersionProvider : IVersionProvider
    {
        #region IVersionProvider interface

        public string GetVersion()
        {
            // GetEntryAssembly can be null when the code is hosted by something other than a
            // managed executable, so the executing assembly is used as a fallback.
            var asm = Assembly.GetEntryAssembly() ?? Assembly.GetExecutingAssembly();
            return asm.GetName().Version.ToString();
        }

        #endregion
    }
}
