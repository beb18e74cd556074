/*
 * Runs gain calibration on the touch targets and the HID offset and parameter commands. Pressing a
 * target starts timerCheckDownLoop, which copies ten nonzero DetectAvgGray readings into
 * ArrayTouchDownCount. A second press on the same target counts the readings above 1 and records
 * the result in ArrayTouchDownTotal and PArrayDown. When the run ends, the timer moves the cursor
 * back to the saved point and clicks there. The offset and save handlers build a Worker from the
 * current OpenHIDHandle and run one of its methods on a new thread. They poll RequestWait for 0xFF
 * up to CmdTimeout times, read any reply through RequestSetValue, then abort the thread.
 */
using System;
using Microsoft.VisualBasic.FileIO;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Security.Cryptography;
using AForge.Video.DirectShow;
using AForge.Imaging.Filters;
using AForge.Imaging;
using AForge.Video;
using System.Management;
using HIDSP15.Properties;


namespace HIDSP15
{
	public partial class MainForm : System.Windows.Forms.Form
	{
		/// <summary>
		/// Two-press handler for target point 10, and the GP2 to GP9 handlers repeat it with their
		/// own index. The first press clears the ten samples, saves the cursor position and starts
		/// the sampling timer. The second press scores the run. PArrayDown goes to 1 while busy, 3
		/// if any sample is above 1, and 2 otherwise.
		/// </summary>
		private void buttonGP10S_MouseDown(object sender, MouseEventArgs e)
		{
			if (TouchDown && DownPintIndex != 10)
				return;
			// State 1 is written and painted before the branch, so the second press also shows the
			// busy state briefly before the score replaces it.
			PArrayDown[10] = 1;
			installGainDialog.Refresh();
			// TouchDown is shared by all targets, so a press on a different target while one is
			// active has returned above; here TouchDown means this target is recording.
			if (!TouchDown)
			{
				DownPintIndex = 10;
				// timerCheckDownLoop_Tick moves the cursor back to this saved position and clicks
				// there once the ten samples are done.
				last_Point = System.Windows.Forms.Cursor.Position;
				// Only slots 1 to 10 are cleared. Slot 0 is never used, so the array needs at
				// least 11 elements.
				for (int i = 1; i < 11; i++)
					this.ArrayTouchDownCount[i] = 0;
				installGainDialog.buttonGP10S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
				TouchDown = true;
				SetTargrtPointMode(true);
				InProcess = true;
				// DownPercent is not reset here. The run relies on the timer having set it back to
				// 0 when the previous run reached ten samples.
				timerCheckDownLoop.Start();
			}
			else
			{
				// The label reads 100% whatever the progress. If the second press comes before ten
				// samples, the unfilled slots still hold 0 from the first press and count as
				// invalid.
				installGainDialog.labelV10.Text = "100%";

				int CountCorrect = 0;

				string AllData = "";
				for (int iC = 1; iC < 11; iC++)
				{
					// A sample counts as correct only if its gray value is above 1. Zeros from
					// missing samples never count.
					if (this.ArrayTouchDownCount[iC] > 1)
						CountCorrect += 1;

					// Builds the debug string, for example "5-7-0-...-".
					AllData += this.ArrayTouchDownCount[iC].ToString() + "-";
				}

				installGainDialog.labelAllData.Text = AllData;

				installGainDialog.buttonGP10S.Image = global::HIDSP15.Properties.Resources.ins_ico_chk;

				UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

				// For example, samples 5, 7 and eight zeros give CountCorrect 2, so the total
				// becomes 2 and the state 3. If every sample is 0 or 1, the state becomes 2 and
				// ArrayTouchDownTotal[10] keeps its earlier value.
				if (CountCorrect > 0)
				{
					// The stored total is the number of valid samples, from 1 to 10, not their
					// sum.
					this.ArrayTouchDownTotal[10] = CountCorrect;
					PArrayDown[10] = 3;
				}
				else
					PArrayDown[10] = 2;

				installGainDialog.Refresh();
				// Clearing TouchDown last releases the shared lock, so presses on any target are
				// accepted again.
				TouchDown = false;
			}
		}

		/// <summary>
		/// Target 9 version of buttonGP10S_MouseDown. It differs only in the index 9, buttonGP9S
		/// and labelV9.
		/// </summary>
		private void buttonGP9S_MouseDown(object sender, MouseEventArgs e)
		{
			if (TouchDown && DownPintIndex != 9)
				return;
			PArrayDown[9] = 1;
			installGainDialog.Refresh();
			if (!TouchDown)
			{
				DownPintIndex = 9;
				last_Point = System.Windows.Forms.Cursor.Position;
				for (int i = 1; i < 11; i++)
					this.ArrayTouchDownCount[i] = 0;
				installGainDialog.buttonGP9S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
				TouchDown = true;
				SetTargrtPointMode(true);
				InProcess = true;
				timerCheckDownLoop.Start();
			}
			else
			{
				installGainDialog.labelV9.Text = "100%";

				int CountCorrect = 0;

				string AllData = "";
				for (int iC = 1; iC < 11; iC++)
				{
					if (this.ArrayTouchDownCount[iC] > 1)
						CountCorrect += 1;

					AllData += this.ArrayTouchDownCount[iC].ToString() + "-";
				}

				installGainDialog.labelAllData.Text = AllData;

				installGainDialog.buttonGP9S.Image = global::HIDSP15.Properties.Resources.ins_ico_chk;

				UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

				if (CountCorrect > 0)
				{
					this.ArrayTouchDownTotal[9] = CountCorrect;
					PArrayDown[9] = 3;
				}
				else
					PArrayDown[9] = 2;

				installGainDialog.Refresh();
				TouchDown = false;
			}
		}

		/// <summary>
		/// Target 8 copy of the two-press flow. A first press on any target wipes all ten sample
		/// slots, which every target shares, so only the most recent target's samples are ever
		/// held.
		/// </summary>
		private void buttonGP8S_MouseDown(object sender, MouseEventArgs e)
		{
			if (TouchDown && DownPintIndex != 8)
				return;
			PArrayDown[8] = 1;
			installGainDialog.Refresh();
			if (!TouchDown)
			{
				DownPintIndex = 8;
				last_Point = System.Windows.Forms.Cursor.Position;
				for (int i = 1; i < 11; i++)
					this.ArrayTouchDownCount[i] = 0;
				installGainDialog.buttonGP8S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
				TouchDown = true;
				SetTargrtPointMode(true);
				InProcess = true;
				timerCheckDownLoop.Start();
			}
			else
			{
				installGainDialog.labelV8.Text = "100%";

				int CountCorrect = 0;

				string AllData = "";
				for (int iC = 1; iC < 11; iC++)
				{
					if (this.ArrayTouchDownCount[iC] > 1)
						CountCorrect += 1;

					AllData += this.ArrayTouchDownCount[iC].ToString() + "-";
				}

				installGainDialog.labelAllData.Text = AllData;

				installGainDialog.buttonGP8S.Image = global::HIDSP15.Properties.Resources.ins_ico_chk;

				UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

				if (CountCorrect > 0)
				{
					this.ArrayTouchDownTotal[8] = CountCorrect;
					PArrayDown[8] = 3;
				}
				else
					PArrayDown[8] = 2;

				installGainDialog.Refresh();
				TouchDown = false;
			}
		}

		/// <summary>
		/// Target 7 copy. Its score goes to ArrayTouchDownTotal[7] and PArrayDown[7], and the other
		/// targets' entries stay as they were.
		/// </summary>
		private void buttonGP7S_MouseDown(object sender, MouseEventArgs e)
		{
			if (TouchDown && DownPintIndex != 7)
				return;
			PArrayDown[7] = 1;
			installGainDialog.Refresh();
			if (!TouchDown)
			{
				DownPintIndex = 7;
				last_Point = System.Windows.Forms.Cursor.Position;
				for (int i = 1; i < 11; i++)
					this.ArrayTouchDownCount[i] = 0;
				installGainDialog.buttonGP7S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
				TouchDown = true;
				SetTargrtPointMode(true);
				InProcess = true;
				timerCheckDownLoop.Start();
			}
			else
			{
				installGainDialog.labelV7.Text = "100%";

				int CountCorrect = 0;

				string AllData = "";
				for (int iC = 1; iC < 11; iC++)
				{
					if (this.ArrayTouchDownCount[iC] > 1)
						CountCorrect += 1;

					AllData += this.ArrayTouchDownCount[iC].ToString() + "-";
				}

				installGainDialog.labelAllData.Text = AllData;

				installGainDialog.buttonGP7S.Image = global::HIDSP15.Properties.Resources.ins_ico_chk;

				UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

				if (CountCorrect > 0)
				{
					this.ArrayTouchDownTotal[7] = CountCorrect;
					PArrayDown[7] = 3;
				}
				else
					PArrayDown[7] = 2;

				installGainDialog.Refresh();
				TouchDown = false;
			}
		}

		/// <summary>
		/// Target 6 copy. All targets share the single labelAllData label, so it shows only the
		/// samples of the last scored target.
		/// </summary>
		private void buttonGP6S_MouseDown(object sender, MouseEventArgs e)
		{
			if (TouchDown && DownPintIndex != 6)
				return;
			PArrayDown[6] = 1;
			installGainDialog.Refresh();
			if (!TouchDown)
			{
				DownPintIndex = 6;
				last_Point = System.Windows.Forms.Cursor.Position;
				for (int i = 1; i < 11; i++)
					this.ArrayTouchDownCount[i] = 0;
				installGainDialog.buttonGP6S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
				TouchDown = true;
				SetTargrtPointMode(true);
				InProcess = true;
				timerCheckDownLoop.Start();
			}
			else
			{
				installGainDialog.labelV6.Text = "100%";

				int CountCorrect = 0;

				string AllData = "";
				for (int iC = 1; iC < 11; iC++)
				{
					if (this.ArrayTouchDownCount[iC] > 1)
						CountCorrect += 1;

					AllData += this.ArrayTouchDownCount[iC].ToString() + "-";
				}

				installGainDialog.labelAllData.Text = AllData;

				installGainDialog.buttonGP6S.Image = global::HIDSP15.Properties.Resources.ins_ico_chk;

				UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

				if (CountCorrect > 0)
				{
					this.ArrayTouchDownTotal[6] = CountCorrect;
					PArrayDown[6] = 3;
				}
				else
					PArrayDown[6] = 2;

				installGainDialog.Refresh();
				TouchDown = false;
			}
		}

		/// <summary>
		/// Target 5 copy. The button image changes to S4_2_1 on the first press and to ins_ico_chk
		/// on the second, whether or not any sample was valid.
		/// </summary>
		private void buttonGP5S_MouseDown(object sender, MouseEventArgs e)
		{
			if (TouchDown && DownPintIndex != 5)
				return;
			PArrayDown[5] = 1;
			installGainDialog.Refresh();
			if (!TouchDown)
			{
				DownPintIndex = 5;
				last_Point = System.Windows.Forms.Cursor.Position;
				for (int i = 1; i < 11; i++)
					this.ArrayTouchDownCount[i] = 0;
				installGainDialog.buttonGP5S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
				TouchDown = true;
				SetTargrtPointMode(true);
				InProcess = true;
				timerCheckDownLoop.Start();
			}
			else
			{
				installGainDialog.labelV5.Text = "100%";

				int CountCorrect = 0;

				string AllData = "";
				for (int iC = 1; iC < 11; iC++)
				{
					if (this.ArrayTouchDownCount[iC] > 1)
						CountCorrect += 1;

					AllData += this.ArrayTouchDownCount[iC].ToString() + "-";
				}

				installGainDialog.labelAllData.Text = AllData;

				installGainDialog.buttonGP5S.Image = global::HIDSP15.Properties.Resources.ins_ico_chk;

				UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

				if (CountCorrect > 0)
				{
					this.ArrayTouchDownTotal[5] = CountCorrect;
					PArrayDown[5] = 3;
				}
				else
					PArrayDown[5] = 2;

				installGainDialog.Refresh();
				TouchDown = false;
			}
		}

		/// <summary>
		/// Target 4 copy. The timer shows this target's progress through case 4, labelV4.
		/// </summary>
		private void buttonGP4S_MouseDown(object sender, MouseEventArgs e)
		{
			if (TouchDown && DownPintIndex != 4)
				return;
			PArrayDown[4] = 1;
			installGainDialog.Refresh();
			if (!TouchDown)
			{
				DownPintIndex = 4;
				last_Point = System.Windows.Forms.Cursor.Position;
				for (int i = 1; i < 11; i++)
					this.ArrayTouchDownCount[i] = 0;
				installGainDialog.buttonGP4S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
				TouchDown = true;
				SetTargrtPointMode(true);
				InProcess = true;
				timerCheckDownLoop.Start();
			}
			else
			{
				installGainDialog.labelV4.Text = "100%";

				int CountCorrect = 0;

				string AllData = "";
				for (int iC = 1; iC < 11; iC++)
				{
					if (this.ArrayTouchDownCount[iC] > 1)
						CountCorrect += 1;

					AllData += this.ArrayTouchDownCount[iC].ToString() + "-";
				}

				installGainDialog.labelAllData.Text = AllData;

				installGainDialog.buttonGP4S.Image = global::HIDSP15.Properties.Resources.ins_ico_chk;

				UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

				if (CountCorrect > 0)
				{
					this.ArrayTouchDownTotal[4] = CountCorrect;
					PArrayDown[4] = 3;
				}
				else
					PArrayDown[4] = 2;

				installGainDialog.Refresh();
				TouchDown = false;
			}
		}

		/// <summary>
		/// Target 3 copy. Because TouchDown is a single flag, a run on target 3 must be scored by a
		/// second press on target 3 before any other target responds.
		/// </summary>
		private void buttonGP3S_MouseDown(object sender, MouseEventArgs e)
		{
			if (TouchDown && DownPintIndex != 3)
				return;
			PArrayDown[3] = 1;
			installGainDialog.Refresh();
			if (!TouchDown)
			{
				DownPintIndex = 3;
				last_Point = System.Windows.Forms.Cursor.Position;
				for (int i = 1; i < 11; i++)
					this.ArrayTouchDownCount[i] = 0;
				installGainDialog.buttonGP3S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
				TouchDown = true;
				SetTargrtPointMode(true);
				InProcess = true;
				timerCheckDownLoop.Start();
			}
			else
			{
				installGainDialog.labelV3.Text = "100%";

				int CountCorrect = 0;

				string AllData = "";
				for (int iC = 1; iC < 11; iC++)
				{
					if (this.ArrayTouchDownCount[iC] > 1)
						CountCorrect += 1;

					AllData += this.ArrayTouchDownCount[iC].ToString() + "-";
				}

				installGainDialog.labelAllData.Text = AllData;

				installGainDialog.buttonGP3S.Image = global::HIDSP15.Properties.Resources.ins_ico_chk;

				UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

				if (CountCorrect > 0)
				{
					this.ArrayTouchDownTotal[3] = CountCorrect;
					PArrayDown[3] = 3;
				}
				else
					PArrayDown[3] = 2;

				installGainDialog.Refresh();
				TouchDown = false;
			}
		}

		/// <summary>
		/// Target 2 copy. The timer also has label cases for indexes 1 and 11 to 24.
		/// </summary>
		private void buttonGP2S_MouseDown(object sender, MouseEventArgs e)
		{
			if (TouchDown && DownPintIndex != 2)
				return;
			PArrayDown[2] = 1;
			installGainDialog.Refresh();
			if (!TouchDown)
			{
				DownPintIndex = 2;
				last_Point = System.Windows.Forms.Cursor.Position;
				for (int i = 1; i < 11; i++)
					this.ArrayTouchDownCount[i] = 0;
				installGainDialog.buttonGP2S.Image = global::HIDSP15.Properties.Resources.S4_2_1;
				TouchDown = true;
				SetTargrtPointMode(true);
				InProcess = true;
				timerCheckDownLoop.Start();
			}
			else
			{
				installGainDialog.labelV2.Text = "100%";

				int CountCorrect = 0;

				string AllData = "";
				for (int iC = 1; iC < 11; iC++)
				{
					if (this.ArrayTouchDownCount[iC] > 1)
						CountCorrect += 1;

					AllData += this.ArrayTouchDownCount[iC].ToString() + "-";
				}

				installGainDialog.labelAllData.Text = AllData;

				installGainDialog.buttonGP2S.Image = global::HIDSP15.Properties.Resources.ins_ico_chk;

				UserResetBoxOK("Anto Info.", AutoFinishStr, OKStr, CancelStr, false, Language);

				if (CountCorrect > 0)
				{
					this.ArrayTouchDownTotal[2] = CountCorrect;
					PArrayDown[2] = 3;
				}
				else
					PArrayDown[2] = 2;

				installGainDialog.Refresh();
				TouchDown = false;
			}
		}

		/// <summary>
		/// Progress sampler for the gain calibration. Each tick that sees a nonzero DetectAvgGray
		/// stores it as one of ten samples, in slots 1 to 10 of ArrayTouchDownCount. It shows
		/// DownPercent*10 percent, but the tenth sample shows 99%, so that the second press on the
		/// target shows 100%. Ticks with no brightness reading do not advance.
		/// </summary>
		private void timerCheckDownLoop_Tick(object sender, EventArgs e)
		{
			// A tick with DetectAvgGray 0 neither stores a sample nor advances, and while
			// InProcess is true it just waits. A reading is stored even when InProcess is false,
			// so the stop path below needs a tick with no reading.
			if (this.DetectAvgGray > 0)
			{
				// The pre-increment puts the first sample in slot 1. Trace: DownPercent goes from
				// 0 to 1 and the label shows 10%, the ninth sample shows 90%, and the tenth takes
				// the branch below.
				DownPercent++;
				if (DownPercent == 10)
				{
					// DownPercent is 10 here, so this fills the last slot. The arrays must hold
					// index 10.
					this.ArrayTouchDownCount[DownPercent] = this.DetectAvgGray;
					// Indexes 1 to 24 each map to their own label. Any other index still stores
					// the sample but updates no label.
					switch (DownPintIndex)
					{
						case 1: installGainDialog.labelV1.Text = "99%"; break;
						case 2: installGainDialog.labelV2.Text = "99%"; break;
						case 3: installGainDialog.labelV3.Text = "99%"; break;
						case 4: installGainDialog.labelV4.Text = "99%"; break;
						case 5: installGainDialog.labelV5.Text = "99%"; break;
						case 6: installGainDialog.labelV6.Text = "99%"; break;
						case 7: installGainDialog.labelV7.Text = "99%"; break;
						case 8: installGainDialog.labelV8.Text = "99%"; break;
						case 9: installGainDialog.labelV9.Text = "99%"; break;
						case 10: installGainDialog.labelV10.Text = "99%"; break;
						case 11: installGainDialog.labelV11.Text = "99%"; break;
						case 12: installGainDialog.labelV12.Text = "99%"; break;
						case 13: installGainDialog.labelV13.Text = "99%"; break;
						case 14: installGainDialog.labelV14.Text = "99%"; break;
						case 15: installGainDialog.labelV15.Text = "99%"; break;
						case 16: installGainDialog.labelV16.Text = "99%"; break;
						case 17: installGainDialog.labelV17.Text = "99%"; break;
						case 18: installGainDialog.labelV18.Text = "99%"; break;
						case 19: installGainDialog.labelV19.Text = "99%"; break;
						case 20: installGainDialog.labelV20.Text = "99%"; break;
						case 21: installGainDialog.labelV21.Text = "99%"; break;
						case 22: installGainDialog.labelV22.Text = "99%"; break;
						case 23: installGainDialog.labelV23.Text = "99%"; break;
						case 24: installGainDialog.labelV24.Text = "99%"; break;
					}
				}
				else
				{
					this.ArrayTouchDownCount[DownPercent] = this.DetectAvgGray;
					switch(DownPintIndex)
					{
						case 1: installGainDialog.labelV1.Text = (DownPercent * 10).ToString() + "%"; break;
						case 2: installGainDialog.labelV2.Text = (DownPercent * 10).ToString() + "%"; break;
						case 3: installGainDialog.labelV3.Text = (DownPercent * 10).ToString() + "%"; break;
						case 4: installGainDialog.labelV4.Text = (DownPercent * 10).ToString() + "%"; break;
						case 5: installGainDialog.labelV5.Text = (DownPercent * 10).ToString() + "%"; break;
						case 6: installGainDialog.labelV6.Text = (DownPercent * 10).ToString() + "%"; break;
						case 7: installGainDialog.labelV7.Text = (DownPercent * 10).ToString() + "%"; break;
						case 8: installGainDialog.labelV8.Text = (DownPercent * 10).ToString() + "%"; break;
						case 9: installGainDialog.labelV9.Text = (DownPercent * 10).ToString() + "%"; break;
						case 10: installGainDialog.labelV10.Text = (DownPercent * 10).ToString() + "%"; break;
						case 11: installGainDialog.labelV11.Text = (DownPercent * 10).ToString() + "%"; break;
						case 12: installGainDialog.labelV12.Text = (DownPercent * 10).ToString() + "%"; break;
						case 13: installGainDialog.labelV13.Text = (DownPercent * 10).ToString() + "%"; break;
						case 14: installGainDialog.labelV14.Text = (DownPercent * 10).ToString() + "%"; break;
						case 15: installGainDialog.labelV15.Text = (DownPercent * 10).ToString() + "%"; break;
						case 16: installGainDialog.labelV16.Text = (DownPercent * 10).ToString() + "%"; break;
						case 17: installGainDialog.labelV17.Text = (DownPercent * 10).ToString() + "%"; break;
						case 18: installGainDialog.labelV18.Text = (DownPercent * 10).ToString() + "%"; break;
						case 19: installGainDialog.labelV19.Text = (DownPercent * 10).ToString() + "%"; break;
						case 20: installGainDialog.labelV20.Text = (DownPercent * 10).ToString() + "%"; break;
						case 21: installGainDialog.labelV21.Text = (DownPercent * 10).ToString() + "%"; break;
						case 22: installGainDialog.labelV22.Text = (DownPercent * 10).ToString() + "%"; break;
						case 23: installGainDialog.labelV23.Text = (DownPercent * 10).ToString() + "%"; break;
						case 24: installGainDialog.labelV24.Text = (DownPercent * 10).ToString() + "%"; break;
					}
				}
				installGainDialog.Refresh();
				// The reading is cleared so the next sample needs a fresh detection rather than
				// reusing this value.
				DetectAvgGray = 0;
				// After ten samples the cycle ends. InProcess false lets the next empty tick stop
				// the timer.
				if (DownPercent >= 10)
				{
					InProcess = false;
					DownPercent = 0;
					DetectAvgGray = 0;
				}
			}else if (!InProcess)
			{
				// Runs on the first empty tick after InProcess went false. It stops the timer,
				// flips the two checkboxes and releases the button. After a 200 ms wait it moves
				// the cursor back to last_Point and sends a press and a release there, 20 ms
				// apart.
				timerCheckDownLoop.Stop();
				checkBoxHook.Checked = false;
				checkBoxDriver.Checked = true;
				LeftUp();
				Thread.Sleep(200);
				System.Windows.Forms.Cursor.Position = new System.Drawing.Point(last_Point.X, last_Point.Y);
				LeftDown(last_Point.X, last_Point.Y, (int)screenWidth, (int)screenHeight);
				Thread.Sleep(20);
				LeftUp();
			}
		}

		public partial class Worker
		{
			/// <summary>
			/// Worker holds the arguments of one device command. Each constructor stores either an
			/// ID string or a device handle, plus whichever flags, byte values, buffers or point
			/// arrays it takes. Fields a constructor does not set keep the initial values below.
			/// </summary>
			public bool ONOFF = false;
			public bool ONOFF2 = false;
			public bool ONOFF3 = false;
			public String ID;
			/// <summary>
			/// An IntPtr is a value type, so the handle is fixed at construction, and a later
			/// change to OpenHIDHandle does not reach an existing Worker.
			/// </summary>
			private IntPtr DeviceHandle;
			/// <summary>
			/// SetValue1 to SetValue4 carry the command bytes. The offset write passes them as X
			/// low, X high, Y low and Y high.
			/// </summary>
			public byte SetValue1; public byte SetValue2; public byte SetValue3; public byte SetValue4;
			private int _retvalueint;
			private int _retvalueint2;
			private byte _retvalue = 0; private byte _retvalue2 = 0; private byte _finishvalue = 0; private byte _retSetvalue1 = 0; private byte _retSetvalue2 = 0; private byte _retSetvalue3 = 0; private byte _retSetvalue4 = 0;
			private int m_address = 0;

			/// <summary>
			/// These are default buffers. The Mask and point constructors replace them with the
			/// caller's arrays by reference, so their lengths then follow the caller.
			/// </summary>
			private System.Drawing.Point[] m_Mask = new System.Drawing.Point[8];
			private float[] m_srcX = new float[30];
			private float[] m_srcY = new float[30];
			private float[] m_Xpercent = new float[30], m_Ypercent = new float[30];

			private byte[] InputPacketBufferUARTTemp = new byte[65];
			/// <summary>
			/// Every Worker allocates this 640 by 480, 24-bit bitmap when constructed, which is
			/// 921,600 bytes of pixels.
			/// </summary>
			Bitmap image = new Bitmap(640, 480, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
			private byte[] InputPacketBuffer = new byte[65];
			private byte[] SerialPacketBuffer = new byte[65];
			private byte[] rawdata = new byte[8192];

			public Worker(String id)
			{
				ID = id;
			}
			public Worker(IntPtr idhandle)
			{
				DeviceHandle = idhandle;
			}
			public Worker(String id, byte value)
			{
				ID = id;
				SetValue1 = value;
			}
			public Worker(IntPtr idhandle, byte value)
			{
				DeviceHandle = idhandle;
				SetValue1 = value;
			}
			/// <summary>
			/// The caller's array replaces SerialPacketBuffer by reference, so later changes by the
			/// caller are visible through this field.
			/// </summary>
			public Worker(String id, byte[] serial)
			{
				ID = id;
				SerialPacketBuffer = serial;
			}
			public Worker(IntPtr idhandle, byte[] serial)
			{
				DeviceHandle = idhandle;
				SerialPacketBuffer = serial;
			}

			/// <summary>
			/// The buffer goes into InputPacketBufferUARTTemp rather than SerialPacketBuffer, which
			/// the (IntPtr, byte[]) overload fills.
			/// </summary>
			public Worker(IntPtr idhandle, byte[] UARTTemp, bool flag)
			{
				DeviceHandle = idhandle;
				InputPacketBufferUARTTemp = UARTTemp;
			}

			public Worker(String id, bool flag, byte value1, byte value2)
			{
				ID = id;
				ONOFF = flag;
				SetValue1 = value1;
				SetValue2 = value2;
			}

			public Worker(IntPtr idhandle, bool flag, byte value1, byte value2)
			{
				DeviceHandle = idhandle;
				ONOFF = flag;
				SetValue1 = value1;
				SetValue2 = value2;
			}

			public Worker(IntPtr idhandle, byte value1, byte value2)
			{
				DeviceHandle = idhandle;
				SetValue1 = value1;
				SetValue2 = value2;
			}

			public Worker(String id, byte value1, byte value2)
			{
				ID = id;
				SetValue1 = value1;
				SetValue2 = value2;
			}
			public Worker(String id, byte value1, byte value2, byte value3, byte value4)
			{
				ID = id;
				SetValue1 = value1;
				SetValue2 = value2;
				SetValue3 = value3;
				SetValue4 = value4;
			}
			public Worker(String id, bool flag)
			{
				ID = id;
				ONOFF = flag;
			}
			public Worker(IntPtr idhandle, bool flag)
			{
				DeviceHandle = idhandle;
				ONOFF = flag;
			}

			public Worker(String id, bool flag, System.Drawing.Point[] Mask)
			{
				ID = id;
				ONOFF = flag;
				m_Mask = Mask;
			}
			public Worker(IntPtr idhandle, bool flag, System.Drawing.Point[] Mask)
			{
				DeviceHandle = idhandle;
				ONOFF = flag;
				m_Mask = Mask;
			}

			public Worker(String id, bool flag, bool flag2)
			{
				ID = id;
				ONOFF = flag;
				ONOFF2 = flag2;
			}
			public Worker(String id, bool flag, bool flag2, byte value1)
			{
				ID = id;
				ONOFF = flag;
				ONOFF2 = flag2;
				SetValue1 = value1;
			}
			public Worker(String id, bool flag, bool flag2, byte value1, bool flag3)
			{
				ID = id;
				ONOFF = flag;
				ONOFF2 = flag2;
				SetValue1 = value1;
				ONOFF3 = flag3;
			}
			public Worker(IntPtr idhandle, bool flag, bool flag2, byte value1, bool flag3)
			{
				DeviceHandle = idhandle;
				ONOFF = flag;
				ONOFF2 = flag2;
				SetValue1 = value1;
				ONOFF3 = flag3;
			}
			/// <summary>
			/// The offset read and write both use this overload. A call like new
			/// Worker(OpenHIDHandle, 0, 0, 0, 0) binds here because constant int arguments convert
			/// to byte.
			/// </summary>
			public Worker(IntPtr idhandle, byte value1, byte value2, byte value3, byte value4)
			{
				DeviceHandle = idhandle;
				SetValue1 = value1;
				SetValue2 = value2;
				SetValue3 = value3;
				SetValue4 = value4;
			}
			public Worker(String id, bool flag, byte value1)
			{
				ID = id;
				ONOFF = flag;
				SetValue1 = value1;
			}
			public Worker(IntPtr idhandle, bool flag, byte value1)
			{
				DeviceHandle = idhandle;
				ONOFF = flag;
				SetValue1 = value1;
			}
			/// <summary>
			/// rawdata is replaced by the caller's array, so its length is whatever the caller
			/// passes rather than 8192. m_address is stored alongside it.
			/// </summary>
			public Worker(String id, int address, byte[] Data32bytes, bool flag)
			{
				ID = id;
				m_address = address;
				rawdata = Data32bytes;
				ONOFF = flag;
			}
			public Worker(IntPtr idhandle, int address, byte[] Data32bytes, bool flag)
			{
				DeviceHandle = idhandle;
				m_address = address;
				rawdata = Data32bytes;
				ONOFF = flag;
			}
			/// <summary>
			/// Note that the point count goes into SetValue2 and value1 into SetValue1. The arrays
			/// are kept by reference, not copied.
			/// </summary>
			public Worker(String id, byte pointcount, byte value1, float[] m_PointsX, float[] m_PointsY, bool flag)
			{
				ID = id;
				ONOFF = flag;
				SetValue1 = value1;
				SetValue2 = pointcount;
				m_srcX = m_PointsX;
				m_srcY = m_PointsY;
			}
		}

		/// <summary>
		/// Passes null for both sender and event args, so pictureBoxS5_Click receives no event
		/// data.
		/// </summary>
		private void button5_Click(object sender, EventArgs e)
		{
			pictureBoxS5_Click(null, null);
		}

		private void splitContainer1_Panel2_Paint(object sender, PaintEventArgs e)
		{

		}

		private void autoCalibrationToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// With no device on, the menu item does nothing.
			if (b_IsDeviceOn)
			{
				if (PenMode == 1)
				{
					checkBoxLaserSync.Checked = false;
				}

				// A new UI timer is created and subscribed on every call. MaskOrCalibration 2
				// selects the calibration path.
				_TimersTimerUI = new System.Windows.Forms.Timer();
				// With a 1000 ms interval, TimerUI_Tick runs about once a second while this timer
				// is running.
				_TimersTimerUI.Interval = 1000;
				_TimersTimerUI.Tick += new System.EventHandler(this.TimerUI_Tick);
				_TimersTimerUI.Start();
				this.MaskOrCalibration = 2;

				// Functions stay disabled while the process box is shown.
				StartKiller3(800);

				EnableFunction(false);

				UserProcessBoxOK("Anto Info.", ProcessStr, OKStr, CancelStr, false, Language, EDIGeneric);
			}
		}

		/// <summary>
		/// Sensitivity preset. UserMode indexes ExposuseMode, with 0 for small, 1 for middle and 2
		/// for large. It is saved to settings before the exposure is applied. Setting
		/// numeric_exposure.Value may throw if the preset lies outside the control's range.
		/// </summary>
		private void toolStripMenuItemsmall_Click(object sender, EventArgs e)
		{
			UserMode = 0;
			HIDSP15.Properties.Settings.Default.UserMode = UserMode;
			HIDSP15.Properties.Settings.Default.Save();
			// The chained assignment sets both TouchModeExposure and TouchModeExposureSP15CT to
			// the preset. ExposuseMode needs at least three entries for the three presets.
			TouchModeExposure = TouchModeExposureSP15CT = ExposuseMode[UserMode];
			// Assigning Value raises the control's ValueChanged event when the value actually
			// changes.
			numeric_exposure.Value = TouchModeExposure;
			toolStripMenuItemsmall.Checked = true;
			toolStripMenuItemmiddle.Checked = false;
			toolStripMenuItemLarge.Checked = false;
		}

		/// <summary>
		/// Middle preset, UserMode 1, with the same steps as the small preset.
		/// </summary>
		private void toolStripMenuItemmiddle_Click(object sender, EventArgs e)
		{
			UserMode = 1;
			HIDSP15.Properties.Settings.Default.UserMode = UserMode;
			HIDSP15.Properties.Settings.Default.Save();
			TouchModeExposure = TouchModeExposureSP15CT = ExposuseMode[UserMode];
			numeric_exposure.Value = TouchModeExposure;
			toolStripMenuItemsmall.Checked = false;
			toolStripMenuItemmiddle.Checked = true;
			toolStripMenuItemLarge.Checked = false;
		}


		/// <summary>
		/// Large preset, UserMode 2, with the same steps as the small preset.
		/// </summary>
		private void toolStripMenuItemLarge_Click(object sender, EventArgs e)
		{
			UserMode = 2;
			HIDSP15.Properties.Settings.Default.UserMode = UserMode;
			HIDSP15.Properties.Settings.Default.Save();
			TouchModeExposure = TouchModeExposureSP15CT = ExposuseMode[UserMode];
			numeric_exposure.Value = TouchModeExposure;
			toolStripMenuItemsmall.Checked = false;
			toolStripMenuItemmiddle.Checked = false;
			toolStripMenuItemLarge.Checked = true;
		}

		/// <summary>
		/// Reads the stored X/Y offsets. Both spinners are zeroed first, and a Worker built with
		/// all-zero set values is sent through DoSetOffsetXYWork. The reply bytes are then shown as
		/// signed 16-bit values, high byte times 256 plus low byte. For example H=1, L=44 gives
		/// 300, and H=0xFF, L=0xF6 gives -10.
		/// </summary>
		private void button8_Click(object sender, EventArgs e)  //Read X Y Offset
		{
			// The assignment runs right to left. Y is zeroed first, and if its value changes, the
			// Y spinner's ValueChanged event fires while X still holds its old value.
			numericUpDownX.Value = numericUpDownY.Value = 0;
			if (VID_List.Items.Count > 0)
			{
				// The first listed device is always chosen, and ListForHidDevice is expected to
				// refresh OpenHIDHandle before the Worker copies it.
				VID_List.SelectedIndex = 0;

				ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000u, 3u, false, false, 1);

				MainForm.Worker worker = new MainForm.Worker(OpenHIDHandle, 0, 0, 0, 0);
				Thread t = new Thread(new ThreadStart(worker.DoSetOffsetXYWork));

				t.Start();
				// Busy-waits until the worker thread has started (or already ended), so that the
				// polling below never reads a worker that has not begun.
				do
				{ }
				while (!t.IsAlive && !t.Join(0));

				byte result = 0;
				int count = 0;

				// Polls roughly once per millisecond until the worker reports 0xFF. After
				// CmdTimeout polls it asks the worker to stop. The result is still read and shown
				// afterwards, so on a timeout the zeros or stale bytes are displayed.
				while (result != 0xFF)
				{
					result = worker.RequestWait();
					Thread.Sleep(1);
					++count;
					if (count > CmdTimeout)
					{
						worker.RequestStop();
						break;
					}
				}

				byte XOffsetL = 0;
				byte XOffsetH = 0;
				byte YOffsetL = 0;
				byte YOffsetH = 0;
				// RequestSetValue fills the four bytes by reference in the order X low, X high, Y
				// low, Y high.
				worker.RequestSetValue(ref XOffsetL, ref XOffsetH, ref YOffsetL, ref YOffsetH);

				// As on the write path, each offset is read as a signed 16-bit value.
				textBoxXYMSG.Text = textBoxMSG.Text = "X Offset >> " + ((short)(XOffsetH * 256 + XOffsetL)).ToString() + " , Y Offset >> " + ((short)(YOffsetH * 256 + YOffsetL)).ToString();

				// The thread is aborted after the values are taken, whether it finished or timed
				// out.
				t.Abort();
			}
		}

		private void button7_Click(object sender, EventArgs e)  //Save Parameter
		{
			// With no device listed, nothing happens and no message is shown.
			if (VID_List.Items.Count > 0)
			{
				VID_List.SelectedIndex = 0;

				ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000u, 3u, false, false, 1);

				// Saving needs no values, so the Worker stores only the handle.
				MainForm.Worker worker = new MainForm.Worker(OpenHIDHandle);
				Thread t = new Thread(new ThreadStart(worker.DoSaveParamWork));

				t.Start();
				do
				{ }
				while (!t.IsAlive && !t.Join(0));

				byte result = 0;
				int count = 0;

				// Same polling as the offset read. "OK" is shown only when the worker finished
				// before the timeout.
				while (result != 0xFF)
				{
					result = worker.RequestWait();
					Thread.Sleep(1);
					++count;
					if (count > CmdTimeout)
					{
						worker.RequestStop();
						break;
					}
				}

				textBoxXYMSG.Text = textBoxMSG.Text = "Save Parameter >> " + (result == 0xFF ? "OK" : "Timeout");

				t.Abort();
			}
		}




		private void numericUpDownY_ValueChanged(object sender, EventArgs e)  //Write X Y Offset
		{
			if (VID_List.Items.Count > 0)
			{
				VID_List.SelectedIndex = 0;

				ListForHidDevice(CompareDevice, DeviceType_List.Text, 0xC0000000u, 3u, false, false, 1);

				// Each spinner value is split into low and high bytes. For example X=-10 becomes
				// 0xF6, 0xFF, because the int is masked after the shift. This handler fires on
				// every change of the Y spinner, so each step writes to the device.
				MainForm.Worker worker = new MainForm.Worker(OpenHIDHandle, (byte)((int)numericUpDownX.Value & 0xFF),
							(byte)(((int)numericUpDownX.Value >> 8) & 0xFF), (byte)((int)numericUpDownY.Value & 0xFF), (byte)(((int)numericUpDownY.Value >> 8) & 0xFF));
				// The (int) cast on the decimal Value drops any fraction toward zero, so 2.7 is
				// sent as 2. A value outside the 16-bit range wraps: 40000 goes out as 0x40, 0x9C
				// and is read back as -25536.
				Thread t = new Thread(new ThreadStart(worker.DoSetOffsetXYWork));

				t.Start();
				do
				{ }
				while (!t.IsAlive && !t.Join(0));

				byte result = 0;
				int count = 0;

				while (result != 0xFF)
				{
					result = worker.RequestWait();
					Thread.Sleep(1);
					++count;
					// count is checked after each increment, so with CmdTimeout 500 the loop gives
					// up after 501 polls, which takes at least half a second.
					if (count > CmdTimeout)
					{
						worker.RequestStop();
						break;
					}
				}

				byte XOffsetL = 0;
				byte XOffsetH = 0;
				byte YOffsetL = 0;
				byte YOffsetH = 0;
				// The message shows the bytes RequestSetValue returns after the write, not the
				// spinner values.
				worker.RequestSetValue(ref XOffsetL, ref XOffsetH, ref YOffsetL, ref YOffsetH);

				int XOffsett = 0;
				int YOffsett = 0;

				// Values from 32768 up are treated as negative two's complement by subtracting
				// 65536. For example H=0xFF, L=0xF6 gives 65526, shown as -10, and 32768 is
				// -32768.
				XOffsett = XOffsetH * 256 + XOffsetL >= 32768 ? (XOffsetH * 256 + XOffsetL - 65536) : (XOffsetH * 256 + XOffsetL);
				YOffsett = YOffsetH * 256 + YOffsetL >= 32768 ? (YOffsetH * 256 + YOffsetL - 65536) : (YOffsetH * 256 + YOffsetL);

				textBoxXYMSG.Text = textBoxMSG.Text = "X Offset >> " + XOffsett.ToString() + " , Y Offset >> " + YOffsett.ToString();

				t.Abort();
			}
		}
	}
}
