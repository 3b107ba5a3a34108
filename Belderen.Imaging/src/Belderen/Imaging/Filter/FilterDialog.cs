namespace Belderen.Imaging.Filter
{
    using System.Drawing;
    using System.Windows.Forms;
    using Belderen.Imaging.Properties;

    /// <summary>
    /// Base of the filter dialogs: labelled input rows one below the other, then OK and Cancel.
    /// </summary>
    public class FilterDialog : Form
    {
        private int _y = 12;

        protected FilterDialog(string title)
        {
            Text = title.Replace("&", "");
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = MinimizeBox = ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
        }

        /// <summary>Adds a row: the label on the left and the control right of it, or without a label the control across the dialog.</summary>
        protected T AddRow<T>(string label, T control, int height = 24) where T : Control
        {
            if (label != null) Controls.Add(new Label { Text = label, Location = new Point(12, _y + 3), Size = new Size(110, 20) });
            control.Location = new Point(label == null ? 12 : 126, _y);
            control.Size = new Size(label == null ? 284 : 170, height);
            Controls.Add(control);
            _y += height + 6;
            return control;
        }

        protected NumericUpDown AddNumber(string label, decimal min, decimal max, decimal value, int decimals = 0)
        {
            return AddRow(label, new NumericUpDown
            {
                Minimum = min, Maximum = max, DecimalPlaces = decimals,
                Increment = decimals == 0 ? 1 : 0.1m, Value = value
            });
        }

        protected TrackBar AddSlider(string label, int min, int max, int value)
        {
            return AddRow(label, new TrackBar { Minimum = min, Maximum = max, Value = value, TickFrequency = (max - min) / 10 }, 45);
        }

        /// <summary>Adds OK and Cancel below the rows and sizes the dialog to its content.</summary>
        protected void AddButtons()
        {
            var ok = new Button { Text = Resources.Ok, DialogResult = DialogResult.OK, Location = new Point(140, _y + 6) };
            var cancel = new Button { Text = Resources.Cancel, DialogResult = DialogResult.Cancel, Location = new Point(221, _y + 6) };
            Controls.Add(ok);
            Controls.Add(cancel);
            AcceptButton = ok;
            CancelButton = cancel;
            ClientSize = new Size(308, _y + 40);
        }
    }
}
