/*
 * Turns resource keys into localized, formatted text through one resource manager, and compares
 * version strings numerically.
 */
using System;
using System.Resources;

namespace UniLightHub.Common
{
    public static class StringExtensions
    {
        private static readonly ResourceManager _resources = new ResourceManager("UniLightHub.Resources.AppResources", typeof(StringExtensions).Assembly);

        // The text of a resource key in the current UI culture, formatted.
        public static string Format(this string key, params object[] args)
        {
            return string.Format(_resources.GetString(key), args);
        }

        /// <summary>
        /// Compares by numeric component, so "1.10.0" is greater than "1.2.0" though it sorts lower
        /// as text; a string that does not parse as a version throws.
        /// </summary>
        public static bool IsVersionGreater(this string version, string other)
        {
            return Version.Parse(version) > Version.Parse(other);
        }
    }
}
