namespace HIDSP15
{
    partial class MyCalibrationForm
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
            this.target = new System.Windows.Forms.PictureBox();
            this.target2 = new System.Windows.Forms.PictureBox();
            this.DisplayText = new System.Windows.Forms.Label();
            this.DisplayMSG = new System.Windows.Forms.Label();
            this.timerFront = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.target)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.target2)).BeginInit();
            this.SuspendLayout();
            // 
            // target
            // 
            this.target.Location = new System.Drawing.Point(0, 0);
            this.target.Name = "target";
            this.target.Size = new System.Drawing.Size(60, 60);
            this.target.TabStop = false;
            // 
            // target2
            // 
            this.target2.Location = new System.Drawing.Point(100, 0);
            this.target2.Name = "target2";
            this.target2.Size = new System.Drawing.Size(60, 60);
            this.target2.TabStop = false;
            // 
            // DisplayText
            // 
            this.DisplayText.AutoSize = true;
            this.DisplayText.Location = new System.Drawing.Point(300, 400);
            this.DisplayText.Name = "DisplayText";
            this.DisplayText.Text = "0/0";
            // 
            // DisplayMSG
            // 
            this.DisplayMSG.AutoSize = true;
            this.DisplayMSG.Location = new System.Drawing.Point(20, 400);
            this.DisplayMSG.Name = "DisplayMSG";
            this.DisplayMSG.Text = "Press ESC to cancel";
            // 
            // timerFront
            // 
            this.timerFront.Interval = 1000;
            // 
            // MyCalibrationForm
            // 
            this.ClientSize = new System.Drawing.Size(640, 480);
            this.Controls.Add(this.target);
            this.Controls.Add(this.target2);
            this.Controls.Add(this.DisplayText);
            this.Controls.Add(this.DisplayMSG);
            this.Name = "MyCalibrationForm";
            this.Text = "CalibrationForm";
            ((System.ComponentModel.ISupportInitialize)(this.target)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.target2)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.PictureBox target;
        public System.Windows.Forms.PictureBox target2;
        public System.Windows.Forms.Label DisplayText;
        public System.Windows.Forms.Label DisplayMSG;
        public System.Windows.Forms.Timer timerFront;
    }
}
