namespace Belderen.Logging {
    using System;
    using System.Collections.Generic;
    using System.Configuration;          // used for reading the config settings
    using System.Globalization;
    using System.IO;
    using System.Net;
    using System.Web;
    using Belderen.Logger;

    /// <summary>
    /// A static class to help with logging.
    /// <para>The following logging methods are supported:</para>
    /// <para>Fatal, Error, Warn, Info, Debug</para>
    /// <para>AppSettings element "Log4NetConfig" names the log4net configuration file</para>
    /// <para>If that file is not found, logging goes to the console and to Default.log in the application data folder</para>
    /// </summary>
    public sealed class Log {
        /// <summary>Defines an enum of possible logtypes</summary>
        public enum LogType { Info, Warn, Error, Debug, Fatal }

        // Create a logger for use with this static class
        private static readonly log4net.ILog log = log4net.LogManager.GetLogger("ImportDefault.Logging");
        
        /// <summary>Private constructor, this class needs no constructor</summary>
        private Log() {
        }

        /// <summary>
        /// Set only after ConfigLogger has finished, whichever branch it took. Nothing here locks,
        /// so two threads logging for the first time at once can both run the configuration.
        /// </summary>
        private static bool _configured;
        private static string _computer;
        private static string _user;
        private static string _osVersion;
        /// <summary>
        /// Stays null if LogConfiguration fails before this point or the machine name is empty.
        /// ArrayToString turns null into an empty string.
        /// </summary>
        private static List<string> _ipAddress;

        /// <summary> Creates a default configuration if no valid configuration is found. </summary>
        private static void ConfigLogger() {
            try {
                // ReadSetting returns null when the key is absent. File.Exists returns false for
                // null or an empty string, so a missing setting falls into the console and file
                // branch rather than the catch.
                string config = ConfigSettings.ReadSetting("Log4NetConfig");

                FileInfo configFile = null;
                if (File.Exists(config)) {
                    configFile = new FileInfo(config);
                }

                if (configFile != null) {
                    // ConfigureAndWatch watches the file and reloads the configuration when it
                    // changes, with no restart needed.
                    log4net.Config.XmlConfigurator.ConfigureAndWatch(configFile);
                } else {
                    // BasicConfigurator.Configure adds each appender to the root logger. These two
                    // calls together send output to both the console and the file.
                    log4net.Config.BasicConfigurator.Configure(new log4net.Appender.ConsoleAppender { Layout = new log4net.Layout.SimpleLayout() });

                    log4net.Appender.FileAppender appender = new log4net.Appender.FileAppender { Layout = new log4net.Layout.SimpleLayout() };
                    string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                    appender.File = Path.Combine(appData, "Default.log");
                    appender.AppendToFile = true;
                    appender.ActivateOptions();
                    log4net.Config.BasicConfigurator.Configure(appender);
                }
            } catch {
                // This uses the same fallback as the else branch, so a failure while reading the
                // configuration still leaves a console and a file appender in place.
                log4net.Config.BasicConfigurator.Configure(new log4net.Appender.ConsoleAppender { Layout = new log4net.Layout.SimpleLayout() });
                
                log4net.Appender.FileAppender appender = new log4net.Appender.FileAppender { Layout = new log4net.Layout.SimpleLayout() };
                string appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
                appender.File = Path.Combine(appData, "Default.log");
                appender.AppendToFile = true;
                appender.ActivateOptions();
                log4net.Config.BasicConfigurator.Configure(appender);
            }

            _configured = true;
        } // ConfigLogger

        /// <summary>
        /// This runs only on the first SafeLog call. The Info calls below re-enter SafeLog after
        /// _configured is already true, so configuration does not run again. Those calls still
        /// write through the level check in SafeLog.
        /// </summary>
        private static void LogConfiguration() {
            try {
                Info(string.Format(CultureInfo.InvariantCulture, "Log4net configuration:"));
                Info(string.Format(CultureInfo.InvariantCulture, "Debug enabled: {0}", log.IsDebugEnabled));
                Info(string.Format(CultureInfo.InvariantCulture, "Error enabled: {0}", log.IsErrorEnabled));
                Info(string.Format(CultureInfo.InvariantCulture, "Fatal enabled: {0}", log.IsFatalEnabled));
                Info(string.Format(CultureInfo.InvariantCulture, "Info  enabled: {0}", log.IsInfoEnabled));
                Info(string.Format(CultureInfo.InvariantCulture, "Warn  enabled: {0}", log.IsWarnEnabled));

                Info(string.Format(CultureInfo.InvariantCulture, "System information:"));
                Info(string.Format(CultureInfo.InvariantCulture, "Computer:         {0}", System.Environment.MachineName));
                Info(string.Format(CultureInfo.InvariantCulture, "OSVersion:        {0}", System.Environment.OSVersion));
                Info(string.Format(CultureInfo.InvariantCulture, "ProcessorCount:   {0}", System.Environment.ProcessorCount));
                Info(string.Format(CultureInfo.InvariantCulture, "UserDomainName:   {0}", System.Environment.UserDomainName));
                Info(string.Format(CultureInfo.InvariantCulture, "UserName:         {0}", System.Environment.UserName));
                Info(string.Format(CultureInfo.InvariantCulture, "Version:          {0}", System.Environment.Version));
                Info(string.Format(CultureInfo.InvariantCulture, "SystemDirectory:  {0}", System.Environment.SystemDirectory));
                Info(string.Format(CultureInfo.InvariantCulture, "CurrentDirectory: {0}", System.Environment.CurrentDirectory));

                _computer   = System.Environment.MachineName;
                // Falls back to the domain name when the user name is empty.
                _user       = string.IsNullOrEmpty(System.Environment.UserName) ? System.Environment.UserDomainName : System.Environment.UserName;
                _osVersion  = System.Environment.OSVersion.ToString();
                // A DNS failure throws out of the try. That skips the framework list and the
                // architecture lines, and leaves _ipAddress null, which then shows as an empty IP
                // field in every Warn, Error and Fatal header.
                if (!string.IsNullOrEmpty(_computer)) _ipAddress = IpAddressList(_computer);

                NetVersionInfo.LogInstalledNetVersions();

                // The Machine target reads the machine-wide environment value from the registry,
                // not the process value. It may be null (always under Mono), and then the OS bitness names it.
                var architecture32or64B = System.Environment.GetEnvironmentVariable("PROCESSOR_ARCHITECTURE", EnvironmentVariableTarget.Machine)
                    ?? (System.Environment.Is64BitOperatingSystem ? "AMD64" : "x86");
                // Any value that does not start with "x86" counts as 64-bit, including values such
                // as "ARM64".
                var bitVersion = architecture32or64B.StartsWith("x86") ? "(32bit)" : "(64bit)";

                Info(string.Format("PROCESSOR_ARCHITECTURE:    {0}", architecture32or64B));
                Info(string.Format("PROCESSOR_ARCHITECTURE:    {0}", bitVersion));

            } catch (Exception ex) {
                // Failures are written to the console only, because logging them through Log could
                // fail the same way again.
                Console.WriteLine (ex.Message);
            }
        } // LogConfiguration

        /// <summary>
        /// Retrives the ip-address for a host computer
        /// </summary>
        /// <param name="hostname">Computer name to resolve</param>
        /// <returns>A list with found ip-addresses</returns>
        private static List<string> IpAddressList(string hostname) {
            var lstIP = new List<string>();
            // GetHostEntry blocks on name resolution and throws when the host cannot be resolved.
            // The caller's catch depends on that.
            IPAddress[] IPlist = Dns.GetHostEntry(hostname).AddressList;

            for (int i = 0; i < IPlist.Length; i++)
                lstIP.Add(IPlist[i].ToString());

            return lstIP;
        } // IpAddressList

        /// <summary>
        /// Makes a string out of a list of ipaddreses
        /// </summary>
        /// <param name="list">The list with ipaddresses</param>
        /// <returns>A string containing all ipaddresses.</returns>
        private static string ArrayToString(List<string> list) {
            string aString = string.Empty;

            if (list == null) return aString;

            foreach (var aIP in list)
                aString += String.Format("{0}  ", aIP);

            return aString;
        } // ArrayToString

        /// <summary>
        /// Executes the logging safely so exceptions are caught.
        /// </summary>
        /// <param name="type">Defines the log operation as enum</param>
        /// <param name="errorinfo">An error message to log</param>
        /// <param name="ex">An exception object to log</param>
        private static void SafeLog(LogType type, string errorinfo, Exception ex) {
            try {
                // Lazy setup: the first call of any level configures log4net and records the
                // system details before writing its own entry.
                if (!_configured) {
                    ConfigLogger();
                    LogConfiguration();
                }

                // This gate uses the Error level for every type. When Error is disabled, Info,
                // Warn, Debug and Fatal entries are all dropped as well, whatever their own level
                // settings are.
                if (!log.IsErrorEnabled) return;

                string user = string.Empty;

                // In a web request, the "user" item in HttpContext.Items takes precedence. A value
                // that is not a string yields null through the as cast, and then the process user
                // is used.
                if (HttpContext.Current != null)
                    user = HttpContext.Current.Items["user"] as string;

                // use computer user if no httpcontext
                if (string.IsNullOrEmpty(user))
                    user = _user;

                switch (type) {
                    // Info writes only the text, without the computer, IP, user and OS header that
                    // the other levels get.
                    case LogType.Info:
                        log.Info(errorinfo);
                        break;

                    case LogType.Warn:
                        log.Warn(string.Format("Computer: '{0}' IP: '{1}' User: '{2}' OSVersion: '{3}'", _computer, ArrayToString(_ipAddress), user, _osVersion));
                        log.Warn(errorinfo);

                        if (ex != null) {
                            log.Warn(ex.Message);
                            log.Warn(ex.Source);
                            if (ex.InnerException != null) log.Warn(ex.InnerException);
                            if (ex.StackTrace != null) log.Warn(ex.StackTrace);
                            if (ex.Source != null) log.Warn(ex.Source);
                            log.Warn(GetTargetMethodFormat(ex));
                        }
                        break;

                    case LogType.Error:
                        log.Error(string.Format("Computer: '{0}' IP: '{1}' User: '{2}' OSVersion: '{3}'", _computer, ArrayToString(_ipAddress), user, _osVersion));

                        if (ex != null) {
                            log.Error(ex.Message);
                            log.Error(ex.Source);
                            if (ex.InnerException != null) log.Error(ex.InnerException);
                            if (ex.StackTrace != null) log.Error(ex.StackTrace);
                            if (ex.Source != null) log.Error(ex.Source);
                            log.Error(GetTargetMethodFormat(ex));
                        }

                        // A null errorinfo throws here, and the outer catch drops the rest of the
                        // entry silently.
                        if (errorinfo.Length > 0) {
                            log.Error(errorinfo);
                        }
                        break;

                    // Debug entries carry no header line, so they are not tied to a machine or a
                    // user.
                    case LogType.Debug:
                        if (ex != null) {
                            log.Debug(ex.Message);
                            log.Debug(ex.Source);
                            if (ex.InnerException != null) log.Debug(ex.InnerException);
                            if (ex.StackTrace != null) log.Debug(ex.StackTrace);
                            if (ex.Source != null) log.Debug(ex.Source);
                            log.Debug(GetTargetMethodFormat(ex));
                        }

                        if (errorinfo.Length > 0) {
                            log.Debug(errorinfo);
                        }
                        break;

                    case LogType.Fatal:

                        log.Fatal(string.Format("Computer: '{0}' IP: '{1}' User: '{2}' OSVersion: '{3}'", _computer, ArrayToString(_ipAddress), user, _osVersion));

                        if (ex != null) {
                            log.Fatal(ex.Message);
                            log.Fatal(ex.Source);
                            if (ex.InnerException != null) log.Fatal(ex.InnerException);
                            if (ex.StackTrace != null) log.Fatal(ex.StackTrace);
                            if (ex.Source != null) log.Fatal(ex.Source);
                            log.Fatal(GetTargetMethodFormat(ex));
                        }

                        if (errorinfo.Length > 0) {
                            log.Fatal(errorinfo);
                        }
                        break;
                }
            } catch (Exception) {
                // Ignore errors
            }
        } // SafeLog

        /// <summary>
        /// Write an error message to the log,
        /// write the exception information if
        /// parameter ex is not null.
        /// </summary>
        /// <param name="ex">The exeption object</param>
        public static void Error(Exception ex) {
            SafeLog(LogType.Error, "", ex);
        } // Error

        /// <summary>
        /// Write an error message to the log.
        /// </summary>
        /// <param name="text">The text to write</param>
        public static void Error(string text) {
            SafeLog(LogType.Error, text, null);
        } // Error

        /// <summary>
        /// Write an error message to the log.
        /// </summary>
        /// <param name="category">A category to milk a log search</param>
        /// <param name="text">The text to write</param>
        public static void Error(string category, string text) {
            SafeLog(LogType.Error, string.Format(CultureInfo.InvariantCulture, "{0} / {1}", category, text), null);
        } // Error(Category)

        /// <summary>
        /// Write an error message to the log.
        /// </summary>
        /// <param name="category">A category to milk a log search</param>
        /// <param name="text">The information to write</param>
        /// <param name="ex">The exeption object</param>
        public static void Error(string category, string text, Exception ex) {
            SafeLog(LogType.Error, string.Format(CultureInfo.InvariantCulture, "{0} / {1}", category, text), ex);
        } // Error(Category)

        /// <summary>
        /// Write an error message to the log.
        /// </summary>
        /// <param name="ex">The exeption object</param>
        /// <param name="text">The information to write</param>
        public static void Error(Exception ex, string text) {
            SafeLog(LogType.Error, text, ex);
        } // Error

        /// <summary>
        /// Write a fatal error message to the log along with exception information.
        /// </summary>
        /// <param name="text">The text to write</param>
        /// <param name="ex">The exeption object</param>
        public static void Fatal(string text, Exception ex) {
            SafeLog(LogType.Fatal, text, ex);
        } // Fatal

        /// <summary>
        /// Write a fatal error message to the log along with exception information.
        /// </summary>
        /// <param name="category">A category to milk a log search</param>
        /// <param name="text">The text to write</param>
        /// <param name="ex">The exeption object</param>
        public static void Fatal(string category, string text, Exception ex) {
            SafeLog(LogType.Fatal, string.Format(CultureInfo.InvariantCulture, "{0} / {1}", category, text), ex);
        } // Fatal

        /// <summary>
        /// Write a fatal error message to the log.
        /// </summary>
        /// <param name="text">The text to write</param>
        public static void Fatal(string text) {
            SafeLog(LogType.Fatal, text, null);
        } // Fatal

        /// <summary>
        /// Write a debug message to the log.
        /// </summary>
        /// <param name="text">The debug information to write</param>
        public static void Debug(string text) {
            SafeLog(LogType.Debug, text, null);
        } // Debug

        /// <summary>
        /// Write a debug message to the log.
        /// </summary>
        /// <param name="category">A category to milk a log search</param>
        /// <param name="text">The text to write</param>
        public static void Debug(string category, string text) {
            SafeLog(LogType.Debug, string.Format(CultureInfo.InvariantCulture, "{0} / {1}", category, text), null);
        } // Debug

        /// <summary>
        /// Write a debug message to the log.
        /// </summary>
        /// <param name="ex">The exeption object</param>
        /// <param name="text">The text to write</param>
        public static void Debug(Exception ex, string text) {
            SafeLog(LogType.Debug, text, ex);
        } // Debug

        /// <summary>
        /// Write an info message to the log.
        /// </summary>
        /// <param name="text">The info message to write</param>
        public static void Info(string text) {
            SafeLog(LogType.Info, text, null);
        } // Info

        /// <summary>
        /// Write an info message to the log.
        /// </summary>
        /// <param name="category">A category to milk a log search</param>
        /// <param name="text">The text to write</param>
        public static void Info(string category, string text) {
            SafeLog(LogType.Info, string.Format(CultureInfo.InvariantCulture, "{0} / {1}", category, text), null);
        } // Info

        /// <summary>
        /// Write an warning message to the log.
        /// </summary>
        /// <param name="text">The warning message to write</param>
        public static void Warn(string text) {
            SafeLog(LogType.Warn, text, null);
        } // Warn

        /// <summary>
        /// Write a warning message to the log.
        /// </summary>
        /// <param name="category">A category to milk a log search</param>
        /// <param name="text">The text to write</param>
        public static void Warn(string category, string text) {
            SafeLog(LogType.Warn, string.Format(CultureInfo.InvariantCulture, "{0} / {1}", category, text), null);
        } // Warn

        /// <summary>
        /// Write a warning message to the log.
        /// </summary>
        /// <param name="category">A category to milk a log search</param>
        /// <param name="text">The text to write</param>
        /// <param name="ex">The exeption object</param>
      public static void Warn(string category, string text, Exception ex) {
            SafeLog(LogType.Warn, string.Format(CultureInfo.InvariantCulture, "{0} / {1}", category, text), ex);
        } // Warn

        /// <summary>
        /// Builds a target method string from Exception and its sub classes.
        /// </summary>
        /// <param name="ex">The exeption object</param>
        /// <returns>Returns a string</returns>
        private static string GetTargetMethodFormat(Exception ex) {
            // TargetSite is null for exceptions that were never thrown, and DeclaringType can be
            // null as well. Instead of checking each link in the chain, the catch turns those
            // cases into an empty string.
            try {
                // For example, a method Run in a class A.B from an assembly named Lib gives
                // "[Lib]A.B::Run()".
                return "[" + ex.TargetSite.DeclaringType.Assembly.GetName().Name + "]" + ex.TargetSite.DeclaringType + "::" + ex.TargetSite.Name + "()";
            } catch {
                return string.Empty;
            }
        } // GetTargetMethodFormat
    } // Log

    public static class ConfigSettings {
        public static string ReadSetting(string key) {
            // Returns null when the key is absent, and callers must allow for that.
            return System.Configuration.ConfigurationManager.AppSettings[key];
        }
    }


}
