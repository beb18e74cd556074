/*
 * Sets up the user panel's colors, images, sizes, positions and hot keys, picking one of two color
 * and image sets by EDIGeneric, and fills labels with OS, CPU, chipset, bitness and
 * touch-capability text read through WMI, Visual Basic's Computer info and GetSystemMetrics. Two
 * device queries, touch/mouse mode and firmware version, each start a Worker on its own thread,
 * poll RequestWait about once a millisecond until it returns 0xFF or CmdTimeout is passed, then
 * read the result and abort the thread. ReadDataThread opens the HID device whose path contains
 * USBDevicePID and hands each report to the ShowData delegate on the UI thread until a read fails.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Management;
using Microsoft.VisualBasic;
using System.Threading;

using System.Runtime.InteropServices;
using System.IO;
namespace HIDSP15
{
    public partial class MainForm : Form
    {
        /// <summary>
        /// Applies the starting values and fixed layout of the user panel. PenMode must be a valid
        /// index into comboBoxS2's items, and the track bar value chosen below must lie inside its
        /// range, or the setters throw ArgumentOutOfRangeException.
        /// </summary>
        private void initializeUserUI()
        {
            if (EDIGeneric == false)
            {
                groupAccuracy.BackColor = comboBoxS1.BackColor= labelCalibration.BackColor = labelAuto.BackColor=labelManual.BackColor
                    =radioButtonAuto.BackColor = radioButtonManual.BackColor =Color.FromArgb(122, 188, 46);
            }
            else
            {
                groupAccuracy.BackColor = comboBoxS1.BackColor = labelCalibration.BackColor = labelAuto.BackColor = labelManual.BackColor
                    = radioButtonAuto.BackColor = radioButtonManual.BackColor = Color.FromArgb(148,194, 57);
            }
            
            comboBoxS2.SelectedIndex = PenMode;
            comboBoxS2.Refresh();
            comboBoxS5.SelectedIndex = 0;
            comboBoxS1.SelectedIndex = 0;
            radioButtonManual.Checked = true;
            // Both SPType branches use the same mapping: Sensitivity 1 to 5 becomes track bar
            // value 0 to 4. Any other Sensitivity falls back to DefaultSensivity-1. For example,
            // Sensitivity 3 gives Value 2, and the label below shows "3".
            switch (SPType)
            {
                case 15:
                    switch (Sensitivity)
                    {
                        case 1:
                            ThresholdtrackBar.Value = 0;
                            break;
                        case 2:
                            ThresholdtrackBar.Value = 1;
                            break;
                        case 3:
                            ThresholdtrackBar.Value = 2;
                            break;
                        case 4:
                            ThresholdtrackBar.Value = 3;
                            break;
                        case 5:
                            ThresholdtrackBar.Value = 4;
                            break;
                        default:
                            ThresholdtrackBar.Value = DefaultSensivity-1;
                            break;
                    }
                    break;
                default:
                    switch (Sensitivity)
                    {
                        case 1:
                            ThresholdtrackBar.Value = 0;
                            break;
                        case 2:
                            ThresholdtrackBar.Value = 1;
                            break;
                        case 3:
                            ThresholdtrackBar.Value = 2;
                            break;
                        case 4:
                            ThresholdtrackBar.Value = 3;
                            break;
                        case 5:
                            ThresholdtrackBar.Value = 4;
                            break;
                        default:
                            ThresholdtrackBar.Value = DefaultSensivity-1;
                            break;
                    }
                    break;
            }
            // The label shows the value one-based, so it goes back to the same 1 to 5 scale as
            // Sensitivity.
            labelSensivity.Text = (ThresholdtrackBar.Value+1).ToString();

            InitialUI = true;
            
            pictureBoxS1.Size = new System.Drawing.Size(165, 245);
            pictureBoxS1.Location = new Point(7, 30);
            comboBoxS1.Location = new Point(16, 102);

            pictureBoxS2.Size = new System.Drawing.Size(302, 97);
            pictureBoxS2.Location = new Point(178, 30);
            comboBoxS2.Location = new Point(250, 80);
            
            pictureBoxS3.Size = new System.Drawing.Size(152, 97);
            pictureBoxS3.Location = new Point(488, 30);
            
            pictureBoxS4.Size = new System.Drawing.Size(213, 132);
            pictureBoxS4.Location = new Point(178, 143);

            pictureBoxS5.Size = new System.Drawing.Size(242, 132);
            pictureBoxS5.Location = new Point(398, 143);


            pictureBoxS6.Size = new System.Drawing.Size(165, 107);
            pictureBoxS6.Location = new Point(7, 169);
            labelCalibration.Location = new Point(10,155);
            labelTouchMode.Location = new Point(250, 40);
            
            labelLanguage.Location = new Point(490, 73);
            labelViewer.Location = new Point(10, 226);



            labelsensitivity.Location = new Point(193, 204);
            ThresholdtrackBar.Size = new System.Drawing.Size(145, 36);
            ThresholdtrackBar.Location = new Point(196, 230);
            labelSensivity.Location = new Point(354, 230);
            labelTouchArea.Location = new Point(405, 204);
            if (EDIGeneric == false)
            {
                comboBoxS2.BackColor = labelTouchMode.BackColor = Color.FromArgb(248, 152, 40);
                
                labelLanguage.BackColor = Color.FromArgb(121, 40, 140);
                comboBoxS5.BackColor = labelTouchArea.BackColor = Color.FromArgb(255, 0, 0);
                labelSensivity.BackColor = ThresholdtrackBar.BackColor = labelsensitivity.BackColor = Color.FromArgb(0, 115, 188);
            }
            else
            {
                comboBoxS2.BackColor = labelTouchMode.BackColor = Color.FromArgb(235, 100, 56);                
                          labelLanguage.BackColor = Color.FromArgb(198, 117, 236);
                comboBoxS5.BackColor = labelTouchArea.BackColor = Color.FromArgb(231, 30, 36);
                labelSensivity.BackColor = ThresholdtrackBar.BackColor = labelsensitivity.BackColor = Color.FromArgb(0, 126, 201);
            }
            labelViewer.BackColor = Color.FromArgb(228,166,139);
           
            pictureBoxmin.Size = new System.Drawing.Size(35, 24);
            pictureBoxclose.Size = new System.Drawing.Size(35, 24);

            pictureBoxmin.Location= new Point(563,3);
            pictureBoxSource.Location = new Point(526,3);
            pictureBoxclose.Location= new Point(598, 3);
            
            // Three hot keys are registered against this form's window handle, with ids 111, 112
            // and 113 on Q, L and S, all with the same modifier argument 2. Reading Handle here
            // makes sure the handle exists before registering.
            HotKey.RegKey(this.Handle, 111, 2, (int)System.Windows.Forms.Keys.Q);
            HotKey.RegKey(this.Handle, 112, 2, (int)System.Windows.Forms.Keys.L);
            HotKey.RegKey(this.Handle, 113, 2, (int)System.Windows.Forms.Keys.S);
            
            labelAuto.Size = new System.Drawing.Size(120, 18);
            labelManual.Size = new System.Drawing.Size(120, 18);
            labelAuto.Location = new Point(10, 91);
            labelManual.Location = new Point(10, 121);

            radioButtonAuto.Location = new Point(135, 91);
            radioButtonManual.Location = new Point(135, 121);
           
            buttonStart.Size = new System.Drawing.Size(78, 28);
            buttonStart.Location = new Point(93, 175);
            if (EDIGeneric == false)
            {
                this.pictureBoxS1.Image = global::HIDSP15.Properties.Resources.S1_5;
                this.pictureBoxS2.Image = global::HIDSP15.Properties.Resources.S2_4;
                this.pictureBoxS3.Image = global::HIDSP15.Properties.Resources.S3_4;
                this.pictureBoxS4.Image = global::HIDSP15.Properties.Resources.S4_4;
                this.pictureBoxS5.Image = global::HIDSP15.Properties.Resources.S5_4;
                Userpanel.BackColor = Color.FromArgb(166, 166, 166);
                pictureBox2.Size = new System.Drawing.Size(86, 27);
                pictureBox2.Location = new Point(5,1);
                // Puts the title just right of the logo at the logo's top. With the size and
                // location above, that is (5+86, 1) = (91, 1).
                labelTitle.Location = new Point(pictureBox2.Location.X+pictureBox2.Width, pictureBox2.Location.Y);
            }
            else
            {
                this.pictureBoxS1.Image = global::HIDSP15.Properties.Resources.S1_4;
                this.pictureBoxS2.Image = global::HIDSP15.Properties.Resources.S2_31;
                this.pictureBoxS3.Image = global::HIDSP15.Properties.Resources.S3_3;
                this.pictureBoxS4.Image = global::HIDSP15.Properties.Resources.S4_3;
                this.pictureBoxS5.Image = global::HIDSP15.Properties.Resources.S5_3;
                labelTitle.Location = new Point(31, 5);
                Userpanel.BackColor = Color.Gray;
                pictureBox2.Image = global::HIDSP15.Properties.Resources.About;

                pictureBox2.Size = new System.Drawing.Size(22, 21);
                pictureBox2.Location = new Point(3, 5);
            }
        }
        /// <summary>
        /// Adds the WS_EX_NOACTIVATE and CP_NOCLOSE_BUTTON flags to the extended and class styles
        /// that the base form supplies. WinForms reads these parameters when it creates the window
        /// handle, so a change here only takes effect on handle creation.
        /// </summary>
        protected override CreateParams CreateParams
        {
            get
            {
                CreateParams cp = base.CreateParams;
                cp.ExStyle |= WS_EX_NOACTIVATE;
                cp.ClassStyle |= CP_NOCLOSE_BUTTON;
                return cp;
            }
        }
        private void ShowSystemInfo()
        {
            
            // Gives text such as "<OS full name> <service pack>_ 64 bits". The service pack part
            // is empty when none is installed.
            label4.Text = checkOSVersion().ToString()+"_ "+DetectIf64bit().ToString();;
            label6.Text = GetCPUName();
            label5.Text = GetChipName();

            // Fills labelTouch instead of returning a value.
            GetTouchAbility();
        }

        /// <summary>
        /// Runs the mode query on a Worker thread and blocks the calling thread while polling it.
        /// It returns whatever RequestValue holds, including after a timeout, when the worker was
        /// told to stop before reporting completion.
        /// </summary>
        private int GetTouchOrMouseMode()
        {
            byte value_ = 0;
            int Counter=0;
            MainForm.Worker worker = new MainForm.Worker(USBDevicePID);
            // 建立要執行的執行緒
            Thread WorkerThread = new Thread(worker.DoGetTouchorMouseModeWork);            
            WorkerThread.Start();            
            // Spins until the worker thread reports itself alive or has already ended, so polling
            // starts only after the thread has begun.
            do { } while (WorkerThread.IsAlive != true && !WorkerThread.Join(0));
            // Polls until the worker reports 0xFF. Each pass sleeps at least 1 ms, and the loop
            // gives up after CmdTimeout+1 polls. With CmdTimeout 100, that means 101 polls, so the
            // wait is about CmdTimeout milliseconds or longer.
            while (value_ != 0xFF)
            {
                value_ = worker.RequestWait();
                System.Threading.Thread.Sleep(1);
                Counter++;
                if (Counter > CmdTimeout)
                {
                    worker.RequestStop();
                    break;
                }
            }            
           int TouchOrMouse = worker.RequestValue();
           textBoxMSG.Text = "TouchorMouse Mode >> " +TouchOrMouse.ToString() + "<< 0-Mouse ,1-Stylus ,2-Touch";

           // The result has already been read, so ending the thread here does not lose it. The
           // thread is aborted whether or not it finished.
           WorkerThread.Abort();

           return TouchOrMouse;
          
        }

        private void GetTouchAbility()
        {
            // SM_DIGITIZER flag bits are tested in order. If bit 0x01 (integrated touch) is clear,
            // the device counts as not ready. The 0x40 multi-input test is reached only when 0x01
            // is set. For example, caps 0x41 with 10 touches shows "10 Points Multitouch", caps
            // 0x01 shows "Integrated touch is Ready", and caps 0xC0 shows "not Ready".
            int TouchCount =Win32Api.GetSystemMetrics(Win32Api.SM_MAXIMUMTOUCHES);
            int  caps = Win32Api.GetSystemMetrics(Win32Api.SM_DIGITIZER);
            if ((caps & 0xFF & 0x01) == 0)
            {
                labelTouch.Text =("Touch Device is not Ready");
            }
            else if ((caps & 0xFF & 0x40) > 0)
            {                   
                labelTouch.Text=(TouchCount.ToString() + " Points Multitouch");                   
            }
            else if ((caps & 0xFF & 0x01) > 0)
            {
                labelTouch.Text = ("Integrated touch is Ready");                                     
            }
        }
        private string GetChipName()
        {
            string ChipName = null;
            // Takes the caption of the first PnP entity whose caption contains "Chipset", cut at
            // the first '-'. For example, "Foo Chipset - 1234" gives "Foo Chipset ", with a
            // trailing space. If no entity matches, the result is null.
            ManagementObjectSearcher onboard = new ManagementObjectSearcher(@"root\CIMV2", "SELECT caption FROM win32_pnpentity where caption like '%Chipset%'");
            ManagementObjectCollection onboardcards = onboard.Get();

            foreach (ManagementObject onboardcard in onboardcards)
            {
                // The caption is cast to String directly, so a null caption would make Split throw
                // NullReferenceException.
                string[] S = ((String)onboardcard["caption"]).Split(new char[] { '-' });

                ChipName=S[0];
                break;
            }

            onboardcards.Dispose();
            onboard.Dispose();
            return ChipName;
        }
        
        /// <summary>
        /// Returns the Name of the first Win32_Processor instance; later instances are walked but
        /// ignored. If WMI returns no processor, the result is an empty string.
        /// </summary>
        public string GetCPUName()
        {
            string cpuInfo = string.Empty;
            string temp = string.Empty;
            ManagementClass mc = new ManagementClass("Win32_Processor");
            ManagementObjectCollection moc = mc.GetInstances();
            foreach (ManagementObject mo in moc)
            {
                if (cpuInfo == string.Empty)
                {// only return cpuInfo from first CPU               
                    cpuInfo = mo["Name"].ToString();                 
                }
            }
            return cpuInfo;
        }

        /// <summary>
        /// Joins the OS full name and the service pack string with one space. When no service pack
        /// is installed, the result ends in a space.
        /// </summary>
        public static string checkOSVersion()
        {
            Microsoft.VisualBasic.Devices.Computer MyComputer = new Microsoft.VisualBasic.Devices.Computer();
            string LogText = String.Format("{0} {1}",MyComputer.Info.OSFullName, System.Environment.OSVersion.ServicePack.ToString());
            return LogText;
            
        }
         
        /// <summary>
        /// Queries Win32_Processor on the local root\cimv2 namespace and returns "64 bits" as soon
        /// as any processor reports an AddressWidth of 64. It returns "32 bits" otherwise,
        /// including when no processor comes back.
        /// </summary>
        private string DetectIf64bit()
        {
           string bit;
           ConnectionOptions oConn = new ConnectionOptions();
           oConn.Username = "";
           oConn.Password = "";
           oConn.Authentication = AuthenticationLevel.Default;
           ManagementScope ms = new ManagementScope();
           ms.Path = new ManagementPath(@"\\.\root\cimv2");
           ms.Connect();
           ObjectQuery objq = new ObjectQuery("SELECT * FROM Win32_Processor");
           ManagementObjectSearcher moc = new ManagementObjectSearcher(ms, objq);
         
           bit = "32 bits";
           foreach (System.Management.ManagementObject queryObj in moc.Get())
           {
              if (queryObj.GetPropertyValue("AddressWidth").ToString().Trim() == "64")
              {
                  bit = "64 bits";
                  break;
              }
           }
           
           return bit;           
        }
        /// <summary>
        /// Turns the primary screen's width/height ratio into a ratio name. The ratio is multiplied
        /// by 100 and truncated, then matched as text. For example, 1920x1080 gives 177.7 → "177" →
        /// "16:9", 1366x768 also gives "177", 1280x1024 gives "125" → "5:4", and 1440x900 gives
        /// "160" → "16:10". Any other result, such as a portrait screen, gives "others".
        /// </summary>
        private string CheckAspectRatio()
        {
            float ar = System.Windows.Forms.Screen.PrimaryScreen.Bounds.Width;
            int arrondi = (int)((ar / System.Windows.Forms.Screen.PrimaryScreen.Bounds.Height) * 100);
            string arw = arrondi.ToString("G");
            string value=null;
            switch (arw)
            {
                case "133":
                    value="4:3";
                    break;
                case "160":
                    value="16:10";
                    break;
                case "177":
                    value="16:9";
                    break;
                case "125":
                    value="5:4";
                    break;
                default:
                    value="others";
                    break;
            }
            return value;
        }

        /// <summary>
        /// Clips the tab control's drawn area to the first page's bounds, so the tab headers
        /// outside that rectangle are not painted and do not take clicks. Then every page gets a
        /// white background.
        /// </summary>
        private void HideTab()
        {
            //hide tab bar 
            tabControl1.Region = new Region(new RectangleF(tabPage1.Left,
                                                           tabPage1.Top,
                                                           tabPage1.Width,
                                                           tabPage1.Height));

            for (int i = 0; i < tabControl1.TabCount; i++)
            {
                tabControl1.TabPages[i].BackColor = System.Drawing.Color.White;
            }
        }
        /// <summary>
        /// Opens the matching device in the shared Globaldev and streams its reports into ShowData.
        /// If no device path contains USBDevicePID, or the open fails, the method returns without
        /// reading.
        /// </summary>
        private void ReadDataThread()
        {
            byte[] data = new byte[65];
            List<HIDInfo> devices = HIDBrowse.Browse();

            int Counter=0;           
            bool b_USBPIDExist = false;
            //檢查是否有USB TOUCH DEVICE
            foreach (var dev in devices)
            {
                // Counter goes up for each device and back down on the match, so it ends as the
                // matching device's index. For example, a match at the third device leaves Counter
                // at 2.
                Counter++;
                if (dev.Path.Contains(USBDevicePID) == true)
                {
                    Counter--;
                    b_USBPIDExist = true;
                    break;
                }                
                
            }


            if (devices.Count > 0)
            {
                if ((b_USBPIDExist==true))
                {
                    if (Globaldev.Open(devices[Counter]))
                    {
                        b_IsDeviceOn = true;

                        // Once the device opens, this loop runs until a read fails (the device is
                        // gone), so the method must run on a thread of its own and never on the UI
                        // thread. A failed read closes the device and ends the loop.
                        while (true)
                        {
                            if (Globaldev.Read(data))
                            {
                                if (ShowData != null)
                                {
                                    try
                                    {
                                        // Invoke runs ShowData on the UI thread and waits for it,
                                        // so the shared 65-byte buffer isn't overwritten by the
                                        // next Read while the handler runs. Errors from Invoke or
                                        // the handler, such as those raised after the form is
                                        // disposed, are swallowed and reading continues.
                                        Invoke(ShowData, data);
                                    }
                                    catch
                                    {

                                    }

                                }
                            }
                            else
                            {
                                Globaldev.Close();
                                break;
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Reads the firmware report on a Worker thread with the same start, poll and timeout
        /// pattern as GetTouchOrMouseMode. It formats the bytes as M and F versions and, when
        /// ShowFlag is true, a third coded field. It writes the text to textBoxMSG and returns it.
        /// </summary>
        public string GetFWVersion(bool ShowFlag)
        {
            string Version=""; string VersionFW="" ; string VersionA="";string VersionB=""; string VersionC="";
            MainForm.Worker worker = new MainForm.Worker(USBDevicePID);
            // 建立要執行的執行緒
            Thread WorkerThread = new Thread(worker.DoGetFWVersionWork);
                        
            WorkerThread.Start();            
            do { } while (WorkerThread.IsAlive != true && !WorkerThread.Join(0));
            byte value_ = 0;
            int Counter = 0;
            while (value_ != 0xFF)
            {
                value_ = worker.RequestWait();
                System.Threading.Thread.Sleep(1);
                Counter++;
                if (Counter > CmdTimeout)
                {
                    worker.RequestStop();
                    break;
                }
            }
            byte[] value = new byte[65];
            worker.RequestValue(ref value);

            VersionA = value[8] + "." + value[7] + "." + value[6] + "." + value[5];
            VersionB = value[10] + "." + String.Format("{0:00}", value[9]);
            if (ShowFlag == true)
            {
                // Builds hex of byte 16, hex of byte 15, then byte 14 as two decimal digits, then
                // hex of byte 13, with no padding on the hex parts. For example, 0x1A, 0x02, 7,
                // 0x0B gives "1A2-07-B".
                VersionC = String.Format("{0:X}", value[16]) + String.Format("{0:X}", value[15]) + "-" + String.Format("{0:00}", value[14]) + "-" + String.Format("{0:X}", value[13]);
            }
            else
            {
                VersionC ="";
            }      
            VersionFW=FWStr+":     " + "M :" + VersionA + "     F :" + VersionB + "  " + VersionC ;                   
            
            textBoxMSG.Text = "Get FW Version >> " + VersionFW; 

            Version = VersionFW;
            WorkerThread.Abort();
            return Version;
        }
    }
}
