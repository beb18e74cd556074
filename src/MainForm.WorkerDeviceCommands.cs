/*
 * Each Worker method sends one command to the touch device as a 65-byte HID report and copies
 * chosen reply bytes into shared result members such as _retvalue, _retSetvalue1, m_srcX, m_Mask
 * or rawdata. In each report, byte 0 is 0, byte 1 is a command group (0x03, 0x04, 0x12, 0x80 or
 * 0xfe), and the following bytes hold a sub-command and values. Inputs come from shared members
 * the caller sets beforehand: ONOFF, ONOFF2, ONOFF3, SetValue1, SetValue2, m_Mask and rawdata.
 * Some methods write and read through Win32Api.WriteFile and ReadFile on DeviceHandle. The others
 * look the device up again with HIDBrowse.Browse, open the entry whose path contains ID as an
 * HIDDev, and close it when done. Each method that reaches the device sets _finishvalue to 0xFF as
 * its completion signal, and none of them clears it, so any reset before the next command happens
 * outside these methods.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using SWord = System.Management.ManagementBaseObject;
using System.Management;

namespace HIDSP15
{
	public partial class MainForm : Form
	{
		#region "Worker_Class"
		
		
		public partial class Worker{
			
			/// <summary>
			/// Uploads a table of 64 × 4 × 32 = 8192 bytes from rawdata, 32 bytes per report, so
			/// rawdata must hold at least 8192 bytes. DoGetRegionGainTable with SetValue1 = 64
			/// fills exactly that many. Replies go into the shared InputPacketBuffer member rather
			/// than a local, and no reply byte is stored in a result field.
			/// </summary>
			public void DoSetRegionGainTable(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				// Read position in rawdata; it runs on across all 256 reports and ends at 8192.
				Int32 loop=0;
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				for(var n=0; n<64; n++){
					for(var k=0; k<4; k++){
						// Byte address of this 32-byte chunk: 128 bytes per row n and 32 per
						// quarter k. Example: n = 2, k = 3 gives 256 + 96 = 352 = 0x0160, sent as
						// byte 3 = 0x60 and byte 4 = 0x01. The last chunk is at 63*128 + 96 =
						// 8160.
						Int32 offset = n*128+k*32;
						OutputPacketBuffer[0] = (Byte)(0);
						OutputPacketBuffer[1] = (Byte)(0x12);
						// Byte 2 is 0x02 when ONOFF is set and 0x01 otherwise, for every chunk of
						// the loop.
						if(ONOFF){
							OutputPacketBuffer[2] = (Byte)(0x02);
						}else{
							OutputPacketBuffer[2] = (Byte)(0x01);
						}
						OutputPacketBuffer[3] = (Byte)(offset&0xff);
						OutputPacketBuffer[4] = (Byte)((offset>>8)&0xff);
						// The payload sits in bytes 5 to 36; bytes 37 to 64 stay zero.
						for(var j=0; j<32; j++){
							OutputPacketBuffer[5+j] = rawdata[loop];
							loop++;
						}
						
						Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
						// A 5 ms pause comes before each read, so with 257 reports the upload
						// spends about 1.3 seconds in sleeps alone.
						Thread.Sleep(5);
						Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
					}
				}
				// After the loop the buffer still holds the last chunk (offset 8160 and the final
				// 32 bytes of rawdata). It is sent once more with byte 2 forced to 0x02, whatever
				// ONOFF was.
				OutputPacketBuffer[2] = (Byte)(0x02);
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(5);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				_finishvalue= 0xFF;				
			}
			
			
			/// <summary>
			/// Sends group 0xfe, byte 2 = 0x01, byte 3 = 0x30, with no value bytes; the reply is
			/// read into a local buffer and no byte of it is stored. DoSetDefaultWork uses the same
			/// sub-command 0x30 with byte 2 = 0x02.
			/// </summary>
			public void DoSaveParamWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer = new Byte[65];
				Byte[] InputPacketBuffer = new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0xfe);
				OutputPacketBuffer[2] = (Byte)(0x01);
				OutputPacketBuffer[3] = (Byte)(0x30);

				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				// Here and in most other DeviceHandle commands a 50 ms pause separates the write
				// from the read. DoGetCurtainWork and DoGetMaskWork read straight after writing.
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Reads the touch/mouse mode with group 0xfe, byte 2 = 0x00, sub-command 0x05, and
			/// stores reply byte 4 in _retvalue. If no listed HID path contains ID, or the device
			/// fails to open, the method returns without changing _retvalue or _finishvalue.
			/// </summary>
			public void DoGetTouchorMouseModeWork()	{
				List<HIDInfo> infos = HIDBrowse.Browse();
				// loop ends as the index of the first matching entry, because it is raised for
				// every entry and lowered back on the match. Example: with three devices and ID in
				// the second path, loop goes 1, 2, then back to 1, so infos[1] is opened.
				Int32 loop = 0;
				bool found = false;
				foreach (HIDInfo i in infos)
				{
					loop++;
					if(i.Path.Contains(ID)){
						loop--;
						found= true;
						break;
					}
				}
				// If no entry matched, loop equals infos.Count and found is false, so infos[loop]
				// is never indexed.
				if (infos.Count > 0){
					if(found == true){
						HIDDev dev = new HIDDev();
						if(dev.Open(infos[loop])){
							byte[] buffer = new byte[65];
							byte[] buffer1 = new byte[65];							
							buffer[0] = (Byte)(0);
							buffer[1] = (Byte)(0xfe);
							buffer[2] = (Byte)(0x00);
							buffer[3] = (Byte)(0x05);
							dev.Write(buffer);
							dev.Read(buffer1);
							_retvalue = buffer1[4];
							_finishvalue= 0xFF;
							dev.Close();							
						}
						
					}
					
				}
			}
			
			
			/// <summary>
			/// Writes 0x02 into mode sub-command 0x05 of group 0xfe. DoSetXPModeWork sends the same
			/// report with 0x00 in byte 4, and DoGetTouchorMouseModeWork reads the setting from the
			/// same reply position.
			/// </summary>
			public void DoSetTouchModeWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0xfe);
				OutputPacketBuffer[2] = (Byte)(0x01);
				OutputPacketBuffer[3] = (Byte)(0x05);
				OutputPacketBuffer[4] = (Byte)(0x02);

				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				// Reply byte 4 lands in _retvalue, the same position DoGetTouchorMouseModeWork
				// reads.
				_retvalue = InputPacketBuffer[4];
				_finishvalue= 0xFF;
			}
			
			public void DoSetXPModeWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0xfe);
				OutputPacketBuffer[2] = (Byte)(0x01);
				OutputPacketBuffer[3] = (Byte)(0x05);
				OutputPacketBuffer[4] = (Byte)(0x00);

				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retvalue = InputPacketBuffer[4];
				_finishvalue= 0xFF;
			}
			
			
			/// <summary>
			/// Sends sub-command 0x30 with byte 2 = 0x02, where DoSaveParamWork sends 0x01; reply
			/// byte 4 goes to _retvalue.
			/// </summary>
			public void DoSetDefaultWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0xfe);
				OutputPacketBuffer[2] = (Byte)(0x02);
				OutputPacketBuffer[3] = (Byte)(0x30);

				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retvalue = InputPacketBuffer[4];
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Sends eight mask points from m_Mask with ONOFF as an enable byte. Bytes 1 to 3 are
			/// 0x04, 1, 4 and byte 4 is 1 or 0. Point i occupies bytes 5 + 4i to 8 + 4i as X then
			/// Y, each 16-bit little-endian. m_Mask needs at least 8 entries, and DoGetMaskWork
			/// reads the same layout back.
			/// </summary>
			public void DoSetMaskWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x04);
				OutputPacketBuffer[2] = (Byte)(1);
				OutputPacketBuffer[3] = (Byte)(4);
				if(ONOFF){
					OutputPacketBuffer[4] = (Byte)(1);
				}else{
					OutputPacketBuffer[4] = (Byte)(0);
				}
				
				// decimal.ToInt32 truncates any fraction, and only the low 16 bits are sent.
				// Example: X = 300.7 becomes 300 = 0x012C, sent as 0x2C then 0x01. A value of
				// 65536 or more loses its upper bits.
				OutputPacketBuffer[5] = (Byte)((decimal.ToInt32(m_Mask[0].X) & 0xff));
				OutputPacketBuffer[6] = (Byte)((decimal.ToInt32(m_Mask[0].X) >> 8)& 0xff);
				OutputPacketBuffer[7] = (Byte)((decimal.ToInt32(m_Mask[0].Y) & 0xff));
				OutputPacketBuffer[8] = (Byte)((decimal.ToInt32(m_Mask[0].Y) >> 8)& 0xff);
				
				OutputPacketBuffer[9] = (Byte)((decimal.ToInt32(m_Mask[1].X) & 0xff));
				OutputPacketBuffer[10] = (Byte)((decimal.ToInt32(m_Mask[1].X) >> 8)& 0xff);
				OutputPacketBuffer[11] = (Byte)((decimal.ToInt32(m_Mask[1].Y) & 0xff));
				OutputPacketBuffer[12] = (Byte)((decimal.ToInt32(m_Mask[1].Y) >> 8)& 0xff);
				
				OutputPacketBuffer[13] = (Byte)((decimal.ToInt32(m_Mask[2].X) & 0xff));
				OutputPacketBuffer[14] = (Byte)((decimal.ToInt32(m_Mask[2].X) >> 8)& 0xff);
				OutputPacketBuffer[15] = (Byte)((decimal.ToInt32(m_Mask[2].Y) & 0xff));
				OutputPacketBuffer[16] = (Byte)((decimal.ToInt32(m_Mask[2].Y) >> 8)& 0xff);				

				OutputPacketBuffer[17] = (Byte)((decimal.ToInt32(m_Mask[3].X) & 0xff));
				OutputPacketBuffer[18] = (Byte)((decimal.ToInt32(m_Mask[3].X) >> 8)& 0xff);
				OutputPacketBuffer[19] = (Byte)((decimal.ToInt32(m_Mask[3].Y) & 0xff));
				OutputPacketBuffer[20] = (Byte)((decimal.ToInt32(m_Mask[3].Y) >> 8)& 0xff);					
				

				OutputPacketBuffer[21] = (Byte)((decimal.ToInt32(m_Mask[4].X) & 0xff));
				OutputPacketBuffer[22] = (Byte)((decimal.ToInt32(m_Mask[4].X) >> 8)& 0xff);
				OutputPacketBuffer[23] = (Byte)((decimal.ToInt32(m_Mask[4].Y) & 0xff));
				OutputPacketBuffer[24] = (Byte)((decimal.ToInt32(m_Mask[4].Y) >> 8)& 0xff);					

				OutputPacketBuffer[25] = (Byte)((decimal.ToInt32(m_Mask[5].X) & 0xff));
				OutputPacketBuffer[26] = (Byte)((decimal.ToInt32(m_Mask[5].X) >> 8)& 0xff);
				OutputPacketBuffer[27] = (Byte)((decimal.ToInt32(m_Mask[5].Y) & 0xff));
				OutputPacketBuffer[28] = (Byte)((decimal.ToInt32(m_Mask[5].Y) >> 8)& 0xff);					

				OutputPacketBuffer[29] = (Byte)((decimal.ToInt32(m_Mask[6].X) & 0xff));
				OutputPacketBuffer[30] = (Byte)((decimal.ToInt32(m_Mask[6].X) >> 8)& 0xff);
				OutputPacketBuffer[31] = (Byte)((decimal.ToInt32(m_Mask[6].Y) & 0xff));
				OutputPacketBuffer[32] = (Byte)((decimal.ToInt32(m_Mask[6].Y) >> 8)& 0xff);					

				// Point 7 ends at byte 36; the remaining bytes stay zero.
				OutputPacketBuffer[33] = (Byte)((decimal.ToInt32(m_Mask[7].X) & 0xff));
				OutputPacketBuffer[34] = (Byte)((decimal.ToInt32(m_Mask[7].X) >> 8)& 0xff);
				OutputPacketBuffer[35] = (Byte)((decimal.ToInt32(m_Mask[7].Y) & 0xff));
				OutputPacketBuffer[36] = (Byte)((decimal.ToInt32(m_Mask[7].Y) >> 8)& 0xff);					
				
				
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retvalue = InputPacketBuffer[4];
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Fetches one block of up to 10 calibration records with group 0xfe, byte 2 = 0x00,
			/// sub-command 0x25. SetValue1 picks the block: 0 sends 10, 10 sends 20, 20 sends 25,
			/// and any other value leaves byte 4 at 0. Whatever the block, records are written to
			/// indices 0 to 9 of m_srcX, m_srcY, m_Xpercent and m_Ypercent, so each call overwrites
			/// the previous block.
			/// </summary>
			public void DoGetDriverLessCalibrationData25P()	{
				List<HIDInfo> infos = HIDBrowse.Browse();
				Int32 loop = 0;
				bool found = false;
				foreach (HIDInfo i in infos)
				{
					loop++;
					if(i.Path.Contains(ID)){
						loop--;
						found= true;
						break;
					}
				}
				if (infos.Count > 0){
					if(found == true){
						HIDDev dev = new HIDDev();
						if(dev.Open(infos[loop])){
							byte[] buffer = new byte[65];
							
							buffer[0] = (Byte)(0);
							buffer[1] = (Byte)(0xfe);
							buffer[2] = (Byte)(0x00);
							buffer[3] = (Byte)(0x25);
							if (SetValue1 ==0) buffer[4] = (Byte)(10);
							else if (SetValue1 ==10) buffer[4] = (Byte)(20);
							else if (SetValue1 ==20) buffer[4] = (Byte)(25);
							dev.Write(buffer);
							// The reply goes into the shared InputPacketBuffer member, so it stays
							// available after the device is closed.
							dev.Read(InputPacketBuffer);
							// Records are parsed only when reply byte 1 echoes 0xfe. Otherwise the
							// arrays keep their old contents, yet _finishvalue is still set.
							if(InputPacketBuffer[1] == 0xfe){
								// Each record is 6 bytes starting at byte 5: X low, X high, Y low,
								// Y high, X percent, Y percent. Record 9 starts at 5 + 54 = 59 and
								// ends at byte 64, the last byte of the report. Example: bytes 5
								// and 6 = 0x20, 0x03 give m_srcX[0] = 32 + 3*256 = 800.
								for(Int32 loop1=0;loop1<10;loop1++){
									m_srcX[loop1] = InputPacketBuffer[5+loop1*6]+InputPacketBuffer[6+loop1*6]*256;
									m_srcY[loop1] = InputPacketBuffer[7+loop1*6]+InputPacketBuffer[8+loop1*6]*256;
									m_Xpercent[loop1] = InputPacketBuffer[9+loop1*6];
									m_Ypercent[loop1] = InputPacketBuffer[10+loop1*6];	
								}	
							}
							_finishvalue= 0xFF;
							dev.Close();							
						}
						
					}
					
				}
			}
			
			/// <summary>
			/// Reads nine calibration points with group 0xfe, byte 2 = 0x00, sub-command 0x20 and
			/// count 9 in byte 4. The local InputPacketBuffer hides the shared member, so the raw
			/// reply is gone after return; only _retvalue, m_srcX and m_srcY keep results.
			/// </summary>
			public void DoGetCalibtationWork()	{
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0xfe);
				OutputPacketBuffer[2] = (Byte)(0x00);
				OutputPacketBuffer[3] = (Byte)(0x20);
				OutputPacketBuffer[4] = (Byte)(9);
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				// Parsed only when reply byte 1 is 0xfe; otherwise m_srcX, m_srcY and _retvalue
				// keep their old values.
				if(InputPacketBuffer[1] == 0xfe){
					_retvalue = InputPacketBuffer[4];
					// Records use the 6-byte stride of the 0x25 reply but only their first four
					// bytes, X and Y as 16-bit little-endian. Device order is remapped into array
					// slots: records 0 to 8 go to indices 0, 6, 2, 8, 1, 5, 4, 3, 7. Example:
					// record 1 at bytes 11 to 14 fills m_srcX[6] and m_srcY[6].
					for(Int32 loop=0;loop<9;loop++){
						if(loop == 0){
							m_srcX[0] = InputPacketBuffer[5+loop*6]+InputPacketBuffer[6+loop*6]*256;
							m_srcY[0] = InputPacketBuffer[7+loop*6]+InputPacketBuffer[8+loop*6]*256;
						}else if(loop == 1){
							m_srcX[6] = InputPacketBuffer[5+loop*6]+InputPacketBuffer[6+loop*6]*256;
							m_srcY[6] = InputPacketBuffer[7+loop*6]+InputPacketBuffer[8+loop*6]*256;
						}else if(loop == 2){
							m_srcX[2] = InputPacketBuffer[5+loop*6]+InputPacketBuffer[6+loop*6]*256;
							m_srcY[2] = InputPacketBuffer[7+loop*6]+InputPacketBuffer[8+loop*6]*256;
						}else if(loop == 3){
							m_srcX[8] = InputPacketBuffer[5+loop*6]+InputPacketBuffer[6+loop*6]*256;
							m_srcY[8] = InputPacketBuffer[7+loop*6]+InputPacketBuffer[8+loop*6]*256;
						}else if(loop == 4){
							m_srcX[1] = InputPacketBuffer[5+loop*6]+InputPacketBuffer[6+loop*6]*256;
							m_srcY[1] = InputPacketBuffer[7+loop*6]+InputPacketBuffer[8+loop*6]*256;
						}else if(loop == 5){
							m_srcX[5] = InputPacketBuffer[5+loop*6]+InputPacketBuffer[6+loop*6]*256;
							m_srcY[5] = InputPacketBuffer[7+loop*6]+InputPacketBuffer[8+loop*6]*256;
						}else if(loop == 6){
							m_srcX[4] = InputPacketBuffer[5+loop*6]+InputPacketBuffer[6+loop*6]*256;
							m_srcY[4] = InputPacketBuffer[7+loop*6]+InputPacketBuffer[8+loop*6]*256;
						}else if(loop == 7){
							m_srcX[3] = InputPacketBuffer[5+loop*6]+InputPacketBuffer[6+loop*6]*256;
							m_srcY[3] = InputPacketBuffer[7+loop*6]+InputPacketBuffer[8+loop*6]*256;
						}else if(loop == 8){
							m_srcX[7] = InputPacketBuffer[5+loop*6]+InputPacketBuffer[6+loop*6]*256;
							m_srcY[7] = InputPacketBuffer[7+loop*6]+InputPacketBuffer[8+loop*6]*256;						
						}
						
					}	
				}
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Reads item 0x01 of group 0x04 with byte 2 = 0x00. Unlike the other readers, it takes
			/// its value from reply byte 14.
			/// </summary>
			public void DoGetCurtainWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x04);
				//type=0, 读取
				OutputPacketBuffer[2] = (Byte)(0x00);
				OutputPacketBuffer[3] = (Byte)(0x01);
				OutputPacketBuffer[4] = (Byte)(0);
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retvalue = InputPacketBuffer[14];
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Reads the eight mask points written by DoSetMaskWork. Reply byte 4 is the enable
			/// flag. Point i has X at bytes 5 + 4i and 6 + 4i and Y at 7 + 4i and 8 + 4i, low byte
			/// first. Example: point 1 uses bytes 9 to 12.
			/// </summary>
			public void DoGetMaskWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer = new Byte[65];
				Byte[] InputPacketBuffer = new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x04);
				//type=0, 读取
				OutputPacketBuffer[2] = (Byte)(0x00);
				OutputPacketBuffer[3] = (Byte)(0x04);
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retvalue = InputPacketBuffer[4];
				for(Int32 loop = 0; loop<8; loop++){
					// Each coordinate is rebuilt from two bytes, so it ranges from 0 to 65535.
					m_Mask[loop].X = InputPacketBuffer[5+loop*4]+InputPacketBuffer[6+loop*4] *256;
					m_Mask[loop].Y = InputPacketBuffer[7+loop*4] + InputPacketBuffer[8+loop*4] *256;				
				}			
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Sends group 0xfe, byte 2 = 0x01, sub-command 0xe0, and returns without reading a
			/// reply. _finishvalue is set as soon as WriteFile returns.
			/// </summary>
			public void  DoResetUSBWork	()	{
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer = new Byte[65];
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0xfe);
				OutputPacketBuffer[2] = (Byte)(0x01);
				OutputPacketBuffer[3] = (Byte)(0xe0);
				OutputPacketBuffer[4] = (Byte)(0x00);
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				_finishvalue= 0xFF;
			}
			/// <summary>
			/// Reads item 0x1C of group 0x04 through a freshly opened HIDDev. Reply bytes 4 and 5
			/// go to _retSetvalue1 and _retSetvalue2, the same positions where DoSetBGModeWork
			/// sends ONOFF and SetValue1.
			/// </summary>
			public void DoGetBGModeWork()	{
				List<HIDInfo> infos = HIDBrowse.Browse();
				Int32 loop = 0;
				bool found = false;
				foreach (HIDInfo i in infos)
				{
					loop++;
					if(i.Path.Contains(ID)){
						loop--;
						found= true;
						break;
					}
				}
				if (infos.Count > 0){
					if(found == true){
						HIDDev dev = new HIDDev();
						if(dev.Open(infos[loop])){
							byte[] buffer = new byte[65];
							byte[] buffer1 = new byte[65];							
							buffer[0] = (Byte)(0);
							buffer[1] = (Byte)(0x04);
							buffer[2] = (Byte)(0x00);
							buffer[3] = (Byte)(0x1C);
							dev.Write(buffer);
							dev.Read(buffer1);
							
							_retSetvalue1 = buffer1[4];
							_retSetvalue2 = buffer1[5];
							_finishvalue= 0xFF;
							dev.Close();							
						}
					}
				}
			}
			
			/// <summary>
			/// Writes item 0x1C with ONOFF as 1 or 0 in byte 4 and SetValue1 unchanged in byte 5,
			/// then returns reply bytes 4 and 5.
			/// </summary>
			public void DoSetBGModeWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x04);
				OutputPacketBuffer[2] = (Byte)(1);
				OutputPacketBuffer[3] = (Byte)(0x1C);
				if(ONOFF){
					OutputPacketBuffer[4] = (Byte)(0x01);
				}else{
					OutputPacketBuffer[4] = (Byte)(0x00);
				}
				OutputPacketBuffer[5] = SetValue1;

				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retSetvalue1 = InputPacketBuffer[4];
				_retSetvalue2 = InputPacketBuffer[5];			
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Group 0x03 carries its sub-command in byte 2 and has no separate read/write byte.
			/// Sub-command 0x40 is sent with no values, and reply bytes 2 to 4 fill _retvalue,
			/// _retSetvalue1 and _retSetvalue2.
			/// </summary>
			public void DoGetCMOSModeWork()	{
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x03);
				OutputPacketBuffer[2] = (Byte)(0x40);

				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retvalue = InputPacketBuffer[2];
				_retSetvalue1 = InputPacketBuffer[3];
				_retSetvalue2 = InputPacketBuffer[4];			
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Sub-command 0x41 sends SetValue1 and SetValue2 in bytes 3 and 4, the positions
			/// DoGetCMOSModeWork reads from the reply.
			/// </summary>
			public void DoSetCMOSModeWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x03);
				OutputPacketBuffer[2] = (Byte)(0x41);
				OutputPacketBuffer[3] = SetValue1;
				OutputPacketBuffer[4] = SetValue2;

				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retSetvalue1 = InputPacketBuffer[3];
				_retSetvalue2 = InputPacketBuffer[4];			
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Reads driver-mode sub-command 0x10 of group 0xfe with byte 2 = 0x00, but still
			/// places ONOFF and ONOFF2 as 1/0 in bytes 5 and 6. Reply bytes 5, 6 and 7 go to
			/// _retvalue, _retvalue2 and _retSetvalue1, matching the bytes DoDriverModeWork sends.
			/// </summary>
			public void DoGetDriverModeWork()	{
				List<HIDInfo> infos = HIDBrowse.Browse();
				Int32 loop = 0;
				bool found = false;
				foreach (HIDInfo i in infos)
				{
					loop++;
					if(i.Path.Contains(ID)){
						loop--;
						found= true;
						break;
					}
				}
				if (infos.Count > 0){
					if(found == true){
						HIDDev dev = new HIDDev();
						if(dev.Open(infos[loop])){
							byte[] buffer = new byte[65];
							byte[] buffer1 = new byte[65];							
							buffer[0] = (Byte)(0);
							buffer[1] = (Byte)(0xfe);
							buffer[2] = (Byte)(0x00);
							buffer[3] = (Byte)(0x10);
							buffer[4] = (Byte)(0x00);
							if(ONOFF){
								buffer[5] = (Byte)(0x01);
							}else{
								buffer[5] = (Byte)(0x00);
							}
							if(ONOFF2){
								buffer[6] = (Byte)(0x01);
							}else{
								buffer[6] = (Byte)(0x00);
							}
							dev.Write(buffer);
							dev.Read(buffer1);
							_retvalue = buffer1[5];
							_retvalue2 = buffer1[6];
							_retSetvalue1 = buffer1[7];
							_finishvalue= 0xFF;
							dev.Close();							
						}
					}
				}
			}
			
			/// <summary>
			/// Writes sub-command 0x10 with byte 2 = 0x01. Byte 5 is ONOFF as 1/0, byte 6 is chosen
			/// by precedence, and byte 7 is SetValue1.
			/// </summary>
			public void DoDriverModeWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0xfe);
				OutputPacketBuffer[2] = (Byte)(0x01);
				OutputPacketBuffer[3] = (Byte)(0x10);
				OutputPacketBuffer[4] = (Byte)(0x00);
				if(ONOFF){
					OutputPacketBuffer[5] = (Byte)(0x01);
				}else{
					OutputPacketBuffer[5] = (Byte)(0x00);
				}
				// ONOFF2 wins over ONOFF3: ONOFF2 gives 1 whatever ONOFF3 is, ONOFF3 alone gives
				// 3, and neither gives 0. Value 2 is never sent from here.
				if(ONOFF2){
					OutputPacketBuffer[6] = (Byte)(0x01);
				}else if(ONOFF3){
					OutputPacketBuffer[6] = (Byte)(0x03);
				}else{
					OutputPacketBuffer[6] = (Byte)(0x00);
				}
				OutputPacketBuffer[7] = SetValue1;
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retvalue = InputPacketBuffer[5];
				_retvalue2 = InputPacketBuffer[6];
				_retSetvalue1 = InputPacketBuffer[7];
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Writes item 0x0C of group 0x04 with ONOFF as 1 or 0 in byte 4; reply byte 4 is
			/// stored in _retvalue.
			/// </summary>
			public void DoRegionGainWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x04);
				OutputPacketBuffer[2] = (Byte)(1);
				OutputPacketBuffer[3] = (Byte)(0x0c);
				if(ONOFF){
					OutputPacketBuffer[4] = (Byte)(1);
				}else{
					OutputPacketBuffer[4] = (Byte)(0);
				}

				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retvalue = InputPacketBuffer[4];
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Sends group 0x03 sub-command 0xe1 with ONOFF as 1 or 0 in byte 3; reply byte 3 goes
			/// to _retvalue.
			/// </summary>
			public void DoShutterONOFFModeWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x03);
				OutputPacketBuffer[2] = (Byte)(0xe1);
				if(ONOFF){
					OutputPacketBuffer[3] = (Byte)(1);
				}else{
					OutputPacketBuffer[3] = (Byte)(0);
				}
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retvalue = InputPacketBuffer[3];
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Downloads SetValue1 rows of 4 × 32 bytes into rawdata with group 0x12 read requests
			/// (byte 2 = 0x00), using the same offsets as DoSetRegionGainTable. Example: SetValue1
			/// = 64 asks for 256 chunks and, if all are accepted, fills rawdata[0..8191], exactly
			/// what DoSetRegionGainTable uploads. SetValue1 = 0 sends nothing and only signals
			/// completion.
			/// </summary>
			public void DoGetRegionGainTable(){
				List<HIDInfo> infos = HIDBrowse.Browse();
				Int32 loop = 0;
				bool found = false;
				foreach (HIDInfo i in infos)
				{
					loop++;
					if(i.Path.Contains(ID)){
						loop--;
						found= true;
						break;
					}
				}
				if (infos.Count > 0){
					if(found == true){
						HIDDev dev = new HIDDev();
						if(dev.Open(infos[loop])){
							// count is the write position in rawdata; it advances only for
							// accepted replies.
							var count = 0;
							for(Int32 loop1=0; loop1<SetValue1; loop1++){
								for(var n=0; n<4; n++){
									Int32 offset = loop1*128+n*32;
									byte[] buffer = new byte[65];
									buffer[0] = (Byte)(0);
									buffer[1] = (Byte)(0x12);
									buffer[2] = (Byte)(0x00);
									buffer[3] = (Byte)(offset&0xff);
									buffer[4] = (Byte)((offset>>8)&0xff);
									dev.Write(buffer);
									dev.Read(InputPacketBuffer);
									// A reply is accepted only when byte 1 echoes 0x12. A rejected
									// one adds nothing, and later chunks are packed in right after
									// the last accepted one.
									if(InputPacketBuffer[1] == 0x12){
										for(Int32 loop2=0; loop2<32; loop2++){
											// Chunk data is copied from reply bytes 5 to 36, the
											// same payload position the upload uses.
											rawdata[count] = InputPacketBuffer[5+loop2];
											count++;
										}
									}
								}
							}
							_finishvalue= 0xFF;
							dev.Close();			                           				
						}
					}
				}
			}
			
			/// <summary>
			/// Sends group 0x04 with bytes 2 to 4 all zero. The reply is left in the shared
			/// InputPacketBuffer, and no field of it is decoded here.
			/// </summary>
			public void DoGetFWVersionWork(){
				List<HIDInfo> infos = HIDBrowse.Browse();
				Int32 loop = 0;
				bool found = false;
				foreach (HIDInfo i in infos)
				{
					loop++;
					if(i.Path.Contains(ID)){
						loop--;
						found= true;
						break;
					}
				}
				if (infos.Count > 0){
					if(found == true){
						HIDDev dev = new HIDDev();
						if(dev.Open(infos[loop])){
							byte[] buffer = new byte[65];
							buffer[0] = (Byte)(0x00);
							buffer[1] = (Byte)(0x04);
							buffer[2] = (Byte)(0x00);
							buffer[3] = (Byte)(0x00);
							buffer[4] = (Byte)(0x00);
							dev.Write(buffer);
							dev.Read(InputPacketBuffer);
							_finishvalue= 0xFF;
							dev.Close();							
						}
					}
				}
			}
			
			/// <summary>
			/// Sends group 0x03 sub-command 0x21 with SetValue2 in byte 3 and SetValue1 in byte 4,
			/// the reverse of the order other methods use.
			/// </summary>
			public void DoSetGAGCGainWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x03);
				OutputPacketBuffer[2] = (Byte)(0x21);
				OutputPacketBuffer[3] = SetValue2;
				OutputPacketBuffer[4] = SetValue1;
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				// The results are copied from the request, not the reply, so _retSetvalue1 equals
				// SetValue2 and _retSetvalue2 equals SetValue1 whatever the device answers.
				_retSetvalue1 = OutputPacketBuffer[3];
				_retSetvalue2 = OutputPacketBuffer[4];				
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Uses the same byte layout as DoSetGAGCGainWork but with sub-command 0x61, sent
			/// through a freshly opened HIDDev. Here too the results echo the request bytes, so
			/// _retSetvalue1 = SetValue2 and no reply byte is stored.
			/// </summary>
			public void DoSetSNRGainModeWork(){
				List<HIDInfo> infos = HIDBrowse.Browse();
				Int32 loop = 0;
				bool found = false;
				foreach (HIDInfo i in infos)
				{
					loop++;
					if(i.Path.Contains(ID)){
						loop--;
						found= true;
						break;
					}
				}
				if (infos.Count > 0){
					if(found == true){
						HIDDev dev = new HIDDev();
						if(dev.Open(infos[loop])){
							byte[] buffer = new byte[65];
							byte[] buffer1 = new byte[65];
							buffer[0] = (Byte)(0x00);
							buffer[1] = (Byte)(0x03);
							buffer[2] = (Byte)(0x61);
							buffer[3] = SetValue2;
							buffer[4] = SetValue1;
							dev.Write(buffer);
							dev.Read(buffer1);
							_retSetvalue1 = buffer[3];
							_retSetvalue2 = buffer[4];							
							_finishvalue= 0xFF;							
							dev.Close();							
						}
					}
				}
			}
			
			/// <summary>
			/// Sub-command 0xf1 sends ONOFF as 1/0 in byte 3 and SetValue1 and SetValue2 in bytes 4
			/// and 5.
			/// </summary>
			public void DoSetPhotoModeWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x03);
				OutputPacketBuffer[2] = (Byte)(0xf1);
				if(ONOFF){
					OutputPacketBuffer[3] = (Byte)(0x01);
				}else{
					OutputPacketBuffer[3] = (Byte)(0x00);
				}
				OutputPacketBuffer[4] = SetValue1;
				OutputPacketBuffer[5] = SetValue2;
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				// Only _retvalue comes from the reply (byte 3). _retSetvalue1 and _retSetvalue2
				// echo the request bytes, so they always equal SetValue1 and SetValue2.
				_retvalue = InputPacketBuffer[3];
				_retSetvalue1 = OutputPacketBuffer[4];	
				_retSetvalue2 = OutputPacketBuffer[5];		
				_finishvalue= 0xFF;
			}
			
			/// <summary>
			/// Sends sub-command 0x71 with SetValue1 in byte 3 through an HIDDev; reply byte 3 goes
			/// to _retvalue.
			/// </summary>
			public void DoSetGain4Work()	{
				List<HIDInfo> infos = HIDBrowse.Browse();
				Int32 loop = 0;
				bool found = false;
				foreach (HIDInfo i in infos) {
					loop++;
					if(i.Path.Contains(ID)){
						loop--;
						found= true;
						break;
					}
				}
				if (infos.Count > 0){
					if(found == true){
						HIDDev dev = new HIDDev();
						if(dev.Open(infos[loop])){
							byte[] buffer = new byte[65];
							byte[] buffer1 = new byte[65];
							buffer[0] = (Byte)(0x00);
							buffer[1] = (Byte)(0x03);
							buffer[2] = (Byte)(0x71);
							buffer[3] = SetValue1;
							dev.Write(buffer);
							dev.Read(buffer1);
							_retvalue = buffer1[3];
							_finishvalue= 0xFF;							
							dev.Close();							
						}
					}
				}
			}

			/// <summary>
			/// Reads two 16-bit little-endian values with group 0x80, byte 2 = 0x00, item 0x01.
			/// </summary>
			public void DoGetOffsetXYWork(){
				List<HIDInfo> infos = HIDBrowse.Browse();
				Int32 loop = 0;
				bool found = false;
				foreach (HIDInfo i in infos){
					loop++;
					if(i.Path.Contains(ID)){
						loop--;
						found= true;
						break;
					}
				}
				if (infos.Count > 0){
					if(found == true){
						HIDDev dev = new HIDDev();
						if(dev.Open(infos[loop])){
							byte[] buffer = new byte[65];
							byte[] buffer1 = new byte[65];							
							buffer[0] = (Byte)(0);
							buffer[1] = (Byte)(0x80);
							buffer[2] = (Byte)(0x00);							
							buffer[3] = (Byte)(0x01);
							buffer[4] = (Byte)(0);
							dev.Write(buffer);
							dev.Read(buffer1);
							// Example: reply bytes 5 = 0x10 and 6 = 0x02 give 2*256 + 16 = 528.
							// Both results range from 0 to 65535, with no sign handling.
							_retvalueint = buffer1[6] *256 + buffer1[5];
							_retvalueint2 = buffer1[8] *256 + buffer1[7];
							_finishvalue= 0xFF;
							dev.Close();							
						}
					}
				}
			}
			
			/// <summary>
			/// Writes item 0x10 of group 0x04 with byte 2 = 0x01, fixed bytes 0x00 and 0x01 in
			/// bytes 4 and 5, and SetValue1 in byte 6; reply byte 6 goes to _retvalue.
			/// </summary>
			public void DoSetTHWork(){
				uint BytesWritten = 0;
				Byte[] OutputPacketBuffer=new Byte[65];
				Byte[] InputPacketBuffer=new Byte[65];
				Int32 NumberOfBytesRead = 0;
				Win32Api.OVERLAPPED MyOverlapped = new Win32Api.OVERLAPPED();
				MyOverlapped.Offset = 0;
				MyOverlapped.OffsetHigh = 0;
				
				OutputPacketBuffer[0] = (Byte)(0);
				OutputPacketBuffer[1] = (Byte)(0x04);
				OutputPacketBuffer[2] = (Byte)(0x01);
				OutputPacketBuffer[3] = (Byte)(0x10);
				OutputPacketBuffer[4] = (Byte)(0x00);
				OutputPacketBuffer[5] = (Byte)(0x01);
				OutputPacketBuffer[6] = SetValue1;
				Win32Api.WriteFile(DeviceHandle, OutputPacketBuffer, 65, out BytesWritten, IntPtr.Zero);
				Thread.Sleep(50);
				Win32Api.ReadFile(DeviceHandle, InputPacketBuffer, 65, out  NumberOfBytesRead, ref MyOverlapped);
				
				_retvalue = InputPacketBuffer[6];
				_finishvalue= 0xFF;
			
			}
		}
		#endregion
	}
}
