namespace HIDSP15
{
    partial class TInstallForm
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.label1 = new System.Windows.Forms.Label();
            this.pictureBoxdark = new System.Windows.Forms.PictureBox();
            this.ExposuretrackBar = new System.Windows.Forms.TrackBar();
            this.pictureBoxlight = new System.Windows.Forms.PictureBox();
            this.labelExposure = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.buttonP1 = new System.Windows.Forms.Button();
            this.buttonP2 = new System.Windows.Forms.Button();
            this.buttonP3 = new System.Windows.Forms.Button();
            this.buttonP4 = new System.Windows.Forms.Button();
            this.buttonP5 = new System.Windows.Forms.Button();
            this.buttonP6 = new System.Windows.Forms.Button();
            this.buttonP7 = new System.Windows.Forms.Button();
            this.buttonP8 = new System.Windows.Forms.Button();
            this.pictureBoxOK = new System.Windows.Forms.PictureBox();
            this.buttonICancel = new System.Windows.Forms.Button();
            this.picturePreviewBox = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2flash = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxdark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExposuretrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxlight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreviewBox)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(30, 30);
            this.label1.Name = "label1";
            this.label1.Text = "Light mode";
            // 
            // pictureBoxdark
            // 
            this.pictureBoxdark.BackColor = System.Drawing.Color.DimGray;
            this.pictureBoxdark.Location = new System.Drawing.Point(30, 62);
            this.pictureBoxdark.Name = "pictureBoxdark";
            this.pictureBoxdark.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxdark.TabStop = false;
            // 
            // ExposuretrackBar
            // 
            this.ExposuretrackBar.Location = new System.Drawing.Point(66, 55);
            this.ExposuretrackBar.Maximum = 10;
            this.ExposuretrackBar.Name = "ExposuretrackBar";
            this.ExposuretrackBar.Size = new System.Drawing.Size(150, 45);
            // 
            // pictureBoxlight
            // 
            this.pictureBoxlight.BackColor = System.Drawing.Color.White;
            this.pictureBoxlight.Location = new System.Drawing.Point(220, 62);
            this.pictureBoxlight.Name = "pictureBoxlight";
            this.pictureBoxlight.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxlight.TabStop = false;
            // 
            // labelExposure
            // 
            this.labelExposure.AutoSize = true;
            this.labelExposure.ForeColor = System.Drawing.Color.White;
            this.labelExposure.Location = new System.Drawing.Point(135, 105);
            this.labelExposure.Name = "labelExposure";
            this.labelExposure.Text = "0";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(30, 215);
            this.label2.Name = "label2";
            this.label2.Text = "Area";
            // 
            // buttonP1
            // 
            this.buttonP1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonP1.Location = new System.Drawing.Point(48, 251);
            this.buttonP1.Name = "buttonP1";
            this.buttonP1.Size = new System.Drawing.Size(40, 40);
            this.buttonP1.Text = "1";
            this.buttonP1.UseVisualStyleBackColor = true;
            // 
            // buttonP2
            // 
            this.buttonP2.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonP2.Location = new System.Drawing.Point(119, 251);
            this.buttonP2.Name = "buttonP2";
            this.buttonP2.Size = new System.Drawing.Size(40, 40);
            this.buttonP2.Text = "2";
            this.buttonP2.UseVisualStyleBackColor = true;
            // 
            // buttonP3
            // 
            this.buttonP3.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonP3.Location = new System.Drawing.Point(190, 251);
            this.buttonP3.Name = "buttonP3";
            this.buttonP3.Size = new System.Drawing.Size(40, 40);
            this.buttonP3.Text = "3";
            this.buttonP3.UseVisualStyleBackColor = true;
            // 
            // buttonP4
            // 
            this.buttonP4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonP4.Location = new System.Drawing.Point(190, 298);
            this.buttonP4.Name = "buttonP4";
            this.buttonP4.Size = new System.Drawing.Size(40, 40);
            this.buttonP4.Text = "4";
            this.buttonP4.UseVisualStyleBackColor = true;
            // 
            // buttonP5
            // 
            this.buttonP5.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonP5.Location = new System.Drawing.Point(190, 345);
            this.buttonP5.Name = "buttonP5";
            this.buttonP5.Size = new System.Drawing.Size(40, 40);
            this.buttonP5.Text = "5";
            this.buttonP5.UseVisualStyleBackColor = true;
            // 
            // buttonP6
            // 
            this.buttonP6.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonP6.Location = new System.Drawing.Point(119, 345);
            this.buttonP6.Name = "buttonP6";
            this.buttonP6.Size = new System.Drawing.Size(40, 40);
            this.buttonP6.Text = "6";
            this.buttonP6.UseVisualStyleBackColor = true;
            // 
            // buttonP7
            // 
            this.buttonP7.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonP7.Location = new System.Drawing.Point(48, 345);
            this.buttonP7.Name = "buttonP7";
            this.buttonP7.Size = new System.Drawing.Size(40, 40);
            this.buttonP7.Text = "7";
            this.buttonP7.UseVisualStyleBackColor = true;
            // 
            // buttonP8
            // 
            this.buttonP8.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonP8.Location = new System.Drawing.Point(48, 298);
            this.buttonP8.Name = "buttonP8";
            this.buttonP8.Size = new System.Drawing.Size(40, 40);
            this.buttonP8.Text = "8";
            this.buttonP8.UseVisualStyleBackColor = true;
            // 
            // pictureBoxOK
            // 
            this.pictureBoxOK.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.pictureBoxOK.Location = new System.Drawing.Point(119, 298);
            this.pictureBoxOK.Name = "pictureBoxOK";
            this.pictureBoxOK.Size = new System.Drawing.Size(40, 40);
            this.pictureBoxOK.TabStop = false;
            // 
            // buttonICancel
            // 
            this.buttonICancel.BackgroundImage = global::HIDSP15.Properties.Resources.close_off2;
            this.buttonICancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonICancel.Location = new System.Drawing.Point(48, 420);
            this.buttonICancel.Name = "buttonICancel";
            this.buttonICancel.Size = new System.Drawing.Size(182, 34);
            this.buttonICancel.Text = "Close";
            this.buttonICancel.UseVisualStyleBackColor = true;
            // 
            // picturePreviewBox
            // 
            this.picturePreviewBox.BackColor = System.Drawing.Color.DimGray;
            this.picturePreviewBox.Location = new System.Drawing.Point(280, 30);
            this.picturePreviewBox.Name = "picturePreviewBox";
            this.picturePreviewBox.Size = new System.Drawing.Size(640, 360);
            this.picturePreviewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturePreviewBox.TabStop = false;
            // 
            // TInstallForm
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(950, 480);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.pictureBoxdark);
            this.Controls.Add(this.ExposuretrackBar);
            this.Controls.Add(this.pictureBoxlight);
            this.Controls.Add(this.labelExposure);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.buttonP1);
            this.Controls.Add(this.buttonP2);
            this.Controls.Add(this.buttonP3);
            this.Controls.Add(this.buttonP4);
            this.Controls.Add(this.buttonP5);
            this.Controls.Add(this.buttonP6);
            this.Controls.Add(this.buttonP7);
            this.Controls.Add(this.buttonP8);
            this.Controls.Add(this.pictureBoxOK);
            this.Controls.Add(this.buttonICancel);
            this.Controls.Add(this.picturePreviewBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TInstallForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Installation";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxdark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExposuretrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxlight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreviewBox)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.PictureBox pictureBoxdark;
        public System.Windows.Forms.TrackBar ExposuretrackBar;
        public System.Windows.Forms.PictureBox pictureBoxlight;
        public System.Windows.Forms.Label labelExposure;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Button buttonP1;
        public System.Windows.Forms.Button buttonP2;
        public System.Windows.Forms.Button buttonP3;
        public System.Windows.Forms.Button buttonP4;
        public System.Windows.Forms.Button buttonP5;
        public System.Windows.Forms.Button buttonP6;
        public System.Windows.Forms.Button buttonP7;
        public System.Windows.Forms.Button buttonP8;
        public System.Windows.Forms.PictureBox pictureBoxOK;
        public System.Windows.Forms.Button buttonICancel;
        public System.Windows.Forms.PictureBox picturePreviewBox;
        public System.Windows.Forms.Timer timer1;
        public System.Windows.Forms.Timer timer2flash;
    }
}
