/*
 * Defines the parameter dialogs of the image filters, each built on FilterDialog or SliderDialog.
 * Each constructor adds labelled rows and calls AddButtons last. Each dialog keeps its input
 * controls as fields and exposes the entered values through properties that read and write those
 * controls directly. A caller therefore sets starting values before showing a dialog and reads the
 * results after it closes. HLS is a plain Form that only shows a chart, and HSLColorPicker keeps a
 * preview swatch in step with its sliders.
 */
namespace Belderen.Imaging.Filter
{
    using System.Drawing;
    using System.Windows.Forms;
    using Belderen.Imaging.Properties;

    /// <summary>Asks for the new size of the picture.</summary>
    public class Resize : FilterDialog
    {
        private readonly NumericUpDown _width, _height;
        private readonly CheckBox _bilinear;

        public Resize() : base(Resources.Menu_Resize)
        {
            _width = AddNumber(Resources.Filter_Width, 1, 20000, 1);
            _height = AddNumber(Resources.Filter_Height, 1, 20000, 1);
            _bilinear = AddRow(string.Empty, new CheckBox { Text = Resources.Filter_Bilinear });
            AddButtons();
        }

        /// <summary>
        /// The int cast drops any fraction. Assigning a value outside the control's Minimum and
        /// Maximum makes NumericUpDown throw ArgumentOutOfRangeException.
        /// </summary>
        public int ResizeWidth { get { return (int)_width.Value; } set { _width.Value = value; } }
        public int ResizeHeight { get { return (int)_height.Value; } set { _height.Value = value; } }
        public bool Bilinear { get { return _bilinear.Checked; } set { _bilinear.Checked = value; } }
    }

    /// <summary>Asks for a gamma per channel (0.2 to 5).</summary>
    public class GammaInput : FilterDialog
    {
        private readonly NumericUpDown _red, _green, _blue;

        public GammaInput() : base(Resources.Menu_Gamma)
        {
            _red = AddNumber(Resources.Filter_Red, 0.2m, 5, 1, 1);
            _green = AddNumber(Resources.Filter_Green, 0.2m, 5, 1, 1);
            _blue = AddNumber(Resources.Filter_Blue, 0.2m, 5, 1, 1);
            AddButtons();
        }

        /// <summary>
        /// Converts between double and the control's decimal Value; out-of-range values throw as
        /// with any NumericUpDown.
        /// </summary>
        public double Red { get { return (double)_red.Value; } set { _red.Value = (decimal)value; } }
        public double Green { get { return (double)_green.Value; } set { _green.Value = (decimal)value; } }
        public double Blue { get { return (double)_blue.Value; } set { _blue.Value = (decimal)value; } }
    }

    /// <summary>Asks for a value per channel (-255 to 255) to add.</summary>
    public class ColorInput : FilterDialog
    {
        private readonly NumericUpDown _red, _green, _blue;

        public ColorInput() : base(Resources.Menu_Color)
        {
            _red = AddNumber(Resources.Filter_Red, -255, 255, 0);
            _green = AddNumber(Resources.Filter_Green, -255, 255, 0);
            _blue = AddNumber(Resources.Filter_Blue, -255, 255, 0);
            AddButtons();
        }

        public int Red { get { return (int)_red.Value; } set { _red.Value = value; } }
        public int Green { get { return (int)_green.Value; } set { _green.Value = value; } }
        public int Blue { get { return (int)_blue.Value; } set { _blue.Value = value; } }
    }

    /// <summary>Asks for a 3x3 convolution kernel with its factor and offset; opens on the identity.</summary>
    public class Convolution : FilterDialog
    {
        /// <summary>
        /// Nine cells in row-major order: index k sits at row k / 3 and column k % 3, so index 4 is
        /// the centre cell.
        /// </summary>
        private readonly NumericUpDown[] _kernel = new NumericUpDown[9];
        private readonly NumericUpDown _factor, _offset;

        public Convolution() : base(Resources.Menu_Custom)
        {
            var grid = new TableLayoutPanel { ColumnCount = 3, RowCount = 3 };
            for (int k = 0; k < 9; k++)
                grid.Controls.Add(_kernel[k] = new NumericUpDown { Minimum = -255, Maximum = 255, Width = 50, Value = k == 4 ? 1 : 0 });
            AddRow(Resources.Filter_Kernel, grid, 90);
            _factor = AddNumber(Resources.Filter_Factor, -255, 255, 1);
            _offset = AddNumber(Resources.Filter_Offset, -255, 255, 0);
            AddButtons();
        }

        /// <summary>
        /// Builds a new ConvMatrix from the current cells on every read, in the same row-major
        /// order. There is no setter, so the dialog always opens on its starting kernel.
        /// </summary>
        public ConvMatrix Matrix
        {
            get
            {
                var kernel = new int[9];
                for (int k = 0; k < 9; k++) kernel[k] = (int)_kernel[k].Value;
                return new ConvMatrix((int)_factor.Value, (int)_offset.Value, kernel);
            }
        }
    }

    /// <summary>Asks for the threshold (0 to 255) of an edge detection.</summary>
    public class Parameter : FilterDialog
    {
        private readonly NumericUpDown _value;

        public Parameter() : base(Resources.Filter_Threshold)
        {
            _value = AddNumber(Resources.Filter_Threshold, 0, 255, 0);
            AddButtons();
        }

        public int nValue { get { return (int)_value.Value; } set { _value.Value = value; } }
    }

    /// <summary>Asks for the width of the faded border and the colour it fades into.</summary>
    public class FadeEdges : FilterDialog
    {
        private readonly NumericUpDown _size;
        /// <summary>
        /// The button's BackColor is the only store of the chosen colour; SelectedColor reads and
        /// writes it.
        /// </summary>
        private readonly Button _color;

        public FadeEdges() : base(Resources.Dialog_FadeEdges)
        {
            _size = AddNumber(Resources.Filter_EdgeSize, 1, 1000, 20);
            _color = AddRow(Resources.Menu_Color, new Button { BackColor = Color.White });
            _color.Click += (s, e) =>
            {
                // The colour dialog opens on the current colour and is disposed after use;
                // cancelling leaves the button unchanged.
                using (var dlg = new ColorDialog { Color = _color.BackColor })
                    if (dlg.ShowDialog(this) == DialogResult.OK) _color.BackColor = dlg.Color;
            };
            AddButtons();
        }

        public int EdgeSize { get { return (int)_size.Value; } set { _size.Value = value; } }
        public Color SelectedColor { get { return _color.BackColor; } set { _color.BackColor = value; } }
    }

    /// <summary>Turns the hue of Source by -180 to 180 degrees into Destination.</summary>
    public class HueDlg : SliderDialog
    {
        public HueDlg() : base(Resources.Menu_Hue, -180, 180, Hsl.Hue, false)
        {
        }
    }

    /// <summary>Changes the saturation of Source by -100 to 100 percent into Destination.</summary>
    public class SaturationDlg : SliderDialog
    {
        public SaturationDlg() : base(Resources.Menu_Saturation, -100, 100, Hsl.Saturation, false)
        {
        }
    }

    /// <summary>Changes the luminance of Source by -100 to 100 percent into Destination.</summary>
    public class LuminanceDlg : SliderDialog
    {
        public LuminanceDlg() : base(Resources.Menu_Luminance, -100, 100, Hsl.Luminance, false)
        {
        }
    }

    /// <summary>Shows the HLS colour chart.</summary>
    public class HLS : Form
    {
        public HLS()
        {
            // Strips the '&' that marks a menu access key, so it does not appear in the window
            // title.
            Text = Resources.Menu_HLSchart.Replace("&", "");
            ClientSize = new Size(360, 200);
            // The chart is rendered once, at the same 360 by 200 size as the client area, and
            // docked to fill the window.
            Controls.Add(new PictureBox { Dock = DockStyle.Fill, Image = Hsl.Chart(360, 200) });
        }
    }

    /// <summary>Picks a colour by hue, saturation and luminance.</summary>
    public class HSLColorPicker : FilterDialog
    {
        private readonly TrackBar _hue, _saturation, _luminance;
        private readonly Panel _swatch;

        public HSLColorPicker() : base(Resources.Menu_HLSpicker)
        {
            _hue = AddSlider(Resources.Menu_Hue, 0, 359, 0);
            _saturation = AddSlider(Resources.Menu_Saturation, 0, 100, 100);
            _luminance = AddSlider(Resources.Menu_Luminance, 0, 100, 50);
            _swatch = AddRow(Resources.Menu_Color, new Panel { BorderStyle = BorderStyle.FixedSingle }, 40);
            // Any slider move recomputes the swatch from all three sliders together.
            foreach (TrackBar t in new[] { _hue, _saturation, _luminance })
                t.ValueChanged += (s, e) => _swatch.BackColor = SelectedColor;
            // The handlers were attached after the sliders got their starting values, so the
            // swatch is painted once here.
            _swatch.BackColor = SelectedColor;
            AddButtons();
        }

        public Color SelectedColor
        {
            // The sliders hold whole degrees and percent; saturation and luminance are scaled to 0
            // to 1 for Hsl.ToColor.
            get { return Hsl.ToColor(_hue.Value, _saturation.Value / 100.0, _luminance.Value / 100.0); }
            set
            {
                // The % 360 keeps a hue of 360 from exceeding the slider maximum of 359. Each of
                // the three assignments fires ValueChanged, so the swatch passes through mixed
                // states and ends on the full colour. Example: Color.Red has hue 0, saturation 1.0
                // and brightness 0.5, which sets the sliders to 0, 100 and 50.
                _hue.Value = (int)value.GetHue() % 360;
                _saturation.Value = (int)System.Math.Round(value.GetSaturation() * 100);
                _luminance.Value = (int)System.Math.Round(value.GetBrightness() * 100);
            }
        }
    }
}
