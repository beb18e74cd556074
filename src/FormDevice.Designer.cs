namespace HIDSP15
{
    partial class FormDevice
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
            this.labelPID = new System.Windows.Forms.Label();
            this.textBoxPID = new System.Windows.Forms.TextBox();
            this.labelUVCPID = new System.Windows.Forms.Label();
            this.textBoxUVCPID = new System.Windows.Forms.TextBox();
            this.labelPassword = new System.Windows.Forms.Label();
            this.textPassword = new System.Windows.Forms.TextBox();
            this.buttonSavePID = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // labelPID
            // 
            this.labelPID.AutoSize = true;
            this.labelPID.Location = new System.Drawing.Point(12, 15);
            this.labelPID.Name = "labelPID";
            this.labelPID.Text = "PID";
            // 
            // textBoxPID
            // 
            this.textBoxPID.Location = new System.Drawing.Point(90, 12);
            this.textBoxPID.Name = "textBoxPID";
            this.textBoxPID.Size = new System.Drawing.Size(250, 20);
            // 
            // labelUVCPID
            // 
            this.labelUVCPID.AutoSize = true;
            this.labelUVCPID.Location = new System.Drawing.Point(12, 45);
            this.labelUVCPID.Name = "labelUVCPID";
            this.labelUVCPID.Text = "UVC PID";
            // 
            // textBoxUVCPID
            // 
            this.textBoxUVCPID.Location = new System.Drawing.Point(90, 42);
            this.textBoxUVCPID.Name = "textBoxUVCPID";
            this.textBoxUVCPID.Size = new System.Drawing.Size(250, 20);
            // 
            // labelPassword
            // 
            this.labelPassword.AutoSize = true;
            this.labelPassword.Location = new System.Drawing.Point(12, 75);
            this.labelPassword.Name = "labelPassword";
            this.labelPassword.Text = "Password";
            // 
            // textPassword
            // 
            this.textPassword.Location = new System.Drawing.Point(90, 72);
            this.textPassword.Name = "textPassword";
            this.textPassword.PasswordChar = '*';
            this.textPassword.Size = new System.Drawing.Size(150, 20);
            // 
            // buttonSavePID
            // 
            this.buttonSavePID.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.buttonSavePID.Location = new System.Drawing.Point(265, 70);
            this.buttonSavePID.Name = "buttonSavePID";
            this.buttonSavePID.Size = new System.Drawing.Size(75, 25);
            this.buttonSavePID.Text = "Save";
            this.buttonSavePID.UseVisualStyleBackColor = true;
            // 
            // FormDevice
            // 
            this.ClientSize = new System.Drawing.Size(354, 110);
            this.Controls.Add(this.labelPID);
            this.Controls.Add(this.textBoxPID);
            this.Controls.Add(this.labelUVCPID);
            this.Controls.Add(this.textBoxUVCPID);
            this.Controls.Add(this.labelPassword);
            this.Controls.Add(this.textPassword);
            this.Controls.Add(this.buttonSavePID);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormDevice";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Device";
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.Label labelPID;
        public System.Windows.Forms.TextBox textBoxPID;
        public System.Windows.Forms.Label labelUVCPID;
        public System.Windows.Forms.TextBox textBoxUVCPID;
        public System.Windows.Forms.Label labelPassword;
        public System.Windows.Forms.TextBox textPassword;
        public System.Windows.Forms.Button buttonSavePID;
    }
}
