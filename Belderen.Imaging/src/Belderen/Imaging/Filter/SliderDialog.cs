namespace Belderen.Imaging.Filter
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;

    /// <summary>
    /// A dialog with one slider and a preview of its effect on Source. On OK the effect is
    /// applied either to Source itself (FormContrast, FormBrightness) or to a copy kept in
    /// Destination (HueDlg, SaturationDlg, LuminanceDlg).
    /// </summary>
    public class SliderDialog : FilterDialog
    {
        private readonly Func<Bitmap, int, bool> _apply;
        private readonly bool _inPlace;
        private readonly PictureBox _preview;
        private readonly TrackBar _slider;
        private Bitmap _source, _thumbnail;

        protected SliderDialog(string title, int min, int max, Func<Bitmap, int, bool> apply, bool inPlace) : base(title)
        {
            _apply = apply;
            _inPlace = inPlace;
            _preview = AddRow(null, new PictureBox { SizeMode = PictureBoxSizeMode.Zoom, BorderStyle = BorderStyle.FixedSingle }, 130);
            _slider = AddSlider(Text, min, max, 0);
            _slider.ValueChanged += (s, e) => ShowPreview();
            AddButtons();
        }

        public int Value
        {
            get { return _slider.Value; }
            set { _slider.Value = value; }
        }

        public Bitmap Source
        {
            get { return _source; }
            set
            {
                _source = value;
                double scale = Math.Min(1, Math.Min(284.0 / value.Width, 130.0 / value.Height));
                _thumbnail = BitmapFilter.Resize(value, Math.Max(1, (int)(value.Width * scale)), Math.Max(1, (int)(value.Height * scale)), true);
                ShowPreview();
            }
        }

        public Bitmap Destination { get; private set; }

        private void ShowPreview()
        {
            if (_thumbnail == null) return;
            var preview = (Bitmap)_thumbnail.Clone();
            _apply(preview, _slider.Value);
            _preview.Image = preview;
        }

        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK && _source != null)
            {
                Destination = _inPlace ? _source : new Bitmap(_source);
                _apply(Destination, _slider.Value);
            }
            base.OnFormClosing(e);
        }
    }

    /// <summary>Changes the contrast of the bitmap it is given (-100 to 100).</summary>
    public class FormContrast : SliderDialog
    {
        public FormContrast(Bitmap bitmap) : base(Properties.Resources.Menu_Contrast, -100, 100, BitmapFilter.Contrast, true)
        {
            Source = bitmap;
        }
    }

    /// <summary>Changes the brightness of the bitmap it is given (-255 to 255).</summary>
    public class FormBrightness : SliderDialog
    {
        public FormBrightness(Bitmap bitmap) : base(Properties.Resources.Menu_Brightness, -255, 255, BitmapFilter.Brightness, true)
        {
            Source = bitmap;
        }
    }
}
