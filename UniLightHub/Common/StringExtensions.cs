using System;
using System.Resources;

namespace UniLightHub.Common
{
    public static class StringExtensions
    {
        private static readonly ResourceManager _resources = new ResourceManager("UniLightHub.Resources.AppResources", typeof(StringExtensions).Assembly);

        /// <summary>
        /// The text of a resource key in the current UI culture, formatted with the arguments.
        /// </summary>
        public static string Format(this string key, params object[] args)
        {
            return string.Format(_resources.GetString(key), args);
        }

        /// <summary>
        /// True when the first version is higher than the second.
        /// </summary>
        public static bool IsVersionGreater(this string version, string other)
        {
            return Version.Parse(version) > Version.Parse(other);
        }
    }
}
