/*
 * Keeps whether the dark colour theme is on as a per-user setting. It is read and written through
 * the one synchronized Default instance, and it reads as true until a value is saved.
 */
namespace AIS220_Device_Monitor.Properties
{
    /// <summary>
    /// User settings kept between runs: the selected colour theme.
    /// </summary>
    internal sealed class Settings : System.Configuration.ApplicationSettingsBase
    {
        private static Settings defaultInstance = (Settings)Synchronized(new Settings());

        public static Settings Default
        {
            get { return defaultInstance; }
        }

        [System.Configuration.UserScopedSetting()]
        [System.Configuration.DefaultSettingValue("True")]
        public bool IsDarkTheme
        {
            get { return (bool)this["IsDarkTheme"]; }
            set { this["IsDarkTheme"] = value; }
        }
    }
}
