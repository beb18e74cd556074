/*
 * Sets up a full-screen calibration panel with 24 square image buttons in a grid, 24 value labels,
 * Cancel and Save buttons, and some hidden guide controls. The constructor calls
 * InitializeComponent, which builds and places every control. The Load handler then runs before
 * the form is first shown. It resizes the buttons to 50x50 and blanks the placeholder label text.
 * All controls are public fields, so other classes can read and change their state.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Microsoft.Win32;

namespace HIDSP15
{
	/// <summary>
	/// Shown borderless and maximized on a gray background, with a 619x437 client size as the
	/// designed layout.
	/// </summary>
	public class GainCalibrationForm : Form
	{
        /// <summary>
        /// Runs once, just before the form is first displayed, after InitializeComponent has
        /// created every control referenced here.
        /// </summary>
        private void GainCalibrationForm_Load(object sender, EventArgs e)
        {
            // Each button is forced to 50x50 at load time, so a size changed in the designer is
            // overridden here at runtime.
            buttonGP1S.Size = new System.Drawing.Size(50, 50);
            buttonGP2S.Size = new System.Drawing.Size(50, 50);
            buttonGP3S.Size = new System.Drawing.Size(50, 50);
            buttonGP4S.Size = new System.Drawing.Size(50, 50);
            buttonGP5S.Size = new System.Drawing.Size(50, 50);
            buttonGP6S.Size = new System.Drawing.Size(50, 50);
            buttonGP7S.Size = new System.Drawing.Size(50, 50);
            buttonGP8S.Size = new System.Drawing.Size(50, 50);
            buttonGP9S.Size = new System.Drawing.Size(50, 50);
            buttonGP10S.Size = new System.Drawing.Size(50, 50);
            buttonGP11S.Size = new System.Drawing.Size(50, 50);
            buttonGP12S.Size = new System.Drawing.Size(50, 50);
            buttonGP13S.Size = new System.Drawing.Size(50, 50);
            buttonGP14S.Size = new System.Drawing.Size(50, 50);
            buttonGP15S.Size = new System.Drawing.Size(50, 50);
            buttonGP16S.Size = new System.Drawing.Size(50, 50);
            buttonGP17S.Size = new System.Drawing.Size(50, 50);
            buttonGP18S.Size = new System.Drawing.Size(50, 50);
            buttonGP19S.Size = new System.Drawing.Size(50, 50);
            buttonGP20S.Size = new System.Drawing.Size(50, 50);
            buttonGP21S.Size = new System.Drawing.Size(50, 50);
            buttonGP22S.Size = new System.Drawing.Size(50, 50);
            buttonGP23S.Size = new System.Drawing.Size(50, 50);
            buttonGP24S.Size = new System.Drawing.Size(50, 50);

            // Chained assignment gives all four labels the same empty string, which replaces the
            // designer placeholders "Text1" to "Text24" so nothing shows until other code writes
            // values.
            labelV1.Text = labelV2.Text = labelV3.Text = labelV4.Text = "";
            labelV5.Text = labelV6.Text = labelV7.Text = labelV8.Text = "";
            labelV9.Text = labelV10.Text = labelV11.Text = labelV12.Text = "";
            labelV13.Text = labelV14.Text = labelV15.Text = labelV16.Text = "";
            labelV17.Text = labelV18.Text = labelV19.Text = labelV20.Text = "";
            labelV21.Text = labelV22.Text = labelV23.Text = labelV24.Text = "";

        }

        #region 

		//---------------------------------from designer
        public System.Windows.Forms.Button buttonPCancel;
        /// <summary>
        /// Starts hidden; it holds a Chinese instruction to pick a target point and wait for a
        /// "done" message before moving on.
        /// </summary>
        public System.Windows.Forms.Label labelGText;
        /// <summary>
        /// Hidden 64x64 light-blue box placed at (328, 95).
        /// </summary>
        public System.Windows.Forms.PictureBox pictureBox1G;

        /// <summary>
        /// Hidden caption placed beside the lower label block.
        /// </summary>
        public System.Windows.Forms.Label labelAllData;
        /// <summary>
        /// Sits at x=287, to the right of Cancel at x=162; both are 119x34 and share the row at
        /// y=55.
        /// </summary>
        public System.Windows.Forms.Button buttonPSave;
        /// <summary>
        /// Labels form two blocks of 4 columns by 3 rows, filled column by column: V1 (84,200), V2
        /// (84,223), V3 (84,244), then V4 starts the next column at x=122; V13 to V24 repeat this
        /// at y=279 to 323.
        /// </summary>
        public System.Windows.Forms.Label labelV24;
        public System.Windows.Forms.Label labelV23;
        public System.Windows.Forms.Label labelV22;
        public System.Windows.Forms.Label labelV21;
        public System.Windows.Forms.Label labelV20;
        public System.Windows.Forms.Label labelV19;
        public System.Windows.Forms.Label labelV18;
        public System.Windows.Forms.Label labelV17;
        public System.Windows.Forms.Label labelV16;
        public System.Windows.Forms.Label labelV15;
        public System.Windows.Forms.Label labelV14;
        public System.Windows.Forms.Label labelV13;
        public System.Windows.Forms.Label labelV12;
        public System.Windows.Forms.Label labelV11;
        public System.Windows.Forms.Label labelV10;
        public System.Windows.Forms.Label labelV9;
        public System.Windows.Forms.Label labelV8;
        public System.Windows.Forms.Label labelV7;
        public System.Windows.Forms.Label labelV6;
        public System.Windows.Forms.Label labelV5;
        public System.Windows.Forms.Label labelV4;
        public System.Windows.Forms.Label labelV3;
        public System.Windows.Forms.Label labelV2;
        public System.Windows.Forms.Label labelV1;
        /// <summary>
        /// Buttons fill a 6-by-4 grid row by row with a 56-pixel pitch (50 size plus 6 gap): GP1
        /// (257,185) to GP6 (537,185), then GP7 wraps to (257,241).
        /// </summary>
        public System.Windows.Forms.Button buttonGP24S;
        public System.Windows.Forms.Button buttonGP23S;
        public System.Windows.Forms.Button buttonGP22S;
        public System.Windows.Forms.Button buttonGP21S;
        public System.Windows.Forms.Button buttonGP20S;
        public System.Windows.Forms.Button buttonGP19S;
        public System.Windows.Forms.Button buttonGP18S;
        public System.Windows.Forms.Button buttonGP17S;
        public System.Windows.Forms.Button buttonGP16S;
        public System.Windows.Forms.Button buttonGP15S;
        public System.Windows.Forms.Button buttonGP14S;
        public System.Windows.Forms.Button buttonGP13S;
        public System.Windows.Forms.Button buttonGP12S;
        public System.Windows.Forms.Button buttonGP11S;
        public System.Windows.Forms.Button buttonGP10S;
        public System.Windows.Forms.Button buttonGP9S;
        public System.Windows.Forms.Button buttonGP8S;
        public System.Windows.Forms.Button buttonGP7S;
        public System.Windows.Forms.Button buttonGP6S;
        public System.Windows.Forms.Button buttonGP5S;
        public System.Windows.Forms.Button buttonGP4S;
        public System.Windows.Forms.Button buttonGP3S;
        public System.Windows.Forms.Button buttonGP2S;
        public System.Windows.Forms.Button buttonGP1S;

        
        /// <summary>
        /// Required designer variable.
        /// </summary>
		private System.ComponentModel.Container components = null;

		/// <summary>
		/// Controls exist only after InitializeComponent returns, so any code touching them must
		/// come after this call.
		/// </summary>
		public GainCalibrationForm()
		{
			// Required designer support.
			InitializeComponent();

		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		protected override void Dispose( bool disposing )
		{
			// Managed members are released only on an explicit Dispose, not when called from a
			// finalizer.
			if( disposing )
			{
				// The null check covers the case where no component container was created.
				if( components != null )
					components.Dispose();
			}
			// Base disposal releases the window handle and the child controls in Controls.
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify the contents
		/// of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.buttonPCancel = new System.Windows.Forms.Button();
            this.labelGText = new System.Windows.Forms.Label();
            this.pictureBox1G = new System.Windows.Forms.PictureBox();
            this.labelAllData = new System.Windows.Forms.Label();
            this.buttonPSave = new System.Windows.Forms.Button();
            this.labelV24 = new System.Windows.Forms.Label();
            this.labelV23 = new System.Windows.Forms.Label();
            this.labelV22 = new System.Windows.Forms.Label();
            this.labelV21 = new System.Windows.Forms.Label();
            this.labelV20 = new System.Windows.Forms.Label();
            this.labelV19 = new System.Windows.Forms.Label();
            this.labelV18 = new System.Windows.Forms.Label();
            this.labelV17 = new System.Windows.Forms.Label();
            this.labelV16 = new System.Windows.Forms.Label();
            this.labelV15 = new System.Windows.Forms.Label();
            this.labelV14 = new System.Windows.Forms.Label();
            this.labelV13 = new System.Windows.Forms.Label();
            this.labelV12 = new System.Windows.Forms.Label();
            this.labelV11 = new System.Windows.Forms.Label();
            this.labelV10 = new System.Windows.Forms.Label();
            this.labelV9 = new System.Windows.Forms.Label();
            this.labelV8 = new System.Windows.Forms.Label();
            this.labelV7 = new System.Windows.Forms.Label();
            this.labelV6 = new System.Windows.Forms.Label();
            this.labelV5 = new System.Windows.Forms.Label();
            this.labelV4 = new System.Windows.Forms.Label();
            this.labelV3 = new System.Windows.Forms.Label();
            this.labelV2 = new System.Windows.Forms.Label();
            this.labelV1 = new System.Windows.Forms.Label();
            this.buttonGP24S = new System.Windows.Forms.Button();
            this.buttonGP23S = new System.Windows.Forms.Button();
            this.buttonGP22S = new System.Windows.Forms.Button();
            this.buttonGP21S = new System.Windows.Forms.Button();
            this.buttonGP20S = new System.Windows.Forms.Button();
            this.buttonGP19S = new System.Windows.Forms.Button();
            this.buttonGP18S = new System.Windows.Forms.Button();
            this.buttonGP17S = new System.Windows.Forms.Button();
            this.buttonGP16S = new System.Windows.Forms.Button();
            this.buttonGP15S = new System.Windows.Forms.Button();
            this.buttonGP14S = new System.Windows.Forms.Button();
            this.buttonGP13S = new System.Windows.Forms.Button();
            this.buttonGP12S = new System.Windows.Forms.Button();
            this.buttonGP11S = new System.Windows.Forms.Button();
            this.buttonGP10S = new System.Windows.Forms.Button();
            this.buttonGP9S = new System.Windows.Forms.Button();
            this.buttonGP8S = new System.Windows.Forms.Button();
            this.buttonGP7S = new System.Windows.Forms.Button();
            this.buttonGP6S = new System.Windows.Forms.Button();
            this.buttonGP5S = new System.Windows.Forms.Button();
            this.buttonGP4S = new System.Windows.Forms.Button();
            this.buttonGP3S = new System.Windows.Forms.Button();
            this.buttonGP2S = new System.Windows.Forms.Button();
            this.buttonGP1S = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1G)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonPCancel
            // 
            this.buttonPCancel.BackColor = System.Drawing.Color.Transparent;
            this.buttonPCancel.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPCancel.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonPCancel.ForeColor = System.Drawing.Color.Black;
            this.buttonPCancel.Location = new System.Drawing.Point(162, 55);
            this.buttonPCancel.Name = "buttonPCancel";
            this.buttonPCancel.Size = new System.Drawing.Size(119, 34);
            this.buttonPCancel.TabIndex = 176;
            this.buttonPCancel.Text = "取消";
            this.buttonPCancel.UseVisualStyleBackColor = false;
            // 
            // labelGText
            // 
            this.labelGText.AutoSize = true;
            this.labelGText.BackColor = System.Drawing.Color.Transparent;
            this.labelGText.Location = new System.Drawing.Point(29, 27);
            this.labelGText.Name = "labelGText";
            this.labelGText.Size = new System.Drawing.Size(285, 12);
            this.labelGText.TabIndex = 175;
            this.labelGText.Text = "點選目標點,當顯示\"設定完畢\" 後再移動至其他校正點";
            this.labelGText.Visible = false;
            // 
            // pictureBox1G
            // 
            this.pictureBox1G.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(192)))), ((int)(((byte)(192)))), ((int)(((byte)(255)))));
            this.pictureBox1G.Location = new System.Drawing.Point(328, 95);
            this.pictureBox1G.Name = "pictureBox1G";
            this.pictureBox1G.Size = new System.Drawing.Size(64, 64);
            this.pictureBox1G.TabIndex = 174;
            this.pictureBox1G.TabStop = false;
            this.pictureBox1G.Visible = false;
            // 
            // labelAllData
            // 
            this.labelAllData.AutoSize = true;
            this.labelAllData.BackColor = System.Drawing.Color.Transparent;
            this.labelAllData.Font = new System.Drawing.Font("Arial", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labelAllData.ForeColor = System.Drawing.Color.White;
            this.labelAllData.Location = new System.Drawing.Point(11, 247);
            this.labelAllData.Name = "labelAllData";
            this.labelAllData.Size = new System.Drawing.Size(62, 16);
            this.labelAllData.TabIndex = 240;
            this.labelAllData.Text = "All Data :";
            this.labelAllData.Visible = false;
            // 
            // buttonPSave
            // 
            this.buttonPSave.BackColor = System.Drawing.Color.Transparent;
            this.buttonPSave.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonPSave.Font = new System.Drawing.Font("微軟正黑體", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(136)));
            this.buttonPSave.ForeColor = System.Drawing.Color.Black;
            this.buttonPSave.Location = new System.Drawing.Point(287, 55);
            this.buttonPSave.Name = "buttonPSave";
            this.buttonPSave.Size = new System.Drawing.Size(119, 34);
            this.buttonPSave.TabIndex = 241;
            this.buttonPSave.Text = "確認";
            this.buttonPSave.UseVisualStyleBackColor = false;
            // 
            // labelV24
            // 
            this.labelV24.AutoSize = true;
            this.labelV24.BackColor = System.Drawing.Color.Transparent;
            this.labelV24.ForeColor = System.Drawing.Color.White;
            this.labelV24.Location = new System.Drawing.Point(198, 323);
            this.labelV24.Name = "labelV24";
            this.labelV24.Size = new System.Drawing.Size(38, 12);
            this.labelV24.TabIndex = 265;
            this.labelV24.Text = "Text24";
            // 
            // labelV23
            // 
            this.labelV23.AutoSize = true;
            this.labelV23.BackColor = System.Drawing.Color.Transparent;
            this.labelV23.ForeColor = System.Drawing.Color.White;
            this.labelV23.Location = new System.Drawing.Point(198, 302);
            this.labelV23.Name = "labelV23";
            this.labelV23.Size = new System.Drawing.Size(38, 12);
            this.labelV23.TabIndex = 264;
            this.labelV23.Text = "Text23";
            // 
            // labelV22
            // 
            this.labelV22.AutoSize = true;
            this.labelV22.BackColor = System.Drawing.Color.Transparent;
            this.labelV22.ForeColor = System.Drawing.Color.White;
            this.labelV22.Location = new System.Drawing.Point(198, 279);
            this.labelV22.Name = "labelV22";
            this.labelV22.Size = new System.Drawing.Size(38, 12);
            this.labelV22.TabIndex = 263;
            this.labelV22.Text = "Text22";
            // 
            // labelV21
            // 
            this.labelV21.AutoSize = true;
            this.labelV21.BackColor = System.Drawing.Color.Transparent;
            this.labelV21.ForeColor = System.Drawing.Color.White;
            this.labelV21.Location = new System.Drawing.Point(160, 323);
            this.labelV21.Name = "labelV21";
            this.labelV21.Size = new System.Drawing.Size(38, 12);
            this.labelV21.TabIndex = 262;
            this.labelV21.Text = "Text21";
            // 
            // labelV20
            // 
            this.labelV20.AutoSize = true;
            this.labelV20.BackColor = System.Drawing.Color.Transparent;
            this.labelV20.ForeColor = System.Drawing.Color.White;
            this.labelV20.Location = new System.Drawing.Point(160, 302);
            this.labelV20.Name = "labelV20";
            this.labelV20.Size = new System.Drawing.Size(38, 12);
            this.labelV20.TabIndex = 261;
            this.labelV20.Text = "Text20";
            // 
            // labelV19
            // 
            this.labelV19.AutoSize = true;
            this.labelV19.BackColor = System.Drawing.Color.Transparent;
            this.labelV19.ForeColor = System.Drawing.Color.White;
            this.labelV19.Location = new System.Drawing.Point(160, 279);
            this.labelV19.Name = "labelV19";
            this.labelV19.Size = new System.Drawing.Size(38, 12);
            this.labelV19.TabIndex = 260;
            this.labelV19.Text = "Text19";
            // 
            // labelV18
            // 
            this.labelV18.AutoSize = true;
            this.labelV18.BackColor = System.Drawing.Color.Transparent;
            this.labelV18.ForeColor = System.Drawing.Color.White;
            this.labelV18.Location = new System.Drawing.Point(122, 323);
            this.labelV18.Name = "labelV18";
            this.labelV18.Size = new System.Drawing.Size(38, 12);
            this.labelV18.TabIndex = 259;
            this.labelV18.Text = "Text18";
            // 
            // labelV17
            // 
            this.labelV17.AutoSize = true;
            this.labelV17.BackColor = System.Drawing.Color.Transparent;
            this.labelV17.ForeColor = System.Drawing.Color.White;
            this.labelV17.Location = new System.Drawing.Point(122, 302);
            this.labelV17.Name = "labelV17";
            this.labelV17.Size = new System.Drawing.Size(38, 12);
            this.labelV17.TabIndex = 258;
            this.labelV17.Text = "Text17";
            // 
            // labelV16
            // 
            this.labelV16.AutoSize = true;
            this.labelV16.BackColor = System.Drawing.Color.Transparent;
            this.labelV16.ForeColor = System.Drawing.Color.White;
            this.labelV16.Location = new System.Drawing.Point(122, 279);
            this.labelV16.Name = "labelV16";
            this.labelV16.Size = new System.Drawing.Size(38, 12);
            this.labelV16.TabIndex = 257;
            this.labelV16.Text = "Text16";
            // 
            // labelV15
            // 
            this.labelV15.AutoSize = true;
            this.labelV15.BackColor = System.Drawing.Color.Transparent;
            this.labelV15.ForeColor = System.Drawing.Color.White;
            this.labelV15.Location = new System.Drawing.Point(84, 323);
            this.labelV15.Name = "labelV15";
            this.labelV15.Size = new System.Drawing.Size(38, 12);
            this.labelV15.TabIndex = 256;
            this.labelV15.Text = "Text15";
            // 
            // labelV14
            // 
            this.labelV14.AutoSize = true;
            this.labelV14.BackColor = System.Drawing.Color.Transparent;
            this.labelV14.ForeColor = System.Drawing.Color.White;
            this.labelV14.Location = new System.Drawing.Point(84, 302);
            this.labelV14.Name = "labelV14";
            this.labelV14.Size = new System.Drawing.Size(38, 12);
            this.labelV14.TabIndex = 255;
            this.labelV14.Text = "Text14";
            // 
            // labelV13
            // 
            this.labelV13.AutoSize = true;
            this.labelV13.BackColor = System.Drawing.Color.Transparent;
            this.labelV13.ForeColor = System.Drawing.Color.White;
            this.labelV13.Location = new System.Drawing.Point(84, 279);
            this.labelV13.Name = "labelV13";
            this.labelV13.Size = new System.Drawing.Size(38, 12);
            this.labelV13.TabIndex = 254;
            this.labelV13.Text = "Text13";
            // 
            // labelV12
            // 
            this.labelV12.AutoSize = true;
            this.labelV12.BackColor = System.Drawing.Color.Transparent;
            this.labelV12.ForeColor = System.Drawing.Color.White;
            this.labelV12.Location = new System.Drawing.Point(198, 244);
            this.labelV12.Name = "labelV12";
            this.labelV12.Size = new System.Drawing.Size(38, 12);
            this.labelV12.TabIndex = 253;
            this.labelV12.Text = "Text12";
            // 
            // labelV11
            // 
            this.labelV11.AutoSize = true;
            this.labelV11.BackColor = System.Drawing.Color.Transparent;
            this.labelV11.ForeColor = System.Drawing.Color.White;
            this.labelV11.Location = new System.Drawing.Point(198, 223);
            this.labelV11.Name = "labelV11";
            this.labelV11.Size = new System.Drawing.Size(38, 12);
            this.labelV11.TabIndex = 252;
            this.labelV11.Text = "Text11";
            // 
            // labelV10
            // 
            this.labelV10.AutoSize = true;
            this.labelV10.BackColor = System.Drawing.Color.Transparent;
            this.labelV10.ForeColor = System.Drawing.Color.White;
            this.labelV10.Location = new System.Drawing.Point(198, 200);
            this.labelV10.Name = "labelV10";
            this.labelV10.Size = new System.Drawing.Size(38, 12);
            this.labelV10.TabIndex = 251;
            this.labelV10.Text = "Text10";
            // 
            // labelV9
            // 
            this.labelV9.AutoSize = true;
            this.labelV9.BackColor = System.Drawing.Color.Transparent;
            this.labelV9.ForeColor = System.Drawing.Color.White;
            this.labelV9.Location = new System.Drawing.Point(160, 244);
            this.labelV9.Name = "labelV9";
            this.labelV9.Size = new System.Drawing.Size(32, 12);
            this.labelV9.TabIndex = 250;
            this.labelV9.Text = "Text9";
            // 
            // labelV8
            // 
            this.labelV8.AutoSize = true;
            this.labelV8.BackColor = System.Drawing.Color.Transparent;
            this.labelV8.ForeColor = System.Drawing.Color.White;
            this.labelV8.Location = new System.Drawing.Point(160, 223);
            this.labelV8.Name = "labelV8";
            this.labelV8.Size = new System.Drawing.Size(32, 12);
            this.labelV8.TabIndex = 249;
            this.labelV8.Text = "Text8";
            // 
            // labelV7
            // 
            this.labelV7.AutoSize = true;
            this.labelV7.BackColor = System.Drawing.Color.Transparent;
            this.labelV7.ForeColor = System.Drawing.Color.White;
            this.labelV7.Location = new System.Drawing.Point(160, 200);
            this.labelV7.Name = "labelV7";
            this.labelV7.Size = new System.Drawing.Size(32, 12);
            this.labelV7.TabIndex = 248;
            this.labelV7.Text = "Text7";
            // 
            // labelV6
            // 
            this.labelV6.AutoSize = true;
            this.labelV6.BackColor = System.Drawing.Color.Transparent;
            this.labelV6.ForeColor = System.Drawing.Color.White;
            this.labelV6.Location = new System.Drawing.Point(122, 244);
            this.labelV6.Name = "labelV6";
            this.labelV6.Size = new System.Drawing.Size(32, 12);
            this.labelV6.TabIndex = 247;
            this.labelV6.Text = "Text6";
            // 
            // labelV5
            // 
            this.labelV5.AutoSize = true;
            this.labelV5.BackColor = System.Drawing.Color.Transparent;
            this.labelV5.ForeColor = System.Drawing.Color.White;
            this.labelV5.Location = new System.Drawing.Point(122, 223);
            this.labelV5.Name = "labelV5";
            this.labelV5.Size = new System.Drawing.Size(32, 12);
            this.labelV5.TabIndex = 246;
            this.labelV5.Text = "Text5";
            // 
            // labelV4
            // 
            this.labelV4.AutoSize = true;
            this.labelV4.BackColor = System.Drawing.Color.Transparent;
            this.labelV4.ForeColor = System.Drawing.Color.White;
            this.labelV4.Location = new System.Drawing.Point(122, 200);
            this.labelV4.Name = "labelV4";
            this.labelV4.Size = new System.Drawing.Size(32, 12);
            this.labelV4.TabIndex = 245;
            this.labelV4.Text = "Text4";
            // 
            // labelV3
            // 
            this.labelV3.AutoSize = true;
            this.labelV3.BackColor = System.Drawing.Color.Transparent;
            this.labelV3.ForeColor = System.Drawing.Color.White;
            this.labelV3.Location = new System.Drawing.Point(84, 244);
            this.labelV3.Name = "labelV3";
            this.labelV3.Size = new System.Drawing.Size(32, 12);
            this.labelV3.TabIndex = 244;
            this.labelV3.Text = "Text3";
            // 
            // labelV2
            // 
            this.labelV2.AutoSize = true;
            this.labelV2.BackColor = System.Drawing.Color.Transparent;
            this.labelV2.ForeColor = System.Drawing.Color.White;
            this.labelV2.Location = new System.Drawing.Point(84, 223);
            this.labelV2.Name = "labelV2";
            this.labelV2.Size = new System.Drawing.Size(32, 12);
            this.labelV2.TabIndex = 243;
            this.labelV2.Text = "Text2";
            // 
            // labelV1
            // 
            this.labelV1.AutoSize = true;
            this.labelV1.BackColor = System.Drawing.Color.Transparent;
            this.labelV1.ForeColor = System.Drawing.Color.White;
            this.labelV1.Location = new System.Drawing.Point(84, 200);
            this.labelV1.Name = "labelV1";
            this.labelV1.Size = new System.Drawing.Size(32, 12);
            this.labelV1.TabIndex = 242;
            this.labelV1.Text = "Text1";
            // 
            // buttonGP24S
            // 
            this.buttonGP24S.BackColor = System.Drawing.Color.White;
            this.buttonGP24S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP24S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP24S.Location = new System.Drawing.Point(537, 353);
            this.buttonGP24S.Name = "buttonGP24S";
            this.buttonGP24S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP24S.TabIndex = 289;
            this.buttonGP24S.UseVisualStyleBackColor = false;
            // 
            // buttonGP23S
            // 
            this.buttonGP23S.BackColor = System.Drawing.Color.White;
            this.buttonGP23S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP23S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP23S.Location = new System.Drawing.Point(481, 353);
            this.buttonGP23S.Name = "buttonGP23S";
            this.buttonGP23S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP23S.TabIndex = 288;
            this.buttonGP23S.UseVisualStyleBackColor = false;
            // 
            // buttonGP22S
            // 
            this.buttonGP22S.BackColor = System.Drawing.Color.White;
            this.buttonGP22S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP22S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP22S.Location = new System.Drawing.Point(425, 353);
            this.buttonGP22S.Name = "buttonGP22S";
            this.buttonGP22S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP22S.TabIndex = 287;
            this.buttonGP22S.UseVisualStyleBackColor = false;
            // 
            // buttonGP21S
            // 
            this.buttonGP21S.BackColor = System.Drawing.Color.White;
            this.buttonGP21S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP21S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP21S.Location = new System.Drawing.Point(369, 353);
            this.buttonGP21S.Name = "buttonGP21S";
            this.buttonGP21S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP21S.TabIndex = 286;
            this.buttonGP21S.UseVisualStyleBackColor = false;
            // 
            // buttonGP20S
            // 
            this.buttonGP20S.BackColor = System.Drawing.Color.White;
            this.buttonGP20S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP20S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP20S.Location = new System.Drawing.Point(313, 353);
            this.buttonGP20S.Name = "buttonGP20S";
            this.buttonGP20S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP20S.TabIndex = 285;
            this.buttonGP20S.UseVisualStyleBackColor = false;
            // 
            // buttonGP19S
            // 
            this.buttonGP19S.BackColor = System.Drawing.Color.White;
            this.buttonGP19S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP19S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP19S.Location = new System.Drawing.Point(257, 353);
            this.buttonGP19S.Name = "buttonGP19S";
            this.buttonGP19S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP19S.TabIndex = 284;
            this.buttonGP19S.UseVisualStyleBackColor = false;
            // 
            // buttonGP18S
            // 
            this.buttonGP18S.BackColor = System.Drawing.Color.White;
            this.buttonGP18S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP18S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP18S.Location = new System.Drawing.Point(537, 297);
            this.buttonGP18S.Name = "buttonGP18S";
            this.buttonGP18S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP18S.TabIndex = 283;
            this.buttonGP18S.UseVisualStyleBackColor = false;
            // 
            // buttonGP17S
            // 
            this.buttonGP17S.BackColor = System.Drawing.Color.White;
            this.buttonGP17S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP17S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP17S.Location = new System.Drawing.Point(481, 297);
            this.buttonGP17S.Name = "buttonGP17S";
            this.buttonGP17S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP17S.TabIndex = 282;
            this.buttonGP17S.UseVisualStyleBackColor = false;
            // 
            // buttonGP16S
            // 
            this.buttonGP16S.BackColor = System.Drawing.Color.White;
            this.buttonGP16S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP16S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP16S.Location = new System.Drawing.Point(425, 297);
            this.buttonGP16S.Name = "buttonGP16S";
            this.buttonGP16S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP16S.TabIndex = 281;
            this.buttonGP16S.UseVisualStyleBackColor = false;
            // 
            // buttonGP15S
            // 
            this.buttonGP15S.BackColor = System.Drawing.Color.White;
            this.buttonGP15S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP15S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP15S.Location = new System.Drawing.Point(369, 297);
            this.buttonGP15S.Name = "buttonGP15S";
            this.buttonGP15S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP15S.TabIndex = 280;
            this.buttonGP15S.UseVisualStyleBackColor = false;
            // 
            // buttonGP14S
            // 
            this.buttonGP14S.BackColor = System.Drawing.Color.White;
            this.buttonGP14S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP14S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP14S.Location = new System.Drawing.Point(313, 297);
            this.buttonGP14S.Name = "buttonGP14S";
            this.buttonGP14S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP14S.TabIndex = 279;
            this.buttonGP14S.UseVisualStyleBackColor = false;
            // 
            // buttonGP13S
            // 
            this.buttonGP13S.BackColor = System.Drawing.Color.White;
            this.buttonGP13S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP13S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP13S.Location = new System.Drawing.Point(257, 297);
            this.buttonGP13S.Name = "buttonGP13S";
            this.buttonGP13S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP13S.TabIndex = 278;
            this.buttonGP13S.UseVisualStyleBackColor = false;
            // 
            // buttonGP12S
            // 
            this.buttonGP12S.BackColor = System.Drawing.Color.White;
            this.buttonGP12S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP12S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP12S.Location = new System.Drawing.Point(537, 241);
            this.buttonGP12S.Name = "buttonGP12S";
            this.buttonGP12S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP12S.TabIndex = 277;
            this.buttonGP12S.UseVisualStyleBackColor = false;
            // 
            // buttonGP11S
            // 
            this.buttonGP11S.BackColor = System.Drawing.Color.White;
            this.buttonGP11S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP11S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP11S.Location = new System.Drawing.Point(481, 241);
            this.buttonGP11S.Name = "buttonGP11S";
            this.buttonGP11S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP11S.TabIndex = 276;
            this.buttonGP11S.UseVisualStyleBackColor = false;
            // 
            // buttonGP10S
            // 
            this.buttonGP10S.BackColor = System.Drawing.Color.White;
            this.buttonGP10S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP10S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP10S.Location = new System.Drawing.Point(425, 241);
            this.buttonGP10S.Name = "buttonGP10S";
            this.buttonGP10S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP10S.TabIndex = 275;
            this.buttonGP10S.UseVisualStyleBackColor = false;
            // 
            // buttonGP9S
            // 
            this.buttonGP9S.BackColor = System.Drawing.Color.White;
            this.buttonGP9S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP9S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP9S.Location = new System.Drawing.Point(369, 241);
            this.buttonGP9S.Name = "buttonGP9S";
            this.buttonGP9S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP9S.TabIndex = 274;
            this.buttonGP9S.UseVisualStyleBackColor = false;
            // 
            // buttonGP8S
            // 
            this.buttonGP8S.BackColor = System.Drawing.Color.White;
            this.buttonGP8S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP8S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP8S.Location = new System.Drawing.Point(313, 241);
            this.buttonGP8S.Name = "buttonGP8S";
            this.buttonGP8S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP8S.TabIndex = 273;
            this.buttonGP8S.UseVisualStyleBackColor = false;
            // 
            // buttonGP7S
            // 
            this.buttonGP7S.BackColor = System.Drawing.Color.White;
            this.buttonGP7S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP7S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP7S.Location = new System.Drawing.Point(257, 241);
            this.buttonGP7S.Name = "buttonGP7S";
            this.buttonGP7S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP7S.TabIndex = 272;
            this.buttonGP7S.UseVisualStyleBackColor = false;
            // 
            // buttonGP6S
            // 
            this.buttonGP6S.BackColor = System.Drawing.Color.White;
            this.buttonGP6S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP6S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP6S.Location = new System.Drawing.Point(537, 185);
            this.buttonGP6S.Name = "buttonGP6S";
            this.buttonGP6S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP6S.TabIndex = 271;
            this.buttonGP6S.UseVisualStyleBackColor = false;
            // 
            // buttonGP5S
            // 
            this.buttonGP5S.BackColor = System.Drawing.Color.White;
            this.buttonGP5S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP5S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP5S.Location = new System.Drawing.Point(481, 185);
            this.buttonGP5S.Name = "buttonGP5S";
            this.buttonGP5S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP5S.TabIndex = 270;
            this.buttonGP5S.UseVisualStyleBackColor = false;
            // 
            // buttonGP4S
            // 
            this.buttonGP4S.BackColor = System.Drawing.Color.White;
            this.buttonGP4S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP4S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP4S.Location = new System.Drawing.Point(425, 185);
            this.buttonGP4S.Name = "buttonGP4S";
            this.buttonGP4S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP4S.TabIndex = 269;
            this.buttonGP4S.UseVisualStyleBackColor = false;
            // 
            // buttonGP3S
            // 
            this.buttonGP3S.BackColor = System.Drawing.Color.White;
            this.buttonGP3S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP3S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP3S.Location = new System.Drawing.Point(369, 185);
            this.buttonGP3S.Name = "buttonGP3S";
            this.buttonGP3S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP3S.TabIndex = 268;
            this.buttonGP3S.UseVisualStyleBackColor = false;
            // 
            // buttonGP2S
            // 
            this.buttonGP2S.BackColor = System.Drawing.Color.White;
            this.buttonGP2S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP2S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP2S.Location = new System.Drawing.Point(313, 185);
            this.buttonGP2S.Name = "buttonGP2S";
            this.buttonGP2S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP2S.TabIndex = 267;
            this.buttonGP2S.UseVisualStyleBackColor = false;
            // 
            // buttonGP1S
            // 
            this.buttonGP1S.BackColor = System.Drawing.Color.White;
            this.buttonGP1S.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonGP1S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
            this.buttonGP1S.Location = new System.Drawing.Point(257, 185);
            this.buttonGP1S.Name = "buttonGP1S";
            this.buttonGP1S.Size = new System.Drawing.Size(50, 50);
            this.buttonGP1S.TabIndex = 266;
            this.buttonGP1S.UseVisualStyleBackColor = false;
            // 
            // GainCalibrationForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.Gray;
            this.ClientSize = new System.Drawing.Size(619, 437);
            this.Controls.Add(this.buttonGP24S);
            this.Controls.Add(this.buttonGP23S);
            this.Controls.Add(this.buttonGP22S);
            this.Controls.Add(this.buttonGP21S);
            this.Controls.Add(this.buttonGP20S);
            this.Controls.Add(this.buttonGP19S);
            this.Controls.Add(this.buttonGP18S);
            this.Controls.Add(this.buttonGP17S);
            this.Controls.Add(this.buttonGP16S);
            this.Controls.Add(this.buttonGP15S);
            this.Controls.Add(this.buttonGP14S);
            this.Controls.Add(this.buttonGP13S);
            this.Controls.Add(this.buttonGP12S);
            this.Controls.Add(this.buttonGP11S);
            this.Controls.Add(this.buttonGP10S);
            this.Controls.Add(this.buttonGP9S);
            this.Controls.Add(this.buttonGP8S);
            this.Controls.Add(this.buttonGP7S);
            this.Controls.Add(this.buttonGP6S);
            this.Controls.Add(this.buttonGP5S);
            this.Controls.Add(this.buttonGP4S);
            this.Controls.Add(this.buttonGP3S);
            this.Controls.Add(this.buttonGP2S);
            this.Controls.Add(this.buttonGP1S);
            this.Controls.Add(this.labelV24);
            this.Controls.Add(this.labelV23);
            this.Controls.Add(this.labelV22);
            this.Controls.Add(this.labelV21);
            this.Controls.Add(this.labelV20);
            this.Controls.Add(this.labelV19);
            this.Controls.Add(this.labelV18);
            this.Controls.Add(this.labelV17);
            this.Controls.Add(this.labelV16);
            this.Controls.Add(this.labelV15);
            this.Controls.Add(this.labelV14);
            this.Controls.Add(this.labelV13);
            this.Controls.Add(this.labelV12);
            this.Controls.Add(this.labelV11);
            this.Controls.Add(this.labelV10);
            this.Controls.Add(this.labelV9);
            this.Controls.Add(this.labelV8);
            this.Controls.Add(this.labelV7);
            this.Controls.Add(this.labelV6);
            this.Controls.Add(this.labelV5);
            this.Controls.Add(this.labelV4);
            this.Controls.Add(this.labelV3);
            this.Controls.Add(this.labelV2);
            this.Controls.Add(this.labelV1);
            this.Controls.Add(this.buttonPSave);
            this.Controls.Add(this.labelAllData);
            this.Controls.Add(this.buttonPCancel);
            this.Controls.Add(this.labelGText);
            this.Controls.Add(this.pictureBox1G);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "GainCalibrationForm";
            this.Text = "LaserCalibration";
            this.WindowState = System.Windows.Forms.FormWindowState.Maximized;
            this.Load += new System.EventHandler(this.GainCalibrationForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1G)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion
		#endregion
	}
}
