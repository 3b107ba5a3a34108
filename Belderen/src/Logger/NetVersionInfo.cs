/*
 * Reads the .NET Framework setup entries under HKEY_LOCAL_MACHINE and writes them to the debug
 * log. LogInstalledNetVersions reads each static property in turn and sends one line per value to
 * Log.Debug. Each property opens one subkey of the NDP path and reads either its "Version" or its
 * "SP" value. It returns an empty string when the subkey is absent or the read fails, and closes
 * its keys in a finally block. Nothing is cached, so every property read goes to the registry
 * again.
 */
using Belderen.Logging;

using Microsoft.Win32;

using System;

namespace Belderen.Logger {
    /// <summary>
    /// Holds no instance state; all members are static and share only the RegPath constant.
    /// </summary>
    public class NetVersionInfo {
        // the listing why .NET 4.+ are under subkey \full or \client
        // https://msdn.microsoft.com/en-us/library/hh925568(v=vs.110).aspx
        private const string RegPath = "SOFTWARE\\Microsoft\\NET Framework Setup\\NDP";

        /// <summary>
        /// Log's one-time setup calls this. It does not recurse because ConfigLogger sets the
        /// configured flag before LogConfiguration runs, so these Debug calls log normally. Each
        /// line appears only if SafeLog's error-enabled check passes and log4net has debug enabled.
        /// </summary>
        public static void LogInstalledNetVersions() {
            // Any exception is discarded here, so logging the versions never makes the caller
            // fail.
            try {
                Log.Debug("Installed .net versions");
                // Each property is evaluated just before its line is written, so 14 lines follow
                // the header, one per property, with an empty value for anything not found.
                Log.Debug(String.Format(".net 2.0:           {0}", Net20Version));
                Log.Debug(String.Format(".net 2.0 SP:        {0}", Net20ServicePack));
                Log.Debug(String.Format(".net 3.0            {0}", Net30Version));
                Log.Debug(String.Format(".net 3.0 SP:        {0}", Net30ServicePack));
                Log.Debug(String.Format(".net 3.5            {0}", Net35Version));
                Log.Debug(String.Format(".net 3.5 SP:        {0}", Net35ServicePack));
                Log.Debug(String.Format(".net 4.0 full       {0}", Net40FullVersion));
                Log.Debug(String.Format(".net 4.0 full SP:   {0}", Net40FullServicePack));
                Log.Debug(String.Format(".net 4.0 client     {0}", Net40ClientVersion));
                Log.Debug(String.Format(".net 4.0 client SP: {0}", Net40ClientServicePack));
                // The 4.5 lines read the same v4 subkeys as the 4.0 lines, so where a Release
                // value exists both report the same Full version.
                Log.Debug(String.Format(".net 4.5 full       {0}", Net45FullVersion));
                Log.Debug(String.Format(".net 4.5 full SP:   {0}", Net45FullServicePack));
                Log.Debug(String.Format(".net 4.5 client     {0}", Net45ClientVersion));
                Log.Debug(String.Format(".net 4.5 client SP: {0}", Net45ClientServicePack));

            } catch {
                // no problem 
            }
        }

        /// <summary>
        /// The path here is RegPath + "\\v2.0.50727", giving "SOFTWARE\\Microsoft\\NET Framework
        /// Setup\\NDP\\v2.0.50727" under HKEY_LOCAL_MACHINE; the getters below follow the same
        /// pattern with another subkey or value name.
        /// </summary>
        public static string Net20Version {
            get {
                // Declared outside the try so the finally block can close whatever was opened,
                // even when the return expression throws.
                RegistryKey lm      = null;
                RegistryKey childKey = null;
                try {
                    lm        = Registry.LocalMachine;
                    // OpenSubKey with one argument opens read-only and returns null for a missing
                    // subkey, which the next line turns into an empty string.
                    // Registry.LocalMachine uses the default view, so a 32-bit process on 64-bit
                    // Windows reads the 32-bit view.
                    childKey = lm.OpenSubKey(RegPath + "\\v2.0.50727");
                    // If the subkey exists but lacks a "Version" value, GetValue returns null and
                    // ToString throws a NullReferenceException, which the catch turns into an
                    // empty string.
                    return (childKey == null)? string.Empty : childKey.GetValue("Version").ToString();
                } catch (Exception ex) {
                    // Log.Error writes the computer, IP, user and OS line plus the exception
                    // details, so one missing value leaves several error lines.
                    Log.Error(ex);
                    return String.Empty;
                } finally {
                    // Runs after the return value is computed, on both the normal and the
                    // exception path.
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }

        public static string Net20ServicePack {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    childKey = lm.OpenSubKey(RegPath + "\\v2.0.50727");
                    // If "SP" is stored as a DWORD, GetValue returns a boxed int, so a value of 2
                    // becomes the string "2".
                    return (childKey == null) ? string.Empty : childKey.GetValue("SP").ToString();
                } catch (Exception ex) {
                    Log.Error(ex);
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }

        public static string Net30Version {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    // Same pattern as Net20Version, with the v3.0 subkey.
                    childKey = lm.OpenSubKey(RegPath + "\\v3.0");
                    return (childKey == null) ? string.Empty : childKey.GetValue("Version").ToString();
                } catch (Exception ex) {
                    Log.Error(ex);
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }

        public static string Net30ServicePack {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    childKey = lm.OpenSubKey(RegPath + "\\v3.0");
                    return (childKey == null) ? string.Empty : childKey.GetValue("SP").ToString();
                } catch (Exception ex) {
                    Log.Error(ex);
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }
        public static string Net35Version {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    // Same pattern again, with the v3.5 subkey.
                    childKey = lm.OpenSubKey(RegPath + "\\v3.5");
                    return (childKey == null) ? string.Empty : childKey.GetValue("Version").ToString();
                } catch (Exception ex) {
                    Log.Error(ex);
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }

        public static string Net35ServicePack {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    childKey = lm.OpenSubKey(RegPath + "\\v3.5");
                    return (childKey == null) ? string.Empty : childKey.GetValue("SP").ToString();
                } catch (Exception ex) {
                    Log.Error(ex);
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }
        public static string Net40FullVersion {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    // Version 4 keeps separate Full and Client subkeys under v4; the 4.5 getters
                    // read these same two subkeys.
                    childKey = lm.OpenSubKey(RegPath + "\\v4\\Full");
                    return (childKey == null) ? string.Empty : childKey.GetValue("Version").ToString();
                } catch (Exception ex) {
                    Log.Error(ex);
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }

        public static string Net40FullServicePack {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    childKey = lm.OpenSubKey(RegPath + "\\v4\\Full");
                    return (childKey == null) ? string.Empty : childKey.GetValue("SP").ToString();
                } catch (Exception) {
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }

        public static string Net40ClientVersion {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    childKey = lm.OpenSubKey(RegPath + "\\v4\\Client");
                    return (childKey == null) ? string.Empty : childKey.GetValue("Version").ToString();
                } catch (Exception ex) {
                    Log.Error(ex);
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }

        public static string Net40ClientServicePack {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    childKey = lm.OpenSubKey(RegPath + "\\v4\\Client");
                    return (childKey == null) ? string.Empty : childKey.GetValue("SP").ToString();
                } catch (Exception) {
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }
        /// <summary>
        /// Reads the same key and value as Net40FullVersion; 4.5 and later update that key in place
        /// and add the "Release" value, so without it the result is an empty string.
        /// </summary>
        public static string Net45FullVersion {
            // The "Release" check runs first; when that value is null the "Version" value is never
            // read, so that case raises no exception and writes no error.
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    childKey = lm.OpenSubKey(RegPath + "\\v4\\Full");
                    return (childKey == null || childKey.GetValue("Release") == null) ? string.Empty : childKey.GetValue("Version").ToString();
                } catch (Exception ex) {
                    Log.Error(ex);
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }

        public static string Net45FullServicePack {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    childKey = lm.OpenSubKey(RegPath + "\\v4\\Full");
                    // Reads the same subkey and value as Net40FullServicePack, so both return the
                    // same string.
                    return (childKey == null) ? string.Empty : childKey.GetValue("SP").ToString();
                } catch (Exception) {
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }
        public static string Net45ClientVersion {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    childKey = lm.OpenSubKey(RegPath + "\\v4\\Client");
                    // There is no "Release" check here, so a successful read returns the same
                    // string as Net40ClientVersion. A failure returns an empty string without
                    // being logged.
                    return (childKey == null) ? string.Empty : childKey.GetValue("Version").ToString();
                } catch (Exception) {
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }

        public static string Net45ClientServicePack {
            get {
                RegistryKey lm = null;
                RegistryKey childKey = null;
                try {
                    lm = Registry.LocalMachine;
                    childKey = lm.OpenSubKey(RegPath + "\\v4\\Client");
                    // Same key and value as Net40ClientServicePack; errors are swallowed without
                    // logging.
                    return (childKey == null) ? string.Empty : childKey.GetValue("SP").ToString();
                } catch (Exception) {
                    return string.Empty;
                } finally {
                    childKey?.Close();
                    lm?.Close();
                }
            }
        }
    }
}
