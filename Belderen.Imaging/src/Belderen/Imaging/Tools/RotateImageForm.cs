/*
 * A dialog that asks for an angle and, when closed with OK, turns the given bitmap by it through
 * RotateImage.Rotate into a new Image.
 */
namespace Belderen.Imaging
{
    using System.Drawing;
    using System.Windows.Forms;
    using Belderen.Imaging.Filter;
    using Belderen.Imaging.Properties;

    /// <summary>Asks for an angle and turns the picture by it: Image holds the result after OK, else null.</summary>
    public class RotateImageForm : FilterDialog
    {
        private readonly Bitmap _source;
        private readonly NumericUpDown _angle;

        /// <summary>
        /// Without a source the dialog still shows, but Image stays null even after OK.
        /// </summary>
        public RotateImageForm() : this(null)
        {
        }

        public RotateImageForm(Bitmap source) : base(Resources.Menu_Rotate)
        {
            _source = source;
            _angle = AddNumber(Resources.Filter_Angle, -360, 360, 0, 1);
            AddButtons();
        }

        public double Angle { get { return (double)_angle.Value; } set { _angle.Value = (decimal)value; } }

        public Image Image { get; private set; }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            // Image is set on every close, so a cancelled dialog reports null rather than an
            // earlier result.
            Image = DialogResult == DialogResult.OK && _source != null ? RotateImage.Rotate(_source, Angle) : null;
            base.OnFormClosing(e);
        }
    }
}
