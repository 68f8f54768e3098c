/*
 * Reads the terminal's settings on the first access to Configuration and keeps that object for
 * every later call, so changes to the file are not picked up while the program runs. Missing keys
 * fall back to null, false or a fixed default.
 */
using System;
using System.Configuration;
using System.Globalization;

namespace CYBEREL.WMS.Database.Client
{
    /// <summary>
    /// The terminal's settings, read once from the program's .exe.config (appSettings and the
    /// connection string "WMS").
    /// </summary>
    public static class ConfigHelper
    {
        private static TerminalConfiguration _configuration;

        public static TerminalConfiguration Configuration
        {
            get
            {
                // Only the first access reads the file.
                if (_configuration == null)
                    _configuration = Load();
                return _configuration;
            }
        }

        private static TerminalConfiguration Load()
        {
            // This opens the .config that belongs to this assembly's file, which need not be the
            // started program's file.
            System.Configuration.Configuration file = ConfigurationManager.OpenExeConfiguration(typeof(ConfigHelper).Assembly.Location);
            KeyValueConfigurationCollection settings = file.AppSettings.Settings;
            // A missing key gives null. The "true" checks below therefore give false both for a
            // missing key and for any other spelling, such as "True", because string equality is
            // case-sensitive.
            Func<string, string> get = key => settings[key] == null ? null : settings[key].Value;
            TerminalConfiguration c = new TerminalConfiguration();
            // The indexer returns null when there is no "WMS" entry, so a missing entry throws
            // here.
            c.ConnectionString = file.ConnectionStrings.ConnectionStrings["WMS"].ConnectionString;
            c.Terminal = get("Terminal");
            // A missing or empty value gives null. Text that is not a number throws, and the
            // number is parsed with the current culture.
            c.Store = string.IsNullOrEmpty(get("Store")) ? (int?)null : int.Parse(get("Store"));
            c.AmountLockOn = get("AmountLockOn") == "true";
            c.WinCEEmbedded = get("WinCEEmbedded") == "true";
            // Only the first character is used, so "|;" gives '|'.
            c.CodeAmountSeparator = string.IsNullOrEmpty(get("CodeAmountSeparator")) ? ';' : get("CodeAmountSeparator")[0];
            // The invariant culture means "2.5" always uses a decimal point. Without the key, the
            // limit is 1000000.
            c.MaxAmountTreshold = decimal.Parse(get("MaxAmountTreshold") ?? "1000000", CultureInfo.InvariantCulture);
            c.AutoFillPickupDestLocation = get("AutoFillPickupDestLocation") == "true";
            c.ReportName = get("ReportName");
            c.PritnerName = get("PritnerName");
            return c;
        }
    }

    public class TerminalConfiguration
    {
        public string ConnectionString { get; set; }
        public string Terminal { get; set; }
        public int? Store { get; set; }
        public bool AmountLockOn { get; set; }
        public bool WinCEEmbedded { get; set; }
        public char CodeAmountSeparator { get; set; }
        public decimal MaxAmountTreshold { get; set; }
        public bool AutoFillPickupDestLocation { get; set; }
        public string ReportName { get; set; }
        public string PritnerName { get; set; }
    }
}
