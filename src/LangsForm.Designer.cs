namespace HIDSP15
{
    partial class LangsForm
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
            this.LangENG = new System.Windows.Forms.PictureBox();
            this.LangTC = new System.Windows.Forms.PictureBox();
            this.LangSC = new System.Windows.Forms.PictureBox();
            this.LangJap = new System.Windows.Forms.PictureBox();
            this.LangKO = new System.Windows.Forms.PictureBox();
            this.LangRU = new System.Windows.Forms.PictureBox();
            this.LangPort = new System.Windows.Forms.PictureBox();
            this.LangDutch = new System.Windows.Forms.PictureBox();
            this.Langswidish = new System.Windows.Forms.PictureBox();
            this.LangPolish = new System.Windows.Forms.PictureBox();
            this.LangSpanish = new System.Windows.Forms.PictureBox();
            this.LangItali = new System.Windows.Forms.PictureBox();
            this.LangFrench = new System.Windows.Forms.PictureBox();
            this.LangGerman = new System.Windows.Forms.PictureBox();
            this.LangTR = new System.Windows.Forms.PictureBox();
            this.LangNO = new System.Windows.Forms.PictureBox();
            this.LangAR = new System.Windows.Forms.PictureBox();
            this.timershow = new System.Windows.Forms.Timer(this.components);
            ((System.ComponentModel.ISupportInitialize)(this.LangENG)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangTC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangSC)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangJap)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangKO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangRU)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangPort)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangDutch)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.Langswidish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangPolish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangSpanish)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangItali)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangFrench)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangGerman)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangTR)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangNO)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangAR)).BeginInit();
            this.SuspendLayout();
            // 
            // LangENG
            // 
            this.LangENG.Image = global::HIDSP15.Properties.Resources.ico_lang_eng_p;
            this.LangENG.Location = new System.Drawing.Point(6, 6);
            this.LangENG.Name = "LangENG";
            this.LangENG.Size = new System.Drawing.Size(120, 32);
            this.LangENG.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangENG.TabStop = false;
            // 
            // LangTC
            // 
            this.LangTC.Image = global::HIDSP15.Properties.Resources.ico_lang_tc_p;
            this.LangTC.Location = new System.Drawing.Point(132, 6);
            this.LangTC.Name = "LangTC";
            this.LangTC.Size = new System.Drawing.Size(120, 32);
            this.LangTC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangTC.TabStop = false;
            // 
            // LangSC
            // 
            this.LangSC.Image = global::HIDSP15.Properties.Resources.ico_lang_sc_p;
            this.LangSC.Location = new System.Drawing.Point(258, 6);
            this.LangSC.Name = "LangSC";
            this.LangSC.Size = new System.Drawing.Size(120, 32);
            this.LangSC.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangSC.TabStop = false;
            // 
            // LangJap
            // 
            this.LangJap.Image = global::HIDSP15.Properties.Resources.ico_lang_jp_p;
            this.LangJap.Location = new System.Drawing.Point(6, 44);
            this.LangJap.Name = "LangJap";
            this.LangJap.Size = new System.Drawing.Size(120, 32);
            this.LangJap.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangJap.TabStop = false;
            // 
            // LangKO
            // 
            this.LangKO.Image = global::HIDSP15.Properties.Resources.ico_lang_kr_p;
            this.LangKO.Location = new System.Drawing.Point(132, 44);
            this.LangKO.Name = "LangKO";
            this.LangKO.Size = new System.Drawing.Size(120, 32);
            this.LangKO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangKO.TabStop = false;
            // 
            // LangRU
            // 
            this.LangRU.Image = global::HIDSP15.Properties.Resources.ico_lang_rus_p;
            this.LangRU.Location = new System.Drawing.Point(258, 44);
            this.LangRU.Name = "LangRU";
            this.LangRU.Size = new System.Drawing.Size(120, 32);
            this.LangRU.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangRU.TabStop = false;
            // 
            // LangPort
            // 
            this.LangPort.Image = global::HIDSP15.Properties.Resources.ico_lang_port_p;
            this.LangPort.Location = new System.Drawing.Point(6, 82);
            this.LangPort.Name = "LangPort";
            this.LangPort.Size = new System.Drawing.Size(120, 32);
            this.LangPort.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangPort.TabStop = false;
            // 
            // LangDutch
            // 
            this.LangDutch.Image = global::HIDSP15.Properties.Resources.ico_lang_ned_p;
            this.LangDutch.Location = new System.Drawing.Point(132, 82);
            this.LangDutch.Name = "LangDutch";
            this.LangDutch.Size = new System.Drawing.Size(120, 32);
            this.LangDutch.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangDutch.TabStop = false;
            // 
            // Langswidish
            // 
            this.Langswidish.Image = global::HIDSP15.Properties.Resources.ico_lang_swe_p;
            this.Langswidish.Location = new System.Drawing.Point(258, 82);
            this.Langswidish.Name = "Langswidish";
            this.Langswidish.Size = new System.Drawing.Size(120, 32);
            this.Langswidish.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.Langswidish.TabStop = false;
            // 
            // LangPolish
            // 
            this.LangPolish.Image = global::HIDSP15.Properties.Resources.ico_lang_po_p;
            this.LangPolish.Location = new System.Drawing.Point(6, 120);
            this.LangPolish.Name = "LangPolish";
            this.LangPolish.Size = new System.Drawing.Size(120, 32);
            this.LangPolish.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangPolish.TabStop = false;
            // 
            // LangSpanish
            // 
            this.LangSpanish.Image = global::HIDSP15.Properties.Resources.ico_lang_es_p;
            this.LangSpanish.Location = new System.Drawing.Point(132, 120);
            this.LangSpanish.Name = "LangSpanish";
            this.LangSpanish.Size = new System.Drawing.Size(120, 32);
            this.LangSpanish.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangSpanish.TabStop = false;
            // 
            // LangItali
            // 
            this.LangItali.Image = global::HIDSP15.Properties.Resources.ico_lang_it_p;
            this.LangItali.Location = new System.Drawing.Point(258, 120);
            this.LangItali.Name = "LangItali";
            this.LangItali.Size = new System.Drawing.Size(120, 32);
            this.LangItali.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangItali.TabStop = false;
            // 
            // LangFrench
            // 
            this.LangFrench.Image = global::HIDSP15.Properties.Resources.ico_lang_fr_p;
            this.LangFrench.Location = new System.Drawing.Point(6, 158);
            this.LangFrench.Name = "LangFrench";
            this.LangFrench.Size = new System.Drawing.Size(120, 32);
            this.LangFrench.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangFrench.TabStop = false;
            // 
            // LangGerman
            // 
            this.LangGerman.Image = global::HIDSP15.Properties.Resources.ico_lang_ger_p;
            this.LangGerman.Location = new System.Drawing.Point(132, 158);
            this.LangGerman.Name = "LangGerman";
            this.LangGerman.Size = new System.Drawing.Size(120, 32);
            this.LangGerman.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangGerman.TabStop = false;
            // 
            // LangTR
            // 
            this.LangTR.Image = global::HIDSP15.Properties.Resources.ico_lang_tuk_p;
            this.LangTR.Location = new System.Drawing.Point(258, 158);
            this.LangTR.Name = "LangTR";
            this.LangTR.Size = new System.Drawing.Size(120, 32);
            this.LangTR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangTR.TabStop = false;
            // 
            // LangNO
            // 
            this.LangNO.Image = global::HIDSP15.Properties.Resources.ico_lang_nor_p;
            this.LangNO.Location = new System.Drawing.Point(6, 196);
            this.LangNO.Name = "LangNO";
            this.LangNO.Size = new System.Drawing.Size(120, 32);
            this.LangNO.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangNO.TabStop = false;
            // 
            // LangAR
            // 
            this.LangAR.Image = global::HIDSP15.Properties.Resources.ico_lang_arb_p;
            this.LangAR.Location = new System.Drawing.Point(132, 196);
            this.LangAR.Name = "LangAR";
            this.LangAR.Size = new System.Drawing.Size(120, 32);
            this.LangAR.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.LangAR.TabStop = false;
            // 
            // LangsForm
            // 
            this.ClientSize = new System.Drawing.Size(384, 234);
            this.Controls.Add(this.LangENG);
            this.Controls.Add(this.LangTC);
            this.Controls.Add(this.LangSC);
            this.Controls.Add(this.LangJap);
            this.Controls.Add(this.LangKO);
            this.Controls.Add(this.LangRU);
            this.Controls.Add(this.LangPort);
            this.Controls.Add(this.LangDutch);
            this.Controls.Add(this.Langswidish);
            this.Controls.Add(this.LangPolish);
            this.Controls.Add(this.LangSpanish);
            this.Controls.Add(this.LangItali);
            this.Controls.Add(this.LangFrench);
            this.Controls.Add(this.LangGerman);
            this.Controls.Add(this.LangTR);
            this.Controls.Add(this.LangNO);
            this.Controls.Add(this.LangAR);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.Name = "LangsForm";
            this.Text = "LangsForm";
            ((System.ComponentModel.ISupportInitialize)(this.LangENG)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangTC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangSC)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangJap)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangKO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangRU)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangPort)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangDutch)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.Langswidish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangPolish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangSpanish)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangItali)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangFrench)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangGerman)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangTR)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangNO)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.LangAR)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        public System.Windows.Forms.PictureBox LangENG;
        public System.Windows.Forms.PictureBox LangTC;
        public System.Windows.Forms.PictureBox LangSC;
        public System.Windows.Forms.PictureBox LangJap;
        public System.Windows.Forms.PictureBox LangKO;
        public System.Windows.Forms.PictureBox LangRU;
        public System.Windows.Forms.PictureBox LangPort;
        public System.Windows.Forms.PictureBox LangDutch;
        public System.Windows.Forms.PictureBox Langswidish;
        public System.Windows.Forms.PictureBox LangPolish;
        public System.Windows.Forms.PictureBox LangSpanish;
        public System.Windows.Forms.PictureBox LangItali;
        public System.Windows.Forms.PictureBox LangFrench;
        public System.Windows.Forms.PictureBox LangGerman;
        public System.Windows.Forms.PictureBox LangTR;
        public System.Windows.Forms.PictureBox LangNO;
        public System.Windows.Forms.PictureBox LangAR;
        public System.Windows.Forms.Timer timershow;
    }
}
