namespace Belderen.Common
{
    using System.Globalization;
    using Microsoft.Win32;

    /// <summary>
    /// The one language setting of every Belderen part. Each part's Config (or TwainConfig)
    /// derives from this class, so a language chosen in any Settings dialog applies to all forms.
    /// The choice is kept per user in HKCU\SOFTWARE\LorsaRix-IT\Belderen\Globalization.
    /// </summary>
    public class GeneralSettings
    {
        public class Globalization
        {
            private const string KeyName = @"SOFTWARE\LorsaRix-IT\Belderen\Globalization";
            private const string DefaultName = "en-US";

            public static CultureInfo Culture { get { return new CultureInfo(CultureName); } }

            public static CultureInfo UICulture { get { return new CultureInfo(UICultureName); } }

            public static string CultureName
            {
                get { return Read("CultureName"); }
                set { Write("CultureName", value); }
            }

            public static string UICultureName
            {
                get { return Read("UICultureName"); }
                set { Write("UICultureName", value); }
            }

            private static string Read(string name)
            {
                using (RegistryKey key = Registry.CurrentUser.OpenSubKey(KeyName))
                {
                    string value = key == null ? null : key.GetValue(name) as string;
                    return string.IsNullOrEmpty(value) ? DefaultName : value;
                }
            }

            private static void Write(string name, string value)
            {
                using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
                    key.SetValue(name, new CultureInfo(value).Name);
            }
        }
    }
}
