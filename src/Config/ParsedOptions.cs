/*
 * Holds the command-line options that the CommandLine parser binds into IHubOptions. Every option
 * is optional, so any string option that is not given stays null and BaudCheck stays false. The
 * url and baudCheck switches are Hidden, so they work but do not appear in the generated help
 * text.
 */
using CommandLine;

using UniLightHub.Common;

namespace UniLightHub.WPF.Config
{
    public class ParsedOptions : IHubOptions
    {
        [Option('t', "token", Required = false, HelpText = "Specify server Auth-Token.")]
        public string AuthToken { get; set; }

        [Option('p', "profile", Required = false, HelpText = "Specify additional Device Profile filepath.")]
        public string DeviceProfilePath { get; set; }

        [Option('l', "language", Required = false, HelpText = "Set application language.")]
        public string Language { get; set; }

        [Option('u', "url", Required = false, Hidden = true, HelpText = "Set the uniLight server url.")]
        public string ServerUrl { get; set; }

        [Option('b', "baudCheck", Required = false, Hidden = true, HelpText = "Enable Baud-Checking.")]
        public bool BaudCheck { get; set; }
    }
}
