namespace HIDSP15
{
    partial class TroubleViewerForm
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
            this.panel1 = new System.Windows.Forms.Panel();
            this.label1 = new System.Windows.Forms.Label();
            this.picturePreviewBox = new System.Windows.Forms.PictureBox();
            this.pictureBoxdark = new System.Windows.Forms.PictureBox();
            this.ExposuretrackBar = new System.Windows.Forms.TrackBar();
            this.pictureBoxlight = new System.Windows.Forms.PictureBox();
            this.buttonCancel = new System.Windows.Forms.Button();
            this.pictureBoxOK = new System.Windows.Forms.PictureBox();
            this.pictureBoxNG = new System.Windows.Forms.PictureBox();
            this.pictureBoxNG2 = new System.Windows.Forms.PictureBox();
            this.pictureBoxNG3 = new System.Windows.Forms.PictureBox();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreviewBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxdark)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExposuretrackBar)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxlight)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOK)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNG2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNG3)).BeginInit();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.label1);
            this.panel1.Controls.Add(this.picturePreviewBox);
            this.panel1.Controls.Add(this.pictureBoxdark);
            this.panel1.Controls.Add(this.ExposuretrackBar);
            this.panel1.Controls.Add(this.pictureBoxlight);
            this.panel1.Controls.Add(this.buttonCancel);
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(660, 460);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(10, 10);
            this.label1.Name = "label1";
            this.label1.Text = "Viewer";
            // 
            // picturePreviewBox
            // 
            this.picturePreviewBox.BackColor = System.Drawing.Color.DimGray;
            this.picturePreviewBox.Location = new System.Drawing.Point(10, 40);
            this.picturePreviewBox.Name = "picturePreviewBox";
            this.picturePreviewBox.Size = new System.Drawing.Size(640, 360);
            this.picturePreviewBox.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.picturePreviewBox.TabStop = false;
            // 
            // pictureBoxdark
            // 
            this.pictureBoxdark.BackColor = System.Drawing.Color.DimGray;
            this.pictureBoxdark.Location = new System.Drawing.Point(10, 415);
            this.pictureBoxdark.Name = "pictureBoxdark";
            this.pictureBoxdark.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxdark.TabStop = false;
            // 
            // ExposuretrackBar
            // 
            this.ExposuretrackBar.Location = new System.Drawing.Point(46, 408);
            this.ExposuretrackBar.Maximum = 10;
            this.ExposuretrackBar.Name = "ExposuretrackBar";
            this.ExposuretrackBar.Size = new System.Drawing.Size(200, 45);
            // 
            // pictureBoxlight
            // 
            this.pictureBoxlight.BackColor = System.Drawing.Color.White;
            this.pictureBoxlight.Location = new System.Drawing.Point(250, 415);
            this.pictureBoxlight.Name = "pictureBoxlight";
            this.pictureBoxlight.Size = new System.Drawing.Size(32, 32);
            this.pictureBoxlight.TabStop = false;
            // 
            // buttonCancel
            // 
            this.buttonCancel.BackgroundImage = global::HIDSP15.Properties.Resources.close_off2;
            this.buttonCancel.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.buttonCancel.Location = new System.Drawing.Point(530, 413);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(120, 34);
            this.buttonCancel.Text = "Close";
            this.buttonCancel.UseVisualStyleBackColor = true;
            // 
            // pictureBoxOK
            // 
            this.pictureBoxOK.Location = new System.Drawing.Point(66, 470);
            this.pictureBoxOK.Name = "pictureBoxOK";
            this.pictureBoxOK.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxOK.TabStop = false;
            // 
            // pictureBoxNG
            // 
            this.pictureBoxNG.Location = new System.Drawing.Point(198, 470);
            this.pictureBoxNG.Name = "pictureBoxNG";
            this.pictureBoxNG.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxNG.TabStop = false;
            // 
            // pictureBoxNG2
            // 
            this.pictureBoxNG2.Location = new System.Drawing.Point(330, 470);
            this.pictureBoxNG2.Name = "pictureBoxNG2";
            this.pictureBoxNG2.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxNG2.TabStop = false;
            // 
            // pictureBoxNG3
            // 
            this.pictureBoxNG3.Location = new System.Drawing.Point(462, 470);
            this.pictureBoxNG3.Name = "pictureBoxNG3";
            this.pictureBoxNG3.Size = new System.Drawing.Size(64, 64);
            this.pictureBoxNG3.TabStop = false;
            // 
            // TroubleViewerForm
            // 
            this.BackColor = System.Drawing.Color.Black;
            this.ClientSize = new System.Drawing.Size(660, 540);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBoxOK);
            this.Controls.Add(this.pictureBoxNG);
            this.Controls.Add(this.pictureBoxNG2);
            this.Controls.Add(this.pictureBoxNG3);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TroubleViewerForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "Trouble Viewer";
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picturePreviewBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxdark)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.ExposuretrackBar)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxlight)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxOK)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNG2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBoxNG3)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.PictureBox picturePreviewBox;
        public System.Windows.Forms.PictureBox pictureBoxdark;
        public System.Windows.Forms.TrackBar ExposuretrackBar;
        public System.Windows.Forms.PictureBox pictureBoxlight;
        public System.Windows.Forms.Button buttonCancel;
        public System.Windows.Forms.PictureBox pictureBoxOK;
        public System.Windows.Forms.PictureBox pictureBoxNG;
        public System.Windows.Forms.PictureBox pictureBoxNG2;
        public System.Windows.Forms.PictureBox pictureBoxNG3;
        public System.Windows.Forms.Timer timer1;
    }
}
