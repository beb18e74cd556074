/*
 * Runs a pen calibration for MainForm. Each call to doCalibration reads CalibrationAccuracy (0, 1
 * or 2, giving 4, 9 or 25 points) and calibrationState, works out the current target from the
 * screen size and calibrationMargin, and records it in dstX/dstY. The state one past the last
 * point finishes the run: it sends a custom message to an outside window found by title, closes
 * the calibration form, restores the checkboxes and cursor, passes srcX/srcY to the device through
 * Worker threads, and starts jobSave. The key handler lets Escape cancel, Up step back one point,
 * and D or U swap the target image.
 */
namespace HIDSP15
{
	using System;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Runtime.InteropServices;
	using System.Threading;
	using System.Windows.Forms;
	using Timer=System.Windows.Forms.Timer;
	
	
	
    public partial class MainForm : Form
    {
		/// <summary>
		/// P/Invoke for user32 FindWindow, which returns the handle of a top-level window matching
		/// the given class and/or title, or zero when none matches.
		/// </summary>
		[DllImport("user32.dll", EntryPoint = "FindWindow", SetLastError = true)]
        private static extern IntPtr FindWindow(string lpClassName, string lpWindowName);        
        
        /// <summary>
        /// P/Invoke for user32 SendMessage, which delivers the message synchronously and returns
        /// only after the target window has handled it.
        /// </summary>
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SendMessage(IntPtr hWnd, uint Msg, IntPtr wParam, IntPtr lParam);
		
		
		/// <summary>
		/// Handles one calibration step chosen by calibrationState, which starts at 1. For a point
		/// state it computes the target and stores it at index calibrationState - 1. For the final
		/// state it tears the form down and uploads the data. Nothing returns if CalibrationForm is
		/// null.
		/// </summary>
		public void doCalibration()
		{
			if (CalibrationForm == null)
			             return;
			
			// X and Y stay 0 in the finishing states, which never read them.
			float X = 0;
			float Y = 0;
			
			switch (CalibrationAccuracy)
			{
                 case 0:
                 	// Four-point order: 1 top-left, 2 top-right, 3 bottom-left, 4 bottom-right,
                 	// each inset by calibrationMargin of the screen size.
                 	switch(calibrationState)
			     			{
							case 1:
								
								// Each product is truncated to an int before being stored in the
								// float. Example: 1920x1080 with margin 0.1 gives X = 192, Y =
								// 108.
								X = (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*calibrationMargin);
								target_Click();
								// State 1 fills slot 0, so dstX and dstY need at least as many
								// slots as the mode has points.
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 2:
								// The right edge is mirrored by subtracting the same truncated
								// inset: 1920 - 192 = 1728.
								X = screenWidth - (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*calibrationMargin);
								target_Click();
								
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 3:
								
								X = (int)(screenWidth*calibrationMargin); Y = screenHeight - (int)(screenHeight*calibrationMargin);
								target_Click();
								
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 4:
								
								X = screenWidth - (int)(screenWidth*calibrationMargin); Y = screenHeight - (int)(screenHeight*calibrationMargin);
								
								target_Click();
								
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 5:
								
                                IntPtr ptr;
								// Only one window gets the message. The second title is tried only
								// when the first is not found, and if neither exists the run still
								// finishes.
								ptr = Win32Api.FindWindow(null, "LightPenIII");
                                if (ptr != IntPtr.Zero)
                                {
                                    Win32Api.SendMessage(ptr, 0x8017, IntPtr.Zero, IntPtr.Zero);
                                }
                                else
                                {
                                    ptr = Win32Api.FindWindow(null, "LightPen Plus");
                                    if (ptr != IntPtr.Zero)
                                    {
                                        Win32Api.SendMessage(ptr, 0x8017, IntPtr.Zero, IntPtr.Zero);
                                    }

                                }
								
								// The form is closed and then disposed, so later key events must
								// not reach it.
								CalibrationForm.Close();
								CalibrationForm.Dispose();
                                
                                this.checkBoxMask_CheckedChanged(null, null);
                                checkBoxLens.Checked = true;
                                checkBoxDriver.Checked = true;
                               
                                Cursor.Show();

                                // The first argument is the point count, and the margin is sent as
                                // a whole percent, so 0.1 * 100 becomes 10. The stored source
                                // points srcX/srcY are sent, not the dstX/dstY targets.
                                SetDriverLessCalibrationData(4, (byte)(calibrationMargin * 100), srcX, srcY, false);

                                // jobSave runs on a new thread that is never joined here, so the
                                // method goes on while saving is still in progress.
                                Thread Thread11 = new Thread(new ThreadStart(this.jobSave));
                                Thread11.Start();
                                cursorControl = false;
                                IntoCalibration = false;

                                // Blocks the calling thread for 1.5 seconds after the upload and
                                // flag reset.
                                Thread.Sleep(1500);
                               
				break;
			}
			break;
                 
                 case 1:  // 9 points
                
						// Nine-point order: down the left column (top, middle, bottom), then
						// bottom-middle, centre, top-middle, then down the right column (top,
						// middle, bottom).
						switch(calibrationState)
			     			{
							case 1:
								
								X = (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*calibrationMargin);
								target_Click();
								
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 2:
								
								// The half-screen line is truncated the same way: (int)(1080 *
								// 0.5) = 540.
								X = (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*0.5);
								target_Click();
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 3:
								
								X = (int)(screenWidth*calibrationMargin); Y = screenHeight - (int)(screenHeight*calibrationMargin);
								target_Click();
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 4:
								
								X = (int)(screenWidth*0.5); Y = screenHeight - (int)(screenHeight*calibrationMargin);
								target_Click();
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 5:
								
								X = (int)(screenWidth*0.5); Y = (int)(screenHeight*0.5);
								target_Click();
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 6:
								X = (int)(screenWidth*0.5); Y = (int)(screenHeight*calibrationMargin);
								target_Click();
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 7:
								
								X = screenWidth - (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight * calibrationMargin);
								target_Click();
								
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 8:
								X = screenWidth - (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*0.5);
								target_Click();
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
							case 9:
								X = screenWidth - (int)(screenWidth*calibrationMargin); Y = screenHeight - (int)(screenHeight * calibrationMargin);
								target_Click();
								dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
								
								break;
								
							case 10:
								
                                IntPtr ptr;
                                // Same two-title lookup and message as in the four-point finish.
                                ptr = Win32Api.FindWindow(null, "LightPenIII");
                                if (ptr != IntPtr.Zero)
                                {
                                    Win32Api.SendMessage(ptr, 0x8017, IntPtr.Zero, IntPtr.Zero);
                                }
                                else
                                {
                                    ptr = Win32Api.FindWindow(null, "LightPen Plus");
                                    if (ptr != IntPtr.Zero)
                                    {
                                        Win32Api.SendMessage(ptr, 0x8017, IntPtr.Zero, IntPtr.Zero);
                                    }

                                }
								
								CalibrationForm.Close();
								CalibrationForm.Dispose();

                                this.checkBoxMask_CheckedChanged(null, null);
                                checkBoxLens.Checked = true;
                                checkBoxDriver.Checked = true;
                               
                                Cursor.Show();
                                

                                // Same upload as the four-point finish but with a count of 9.
                                SetDriverLessCalibrationData(9, (byte)(calibrationMargin * 100), srcX, srcY, false);

                                Thread Thread22 = new Thread(new ThreadStart(this.jobSave));
                                Thread22.Start();
                                cursorControl = false;
                                IntoCalibration = false;
                                Thread.Sleep(1500);     
                               
								break;
							
						}
						break;
						
						
				case 2:	// 25 points
                				// Twenty-five-point order snakes through five columns at margin,
                				// 0.25, 0.5, 0.75 and width minus margin. It goes top to bottom in
                				// the first, third and fifth columns and bottom to top in the
                				// second and fourth, so each point lies next to the one before.
                				switch(calibrationState)
				     			{
								case 1:
									
									X = (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*calibrationMargin);
									target_Click();
									
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 2:
									
									X = (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*0.25);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 3:
									
									X = (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*0.5);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 4:
									
									X = (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*0.75);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 5:
									
									X = (int)(screenWidth*calibrationMargin); Y = screenHeight - (int)(screenHeight*calibrationMargin);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 6:
									
									// The quarter column on a 1920-pixel screen is (int)(1920 *
									// 0.25) = 480.
									X = (int)(screenWidth*0.25); Y = screenHeight - (int)(screenHeight*calibrationMargin);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 7:
									X = (int)(screenWidth*0.25); Y = (int)(screenHeight*0.75);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 8:
									
									X = (int)(screenWidth*0.25); Y = (int)(screenHeight * 0.5);
									target_Click();
									
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 9:
									
									X = (int)(screenWidth*0.25); Y = (int)(screenHeight*0.25);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 10:
									
									X = (int)(screenWidth*0.25); Y = (int)(screenHeight*calibrationMargin);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 11:
									X = (int)(screenWidth*0.5); Y = (int)(screenHeight*calibrationMargin);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 12:
									
									X = (int)(screenWidth*0.5); Y = (int)(screenHeight*0.25);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 13:
									X = (int)(screenWidth*0.5); Y = (int)(screenHeight*0.5); 
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 14:
									
									X = (int)(screenWidth*0.5); Y = (int)(screenHeight*0.75);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 15:
									
									X = (int)(screenWidth*0.5); Y = screenHeight  - (int)(screenHeight * calibrationMargin);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 16:
									
									X = (int)(screenWidth*0.75); Y = screenHeight - (int)(screenHeight*calibrationMargin);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 17:
									
									X = (int)(screenWidth*0.75); Y = (int)(screenHeight*0.75);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 18:
									
									X = (int)(screenWidth*0.75); Y = (int)(screenHeight*0.5);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 19:
									
									X = (int)(screenWidth*0.75); Y = (int)(screenHeight*0.25);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 20:
									
									X = (int)(screenWidth*0.75); Y = (int)(screenHeight*calibrationMargin);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 21:
									
									X = screenWidth - (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*calibrationMargin);
									target_Click();
									
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 22:
									X = screenWidth - (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*0.25);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 23:
									X = screenWidth - (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight*0.5);
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 24:
									
									X = screenWidth - (int)(screenWidth*calibrationMargin); Y = (int)(screenHeight * 0.75);
									target_Click();
									
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 25:
									
									X = screenWidth - (int)(screenWidth*calibrationMargin); Y = screenHeight - (int)(screenHeight*calibrationMargin);
				
									
									target_Click();
									dstX[calibrationState - 1] = X; dstY[calibrationState - 1] = Y;
									
									break;
								case 26:
									
                                    IntPtr ptr;
                                    // Same two-title lookup and message as in the other finishing
                                    // states.
                                    ptr = Win32Api.FindWindow(null, "LightPenIII");
                                    if (ptr != IntPtr.Zero)
                                    {
                                        Win32Api.SendMessage(ptr, 0x8017, IntPtr.Zero, IntPtr.Zero);
                                    }
                                    else
                                    {
                                        ptr = Win32Api.FindWindow(null, "LightPen Plus");
                                        if (ptr != IntPtr.Zero)
                                        {
                                            Win32Api.SendMessage(ptr, 0x8017, IntPtr.Zero, IntPtr.Zero);
                                        }

                                    }
									
									CalibrationForm.Close();
									CalibrationForm.Dispose();
									
                                    checkBoxLens.Checked = true;
                                    checkBoxDriver.Checked = true;

                                    Cursor.Show();
                                   	
	
										// The 25-point data is sent in three calls with first
										// arguments 0, 10 and 20, separated by 1.5 second pauses.
										// Each call is itself a full worker cycle that waits
										// CmdTimeout.
										SetDriverLessCalibrationData25P(0,(byte)(calibrationMargin*100),srcX,srcY, false);
										Thread.Sleep(1500);
										SetDriverLessCalibrationData25P(10,(byte)(calibrationMargin*100),srcX,srcY, false);
										Thread.Sleep(1500);
										SetDriverLessCalibrationData25P(20,(byte)(calibrationMargin*100),srcX,srcY, false);
	                               
	                                    // Saving starts only after all three uploads have
	                                    // returned.
	                                    Thread Thread33 = new Thread(new ThreadStart(this.jobSave));
	                                    Thread33.Start();
	                                    cursorControl = false;
	                                    IntoCalibration = false;
									
									
									break;
								}
							break;

                       
            }//  switch (CalibrationAccuracy)
            
            // The secondary target is visible only while the first point is current, including
            // after the Up key has returned to point 1.
            if (calibrationState == 1)
            {
                CalibrationForm.target2.Visible = true;
            }
            else
            {
                CalibrationForm.target2.Visible = false;
            }
            
		}
		
		
		/// <summary>
		/// Builds a Worker from the device PID and the calibration values and runs its 25-point
		/// routine on a new thread. It waits a fixed CmdTimeout, reports success in textBoxMSG,
		/// asks the worker to stop if it is still running, then aborts the thread. The caller is
		/// blocked for the whole wait.
		/// </summary>
		public void SetDriverLessCalibrationData25P(byte calibrationpoins,byte edgepercent,float[] PointsX, float[] PointsY, bool RunLensCorrection)
		{
			Worker workerObject = new Worker( this.USBDevicePID, calibrationpoins,edgepercent,PointsX, PointsY,RunLensCorrection );
			Thread workerThread = new Thread(workerObject.DoSetDriverLessCalibrationData25P);
			workerThread.Start();
			while (!workerThread.IsAlive && !workerThread.Join(0)) ; 
			// The wait is fixed and does not depend on how long the worker actually takes, and the
			// status text that follows is written whatever the worker did.
			Thread.Sleep(this.CmdTimeout);
			this.textBoxMSG.Text = " SetDriverLessCalibrationData25P >> OK";
			// RequestStop is sent only to a worker that is still running. Abort is called in both
			// cases.
			if(workerThread.IsAlive)
			     workerObject.RequestStop() ;
			workerThread.Abort();
		}
		
		
		/// <summary>
		/// Same worker cycle as the 25-point method, but it runs the general routine and calls
		/// RequestValue after the wait, before the status text is set.
		/// </summary>
		public void SetDriverLessCalibrationData(byte calibrationpoins,byte edgepercent,float[] PointsX, float[] PointsY, bool RunLensCorrection)
		{
			Worker workerObject = new Worker( this.USBDevicePID, calibrationpoins,edgepercent,PointsX, PointsY,RunLensCorrection );
			Thread workerThread = new Thread(workerObject.DoSetDriverLessCalibrationData);
			workerThread.Start();
			while (!workerThread.IsAlive && !workerThread.Join(0)) ; 
			Thread.Sleep(this.CmdTimeout);
			workerObject.RequestValue();
			this.textBoxMSG.Text = " SetDriverLessCalibrationData >> OK";
			if(workerThread.IsAlive)
			     workerObject.RequestStop() ;
			workerThread.Abort();
		}
		
		
		
		/// <summary>
		/// Key handler for the calibration form. Escape cancels the whole run, Up re-targets the
		/// previous point, and D and U change only the target image.
		/// </summary>
		private void CalibrationForm_KeyDown(object sender, KeyEventArgs e)
		{
			// Key code 27 is Escape.
			if ((byte)e.KeyCode == 27) //ESC
			{
				IntPtr ptr;
				// The outside window is sent the same message on cancel as on a normal finish.
				ptr = Win32Api.FindWindow(null, "LightPenIII");
                if (ptr != IntPtr.Zero)
                {
                    Win32Api.SendMessage(ptr, 0x8017, IntPtr.Zero, IntPtr.Zero);
                }
                else
                {
                    ptr = Win32Api.FindWindow(null, "LightPen Plus");
                    if (ptr != IntPtr.Zero)
                    {
                        Win32Api.SendMessage(ptr, 0x8017, IntPtr.Zero, IntPtr.Zero);
                    }

                }
				
				Cursor.Show();
				
				// Puts the pointer back at last_Point and stops the form's timer before the form
				// is closed.
				Cursor.Position = last_Point;
				CalibrationForm.timerFront.Stop();
				
			 	// Restores the mask state and ticks the lens and driver boxes, as a finished run
			 	// does.
			 	this.checkBoxMask_CheckedChanged(null, null);
                checkBoxLens.Checked = true;
                checkBoxDriver.Checked = true;
				
				CalibrationForm.Close();
			
				CalibrationForm.Dispose();
				cursorControl = false;
                IntoCalibration = false;
                // Resets the step to 0 and returns, so the code below never touches the disposed
                // form and no data is uploaded.
                calibrationState = 0;
                return;
			
			}
            // Key code 38 is the Up arrow. The state never drops below 1, so at point 1 the first
            // target is simply shown again. Example: state 3 becomes 2 and doCalibration
            // re-targets point 2.
            if ((byte)e.KeyCode == 38)  //  Top(Last)
            {
				
				if(calibrationState > 1)
              		calibrationState--;
              	doCalibration();
				CalibrationForm.Refresh();
            }		
            
            // Key codes 68 and 85 are D and U. They swap the target picture between bmpDOWN and
            // bmpUP without changing the calibration step.
            if ((byte)e.KeyCode == 68) // "D"
            {
            	CalibrationForm.target.Image = bmpDOWN ;
                CalibrationForm.Refresh();
                
            }
            else if ((byte)e.KeyCode == 85) // "U"
            {
            	CalibrationForm.target.Image = bmpUP ;
                CalibrationForm.Refresh();
            }		
            
            // Repeats the first-point rule for target2 after any other key, so its visibility
            // always matches the current state.
            if (calibrationState == 1)
            {
                CalibrationForm.target2.Visible = true;
            }
            else
            {
                CalibrationForm.target2.Visible = false;
            }
            
            
		}
        
        }
}
