/*
 * A WinForms user control that shows one coordinate in two forms: whole degrees, minutes and
 * seconds in three spinners, and decimal degrees in a fourth spinner with two decimal places.
 * Every constructor first builds the designer layout; the constructors that take values then set
 * one side and derive the other. Property setters and the KeyUp/MouseUp handlers all route into
 * DecimalToSexagesimal or SexagesimalToDecimal, and each of these writes only the opposite side
 * and logs failures instead of throwing. The direction radio buttons are independent of the
 * numbers, since neither converter reads them to apply a sign.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Globalization;
using System.Threading;

using Belderen.Logging;
using Belderen.Tools.GPS;
using Belderen.Imaging.Properties;

namespace Belderen.Imaging.Exif
{
	/// <summary>
	/// Holds one coordinate twice, as degree/minute/second and as decimal degrees. Editing either
	/// side by keyboard or mouse rewrites the other side.
	/// </summary>
	public class DecimalSexagesimalConverter : UserControl 
	{	
		System.Windows.Forms.GroupBox groupBox;
		System.Windows.Forms.Label labelSecond;
		System.Windows.Forms.Label labelMinute;
		System.Windows.Forms.Label labelHour;
		System.Windows.Forms.Label labelDegree;
		System.Windows.Forms.NumericUpDown numericUpDownHour;
		System.Windows.Forms.NumericUpDown numericUpDownMinute;
		System.Windows.Forms.NumericUpDown numericUpDownDegree;
		System.Windows.Forms.NumericUpDown numericUpDownSecond;
		System.Windows.Forms.GroupBox groupBoxEastWest;
		System.Windows.Forms.GroupBox groupBoxNorthSouth;
		System.Windows.Forms.RadioButton radioButtonSouth;
		System.Windows.Forms.RadioButton radioButtonNorth;
		System.Windows.Forms.RadioButton radioButtonWest;
		System.Windows.Forms.RadioButton radioButtonEast;

		private System.ComponentModel.IContainer components = null;
		
		public DecimalSexagesimalConverter() 
		{
			InitializeComponent();	
			// Language writes to labels that InitializeComponent creates, so it has to run after
			// it.
			Language();
		}

		/// <summary>
		/// Localized labels are applied only by the parameterless constructor; this one keeps the
		/// designer text.
		/// </summary>
		public DecimalSexagesimalConverter(decimal hour, decimal minute, decimal second, bool showEastWest, bool showNorthSouth)
		{
			try
			{
				InitializeComponent();

				// NumericUpDown throws when a value is outside Minimum..Maximum (0..180 for
				// degrees, 0..60 for minutes and seconds). The catch below then skips the
				// remaining steps, so both direction boxes stay at their designer default of
				// visible.
				this.numericUpDownHour.Value = hour;
				this.numericUpDownMinute.Value = minute;
				this.numericUpDownSecond.Value = second;
				SexagesimalToDecimal();

				// The visibility is set to the flag's own value, so a plain assignment would
				// behave the same.
				if(showEastWest)
					this.groupBoxEastWest.Visible = true;
				else
					this.groupBoxEastWest.Visible = false;

				if(showNorthSouth)
					this.groupBoxNorthSouth.Visible = true;
				else
					this.groupBoxNorthSouth.Visible = false;
			}
			catch(Exception ex)
			{
				Log.Error(ex);
			}
		}
		
		public void ShowEastWest(bool showEastWest)
		{
			this.groupBoxEastWest.Visible = showEastWest;
		}

		public void ShowNorthSouth(bool showNorthSouth)
		{
			this.groupBoxNorthSouth.Visible = showNorthSouth;
			// A latitude goes up to 90 degrees, a longitude (the 180 of the designer) further.
			this.numericUpDownHour.Maximum = this.numericUpDownDegree.Maximum = showNorthSouth ? 90 : 180;
		}
		
		/// <summary>
		/// This constructor does not call Language and does not touch the direction boxes, so both
		/// stay visible.
		/// </summary>
		public DecimalSexagesimalConverter(decimal degree)
		{
			try
			{
				InitializeComponent();

				// The degree spinner's Minimum is the designer default of 0, so a negative degree
				// throws here. The catch then skips the conversion.
				this.numericUpDownDegree.Value = degree;
				DecimalToSexagesimal();
			}
			catch(Exception ex)
			{
				Log.Error(ex);
			}
		}

		public string GroupBoxText
		{
			get
			{
				return this.groupBox.Text;
			}
			set
			{
				this.groupBox.Text = value;
			}
		}
	
		public decimal Hour
		{
			get
			{
				return this.numericUpDownHour.Value;
			}
			// Not wrapped in try/catch, so an out-of-range value throws to the caller before any
			// conversion runs.
			set
			{
				this.numericUpDownHour.Value = value;
				SexagesimalToDecimal();
			}
		}
		
		public decimal Minute
		{
			get
			{
				return this.numericUpDownMinute.Value;
			}
			// This setter has the same contract as Hour, except that the range is 0..60.
			set
			{
				this.numericUpDownMinute.Value = value;
				SexagesimalToDecimal();
			}
		}
		
		public decimal Second
		{
			get
			{
				return this.numericUpDownSecond.Value;
			}
			set
			{
				this.numericUpDownSecond.Value = value;
				SexagesimalToDecimal();
			}
		}
		
		public decimal Degree
		{
			get
			{
				return this.numericUpDownDegree.Value;
			}
			// The spinners are rebuilt from whole numbers, so reading Second after this setter
			// returns no fraction of a second.
			set
			{
				this.numericUpDownDegree.Value = value;
				DecimalToSexagesimal();
			}
		}
		
		/// <summary>
		/// Neither radio button starts checked, so IsWest and IsNorth read false until a value is
		/// set.
		/// </summary>
		public bool IsWest
		{
			get
			{
				return this.radioButtonWest.Checked;
			}
			// After any write through this setter exactly one of East or West is checked, which
			// ends the state where neither is checked.
			set
			{
				if(value == true)
				{
					this.radioButtonWest.Checked = true;
					this.radioButtonEast.Checked = false;
				}
				else
				{
					this.radioButtonEast.Checked = true;
					this.radioButtonWest.Checked = false;
				}
			}
		}
		
		public bool IsNorth
		{
			get
			{
				return this.radioButtonNorth.Checked;
			}
			set
			{
				if(value == true)
				{
					this.radioButtonNorth.Checked = true;
					this.radioButtonSouth.Checked = false;
				}
				else
				{
					this.radioButtonNorth.Checked = false;
					this.radioButtonSouth.Checked = true;
				}
			}
		}
		
		/// <summary>
		/// Syncing on KeyUp/MouseUp rather than ValueChanged means the Value writes inside the
		/// converters do not fire these handlers. Without that, the two converters would trigger
		/// each other.
		/// </summary>
		void numericUpDownHour_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			SexagesimalToDecimal();
		}
		
		void numericUpDownHour_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SexagesimalToDecimal();		
		}

		void numericUpDownMinute_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			SexagesimalToDecimal();
		}
		
		void numericUpDownMinute_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SexagesimalToDecimal();		
		}
	
		void numericUpDownSecond_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			SexagesimalToDecimal();
		}
		
		void numericUpDownSecond_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			SexagesimalToDecimal();
		}
		
		void numericUpDownDegree_MouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
		{
			DecimalToSexagesimal();
		}
		
		void numericUpDownDegree_KeyUp(object sender, System.Windows.Forms.KeyEventArgs e)
		{
			DecimalToSexagesimal();
		}		

		/// <summary>
		/// If one of the three writes throws, the boxes already written keep their new values and
		/// the rest keep their old ones.
		/// </summary>
		void DecimalToSexagesimal()
		{
			try
			{
				// The list holds whole numbers in degree, minute, second order. Any fraction of a
				// second is lost here.
				List<int> sexagesimal = GeoData.ConvertDecimalDegreesToSexagesimalToArray((double)this.numericUpDownDegree.Value);
				// The list is indexed without a count check; a list shorter than three items
				// throws into the catch below.
				this.numericUpDownHour.Value = sexagesimal[0];
				this.numericUpDownMinute.Value = sexagesimal[1];
				this.numericUpDownSecond.Value = sexagesimal[2];
			}
			catch(Exception ex)
			{
				Log.Error(ex);
			}
		}
		
		/// <summary>
		/// The values go through double in both directions. If the result lies outside the degree
		/// spinner's 0..Maximum range, the Value write throws and is logged, and the decimal box
		/// keeps its previous value.
		/// </summary>
		void SexagesimalToDecimal()
		{
			try
			{
				this.numericUpDownDegree.Value = (decimal)GeoData.ConvertSexagesimalToDecimal((double)this.numericUpDownHour.Value,
			                                                                                    (double)this.numericUpDownMinute.Value,
			                                                                                    (double)this.numericUpDownSecond.Value);
			}
			catch(Exception ex)
			{
				Log.Error(ex);
			}
		}
		
		/// <summary>
		/// Creating the CultureInfo is the first step, so if it fails every label keeps its
		/// designer text.
		/// </summary>
		void Language()
		{
			try
			{
				// This changes the UI culture of the whole calling thread. It must run before the
				// Resources lookups below so they resolve to that culture.
				Thread.CurrentThread.CurrentUICulture =
				new CultureInfo(Config.Globalization.Culture.Name);

				this.labelHour.Text =  Resources.Label_Hour;
				this.labelMinute.Text =  Resources.Label_Minute;
				this.labelSecond.Text =  Resources.Label_Second;
				this.labelDegree.Text =  Resources.Label_Degree;
				this.radioButtonEast.Text =  Resources.Label_IsEast;
				this.radioButtonWest.Text =  Resources.Label_IsWest;
				this.radioButtonNorth.Text =  Resources.Label_IsNorth;
				this.radioButtonSouth.Text =  Resources.Label_IsSouth;
			}
			catch(Exception ex)
			{
				Log.Error(ex);
			}
		}

		/// <summary>
		/// Base disposal runs in both cases, whether the call comes from Dispose or from the
		/// finalizer.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			if(disposing && components != null)
				components.Dispose();
			base.Dispose( disposing );
		}

		private void InitializeComponent()
		{
			this.groupBox = new System.Windows.Forms.GroupBox();
			this.groupBoxNorthSouth = new System.Windows.Forms.GroupBox();
			this.radioButtonSouth = new System.Windows.Forms.RadioButton();
			this.radioButtonNorth = new System.Windows.Forms.RadioButton();
			this.groupBoxEastWest = new System.Windows.Forms.GroupBox();
			this.radioButtonWest = new System.Windows.Forms.RadioButton();
			this.radioButtonEast = new System.Windows.Forms.RadioButton();
			this.labelSecond = new System.Windows.Forms.Label();
			this.labelMinute = new System.Windows.Forms.Label();
			this.labelHour = new System.Windows.Forms.Label();
			this.labelDegree = new System.Windows.Forms.Label();
			this.numericUpDownHour = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownMinute = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownDegree = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownSecond = new System.Windows.Forms.NumericUpDown();
			this.groupBox.SuspendLayout();
			this.groupBoxNorthSouth.SuspendLayout();
			this.groupBoxEastWest.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHour)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinute)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDegree)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSecond)).BeginInit();
			this.SuspendLayout();
			// 
			// groupBox
			// 
			this.groupBox.Controls.Add(this.groupBoxNorthSouth);
			this.groupBox.Controls.Add(this.groupBoxEastWest);
			this.groupBox.Controls.Add(this.labelSecond);
			this.groupBox.Controls.Add(this.labelMinute);
			this.groupBox.Controls.Add(this.labelHour);
			this.groupBox.Controls.Add(this.labelDegree);
			this.groupBox.Controls.Add(this.numericUpDownHour);
			this.groupBox.Controls.Add(this.numericUpDownMinute);
			this.groupBox.Controls.Add(this.numericUpDownDegree);
			this.groupBox.Controls.Add(this.numericUpDownSecond);
			this.groupBox.Location = new System.Drawing.Point(3, 3);
			this.groupBox.Name = "groupBox";
			this.groupBox.Size = new System.Drawing.Size(437, 117);
			this.groupBox.TabIndex = 6;
			this.groupBox.TabStop = false;
			// 
			// groupBoxNorthSouth
			// 
			this.groupBoxNorthSouth.Controls.Add(this.radioButtonSouth);
			this.groupBoxNorthSouth.Controls.Add(this.radioButtonNorth);
			this.groupBoxNorthSouth.Location = new System.Drawing.Point(157, 56);
			this.groupBoxNorthSouth.Name = "groupBoxNorthSouth";
			this.groupBoxNorthSouth.Size = new System.Drawing.Size(95, 55);
			this.groupBoxNorthSouth.TabIndex = 12;
			this.groupBoxNorthSouth.TabStop = false;
			// 
			// radioButtonSouth
			// 
			this.radioButtonSouth.AutoSize = true;
			this.radioButtonSouth.Location = new System.Drawing.Point(6, 32);
			this.radioButtonSouth.Name = "radioButtonSouth";
			this.radioButtonSouth.Size = new System.Drawing.Size(53, 17);
			this.radioButtonSouth.TabIndex = 1;
			this.radioButtonSouth.TabStop = true;
			this.radioButtonSouth.Text = "South";
			this.radioButtonSouth.UseVisualStyleBackColor = true;
			// 
			// radioButtonNorth
			// 
			this.radioButtonNorth.AutoSize = true;
			this.radioButtonNorth.Location = new System.Drawing.Point(6, 9);
			this.radioButtonNorth.Name = "radioButtonNorth";
			this.radioButtonNorth.Size = new System.Drawing.Size(51, 17);
			this.radioButtonNorth.TabIndex = 0;
			this.radioButtonNorth.TabStop = true;
			this.radioButtonNorth.Text = "North";
			this.radioButtonNorth.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButtonNorth.UseVisualStyleBackColor = true;
			// 
			// groupBoxEastWest
			// 
			this.groupBoxEastWest.Controls.Add(this.radioButtonWest);
			this.groupBoxEastWest.Controls.Add(this.radioButtonEast);
			this.groupBoxEastWest.Location = new System.Drawing.Point(305, 56);
			this.groupBoxEastWest.Name = "groupBoxEastWest";
			this.groupBoxEastWest.Size = new System.Drawing.Size(95, 55);
			this.groupBoxEastWest.TabIndex = 11;
			this.groupBoxEastWest.TabStop = false;
			// 
			// radioButtonWest
			// 
			this.radioButtonWest.AutoSize = true;
			this.radioButtonWest.Location = new System.Drawing.Point(6, 32);
			this.radioButtonWest.Name = "radioButtonWest";
			this.radioButtonWest.Size = new System.Drawing.Size(50, 17);
			this.radioButtonWest.TabIndex = 1;
			this.radioButtonWest.TabStop = true;
			this.radioButtonWest.Text = "West";
			this.radioButtonWest.UseVisualStyleBackColor = true;
			// 
			// radioButtonEast
			// 
			this.radioButtonEast.AutoSize = true;
			this.radioButtonEast.Location = new System.Drawing.Point(6, 9);
			this.radioButtonEast.Name = "radioButtonEast";
			this.radioButtonEast.Size = new System.Drawing.Size(46, 17);
			this.radioButtonEast.TabIndex = 0;
			this.radioButtonEast.TabStop = true;
			this.radioButtonEast.Text = "East";
			this.radioButtonEast.TextAlign = System.Drawing.ContentAlignment.TopLeft;
			this.radioButtonEast.UseVisualStyleBackColor = true;
			// 
			// labelSecond
			// 
			this.labelSecond.AutoSize = true;
			this.labelSecond.Location = new System.Drawing.Point(302, 26);
			this.labelSecond.Name = "labelSecond";
			this.labelSecond.Size = new System.Drawing.Size(44, 13);
			this.labelSecond.TabIndex = 8;
			this.labelSecond.Text = "Second";
			// 
			// labelMinute
			// 
			this.labelMinute.AutoSize = true;
			this.labelMinute.Location = new System.Drawing.Point(154, 26);
			this.labelMinute.Name = "labelMinute";
			this.labelMinute.Size = new System.Drawing.Size(39, 13);
			this.labelMinute.TabIndex = 7;
			this.labelMinute.Text = "Minute";
			// 
			// labelHour
			// 
			this.labelHour.AutoSize = true;
			this.labelHour.Location = new System.Drawing.Point(6, 26);
			this.labelHour.Name = "labelHour";
			this.labelHour.Size = new System.Drawing.Size(30, 13);
			this.labelHour.TabIndex = 6;
			this.labelHour.Text = "Hour";
			// 
			// labelDegree
			// 
			this.labelDegree.AutoSize = true;
			this.labelDegree.Location = new System.Drawing.Point(6, 77);
			this.labelDegree.Name = "labelDegree";
			this.labelDegree.Size = new System.Drawing.Size(42, 13);
			this.labelDegree.TabIndex = 5;
			this.labelDegree.Text = "Degree";
			// 
			// numericUpDownHour
			// 
			this.numericUpDownHour.Location = new System.Drawing.Point(70, 19);
			this.numericUpDownHour.Maximum = new decimal(new int[] {
			180,
			0,
			0,
			0});
			this.numericUpDownHour.Name = "numericUpDownHour";
			this.numericUpDownHour.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownHour.TabIndex = 2;
			this.numericUpDownHour.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownHour_KeyUp);
			this.numericUpDownHour.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownHour_MouseUp);
			// 
			// numericUpDownMinute
			// 
			this.numericUpDownMinute.Location = new System.Drawing.Point(218, 19);
			this.numericUpDownMinute.Maximum = new decimal(new int[] {
			60,
			0,
			0,
			0});
			this.numericUpDownMinute.Name = "numericUpDownMinute";
			this.numericUpDownMinute.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownMinute.TabIndex = 4;
			this.numericUpDownMinute.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownMinute_KeyUp);
			this.numericUpDownMinute.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownMinute_MouseUp);
			// 
			// numericUpDownDegree
			// 
			this.numericUpDownDegree.DecimalPlaces = 2;
			this.numericUpDownDegree.Location = new System.Drawing.Point(70, 75);
			this.numericUpDownDegree.Maximum = new decimal(new int[] {
			180,
			0,
			0,
			0});
			this.numericUpDownDegree.Name = "numericUpDownDegree";
			this.numericUpDownDegree.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownDegree.TabIndex = 1;
			this.numericUpDownDegree.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownDegree_KeyUp);
			this.numericUpDownDegree.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownDegree_MouseUp);
			// 
			// numericUpDownSecond
			// 
			this.numericUpDownSecond.Location = new System.Drawing.Point(369, 19);
			this.numericUpDownSecond.Maximum = new decimal(new int[] {
			60,
			0,
			0,
			0});
			this.numericUpDownSecond.Name = "numericUpDownSecond";
			this.numericUpDownSecond.Size = new System.Drawing.Size(56, 20);
			this.numericUpDownSecond.TabIndex = 3;
			this.numericUpDownSecond.KeyUp += new System.Windows.Forms.KeyEventHandler(this.numericUpDownSecond_KeyUp);
			this.numericUpDownSecond.MouseUp += new System.Windows.Forms.MouseEventHandler(this.numericUpDownSecond_MouseUp);
			// 
			// DecimalSexagesimalConverter
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.groupBox);
			this.Name = "DecimalSexagesimalConverter";
			this.Size = new System.Drawing.Size(446, 126);
			this.groupBox.ResumeLayout(false);
			this.groupBox.PerformLayout();
			this.groupBoxNorthSouth.ResumeLayout(false);
			this.groupBoxNorthSouth.PerformLayout();
			this.groupBoxEastWest.ResumeLayout(false);
			this.groupBoxEastWest.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownHour)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownMinute)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownDegree)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownSecond)).EndInit();
			this.ResumeLayout(false);
		}
	}
}
