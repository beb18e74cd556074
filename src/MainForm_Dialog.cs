/*
 * Converts a set of detected calibration points into eight clamped mask coordinates, and builds
 * the small borderless popup dialogs the form shows to the user. DoAutoMask reads the class's
 * SPType, CMOSProjectorMode and ratio arrays, and writes its results into the shared MaskBuffer,
 * so those members must be set before it is called. The dialog helpers are static and share no
 * state: each one builds its own Form, shows it modally, disposes it and returns the DialogResult.
 * SortPointToList3x1 reorders a point list in place by X so that later code can rely on
 * left-to-right order.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace HIDSP15
{
    public partial class MainForm
    {
        /// <summary>
        /// Fills MaskBuffer from PointArray by pushing selected points outward by a fraction of a
        /// measured edge length and scaling the result by 16. The indexer reads up to
        /// PointArray[8], so the list needs at least nine points when SPType is 15 or 12; shorter
        /// lists throw. For any other SPType no slot is written, but the clamping below still runs
        /// on every existing MaskBuffer entry.
        /// </summary>
        private void DoAutoMask(List<Point> PointArray)
        {
            // The two lengths set the scale of every outward offset: UpLeftDistance is used for
            // the upper points, DownLeftDistance for the lower ones.
            int UpLeftDistance = 0;
            int DownLeftDistance = 0;
            int i;

            Point t;
            // t is only a shortcut for the X coordinate; the Y term below reads PointArray[0]
            // directly, which is the same point.
            t = PointArray[0];

            // Euclidean distance between points 0 and 2, cut to an int. For example, (100,50) and
            // (400,50) give sqrt(300² + 0²) = 300.
            UpLeftDistance = (int)Math.Sqrt(Math.Pow(t.X - PointArray[2].X, 2) + Math.Pow(PointArray[0].Y - PointArray[2].Y, 2));

            t = PointArray[6];
            // Lower-edge length, measured between points 6 and 4. Point 4 is used only here and is
            // never moved into MaskBuffer.
            DownLeftDistance = (int)Math.Sqrt(Math.Pow(t.X - PointArray[4].X, 2) + Math.Pow(PointArray[6].Y - PointArray[4].Y, 2));

            // Each pass writes at most one MaskBuffer slot and then clamps MaskBuffer[i]. The case
            // value is the source point index, not the target slot, so the order of slots differs
            // from the order of the loop.
            for (i = 0; i < 8; i++)
            {
                // With SPType 15, sources and targets map as 0→0, 1→1, 2→2, 3→7, 5→3, 6→6, 7→5 and
                // 8→4. The case labels are in the order of i, so case 4 reads point 8.
                if (SPType == 15)
                {
                    // CMOSProjectorMode 0 takes its offsets from the ratio arrays ending in D; any
                    // other value uses the plain AutoMaskArrayRatioX and Y arrays. Apart from that
                    // the two branches are identical.
                    if (CMOSProjectorMode == 0)
                    {
                        switch (i)
                        {
                            case 0: //UpperLeft 1
                                // The offset is cut to an int before the multiply by 16. If
                                // UpLeftDistance is 300 and the X ratio is 0.1, then X = (100 −
                                // 30) × 16 = 1120. A negative result is later clamped to 0.
                                MaskBuffer[0] = new Point((PointArray[0].X - (int)(UpLeftDistance * AutoMaskArrayRatioXD[0])) * 16
                                                        , (PointArray[0].Y - (int)(UpLeftDistance * AutoMaskArrayRatioYD[0])) * 16);
                                break;
                            case 1: //UpperLeft 2
                                MaskBuffer[1] = new Point((PointArray[1].X - (int)(UpLeftDistance * AutoMaskArrayRatioXD[1])) * 16
                                                        , (PointArray[1].Y - (int)(UpLeftDistance * AutoMaskArrayRatioYD[1])) * 16);
                                break;
                            case 2: //UpperRight 1
                                // On right-hand points the offset is added to X, so the point
                                // moves right. Subtracting from Y still moves it up.
                                MaskBuffer[2] = new Point((PointArray[2].X + (int)(UpLeftDistance * AutoMaskArrayRatioXD[2])) * 16
                                                        , (PointArray[2].Y - (int)(UpLeftDistance * AutoMaskArrayRatioYD[2])) * 16);
                                break;

                            case 3: //LeftUp
                                // Source point 3 goes to slot 7 and uses ratio index 7. The ratio
                                // index follows the target slot, not the source point.
                                MaskBuffer[7] = new Point((PointArray[3].X - (int)(UpLeftDistance * AutoMaskArrayRatioXD[7])) * 16
                                                        , (PointArray[3].Y - (int)(UpLeftDistance * AutoMaskArrayRatioYD[7])) * 16);
                                break;
                            case 5: //RightUp
                                // Source point 5 goes to slot 3 with ratio index 3. The upper-edge
                                // length still scales this point, even though it sits lower in the
                                // list.
                                MaskBuffer[3] = new Point((PointArray[5].X + (int)(UpLeftDistance * AutoMaskArrayRatioXD[3])) * 16
                                                        , (PointArray[5].Y - (int)(UpLeftDistance * AutoMaskArrayRatioYD[3])) * 16);
                                break;

                            case 6: //DownLeft 1
                                // Lower points use DownLeftDistance, and Y is increased, so the
                                // point moves down. Left-hand points keep the subtraction on X.
                                MaskBuffer[6] = new Point((PointArray[6].X - (int)(DownLeftDistance * AutoMaskArrayRatioXD[6])) * 16
                                                        , (PointArray[6].Y + (int)(DownLeftDistance * AutoMaskArrayRatioYD[6])) * 16);
                                break;
                            case 7: //DownRight 1
                                MaskBuffer[5] = new Point((PointArray[7].X + (int)(DownLeftDistance * AutoMaskArrayRatioXD[5])) * 16
                                                        , (PointArray[7].Y + (int)(DownLeftDistance * AutoMaskArrayRatioYD[5])) * 16);
                                break;
                             case 4: //Left Down 1
                                // Case 4 reads PointArray[8] and moves it right and down into slot
                                // 4. This is why nine points are needed even though the loop runs
                                // only to 7.
                                MaskBuffer[4] = new Point((PointArray[8].X + (int)(DownLeftDistance * AutoMaskArrayRatioXD[4])) * 16
                                                        , (PointArray[8].Y + (int)(DownLeftDistance * AutoMaskArrayRatioYD[4])) * 16);
                                break;
                        }
                    }
                    else
                    {
                        // Same source-to-slot mapping and signs as the CMOSProjectorMode 0 branch,
                        // only with the ratio arrays that have no D suffix.
                        switch (i)
                        {
                            case 0: //UpperLeft 1
                                MaskBuffer[0] = new Point((PointArray[0].X - (int)(UpLeftDistance * AutoMaskArrayRatioX[0])) * 16
                                                        , (PointArray[0].Y - (int)(UpLeftDistance * AutoMaskArrayRatioY[0])) * 16);
                                break;
                            case 1: //UpperLeft 2
                                MaskBuffer[1] = new Point((PointArray[1].X - (int)(UpLeftDistance * AutoMaskArrayRatioX[1])) * 16
                                                        , (PointArray[1].Y - (int)(UpLeftDistance * AutoMaskArrayRatioY[1])) * 16);
                                break;
                            case 2: //UpperRight 1
                                MaskBuffer[2] = new Point((PointArray[2].X + (int)(UpLeftDistance * AutoMaskArrayRatioX[2])) * 16
                                                        , (PointArray[2].Y - (int)(UpLeftDistance * AutoMaskArrayRatioY[2])) * 16);
                                break;

                            case 3: //LeftUp
                                MaskBuffer[7] = new Point((PointArray[3].X - (int)(UpLeftDistance * AutoMaskArrayRatioX[7])) * 16
                                                        , (PointArray[3].Y - (int)(UpLeftDistance * AutoMaskArrayRatioY[7])) * 16);
                                break;
                            case 5: //RightUp
                                MaskBuffer[3] = new Point((PointArray[5].X + (int)(UpLeftDistance * AutoMaskArrayRatioX[3])) * 16
                                                        , (PointArray[5].Y - (int)(UpLeftDistance * AutoMaskArrayRatioY[3])) * 16);
                                break;

                            case 6: //DownLeft 1
                                MaskBuffer[6] = new Point((PointArray[6].X - (int)(DownLeftDistance * AutoMaskArrayRatioX[6])) * 16
                                                        , (PointArray[6].Y + (int)(DownLeftDistance * AutoMaskArrayRatioY[6])) * 16);
                                break;
                            case 7: //DownRight 1
                                MaskBuffer[5] = new Point((PointArray[7].X + (int)(DownLeftDistance * AutoMaskArrayRatioX[5])) * 16
                                                        , (PointArray[7].Y + (int)(DownLeftDistance * AutoMaskArrayRatioY[5])) * 16);
                                break;
                            case 4: //Left Down 1
                                MaskBuffer[4] = new Point((PointArray[8].X + (int)(DownLeftDistance * AutoMaskArrayRatioX[4])) * 16
                                                        , (PointArray[8].Y + (int)(DownLeftDistance * AutoMaskArrayRatioY[4])) * 16);
                                break;

                        }
                    }
                }
                else if (SPType == 12)
                {
                    // SPType 12 produces only four corners. At i = 4 the method returns before the
                    // clamp runs, so slots 4 to 7 keep whatever values they already held.
                    if (i > 3) return;
                    if (CMOSProjectorMode == 0)
                    {
                        // Corners are written clockwise from top-left into slots 0 to 3. Their
                        // sources are points 0, 2, 8 and 6, with ratio indexes 0, 2, 4 and 6, so
                        // the same ratio tables serve both SPType values.
                        switch (i)
                        {
                            case 0: //UpperLeft 
                                MaskBuffer[0] = new Point((PointArray[0].X - (int)(UpLeftDistance * AutoMaskArrayRatioXD[0])) * 16
                                                        , (PointArray[0].Y - (int)(UpLeftDistance * AutoMaskArrayRatioYD[0])) * 16);
                                break;
                            case 1: //UpperRight 
                                MaskBuffer[1] = new Point((PointArray[2].X + (int)(UpLeftDistance * AutoMaskArrayRatioXD[2])) * 16
                                                        , (PointArray[2].Y - (int)(UpLeftDistance * AutoMaskArrayRatioYD[2])) * 16);
                                break;
                            case 2: //DownRight
                                // The bottom-right corner comes from point 8 and the bottom-left
                                // from point 6, both scaled by DownLeftDistance.
                                MaskBuffer[2] = new Point((PointArray[8].X + (int)(DownLeftDistance * AutoMaskArrayRatioXD[4])) * 16
                                                        , (PointArray[8].Y + (int)(DownLeftDistance * AutoMaskArrayRatioYD[4])) * 16);
                                break;
                            case 3: //DownLeft 
                                MaskBuffer[3] = new Point((PointArray[6].X - (int)(DownLeftDistance * AutoMaskArrayRatioXD[6])) * 16
                                                        , (PointArray[6].Y + (int)(DownLeftDistance * AutoMaskArrayRatioYD[6])) * 16);
                                break;
                        }
                    }
                    else
                    {
                        // Non-D ratio version of the four-corner mapping above.
                        switch (i)
                        {
                            case 0: //UpperLeft 
                                MaskBuffer[0] = new Point((PointArray[0].X - (int)(UpLeftDistance * AutoMaskArrayRatioX[0])) * 16
                                                        , (PointArray[0].Y - (int)(UpLeftDistance * AutoMaskArrayRatioY[0])) * 16);
                                break;
                            case 1: //UpperRight 
                                MaskBuffer[1] = new Point((PointArray[2].X + (int)(UpLeftDistance * AutoMaskArrayRatioX[2])) * 16
                                                        , (PointArray[2].Y - (int)(UpLeftDistance * AutoMaskArrayRatioY[2])) * 16);
                                break;
                            case 2: //DownRight
                                MaskBuffer[2] = new Point((PointArray[8].X + (int)(DownLeftDistance * AutoMaskArrayRatioX[4])) * 16
                                                        , (PointArray[8].Y + (int)(DownLeftDistance * AutoMaskArrayRatioY[4])) * 16);
                                break;
                            case 3: //DownLeft 
                                MaskBuffer[3] = new Point((PointArray[6].X - (int)(DownLeftDistance * AutoMaskArrayRatioX[6])) * 16
                                                        , (PointArray[6].Y + (int)(DownLeftDistance * AutoMaskArrayRatioY[6])) * 16);
                                break;

                        }
                    }
                }

                // The upper X limit depends on SPType: 10240 for 15 and 20480 for 12. Other SPType
                // values get no upper X limit at all.
                if (SPType == 15)
                {
                    // Example: a source X of 700 gives 700 × 16 = 11200, which becomes 10240 here.
                    if (MaskBuffer[i].X > 10240)
                        MaskBuffer[i].X = 10240;
                }
                else if (SPType == 12)
                {
                    if (MaskBuffer[i].X > 20480)
                        MaskBuffer[i].X = 20480;
                }
  
                // The clamps act on MaskBuffer[i], chosen by the loop counter, and not on the slot
                // the switch above happened to fill. After all eight passes with SPType 15, every
                // slot 0 to 7 has been through one clamp.
                if (MaskBuffer[i].X < 0)
                    MaskBuffer[i].X = 0;

                // Y is kept within 0 to 7680 for every SPType. The clamp writes back into the
                // MaskBuffer element itself.
                if (MaskBuffer[i].Y > 7680)
                    MaskBuffer[i].Y = 7680;

                if (MaskBuffer[i].Y < 0) 
                    MaskBuffer[i].Y = 0;

            }
        }

        /// <summary>
        /// Shows a modal warning popup with the warning icon, a message label and an OK button. A
        /// Cancel button is added only when OKCancel is true. The return value is the DialogResult
        /// of whichever button closed the form.
        /// </summary>
        public static DialogResult UserResetBoxFail(string title, string promptText, string OKText, string CancelText, bool OKCancel, int Langindex)
        {
            Form form = new Form();
            Label label = new Label();
            PictureBox PictureBoxImage = new PictureBox();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();
            // warning popup ui
            System.Drawing.FontFamily newfont = new FontFamily("Arial");
            // ft is a first default only; every control's font is replaced by the language check
            // below.
            Font ft = new Font(newfont, 11);
            string UIfont = "Arial";
            // Font used only when Langindex is 5. Every other language index uses Arial.
            string TCfont = "新細明體";

            form.Text = title;
            label.Text = promptText;
            label.BackColor = Color.Transparent;
            PictureBoxImage.Image = Properties.Resources.icon_popup_warning;
            PictureBoxImage.BackColor = Color.Transparent;
            // Places the icon at the top-left of the panel; the label starts at x = 90, to the
            // right of the icon's 50-pixel width.
            PictureBoxImage.SetBounds(30, 30, 50, 44);
            buttonOk.Text = OKText;
            buttonCancel.Text = CancelText;
            //  font size				
            buttonOk.Font = ft;
            buttonCancel.Font = ft;
            buttonOk.Image = Properties.Resources.btn_ok_p;
            buttonCancel.Image = Properties.Resources.btn_cancel_n;
            // A button with a DialogResult closes a modal form when clicked and passes that value
            // out of ShowDialog.
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            label.SetBounds(90, 40, 372, 13);
            label.Font = ft;
            // Langindex 5 selects the 11-point TCfont; every other value selects 10-point Arial.
            // The choice is applied to the label and both buttons.
            if (Langindex != 5)
            {
                label.Font = new Font(UIfont, 10f);
                buttonOk.Font = new Font(UIfont, 10f);
                buttonCancel.Font = new Font(UIfont, 10f);
            }
            else
            {
                label.Font = new Font(TCfont, 11f);
                buttonOk.Font = new Font(TCfont, 11f);
                buttonCancel.Font = new Font(TCfont, 11f);
            }
            buttonOk.SetBounds(200, 100, 72, 30);
            buttonCancel.SetBounds(289, 100, 72, 30);
            // AutoSize is turned on after SetBounds, so the 372×13 size is replaced by the text's
            // preferred size. Only the x = 90, y = 40 position remains.
            label.AutoSize = true;
            // Anchoring bottom-right keeps the buttons in that corner when the form is widened
            // below.
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(398, 156);
            // Without OKCancel only the OK button is placed. Cancel is still set as CancelButton,
            // but it is not shown.
            if (OKCancel)
            {
                form.Controls.AddRange(new Control[] { label, PictureBoxImage, buttonOk, buttonCancel });
            }
            else
            {
                form.Controls.AddRange(new Control[] { label, PictureBoxImage, buttonOk });
            }
            // Widens the form to fit the label, with 398 as the minimum width. A label at x = 90
            // whose text measures 400 pixels ends at 490, so the form becomes 500 wide. Height
            // stays at 156.
            form.ClientSize = new Size(Math.Max(398, label.Right + 10), form.ClientSize.Height);
            // With no border and ControlBox off there is no title bar or close box, so the form is
            // closed through its buttons or keys.
            form.FormBorderStyle = FormBorderStyle.None;
            form.BackgroundImage = Properties.Resources.win_popup_warning_1;
            form.BackgroundImageLayout = ImageLayout.Stretch;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            // AcceptButton maps Enter to OK, and CancelButton maps Escape to Cancel.
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.ControlBox = false;
            form.TopMost = true;
            form.ShowInTaskbar = false;
            // ShowDialog blocks until the form closes. A form shown modally is not disposed when
            // it closes, so it is disposed here after the result has been read.
            DialogResult dialogResult = form.ShowDialog();
            form.Dispose();
            return dialogResult;
        }
        /// <summary>
        /// Builds the same popup, but the image depends on GenericType and only the label and
        /// picture are placed. The OK and Cancel buttons are set up but never added to the form, so
        /// the dialog shows no buttons.
        /// </summary>
        public static DialogResult UserPenTouchBoxOK(string title, string promptText, string OKText, string CancelText, bool OKCancel, int Langindex, bool GenericType)
        {
            Form form = new Form(); 
            Label label = new Label();
            PictureBox PictureBoxImage = new PictureBox();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();
            // warning popup ui
            System.Drawing.FontFamily newfont = new FontFamily("Arial");
            Font ft = new Font(newfont, 11);
            string UIfont = "Arial";
            string TCfont = "新細明體";

            form.Text = title;
            label.Text = promptText;
            label.BackColor = Color.Transparent;
            // GenericType false shows S2_2_1 and true shows S2_2_2. Both images are 50×50 at
            // (30,30).
            if (!GenericType)
            {
                PictureBoxImage.Image = Properties.Resources.S2_2_1;
            }
            else
            {
                PictureBoxImage.Image = Properties.Resources.S2_2_2;
            }
               
            PictureBoxImage.BackColor = Color.Transparent;
            PictureBoxImage.SetBounds(30, 30, 50, 50); //(x, y, width, height
            buttonOk.Text = OKText;
            buttonCancel.Text = CancelText;
            //  font size				
            buttonOk.Font = ft;
            buttonCancel.Font = ft;
            buttonOk.Image = Properties.Resources.btn_ok_p;
            buttonCancel.Image = Properties.Resources.btn_cancel_n;
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            // The label sits at (100,45), further right than in the reset dialogs, to make room
            // for the wider image.
            label.SetBounds(100, 45, 372, 13);
            label.Font = ft;
            if (Langindex != 5)
            {
                label.Font = new Font(UIfont, 10f);
                buttonOk.Font = new Font(UIfont, 10f);
                buttonCancel.Font = new Font(UIfont, 10f);
            }
            else
            {
                label.Font = new Font(TCfont, 11f);
                buttonOk.Font = new Font(TCfont, 11f);
                buttonCancel.Font = new Font(TCfont, 11f);
            }
            buttonOk.SetBounds(200, 100, 72, 30);
            buttonCancel.SetBounds(289, 100, 72, 30);
            label.AutoSize = true;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(398, 156);
            // Only the label and picture are added. The buttons and the OKCancel flag have no
            // effect on what this dialog shows.
            form.Controls.AddRange(new Control[] { label, PictureBoxImage });

            form.ClientSize = new Size(Math.Max(398, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.None;
            form.BackgroundImage = Properties.Resources.win_popup_warning_1;
            form.BackgroundImageLayout = ImageLayout.Stretch;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.ControlBox = false;
            form.TopMost = true;
            // Attaches the empty static form_Load handler, so loading the form does nothing extra.
            form.Load += new System.EventHandler(form_Load);      
            form.ShowInTaskbar = false;
            DialogResult dialogResult = form.ShowDialog();
            form.Dispose();
            return dialogResult;
        }
        /// <summary>
        /// Same layout as UserResetBoxFail with the warning icon, except that the label is at
        /// (100,45) and no buttons are added. The form shows only the message and icon until it is
        /// closed some other way.
        /// </summary>
        public static DialogResult UserProcessBoxWait(string title, string promptText, string OKText, string CancelText, bool OKCancel, int Langindex)
        {
            Form form = new Form();
            Label label = new Label();
            PictureBox PictureBoxImage = new PictureBox();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();
            // warning popup ui
            System.Drawing.FontFamily newfont = new FontFamily("Arial");
            Font ft = new Font(newfont, 11);
            string UIfont = "Arial";
            string TCfont = "新細明體";

            form.Text = title;
            label.Text = promptText;
            label.BackColor = Color.Transparent;
            PictureBoxImage.Image = Properties.Resources.icon_popup_warning;
            PictureBoxImage.BackColor = Color.Transparent;
            PictureBoxImage.SetBounds(30, 30, 50, 44);
            buttonOk.Text = OKText;
            buttonCancel.Text = CancelText;
            //  font size				
            buttonOk.Font = ft;
            buttonCancel.Font = ft;
            buttonOk.Image = Properties.Resources.btn_ok_p;
            buttonCancel.Image = Properties.Resources.btn_cancel_n;
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            label.SetBounds(100, 45, 372, 13);
            label.Font = ft;
            if (Langindex != 5)
            {
                label.Font = new Font(UIfont, 10f);
                buttonOk.Font = new Font(UIfont, 10f);
                buttonCancel.Font = new Font(UIfont, 10f);
            }
            else
            {
                label.Font = new Font(TCfont, 11f);
                buttonOk.Font = new Font(TCfont, 11f);
                buttonCancel.Font = new Font(TCfont, 11f);
            }
            buttonOk.SetBounds(200, 100, 72, 30);
            buttonCancel.SetBounds(289, 100, 72, 30);
            label.AutoSize = true;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(398, 156);
            // No buttons are added here, whatever OKCancel says.
            form.Controls.AddRange(new Control[] { label, PictureBoxImage });
            form.ClientSize = new Size(Math.Max(398, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.None;
            form.BackgroundImage = Properties.Resources.win_popup_warning_1;
            form.BackgroundImageLayout = ImageLayout.Stretch;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.ControlBox = false;
            form.TopMost = true;
            form.Load += new System.EventHandler(form_Load);      
            form.ShowInTaskbar = false;
            DialogResult dialogResult = form.ShowDialog();
            form.Dispose();
            return dialogResult;
        }
        /// <summary>
        /// Text-only variant: there is no picture, and the label is the only control added to the
        /// form. Width and font rules are the same as in the other popups.
        /// </summary>
        public static DialogResult UserProcessStringBox(string title, string promptText, string OKText, string CancelText, bool OKCancel, int Langindex)
        {
            Form form = new Form();
            Label label = new Label();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();
            // warning popup ui
            System.Drawing.FontFamily newfont = new FontFamily("Arial");
            Font ft = new Font(newfont, 11);
            string UIfont = "Arial";
            string TCfont = "新細明體";

            form.Text = title;
            label.Text = promptText;
            label.BackColor = Color.Transparent;
            buttonOk.Text = OKText;
            buttonCancel.Text = CancelText;
            //  font size				
            buttonOk.Font = ft;
            buttonCancel.Font = ft;
            buttonOk.Image = Properties.Resources.btn_ok_p;
            buttonCancel.Image = Properties.Resources.btn_cancel_n;
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            label.SetBounds(100, 45, 372, 13);
            label.Font = ft;
            if (Langindex != 5)
            {
                label.Font = new Font(UIfont, 10f);
                buttonOk.Font = new Font(UIfont, 10f);
                buttonCancel.Font = new Font(UIfont, 10f);
            }
            else
            {
                label.Font = new Font(TCfont, 11f);
                buttonOk.Font = new Font(TCfont, 11f);
                buttonCancel.Font = new Font(TCfont, 11f);
            }
            buttonOk.SetBounds(200, 100, 72, 30);
            buttonCancel.SetBounds(289, 100, 72, 30);
            label.AutoSize = true;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(398, 156);
            // Only the label goes on the form. Its AutoSize width drives the form width on the
            // next line.
            form.Controls.AddRange(new Control[] { label });
            form.ClientSize = new Size(Math.Max(398, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.None;
            form.BackgroundImage = Properties.Resources.win_popup_warning_1;
            form.BackgroundImageLayout = ImageLayout.Stretch;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.ControlBox = false;
            form.TopMost = true;
            form.Load += new System.EventHandler(form_Load);      
            form.ShowInTaskbar = false;
            DialogResult dialogResult = form.ShowDialog();
            form.Dispose();
            return dialogResult;
        }
        /// <summary>
        /// Image-only variant with no visible buttons. OKCancel chooses which picture set to show,
        /// and GenericType chooses the image within that set.
        /// </summary>
        public static DialogResult UserProcessBoxOK(string title, string promptText, string OKText, string CancelText, bool OKCancel, int Langindex, bool GenericType)
        {
            Form form = new Form();
            Label label = new Label();
            PictureBox PictureBoxImage = new PictureBox();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();
            // warning popup ui
            System.Drawing.FontFamily newfont = new FontFamily("Arial");
            Font ft = new Font(newfont, 11);
            string UIfont = "Arial";
            string TCfont = "新細明體";

            form.Text = title;
            label.Text = promptText;
            label.BackColor = Color.Transparent;
            // OKCancel true picks the S5_3 images and false picks the S1_3 images. Within each
            // pair, GenericType false takes the _1 image and true takes the _2 image.
            if (OKCancel)
            {
                if (!GenericType)
                {
                    PictureBoxImage.Image = Properties.Resources.S5_3_1;
                }
                else
                {
                    PictureBoxImage.Image = Properties.Resources.S5_3_2;
                }
                // StretchImage scales the chosen image into the 40×40 box, whatever its source
                // size.
                PictureBoxImage.SizeMode = PictureBoxSizeMode.StretchImage;
                PictureBoxImage.BackColor = Color.Transparent;
                PictureBoxImage.SetBounds(30, 30, 40, 40);
            }
            else
            {
                if (!GenericType)
                {
                    PictureBoxImage.Image = Properties.Resources.S1_3_1;
                }
                else
                {
                    PictureBoxImage.Image = Properties.Resources.S1_3_2;
                }
                PictureBoxImage.SizeMode = PictureBoxSizeMode.StretchImage;
                PictureBoxImage.BackColor = Color.Transparent;
                PictureBoxImage.SetBounds(30, 30, 40, 40);
            }
            buttonOk.Text = OKText;
            buttonCancel.Text = CancelText;
            //  font size				
            buttonOk.Font = ft;
            buttonCancel.Font = ft;
            buttonOk.Image = Properties.Resources.btn_ok_p;
            buttonCancel.Image = Properties.Resources.btn_cancel_n;
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            label.SetBounds(100, 45, 372, 13);
            label.Font = ft;
            if (Langindex != 5)
            {
                label.Font = new Font(UIfont, 10f);
                buttonOk.Font = new Font(UIfont, 10f);
                buttonCancel.Font = new Font(UIfont, 10f);
            }
            else
            {
                label.Font = new Font(TCfont, 11f);
                buttonOk.Font = new Font(TCfont, 11f);
                buttonCancel.Font = new Font(TCfont, 11f);
            }
            buttonOk.SetBounds(200, 100, 72, 30);
            buttonCancel.SetBounds(289, 100, 72, 30);
            label.AutoSize = true;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(398, 156);
            form.Controls.AddRange(new Control[] { label, PictureBoxImage });

            form.ClientSize = new Size(Math.Max(398, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.None;
            form.BackgroundImage = Properties.Resources.win_popup_warning_1;
            form.BackgroundImageLayout = ImageLayout.Stretch;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.ControlBox = false;
            form.TopMost = true;
            form.Load += new System.EventHandler(form_Load);
            form.ShowInTaskbar = false;
            DialogResult dialogResult = form.ShowDialog();
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Empty handler shared by several popups; attaching it has no effect at load.
        /// </summary>
        private static void form_Load(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Same as UserResetBoxFail, but shows the done icon instead of the warning icon. The
        /// background and button rules are the same.
        /// </summary>
        public static DialogResult UserResetBoxOK(string title, string promptText, string OKText, string CancelText, bool OKCancel, int Langindex)
        {
            Form form = new Form();
            Label label = new Label();
            PictureBox PictureBoxImage = new PictureBox();
            TextBox textBox = new TextBox();
            Button buttonOk = new Button();
            Button buttonCancel = new Button();
            // warning popup ui
            System.Drawing.FontFamily newfont = new FontFamily("Arial");
            Font ft = new Font(newfont, 11);
            string UIfont = "Arial";
            string TCfont = "新細明體";

            form.Text = title;
            label.Text = promptText;
            label.BackColor = Color.Transparent;
            PictureBoxImage.Image = Properties.Resources.ins_ico_done;
            PictureBoxImage.BackColor = Color.Transparent;
            PictureBoxImage.SetBounds(30, 30, 50, 44);
            buttonOk.Text = OKText;
            buttonCancel.Text = CancelText;
            //  font size				
            buttonOk.Font = ft;
            buttonCancel.Font = ft;
            buttonOk.Image = Properties.Resources.btn_ok_p;
            buttonCancel.Image = Properties.Resources.btn_cancel_n;
            buttonOk.DialogResult = DialogResult.OK;
            buttonCancel.DialogResult = DialogResult.Cancel;
            label.SetBounds(90, 40, 372, 13);
            label.Font = ft;
            if (Langindex != 5)
            {
                label.Font = new Font(UIfont, 10f);
                buttonOk.Font = new Font(UIfont, 10f);
                buttonCancel.Font = new Font(UIfont, 10f);
            }
            else
            {
                label.Font = new Font(TCfont, 11f);
                buttonOk.Font = new Font(TCfont, 11f);
                buttonCancel.Font = new Font(TCfont, 11f);
            }
            buttonOk.SetBounds(200, 100, 72, 30);
            buttonCancel.SetBounds(289, 100, 72, 30);
            label.AutoSize = true;
            buttonOk.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;
            buttonCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Right;

            form.ClientSize = new Size(398, 156);
            if (OKCancel)
            {
                // With OKCancel both buttons are shown; without it only OK is shown, at its fixed
                // position (200,100).
                form.Controls.AddRange(new Control[] { label, PictureBoxImage, buttonOk, buttonCancel });
            }
            else
            {
                form.Controls.AddRange(new Control[] { label, PictureBoxImage, buttonOk });
            }
            form.ClientSize = new Size(Math.Max(398, label.Right + 10), form.ClientSize.Height);
            form.FormBorderStyle = FormBorderStyle.None;
            form.BackgroundImage = Properties.Resources.win_popup_warning_1;
            form.BackgroundImageLayout = ImageLayout.Stretch;
            form.StartPosition = FormStartPosition.CenterScreen;
            form.MinimizeBox = false;
            form.MaximizeBox = false;
            form.AcceptButton = buttonOk;
            form.CancelButton = buttonCancel;
            form.ControlBox = false;
            form.TopMost = true;
            form.ShowInTaskbar = false;
            DialogResult dialogResult = form.ShowDialog();
            form.Dispose();
            return dialogResult;
        }

        /// <summary>
        /// Sorts the list in place by ascending X using a bubble sort; Y is ignored. Lists with
        /// zero or one points are left untouched, because the outer loop does not run.
        /// </summary>
        void SortPointToList3x1(ref List<Point> centerPoint)
        {
            // Each outer pass moves the largest remaining X to the end, so the inner bound shrinks
            // by one each time. For X values 30, 10 and 20, the first pass gives 10, 20, 30 and
            // the second pass swaps nothing.
            for (int i = 1; i <= centerPoint.Count - 1; i++)
            {
                for (int j = 1; j <= centerPoint.Count - i; j++)
                {
                    Point tempPoint;
                    // Swaps only on a strict less-than, so points with equal X keep their original
                    // relative order.
                    if (centerPoint[j].X < centerPoint[j - 1].X)
                    {
                        tempPoint = centerPoint[j];
                        centerPoint[j] = centerPoint[j - 1];
                        centerPoint[j - 1] = tempPoint;
                    }
                }
            }
        }
    }
}
