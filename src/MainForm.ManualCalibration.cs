/*
 * Shows a full-screen calibration form and moves its target through a fixed sequence of screen
 * positions. ManualCalibration notifies another window found by title and sizes the images to the
 * primary screen. It starts a timer that keeps refocusing the form and clicking at a saved cursor
 * position, then sets calibrationState to 1 and calls doCalibration. LeftDown and LeftUp build
 * mouse input for SendInput and are used by that timer. target_Click can play a sound, then tweens
 * the target to the position for CalibrationAccuracy and calibrationState and updates the progress
 * label. All of these share the screenWidth, screenHeight, calibrationMargin, FixFlag, last_Point
 * and tween1 fields.
 */
using System;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Media;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using AForge.Video.DirectShow;
using Microsoft.VisualBasic;
using System.Management;
namespace HIDSP15
{
	public partial class MainForm : Form
	{
		/// <summary>
		/// Sets the fields that timerFront_Tick and target_Click read later: screenWidth,
		/// screenHeight, tween1, bmpUP, bmpMode and last_Point. It must run before either of them
		/// fires.
		/// </summary>
		private void ManualCalibration()
		{
			// The second title is tried only when no window has the first title, so at most one
			// window receives message 0x8016, with both parameters zero. If neither title exists,
			// nothing is sent.
			IntPtr hwnd = Win32Api.FindWindow(null, "LightPenIII");
			if (hwnd != IntPtr.Zero)
			{
				Win32Api.SendMessage(hwnd, 0x8016u, IntPtr.Zero, IntPtr.Zero);
			}
			else
			{
				hwnd = Win32Api.FindWindow(null, "LightPen Plus");
				if (hwnd != IntPtr.Zero)
				{
					Win32Api.SendMessage(hwnd, 0x8016u, IntPtr.Zero, IntPtr.Zero);
				}
			}
			// The cursor is hidden here, and no code in this file shows it again.
			Cursor.Hide();
			CalibrationForm = new MyCalibrationForm();
			// The chained assignments give both labels the same auto-size, font and white text.
			CalibrationForm.DisplayMSG.AutoSize = CalibrationForm.DisplayText.AutoSize = true;
			CalibrationForm.DisplayMSG.Font = CalibrationForm.DisplayText.Font = new Font("Arial Unicode MS", 16f, FontStyle.Regular);
			CalibrationForm.DisplayMSG.ForeColor = CalibrationForm.DisplayText.ForeColor = Color.White;
			tween1 = new TweenLibrary();
			screenWidth = Screen.PrimaryScreen.Bounds.Width;
			screenHeight = Screen.PrimaryScreen.Bounds.Height;
			CalibrationForm.WindowState = FormWindowState.Maximized;
			CalibrationForm.FormBorderStyle = FormBorderStyle.None;
			Assembly executingAssembly = Assembly.GetExecutingAssembly();
			// Images are read as manifest resources by full name. A mistyped name yields a null
			// stream, and the Bitmap constructor then throws.
			bmpUP = new Bitmap(executingAssembly.GetManifestResourceStream("HIDSP15.Resources.ins-ico-calibrate-p.png"));
			bmpDOWN = new Bitmap(executingAssembly.GetManifestResourceStream("HIDSP15.Resources.ins-ico-calibrate-n.png"));
			// Both mode streams are opened, but only the one chosen by PenMode is turned into
			// bmpMode below.
			Stream touchImageStream = executingAssembly.GetManifestResourceStream("HIDSP15.Resources.ins-stp-touch.png");
			Stream penImageStream = executingAssembly.GetManifestResourceStream("HIDSP15.Resources.ins-stp-pen.png");
			// The scale is 0.6 when the primary screen is at most 1280 wide or at most 900 high,
			// and 1 otherwise. Because the test uses OR, a 1280x1024 screen gets 0.6, while
			// 1920x1080 gets 1.
			float scale = 0f;
			Rectangle bounds = Screen.PrimaryScreen.Bounds;
			if (bounds.Width <= 1280 || Screen.PrimaryScreen.Bounds.Height <= 900)
			{
				scale = 0.6f;
			}
			else
			{
				scale = 1f;
			}
			// Sizes are truncated by the int cast; for example, a 75-pixel image at 0.6 gives 45.
			// StretchImage makes the bitmap fill the reduced box.
			CalibrationForm.target.Height = (int)(bmpUP.Size.Height * scale);
			CalibrationForm.target.Width = (int)(bmpUP.Size.Width * scale);
			CalibrationForm.target.SizeMode = PictureBoxSizeMode.StretchImage;
			CalibrationForm.target.Image = bmpUP;
			// PenMode 0 selects the pen picture, and any other value selects the touch picture.
			if (PenMode == 0)
			{
				bmpMode = new Bitmap(penImageStream);
			}
			else
			{
				bmpMode = new Bitmap(touchImageStream);
			}
			CalibrationForm.target2.Height = (int)(bmpMode.Size.Height * scale);
			CalibrationForm.target2.Width = (int)(bmpMode.Size.Width * scale);
			CalibrationForm.target2.SizeMode = PictureBoxSizeMode.StretchImage;
			CalibrationForm.target2.Image = bmpMode;
			CalibrationForm.target.BackColor = Color.Transparent;
			CalibrationForm.target2.BackColor = Color.Transparent;
			CalibrationForm.BackColor = Color.FromArgb(128, 128, 128);
			// Centres the target on the point (screenWidth*calibrationMargin,
			// screenHeight*calibrationMargin), using integer halving of its size. If
			// calibrationMargin were 0.1 on a 1920-wide screen with a 61-wide target, x = 192 - 30
			// = 162. FixFlag adds 3 pixels, giving 165.
			if (FixFlag)
			{
				CalibrationForm.target.Location = new Point((int)(screenWidth * calibrationMargin) - CalibrationForm.target.Width / 2 + 3, (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2);
			}
			else
			{
				CalibrationForm.target.Location = new Point((int)(screenWidth * calibrationMargin) - CalibrationForm.target.Width / 2, (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2);
			}
			// Centring uses the label's width at this moment. The label's location is not
			// recomputed in this file when its text later changes to "n/4" and similar.
			CalibrationForm.DisplayText.Location = new Point((int)(screenWidth * 0.5 - CalibrationForm.DisplayText.Width / 2), (int)(screenHeight * 0.96f));
			CalibrationForm.DisplayMSG.Location = new Point((int)(screenWidth * 0.02f + CalibrationForm.target.Width / 2), (int)(screenHeight * 0.955f));
			// target2 is vertically centred at about 10% of the screen height. Horizontally, it
			// ends left of the 30% mark by the DisplayText width.
			CalibrationForm.target2.Location = new Point((int)(screenWidth * 0.3 - CalibrationForm.DisplayText.Width / 2 - CalibrationForm.target2.Width), (int)(screenHeight * 0.100000024f) - CalibrationForm.target2.Height / 2);
			// KeyPreview lets CalibrationForm_KeyDown see keys before any focused child control
			// does.
			CalibrationForm.KeyPreview = true;
			CalibrationForm.KeyDown += CalibrationForm_KeyDown;
			CalibrationForm.Paint += CalibrationForm_Paint;
			CalibrationForm.Load += CalibrationForm_Load;
			CalibrationForm.timerFront.Tick += timerFront_Tick;
			// The form is shown first, then made topmost. Only after that does timerFront start
			// forcing it forward on every tick.
			CalibrationForm.Show();
			CalibrationForm.TopMost = true;
			CalibrationForm.timerFront.Start();
			// Saves the cursor position at the start, because timerFront_Tick moves the cursor
			// back here and clicks at it on every tick.
			last_Point = Cursor.Position;
			// After the form is maximized, its explicit bounds are set to the working area size at
			// the origin. These bounds cover the area used by the form's own screen.
			Rectangle workingArea = Screen.GetWorkingArea(CalibrationForm);
			CalibrationForm.Left = 0;
			CalibrationForm.Top = 0;
			CalibrationForm.Size = new Size(workingArea.Width, workingArea.Height);
			// With these flags set and calibrationState at 1, doCalibration starts from the first
			// target position.
			IntoCalibration = true;
			cursorControl = false;
			calibrationState = 1;
			doCalibration();
		}

		/// <summary>
		/// Sends two events in one SendInput call: an absolute move, then a left-button press.
		/// Absolute coordinates are scaled to the 0..65535 range. For example, x = 960 on a
		/// 1920-wide screen gives 960*65535/1920 = 32767.5, which truncates to 32767.
		/// </summary>
		public static void LeftDown(int x, int y, int screenWidth, int screenHeight)
		{
			INPUT[] inputs = new INPUT[2];
			inputs[0].type = InputType.INPUT_MOUSE;
			inputs[0].mi.mouseData = 0u;
			inputs[0].mi.dx = (int)(x * 65535f / screenWidth);
			inputs[0].mi.dy = (int)(y * 65535f / screenHeight);
			inputs[0].mi.dwFlags = MouseFlag.MOUSEEVENTF_MOVE | MouseFlag.MOUSEEVENTF_ABSOLUTE;
			inputs[0].mi.time = 0u;
			inputs[0].mi.dwExtraInfo = IntPtr.Zero;
			inputs[1].type = InputType.INPUT_MOUSE;
			inputs[1].mi.dx = 0;
			inputs[1].mi.dy = 0;
			inputs[1].mi.mouseData = 0u;
			inputs[1].mi.dwFlags = MouseFlag.MOUSEEVENTF_LEFTDOWN;
			inputs[1].mi.time = 0u;
			inputs[1].mi.dwExtraInfo = IntPtr.Zero;
			// The third argument is the size of one INPUT structure, not of the whole array.
			Win32Api.SendInput(2u, inputs, Marshal.SizeOf(inputs[0]));
		}

		/// <summary>
		/// Releases the left button wherever the cursor already is, without moving it. This
		/// completes the press that LeftDown started.
		/// </summary>
		public static void LeftUp()
		{
			INPUT[] inputs = new INPUT[1];
			inputs[0].type = InputType.INPUT_MOUSE;
			inputs[0].mi.dx = 0;
			inputs[0].mi.dy = 0;
			inputs[0].mi.mouseData = 0u;
			inputs[0].mi.dwFlags = MouseFlag.MOUSEEVENTF_LEFTUP;
			inputs[0].mi.time = 0u;
			inputs[0].mi.dwExtraInfo = IntPtr.Zero;
			Win32Api.SendInput(1u, inputs, Marshal.SizeOf(inputs[0]));
		}

		/// <summary>
		/// Does nothing when no window titled "CalibrationForm" exists. Otherwise it brings that
		/// window forward, puts the cursor back at last_Point and clicks there. The 20 ms sleep
		/// between press and release blocks the UI thread on every tick.
		/// </summary>
		private void timerFront_Tick(object sender, EventArgs e)
		{
			IntPtr hwnd = Win32Api.FindWindow(null, "CalibrationForm");
			if (hwnd != IntPtr.Zero)
			{
				Win32Api.SetForegroundWindow(hwnd);
				Cursor.Position = new Point(last_Point.X, last_Point.Y);
				LeftDown(last_Point.X, last_Point.Y, (int)screenWidth, (int)screenHeight);
				Thread.Sleep(20);
				LeftUp();
			}
		}

		/// <summary>
		/// Runs when the form loads. It brings the form forward by title and creates a new
		/// _TimersRedo that calls RedoTimer_Tick every 2000 ms. Each load replaces the previous
		/// timer reference.
		/// </summary>
		private void CalibrationForm_Load(object sender, EventArgs e)
		{
			IntPtr hwnd = Win32Api.FindWindow(null, "CalibrationForm");
			if (hwnd != IntPtr.Zero)
			{
				Win32Api.SetForegroundWindow(hwnd);
			}
			_TimersRedo = new System.Windows.Forms.Timer();
			_TimersRedo.Interval = 2000;
			_TimersRedo.Tick += RedoTimer_Tick;
			_TimersRedo.Start();
		}

		private void CalibrationForm_Paint(object sender, PaintEventArgs e)
		{
		}

		private void target_Click()
		{
			// The chime plays only when checkBoxSound is checked. Play is asynchronous, so the
			// tween below starts without waiting for the sound.
			if (checkBoxSound.Checked)
			{
				using (SoundPlayer soundPlayer = new SoundPlayer("c:\\Windows\\Media\\chimes.wav"))
				{
					soundPlayer.Play();
				}
			}
			// CalibrationAccuracy 0, 1 and 2 select 4-, 9- and 25-point sequences, limited by
			// pointcount below 4, 10 and 26. Any other value does nothing after the sound. Every
			// move is a 60-step "easeoutexpo" tween started through tween1.
			switch (CalibrationAccuracy)
			{
			case 0:
				// The 4-point order is top-left, top-right, bottom-left, bottom-right. Right and
				// bottom positions mirror the margin: x = screenWidth -
				// (screenWidth*calibrationMargin + width/2).
				if (pointcount < 4)
				{
					switch (calibrationState)
					{
					case 1:
						tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
						break;
					case 2:
						tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth - (screenWidth * calibrationMargin + CalibrationForm.target.Width / 2)), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
						break;
					case 3:
						tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
						break;
					case 4:
						tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth - (screenWidth * calibrationMargin + CalibrationForm.target.Width / 2)), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
						break;
					}
					// The label shows the state just used, for example "3/4". It is updated even
					// if calibrationState matched no case.
					CalibrationForm.DisplayText.Text = calibrationState.ToString() + "/4";
				}
				break;
			case 1:
				// The 9-point path snakes through the grid. It goes down the left column (1 to 3),
				// along bottom-centre (4), centre (5) and top-centre (6), then down the right
				// column (7 to 9). FixFlag adds 3 pixels only to the left column, matching the
				// initial placement.
				if (pointcount < 10)
				{
					switch (calibrationState)
					{
					case 7:
						tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth - (screenWidth * calibrationMargin + CalibrationForm.target.Width / 2)), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
						break;
					case 3:
						if (FixFlag)
						{
							tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2 + 3f), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
						}
						else
						{
							tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
						}
						break;
					case 9:
						tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth - (screenWidth * calibrationMargin + CalibrationForm.target.Width / 2)), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
						break;
					case 1:
						if (FixFlag)
						{
							tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2 + 3f), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
						}
						else
						{
							tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
						}
						break;
					case 2:
						if (FixFlag)
						{
							tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2 + 3f), (int)(screenHeight * 0.5) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
						}
						else
						{
							tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.5) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
						}
						break;
					case 5:
						tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.5 - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.5) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
						break;
					case 8:
						tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth - (screenWidth * calibrationMargin + CalibrationForm.target.Width / 2)), (int)(screenHeight * 0.5) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
						break;
					case 6:
						tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.5 - CalibrationForm.target.Width / 2), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
						break;
					case 4:
						tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.5 - CalibrationForm.target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
						break;
					}
					// Shows progress out of 9, for example "5/9" at the centre point.
					CalibrationForm.DisplayText.Text = calibrationState.ToString() + "/9";
				}
				break;
			case 2:
				// At 26 or more points this mode stops moving the target and leaves the label
				// unchanged.
				if (pointcount >= 26)
				{
					break;
				}
				// The 25 points lie on columns at calibrationMargin, 0.25, 0.5, 0.75 and 1 -
				// calibrationMargin of the width, with rows at the same fractions of the height.
				// The path snakes through the columns: states 1 to 5 go top to bottom, 6 to 10
				// bottom to top, 11 to 15 down, 16 to 20 up and 21 to 25 down. FixFlag is not
				// applied here.
				switch (calibrationState)
				{
				case 1:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 2:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.25) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 3:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.5) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 4:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.75) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 5:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * calibrationMargin - CalibrationForm.target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
					break;
				case 6:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.25 - CalibrationForm.target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
					break;
				case 7:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.25 - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.75) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 8:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.25 - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.5) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 9:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.25 - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.25) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 10:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.25 - CalibrationForm.target.Width / 2), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 11:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.5 - CalibrationForm.target.Width / 2), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 12:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.5 - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.25) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 13:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.5 - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.5) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 14:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.5 - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.75) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 15:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.5 - CalibrationForm.target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
					break;
				case 16:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.75 - CalibrationForm.target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
					break;
				case 17:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.75 - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.75) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 18:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.75 - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.5) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 19:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.75 - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.25) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 20:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * 0.75 - CalibrationForm.target.Width / 2), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 21:
					// This form, screenWidth*(1 - calibrationMargin) - width/2, gives the same
					// column as the mirrored form used in the other modes, apart from float
					// rounding.
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * (1f - calibrationMargin) - CalibrationForm.target.Width / 2), (int)(screenHeight * calibrationMargin) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 22:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * (1f - calibrationMargin) - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.25) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 23:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * (1f - calibrationMargin) - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.5) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 24:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * (1f - calibrationMargin) - CalibrationForm.target.Width / 2), (int)(screenHeight * 0.75) - CalibrationForm.target.Height / 2, "easeoutexpo", 60);
					break;
				case 25:
					tween1.startTweenEvent(CalibrationForm.target, (int)(screenWidth * (1f - calibrationMargin) - CalibrationForm.target.Width / 2), (int)(screenHeight - (screenHeight * calibrationMargin + CalibrationForm.target.Height / 2)), "easeoutexpo", 60);
					break;
				}
				// Shows progress out of 25, for example "13/25" at the screen centre.
				CalibrationForm.DisplayText.Text = calibrationState.ToString() + "/25";
				break;
			}
		}
	}
}
