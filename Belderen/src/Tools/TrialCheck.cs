namespace Belderen.Tools
{
    using System;
    using System.Globalization;
    using Microsoft.Win32;

    /// <summary>
    /// Evaluation data of one product, kept per user in HKCU\SOFTWARE\LorsaRix-IT\&lt;product&gt;\Trial.
    /// The trial starts at the first SettingsLoad and is never switched off: no licence key is
    /// accepted, so EvaluationMode stays "ON" and the user and company stay empty.
    /// </summary>
    public class TrialCheck
    {
        public const int TrialDays = 30;

        private readonly string _appName;
        private readonly string _key;

        public TrialCheck(string appName, string key)
        {
            _appName = appName;
            _key = key;
            EvaluationMode = "ON";
            DaysToRun = TrialDays.ToString(CultureInfo.InvariantCulture);
            RegisteredUser = string.Empty;
            RegisteredCompany = string.Empty;
        }

        public string EvaluationMode { get; private set; }
        public string DaysToRun { get; private set; }
        public DateTime StartDate { get; private set; }
        public string RegisteredUser { get; private set; }
        public string RegisteredCompany { get; private set; }

        private string KeyName { get { return @"SOFTWARE\LorsaRix-IT\" + _appName + @"\Trial"; } }

        /// <summary>Reads the start of the trial; the first call stores today as its start.</summary>
        public void SettingsLoad()
        {
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(KeyName))
            {
                string stored = key.GetValue("StartDate") as string;
                DateTime start;
                if (!DateTime.TryParseExact(stored, "yyyy-MM-dd", CultureInfo.InvariantCulture, DateTimeStyles.None, out start))
                {
                    start = DateTime.Today;
                    key.SetValue("StartDate", start.ToString("yyyy-MM-dd", CultureInfo.InvariantCulture));
                }
                StartDate = start;
            }
        }

        /// <summary>Checks the product key. No key is valid, so the copy stays in evaluation.</summary>
        public bool CheckLic()
        {
            EvaluationMode = "ON";
            return false;
        }
    }

    /// <summary>Counts the days left of an evaluation that started on DateInstall.</summary>
    public class Expire
    {
        public int DaysSelect { get; set; }
        public DateTime DateInstall { get; set; }
        public string EvaluationVersion { get; set; }
        public string ErrorStatus { get; private set; }

        public int DaysRemaining
        {
            get { return Math.Max(0, DaysSelect - (DateTime.Today - DateInstall.Date).Days); }
        }

        /// <summary>True while the evaluation still runs; false once DaysSelect days have passed.</summary>
        public bool ExpireStatus
        {
            get
            {
                ErrorStatus = string.Empty;
                if (DateInstall.Date > DateTime.Today)
                {
                    ErrorStatus = "The install date lies in the future.";
                    return false;
                }
                return DaysRemaining > 0;
            }
        }
    }
}
