/*
 * Builds a small fixed dialog that checks the product licence through the licence library. It
 * shows the product name and the library's additional information, and a single OK button closes
 * it.
 */
using System;
using System.Drawing;
using System.Reflection;
using System.Windows.Forms;

using LorsaRix.Licensing;

namespace Belderen.Scan.Client
{
    /// <summary>
    /// Shows the registration state the licence library reports for this product, checked with the
    /// product code and trial of FormScan.
    /// </summary>
    public class RegisterInfo : Form
    {
        public RegisterInfo()
        {
            // The product key ends in the major version of this assembly. Version 3.2, for
            // example, checks BelderenScanClient-V3, so each major version has its own licence.
            LicensingLibrary licensing = new LicensingLibrary(
                "BelderenScanClient-V" + Assembly.GetExecutingAssembly().GetName().Version.Major.ToString(),
                "lorsaRix Belderen.Scan.Client",
                "http://vendor.example/",
                string.Empty,
                string.Empty
            );
            // The trial length is set before CheckLicense so the check uses it.
            licensing.TrialDays = 30;
            licensing.CheckLicense();

            // Removes the '&' access-key marker of the menu text for use as the title.
            Text = Properties.Resources.Menu_Register.Replace("&", "");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            StartPosition = FormStartPosition.CenterParent;
            MinimizeBox = MaximizeBox = ShowInTaskbar = false;
            ClientSize = new Size(360, 100);
            Button buttonOK = new Button { Name = "buttonOK", Text = "OK", DialogResult = DialogResult.OK, Location = new Point(270, 65) };
            Controls.Add(new Label { Name = "labelInfo", AutoSize = true, Location = new Point(10, 10), Text = licensing.ProductName + Environment.NewLine + licensing.AdditionalInfo });
            Controls.Add(buttonOK);
            // OK is both the accept and the cancel button, so Enter and Esc both close the dialog
            // with DialogResult.OK.
            AcceptButton = CancelButton = buttonOK;
        }
    }
}
