namespace HIDSP15
{
    partial class PasswordForm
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
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.buttonDT = new System.Windows.Forms.Button();
            this.buttonCL = new System.Windows.Forms.Button();
            this.buttonFdefault = new System.Windows.Forms.Button();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.radioButtonEDI = new System.Windows.Forms.RadioButton();
            this.radioButtonCT = new System.Windows.Forms.RadioButton();
            this.groupBox3 = new System.Windows.Forms.GroupBox();
            this.radioButtonLamp = new System.Windows.Forms.RadioButton();
            this.radioButtonLaser = new System.Windows.Forms.RadioButton();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.button1 = new System.Windows.Forms.Button();
            this.labelVer = new System.Windows.Forms.Label();
            this.panelVer = new System.Windows.Forms.Panel();
            this.groupBox1.SuspendLayout();
            this.groupBox2.SuspendLayout();
            this.groupBox3.SuspendLayout();
            this.panelVer.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            this.groupBox1.Controls.Add(this.buttonDT);
            this.groupBox1.Controls.Add(this.buttonCL);
            this.groupBox1.Location = new System.Drawing.Point(14, 10);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(244, 75);
            this.groupBox1.Text = "Projector";
            // 
            // buttonDT
            // 
            this.buttonDT.Location = new System.Drawing.Point(24, 21);
            this.buttonDT.Name = "buttonDT";
            this.buttonDT.Size = new System.Drawing.Size(95, 35);
            this.buttonDT.Text = "Desktop";
            this.buttonDT.UseVisualStyleBackColor = true;
            // 
            // buttonCL
            // 
            this.buttonCL.Location = new System.Drawing.Point(125, 21);
            this.buttonCL.Name = "buttonCL";
            this.buttonCL.Size = new System.Drawing.Size(95, 35);
            this.buttonCL.Text = "Ceiling";
            this.buttonCL.UseVisualStyleBackColor = true;
            // 
            // buttonFdefault
            // 
            this.buttonFdefault.Location = new System.Drawing.Point(15, 100);
            this.buttonFdefault.Name = "buttonFdefault";
            this.buttonFdefault.Size = new System.Drawing.Size(239, 38);
            this.buttonFdefault.Text = "Factory default";
            this.buttonFdefault.UseVisualStyleBackColor = true;
            this.buttonFdefault.Visible = false;
            // 
            // groupBox2
            // 
            this.groupBox2.Controls.Add(this.radioButtonEDI);
            this.groupBox2.Controls.Add(this.radioButtonCT);
            this.groupBox2.Location = new System.Drawing.Point(270, 10);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(230, 75);
            this.groupBox2.Text = "Curtain";
            // 
            // radioButtonEDI
            // 
            this.radioButtonEDI.AutoSize = true;
            this.radioButtonEDI.Location = new System.Drawing.Point(24, 30);
            this.radioButtonEDI.Name = "radioButtonEDI";
            this.radioButtonEDI.Text = "EDI";
            this.radioButtonEDI.UseVisualStyleBackColor = true;
            // 
            // radioButtonCT
            // 
            this.radioButtonCT.AutoSize = true;
            this.radioButtonCT.Location = new System.Drawing.Point(125, 30);
            this.radioButtonCT.Name = "radioButtonCT";
            this.radioButtonCT.Text = "CT";
            this.radioButtonCT.UseVisualStyleBackColor = true;
            // 
            // groupBox3
            // 
            this.groupBox3.Controls.Add(this.radioButtonLamp);
            this.groupBox3.Controls.Add(this.radioButtonLaser);
            this.groupBox3.Location = new System.Drawing.Point(270, 100);
            this.groupBox3.Name = "groupBox3";
            this.groupBox3.Size = new System.Drawing.Size(230, 75);
            this.groupBox3.Text = "Light source";
            // 
            // radioButtonLamp
            // 
            this.radioButtonLamp.AutoSize = true;
            this.radioButtonLamp.Location = new System.Drawing.Point(24, 30);
            this.radioButtonLamp.Name = "radioButtonLamp";
            this.radioButtonLamp.Text = "Lamp";
            this.radioButtonLamp.UseVisualStyleBackColor = true;
            // 
            // radioButtonLaser
            // 
            this.radioButtonLaser.AutoSize = true;
            this.radioButtonLaser.Location = new System.Drawing.Point(125, 30);
            this.radioButtonLaser.Name = "radioButtonLaser";
            this.radioButtonLaser.Text = "Laser";
            this.radioButtonLaser.UseVisualStyleBackColor = true;
            // 
            // textBox1
            // 
            this.textBox1.Location = new System.Drawing.Point(270, 200);
            this.textBox1.Name = "textBox1";
            this.textBox1.Size = new System.Drawing.Size(150, 20);
            this.textBox1.PasswordChar = '*';
            // 
            // button1
            // 
            this.button1.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button1.Location = new System.Drawing.Point(430, 198);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(70, 25);
            this.button1.Text = "OK";
            this.button1.UseVisualStyleBackColor = true;
            // 
            // labelVer
            // 
            this.labelVer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.labelVer.Name = "labelVer";
            this.labelVer.Text = "Version";
            // 
            // panelVer
            // 
            this.panelVer.Controls.Add(this.labelVer);
            this.panelVer.Location = new System.Drawing.Point(14, 370);
            this.panelVer.Name = "panelVer";
            this.panelVer.Size = new System.Drawing.Size(486, 26);
            // 
            // PasswordForm
            // 
            this.AcceptButton = this.button1;
            this.ClientSize = new System.Drawing.Size(510, 406);
            this.Controls.Add(this.groupBox1);
            this.Controls.Add(this.buttonFdefault);
            this.Controls.Add(this.groupBox2);
            this.Controls.Add(this.groupBox3);
            this.Controls.Add(this.textBox1);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.panelVer);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "PasswordForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "engineer Tool";
            this.groupBox1.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            this.groupBox3.ResumeLayout(false);
            this.groupBox3.PerformLayout();
            this.panelVer.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.GroupBox groupBox1;
        public System.Windows.Forms.Button buttonDT;
        public System.Windows.Forms.Button buttonCL;
        public System.Windows.Forms.Button buttonFdefault;
        public System.Windows.Forms.GroupBox groupBox2;
        public System.Windows.Forms.RadioButton radioButtonEDI;
        public System.Windows.Forms.RadioButton radioButtonCT;
        public System.Windows.Forms.GroupBox groupBox3;
        public System.Windows.Forms.RadioButton radioButtonLamp;
        public System.Windows.Forms.RadioButton radioButtonLaser;
        public System.Windows.Forms.TextBox textBox1;
        public System.Windows.Forms.Button button1;
        public System.Windows.Forms.Label labelVer;
        private System.Windows.Forms.Panel panelVer;
    }
}
