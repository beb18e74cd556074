namespace HIDSP15
{
    partial class TestForm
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
            this.buttonUPP = new System.Windows.Forms.Button();
            this.buttonNextP = new System.Windows.Forms.Button();
            this.buttonXP = new System.Windows.Forms.Button();
            this.buttonSave = new System.Windows.Forms.Button();
            this.buttonClose = new System.Windows.Forms.Button();
            this.radioButtonAuto = new System.Windows.Forms.RadioButton();
            this.radioButtonM = new System.Windows.Forms.RadioButton();
            this.pictureBG = new System.Windows.Forms.PictureBox();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBG)).BeginInit();
            this.SuspendLayout();
            // 
            // buttonUPP
            // 
            this.buttonUPP.Location = new System.Drawing.Point(560, 250);
            this.buttonUPP.Name = "buttonUPP";
            this.buttonUPP.Size = new System.Drawing.Size(100, 30);
            this.buttonUPP.Text = "Previous";
            this.buttonUPP.UseVisualStyleBackColor = true;
            // 
            // buttonNextP
            // 
            this.buttonNextP.Location = new System.Drawing.Point(665, 250);
            this.buttonNextP.Name = "buttonNextP";
            this.buttonNextP.Size = new System.Drawing.Size(100, 30);
            this.buttonNextP.Text = "Next";
            this.buttonNextP.UseVisualStyleBackColor = true;
            // 
            // buttonXP
            // 
            this.buttonXP.Location = new System.Drawing.Point(770, 250);
            this.buttonXP.Name = "buttonXP";
            this.buttonXP.Size = new System.Drawing.Size(100, 30);
            this.buttonXP.Text = "Mouse mode";
            this.buttonXP.UseVisualStyleBackColor = true;
            // 
            // buttonSave
            // 
            this.buttonSave.Location = new System.Drawing.Point(560, 290);
            this.buttonSave.Name = "buttonSave";
            this.buttonSave.Size = new System.Drawing.Size(100, 30);
            this.buttonSave.Text = "Save";
            this.buttonSave.UseVisualStyleBackColor = true;
            // 
            // buttonClose
            // 
            this.buttonClose.Location = new System.Drawing.Point(665, 290);
            this.buttonClose.Name = "buttonClose";
            this.buttonClose.Size = new System.Drawing.Size(100, 30);
            this.buttonClose.Text = "Close";
            this.buttonClose.UseVisualStyleBackColor = true;
            // 
            // radioButtonAuto
            // 
            this.radioButtonAuto.AutoSize = true;
            this.radioButtonAuto.Checked = true;
            this.radioButtonAuto.Location = new System.Drawing.Point(560, 330);
            this.radioButtonAuto.Name = "radioButtonAuto";
            this.radioButtonAuto.TabStop = true;
            this.radioButtonAuto.Text = "Auto";
            this.radioButtonAuto.UseVisualStyleBackColor = true;
            // 
            // radioButtonM
            // 
            this.radioButtonM.AutoSize = true;
            this.radioButtonM.Location = new System.Drawing.Point(665, 330);
            this.radioButtonM.Name = "radioButtonM";
            this.radioButtonM.Text = "Manual";
            this.radioButtonM.UseVisualStyleBackColor = true;
            // 
            // pictureBG
            // 
            this.pictureBG.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pictureBG.Location = new System.Drawing.Point(0, 0);
            this.pictureBG.Name = "pictureBG";
            this.pictureBG.Size = new System.Drawing.Size(1024, 768);
            this.pictureBG.TabStop = false;
            // 
            // TestForm
            // 
            this.ClientSize = new System.Drawing.Size(1024, 768);
            this.Controls.Add(this.buttonUPP);
            this.Controls.Add(this.buttonNextP);
            this.Controls.Add(this.buttonXP);
            this.Controls.Add(this.buttonSave);
            this.Controls.Add(this.buttonClose);
            this.Controls.Add(this.radioButtonAuto);
            this.Controls.Add(this.radioButtonM);
            this.Controls.Add(this.pictureBG);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "TestForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            this.Text = "TestForm";
            ((System.ComponentModel.ISupportInitialize)(this.pictureBG)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Button buttonUPP;
        public System.Windows.Forms.Button buttonNextP;
        public System.Windows.Forms.Button buttonXP;
        public System.Windows.Forms.Button buttonSave;
        public System.Windows.Forms.Button buttonClose;
        public System.Windows.Forms.RadioButton radioButtonAuto;
        public System.Windows.Forms.RadioButton radioButtonM;
        public System.Windows.Forms.PictureBox pictureBG;
    }
}
