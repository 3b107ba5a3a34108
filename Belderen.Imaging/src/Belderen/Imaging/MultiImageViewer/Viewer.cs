/*
 * A panel that paints a grid of framed image cells. Redraw only stores the images, grid size, cell
 * size, image column width and offsets. Painting then lays out rows and columns and fills cells in
 * order, starting at the image offset. Redraw does not repaint, so a repaint must be requested
 * separately.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Belderen.Logging;

namespace Belderen.Imaging.MultiImageViewer
{
	public class Viewer : Panel
	{

		#region Private Members

		private List<Image> _images;
		private int _horizontalSpacing;
		private int _verticalSpacing;
		private int _controlLimit;

		private int _cols;
		private int _rows;
		private int _vOffset;
		private int _imgOffset;
		private Size _size;
		private int _imgWidth;

		private readonly Pen _pen;

		#endregion

		#region Properties

		public int HorizontalSpacing {
			get { return _horizontalSpacing; }
			set { _horizontalSpacing = value; }
		}

		public int VerticalSpacing {
			get { return _verticalSpacing; }
			set { _verticalSpacing = value; }
		}

		public int ControlLimit {
			get { return _controlLimit; }
			set { _controlLimit = value; }
		}

		#endregion

		#region Constructors

		public Viewer()
		{
			_horizontalSpacing = 0;
			_verticalSpacing = 0;
			_controlLimit = 9999;
			_pen = new Pen(Color.Black);

			_rows = 0;
			_cols = 0;

			// Double buffering with all painting in WM_PAINT keeps the grid from flickering while
			// it is redrawn.
			SetStyle(
				ControlStyles.UserPaint | 
				ControlStyles.AllPaintingInWmPaint | 
				ControlStyles.DoubleBuffer,
				true);

			Paint += OnPaint;
		}

		#endregion

		#region Public Methods

		public void Redraw(List<Image> images, int cols, int rows, Size size, int imgWidth, int vOffset, int imgOffset)
		{
			_images = images;
			_cols = cols;
			_rows = rows;
			_size = size;
			_imgWidth = imgWidth;
			_vOffset = vOffset;
			_imgOffset = imgOffset;
		}

		#endregion

		#region Event Handlers

		private void OnPaint(object sender, PaintEventArgs e)
		{
			try
			{
				long i = _imgOffset;
				// A negative start Y shifts the whole grid up by the vertical offset, so a row can
				// be partly hidden at the top.
				var point = new Point(0, -_vOffset);
				for (var row = 0; row < _rows; row++)
				{
					for (var col = 0; col < _cols; col++)
					{
						// draw frame
						e.Graphics.DrawRectangle(_pen, point.X, point.Y, _size.Width, _size.Height);

						if (_images != null && i < _images.Count)
						{
							Image image;
							// Reads are done under a lock on the list, so other code that locks it
							// while changing it cannot change it mid-read.
							lock (_images)
							{
								image = _images[(int)i];
							}
							// A null entry still uses up its cell and its index.
							i++;
							if (image != null)
							{
								float w = _size.Width;
								float h = _size.Height;

								float imgColWidth = _imgWidth;
								// This is computed in integer arithmetic before becoming a float,
								// so the fraction is dropped.
								float imgColHeight = _imgWidth * image.Height / image.Width;
								float ratioX = w / imgColWidth;
								float ratioY = h / imgColHeight;
								// Example: cell 100x80, image column width 100, image 200x100 give
								// column height 50, ratioX 1 and ratioY 1.6. Because ratioX is
								// smaller, width is 100 and height 50, centred with deltaX 0 and
								// deltaY 15.
								int width = (int)((ratioX >= ratioY ? (int)(((double)imgColWidth) * ratioY) : (double)w) * imgColWidth / w);
								int height = width * image.Height / image.Width;
								int deltaX = (_size.Width - width) / 2;
								int deltaY = (_size.Height - height) / 2;
								// The one-pixel shift places the image just inside the frame line.
								e.Graphics.DrawImage(image, new Rectangle(point.X + deltaX + 1, point.Y + deltaY + 1, width, height));
							}
						}
						point.X += _size.Width;
					}
					point.X = 0;
					point.Y += _size.Height;
				}
			}
			catch (Exception exception)
			{
				// Errors are logged and not rethrown, so a failed paint can leave the grid partly
				// drawn.
				Log.Error(exception);
			}
		}

		#endregion

	}
}
