/*
 * Downloads one file to a printer in fixed 1024-byte packages over the port of the BasePrinter
 * given by SetPrinter, and reports progress through a handler run on a WinForms control's thread.
 * The download method drains stale input and sends a start packet. It then wraps each file chunk
 * with the BritetoOpRalrizaP1A helpers, sends it and checks an 11-byte reply, resending when a
 * complete reply fails its checks. A lock-guarded cancel flag, set from outside, is polled between
 * steps and cleared when the download ends. Progress, errors and port closing are reported as
 * DownloadNoticeEventArgs through FireDownloadEvent.
 */
namespace BRITETO.Printer
{
	using System;
	using System.IO;
	using System.Threading;
	using BRITETO.ProvideBase;
	using System.Windows.Forms;
	public class BritetoFirmware_DownStyle__01_P1_A
	{
		/// <summary>
		/// Cancel request flag; it is read and written only through CancelCommunication, under
		/// syncCancelCommunication.
		/// </summary>
		private bool cancelCommunication = false;
		private object syncCancelCommunication = new object();
		public BasePrinter printer;
		/// <summary>
		/// Handler that FireDownloadEvent runs; SetDownloadEvent replaces it outright, while the
		/// private event accessors combine handlers into it.
		/// </summary>
		private DownloadNoticeEvent bk;
		/// <summary>
		/// Control whose thread runs the handler; FireDownloadEvent fires nothing while this or bk
		/// is null.
		/// </summary>
		private Control downloadControlInvoke;

		/// <summary>
		/// The download and port-opening methods dereference printer without a null check, so this
		/// must be called first; ReadOldData swallows the error instead.
		/// </summary>
		public void SetPrinter(BasePrinter p)
		{
			this.printer = p;
		}

		public void BasePrinter__SetDownloadEvent(Control control, DownloadNoticeEvent eventHandle)
		{
			this.SetDownloadEvent(control, eventHandle);
		}

		/// <summary>
		/// Adds or removes handlers on bk without a lock: each pass builds the combined delegate
		/// from a snapshot and loops again when CompareExchange finds bk changed by another thread
		/// meanwhile.
		/// </summary>
		private event DownloadNoticeEvent downloadNoticeEvent
		{
		  	add {
				DownloadNoticeEvent bkVal = this.bk;
				DownloadNoticeEvent comparand;
				do {
					comparand = bkVal;
					DownloadNoticeEvent value2 = comparand + value;
					bkVal = System.Threading.Interlocked.CompareExchange<DownloadNoticeEvent>(ref this.bk, value2, comparand);
				}
				while (bkVal != comparand);
			}
		  	remove {
				DownloadNoticeEvent bkVal = this.bk;
				DownloadNoticeEvent comparand;
				do
				{
					comparand = bkVal;
					DownloadNoticeEvent value2 = comparand - value;
					bkVal = System.Threading.Interlocked.CompareExchange<DownloadNoticeEvent>(ref this.bk, value2, comparand);
				}
				while (bkVal != comparand);
			}
		}

		/// <summary>
		/// Replaces any handlers already in bk rather than adding to them; passing null for either
		/// argument turns notifications off.
		/// </summary>
		public void SetDownloadEvent(Control control, DownloadNoticeEvent eventHandle)
		{
			this.downloadControlInvoke = control;
			this.bk = eventHandle;
		}

		/// <summary>
		/// Control.Invoke runs the handler synchronously on the control's thread, so the download
		/// waits until the handler returns. Exceptions from the invoke or the handler are caught
		/// and dropped, so a failing handler never stops a download.
		/// </summary>
		public void FireDownloadEvent(DownloadNoticeEventArgs e)
		{
			string tmpStr = "";
			try
			{
				if ((this.downloadControlInvoke != null) && (this.bk != null))
				{
					this.downloadControlInvoke.Invoke( this.bk, new object[] { e } );
				}
			}
			catch (Exception exception)
			{
				tmpStr = exception.Message;
			}
		}

		/// <summary>
		/// Opens, closes and reopens the port, so the port is open on return; the download method
		/// calls this only when the port was closed on entry.
		/// </summary>
		public void InitPortForDownloadFonts()
		{
			this.printer.OpenPort();
			this.printer.ClosePort();
			this.printer.OpenPort();
		}

		/// <summary>
		/// Reads up to 512 bytes and discards them so leftover input is not taken for a reply. The
		/// port is opened only if it was closed and is then closed again, keeping the caller's port
		/// state; every exception, including a failed open, is swallowed.
		/// </summary>
		public void ReadOldData()
		{
			try
			{
				bool bPreOpened = this.printer.IsPortOpen;
				if (!bPreOpened)
				{
					this.printer.OpenPort();
				}
				try
				{
					byte[] responseBuffer = new byte[512];
					this.printer.ReadData(ref responseBuffer, 0, responseBuffer.Length);
				}
				catch
				{
				}
				if (!bPreOpened)
				{
					this.printer.ClosePort();
				}
			}
			catch
			{
			}
		}

		/// <summary>
		/// Can be set from another thread to stop a download; the download loops poll it, and the
		/// download method's finally block resets it to false.
		/// </summary>
		public bool CancelCommunication
		{
			get
			{
				lock (syncCancelCommunication)
				{
					bool bRet = this.cancelCommunication;
					return bRet;
				}
			}
			set
			{
				lock (syncCancelCommunication)
				{
					this.cancelCommunication = value;
				}
			}
		}

		/// <summary>
		/// Returns true only when every package was acknowledged. A missing file gives an Error
		/// event and false; failures while sending the start packet are thrown to the caller; later
		/// failures give an Error event and false, or just false when cancelled.
		/// </summary>
		public bool BasePrinter__BritetoFirmware_DownStyle__01_P1_A(string tmpf_fileName)
		{
			DownloadNoticeEventArgs downloadNotice = new DownloadNoticeEventArgs();
			int count = 0;
			int nTryCountSend = 0;
			byte[] tmpfPackage = null;
			byte[] tmpfPayload = null;
			bool tmpfResSuccIsY = false;
			// Checked before the port is touched, so a bad path leaves the port state unchanged.
			if (string.IsNullOrEmpty(tmpf_fileName) || !System.IO.File.Exists(tmpf_fileName))
			{
				downloadNotice.EventType = DownloadNoticeEventType.Error;
				downloadNotice.ErrorMessage = BRITETO.Printer.PrinterConfigure.ResourceMine.NoSelectedFiles;
				downloadNotice.OccuredException = null;
				this.FireDownloadEvent(downloadNotice);
				return false;
			}
			int package_count = 0;
			long totalSize = 0;
			int max_package_length = 1024;
			long total_download_size = 0;			//以传输字节
			bool bPreOpened = this.printer.IsPortOpen;
			if (!bPreOpened)
			{
				this.InitPortForDownloadFonts();
			}
			// Drains stale bytes so older input is not mixed into the start packet's reply.
			this.ReadOldData();
			// The start payload is the Ralriza prefix length plus 14 bytes, filled by the
			// load-start builder; the package adds the outer prefix length around it.
			tmpfPayload = new byte[BritetoOpRalrizaP1A.GetPartBaPrefLenOf__Ralriza() + 5 + 9];
			BritetoOpRalrizaP1A.GetPartBa__Ralriza__MM_FILE_SET_LOAD_START(ref tmpfPayload);
			tmpfPackage = new byte[BritetoOpRalrizaP1A.GetPartAaPrefLen__Ralriza() + tmpfPayload.Length];
			// Order matters: the head is written first, the payload is copied in at offset 4, then
			// the tail is written with the same payload.
			BritetoOpRalrizaP1A.SetPartAa__Ralriza__Head(ref tmpfPackage, tmpfPayload);
			System.Array.Copy(tmpfPayload, 0, tmpfPackage, 4, tmpfPayload.Length);
			BritetoOpRalrizaP1A.SetPartAa__Ralriza__Tail(ref tmpfPackage, tmpfPayload);
			nTryCountSend = 0;
			tmpfResSuccIsY = false;
			try
			{
				this.printer.WriteData(tmpfPackage, 0, tmpfPackage.Length);
				// This reply step only sleeps about three seconds while draining input three
				// times, then reports success whatever was read.
				this.BritetoFirmware_DownStyle__01_P1_A__Head_ReadResponse_1(ref tmpfResSuccIsY);
			}
			catch (Exception ex)
			{
				// These throws sit outside the later try, so the caller gets the exception and no
				// Error event fires; the port is closed first.
				tmpfResSuccIsY = false;
				this.printer.ClosePort();
				throw ex;
			}
			if (!tmpfResSuccIsY)
			{
				this.printer.ClosePort();
				throw new ExceptionData(BRITETO.Printer.PrinterConfigure.ResourceMine.DownloadFontConnectError, ExceptionAction.All);
			}
			// Opened here only to measure the file; it is opened again below for reading.
			FileStream t_fileStream = new FileStream(tmpf_fileName, FileMode.Open, FileAccess.Read);
			try
			{
				// Rounds up: a 2500-byte file gives ceil(2500 / 1024) = 3 packages, and an empty
				// file gives 0.
				package_count += Convert.ToInt32(Math.Ceiling( Convert.ToDouble(t_fileStream.Length) / Convert.ToDouble(max_package_length)));
				totalSize += t_fileStream.Length;
			}
			finally
			{
				t_fileStream.Close();
			}
			// Events fire in this order: CountPackets, OpenPort, StartDownload, Downloading, one
			// CompleteOnePacket per package, ClosePort, then DownloadSuccessfully or Error. The
			// same args object is reused and updated between events.
			downloadNotice.EventType = DownloadNoticeEventType.CountPackets;
			downloadNotice.FileCount = 1;	        //由于本方法只支持单一文件传输
			downloadNotice.TotalFileSize = totalSize;
			downloadNotice.TotalPackageCount = package_count;
			this.FireDownloadEvent(downloadNotice);
			try
			{
				downloadNotice.EventType = DownloadNoticeEventType.OpenPort;
				this.FireDownloadEvent(downloadNotice);
				long currentDownloadSize = 0;
				nTryCountSend = 0;
				downloadNotice.EventType = DownloadNoticeEventType.StartDownload;
				this.FireDownloadEvent(downloadNotice);
				downloadNotice.EventType = DownloadNoticeEventType.Downloading;
				downloadNotice.TotalDownloadedSize = 0;
				downloadNotice.TotalDownloadedPackageCount = 0;
				// A cancel here still runs the finally block, which closes the port, fires
				// ClosePort and clears the flag.
				if (CancelCommunication)
				{
					return false;
				}

				{
					// Reset so that an empty file, which sends no packages, ends with an Error
					// event and false.
					tmpfResSuccIsY = false;
					t_fileStream = new System.IO.FileStream(tmpf_fileName,
						System.IO.FileMode.Open, System.IO.FileAccess.Read);
					try
					{
						int package_count_file;
						package_count_file = Convert.ToInt32(Math.Ceiling( Convert.ToDouble(t_fileStream.Length) / Convert.ToDouble(max_package_length)));
						downloadNotice.EventType = DownloadNoticeEventType.Downloading;
						// Keeps only the part after the last backslash, so C:\fw\a.bin shows as
						// a.bin; with no backslash, or one only at index 0, the whole string is
						// used.
						int pos = tmpf_fileName.LastIndexOf(@"\");
						downloadNotice.CurrentFileName = pos > 0 ? tmpf_fileName.Substring(pos + 1) : tmpf_fileName;
						downloadNotice.CurrentFileItemNo = 1;
						downloadNotice.CurrentFileSize = t_fileStream.Length;
						downloadNotice.CurrentFilePackageCount = package_count_file;
						downloadNotice.CurrentFilePackageNo = 0;
						downloadNotice.CurrentDownloadSize = 0;
						this.FireDownloadEvent(downloadNotice);
						int fileLengthCurrent = (int)t_fileStream.Length;
						count = 0;
						currentDownloadSize = 0;
						// For 2500 bytes the chunks are 1024, 1024 and 452: the remaining length
						// drops by 1024 while it is over the limit, and the last chunk takes what
						// is left.
						for (int packageNo = 0; packageNo < package_count_file; packageNo++)
						{
							if (CancelCommunication)
							{
								return false;
							}
							if (fileLengthCurrent > max_package_length)
							{
								count = max_package_length;
								fileLengthCurrent -= count;
							}
							else
							{
								count = fileLengthCurrent;
							}
							if (count <= 0)
							{
								break;
							}
							byte[] bytes_tmpack = new byte[count];
							if (count > 0)
							{
								t_fileStream.Read(bytes_tmpack, 0, count);
							}
							// The data payload is the Ralriza prefix length plus 4 bytes plus the
							// chunk; packageNo goes to the builder and is also the number the
							// reply must echo.
							tmpfPayload = new byte[BritetoOpRalrizaP1A.GetPartBaPrefLenOf__Ralriza() + (4 + count)];
							BritetoOpRalrizaP1A.GetPartBa__Ralriza__MM_FILE_SET_LOAD_DATA(ref tmpfPayload, bytes_tmpack, 0, bytes_tmpack.Length, packageNo);
							tmpfPackage = new byte[BritetoOpRalrizaP1A.GetPartAaPrefLen__Ralriza() + tmpfPayload.Length];
							BritetoOpRalrizaP1A.SetPartAa__Ralriza__Head(ref tmpfPackage, tmpfPayload);
							System.Array.Copy(tmpfPayload, 0, tmpfPackage, 4, tmpfPayload.Length);
							BritetoOpRalrizaP1A.SetPartAa__Ralriza__Tail(ref tmpfPackage, tmpfPayload);
							nTryCountSend = 0;
							// Sends at most four times: the first try plus up to three resends
							// while the reply check fails and no cancel is set. Write or read
							// exceptions, including a short reply, are rethrown at once and end
							// the download without a resend.
							do
							{
								try
								{
									this.printer.WriteData(tmpfPackage, 0, tmpfPackage.Length);
									this.BritetoFirmware_DownStyle__01_P1_A__Body_ReadResponse(ref tmpfResSuccIsY, 11, true, 0, false, 0, false, packageNo, package_count_file);
								}
								catch (Exception ex)
								{
									tmpfResSuccIsY = false;
									throw ex;
								}
							}
							while (!tmpfResSuccIsY && (nTryCountSend++ < 3) && !this.CancelCommunication);

							// Reached when resends run out or a cancel stopped them; the error is
							// reported only if the cancel flag is clear.
							if (tmpfResSuccIsY == false)
							{
								throw new ExceptionData(BRITETO.Printer.PrinterConfigure.ResourceMine.DownloadFontConnectError, ExceptionAction.All);
							}

							// Counters grow only after a package is acknowledged, so progress
							// never includes a failed package.
							currentDownloadSize += count;
							total_download_size += count;
							downloadNotice.EventType = DownloadNoticeEventType.CompleteOnePacket;
							downloadNotice.CurrentFilePackageNo = packageNo;
							downloadNotice.CurrentDownloadSize = currentDownloadSize;
							downloadNotice.TotalDownloadedSize = total_download_size;
							downloadNotice.TotalDownloadedPackageCount += 1;
							this.FireDownloadEvent(downloadNotice);
						}
					}
					finally
					{
						t_fileStream.Close();
					}
				}
			}
			catch (Exception exception)
			{
				// A cancel ends the download with false and no Error event.
				if (!CancelCommunication)
				{
					downloadNotice.EventType = DownloadNoticeEventType.Error;
					downloadNotice.ErrorMessage = exception.Message;
					downloadNotice.OccuredException = exception;
					this.FireDownloadEvent(downloadNotice);
					return false;
				}
				return false;
			}
			finally
			{
				// Closes the port even if it was open before the download began, then resets the
				// cancel flag for the next call.
				if (this.printer != null)
				{
					this.printer.ClosePort();
					downloadNotice.EventType = DownloadNoticeEventType.ClosePort;
					this.FireDownloadEvent(downloadNotice);
				}

				this.CancelCommunication = false;
			}
			// The finally block has already cleared the flag, so this branch runs unless another
			// thread sets it again in between.
			if (!CancelCommunication)
			{
				downloadNotice.EventType = (tmpfResSuccIsY) ?
					DownloadNoticeEventType.DownloadSuccessfully : DownloadNoticeEventType.Error;
				downloadNotice.TotalDownloadedSize = total_download_size;
				this.FireDownloadEvent(downloadNotice);

				return tmpfResSuccIsY;
			}
			return false;
		}


		/// <summary>
		/// Waits one second before each of three drains of stale input and then reports success;
		/// the start packet's reply bytes are never parsed.
		/// </summary>
		private void BritetoFirmware_DownStyle__01_P1_A__Head_ReadResponse_1(ref bool tmpfResSuccIsY)
		{
			tmpfResSuccIsY = false;
			System.Threading.Thread.Sleep(1000);
			this.ReadOldData();
			System.Threading.Thread.Sleep(1000);
			this.ReadOldData();
			System.Threading.Thread.Sleep(1000);
			this.ReadOldData();
			tmpfResSuccIsY = true;
		}


		/// <summary>
		/// Reads into a buffer until it is full, a cancel is set or the tick timeout passes. The
		/// buffer size defaults to 1024; an enabled required length replaces it, and an enabled
		/// maximum length wins over both.
		/// </summary>
		private void BritetoFirmware_DownStyle__01_P1_A__Head_ReadResponse(ref bool tmpfResSuccIsY, 
			int tmpfResponseLen_Value, bool tmpfResponseLen_Enabled, 
			int tmpfResponseLenMax_Value, bool tmpfResponseLenMax_Enabled, 
			int tmpfReadTimeTick1_Value, bool tmpfReadTimTick1_Enabled)
		{
			byte[] responseBuffer = null;
			int nRes_Buf = 0;
			int len;
			int nSize;
			int length;
			int missCount = 0;
			bool bRes = false;
			int waitTimeout = 1000;
			int now = Environment.TickCount;
			DateTime fDateTimeBeginRead = DateTime.Now;
			DateTime fDateTimeNow = DateTime.Now;
			int readSeconds = 0;
			tmpfResSuccIsY = false;
			nRes_Buf = 0x400;
			if (tmpfResponseLen_Enabled)
			{
				nRes_Buf = tmpfResponseLen_Value;
			}
			if (tmpfResponseLenMax_Enabled)
			{
				nRes_Buf = tmpfResponseLenMax_Value;
			}

			responseBuffer = new byte[nRes_Buf];
			GlobalCmnVar.ZeroBytesMemory(ref responseBuffer);

			len = 0;
			nSize = 0;
			length = responseBuffer.Length;
			missCount = 0;
			// Waits 3000 ticks unless a tick value is enabled.
			waitTimeout = 3000;
			if (tmpfReadTimTick1_Enabled)
			{
				waitTimeout = tmpfReadTimeTick1_Value;
			}

			while (true)
			{
				try
				{
					len = 0;
					len += this.printer.ReadData(ref responseBuffer, nSize, length);
					nSize += len;
					length -= len;
				}
				catch (TimeoutException)
				{
				}
				if (length > 0)
				{
					// Back-off grows by 30 ms per short read: 30, 60, 90 and so on.
					System.Threading.Thread.Sleep((++missCount) * 0x1e);	//if we got a timeout waiting for data, then we sleep a bit
				}

				if (CancelCommunication) {
					break;
				}
				if (!(length > 0))
				{
					break;
				}
				GlobalCmnVar.TempLog(missCount.ToString());
				if (!(GlobalCmnVar.GetTickDiff(now, Environment.TickCount) < waitTimeout))
				{
					break;
				}
				fDateTimeNow = DateTime.Now;
				readSeconds = (int)GlobalCmnVar.GetDateTimeSpanSeconds(fDateTimeBeginRead, fDateTimeNow);
			}
			// With a required response length, a short read fails only when fewer bytes (nSize)
			// arrived than that value. Without one, any short read fails.
			if (tmpfResponseLen_Enabled)
			{
				if (length > 0)
				{
					if (nSize < tmpfResponseLen_Value)
					{
						bRes = true;
					}
				}
			}
			else
			{
				if (length > 0)
				{
					bRes = true;
				}
			}
			// Example: a required length of 11 with a maximum of 64 gives a 64-byte buffer; if 20
			// bytes arrive, nSize 20 is not below 11 and the read passes, while 5 bytes would
			// throw.
			if (bRes)
			{
				throw new ExceptionData(
					BRITETO.Printer.PrinterConfigure.ResourceMine.DownloadFontConnectError,
					ExceptionAction.All);
			}
			this.BritetoFirmware_DownStyle__01_P1_A__Head_ReadResponseCheck(ref tmpfResSuccIsY, responseBuffer);
			GlobalCmnVar.TempLog(readSeconds.ToString());
		}

		/// <summary>
		/// Marks success without inspecting the bytes.
		/// </summary>
		private void BritetoFirmware_DownStyle__01_P1_A__Head_ReadResponseCheck(ref bool tmpfResSuccIsY, byte[] tmpf_response_bytes)
		{
			tmpfResSuccIsY = true;
		}


		/// <summary>
		/// Follows the same drain-and-succeed steps as the head version, waiting one second and
		/// then 150 ms twice.
		/// </summary>
		private void BritetoFirmware_DownStyle__01_P1_A__Body_ReadResponse_1(ref bool tmpfResSuccIsY)
		{
			tmpfResSuccIsY = false;
			System.Threading.Thread.Sleep(1000);
			this.ReadOldData();
			System.Threading.Thread.Sleep(150);
			this.ReadOldData();
			System.Threading.Thread.Sleep(150);
			this.ReadOldData();
			tmpfResSuccIsY = true;
		}

		/// <summary>
		/// Reads the fixed 11-byte reply to one data package and validates it, with the package
		/// number and count choosing how long to wait. Fewer than 11 bytes throws ExceptionData,
		/// which the caller does not resend; a complete but invalid reply sets the result false,
		/// which the caller does resend.
		/// </summary>
		private void BritetoFirmware_DownStyle__01_P1_A__Body_ReadResponse(ref bool tmpfResSuccIsY, 
			int tmpfResponseLen_Value, bool tmpfResponseLen_Enabled, 
			int tmpfResponseLenMax_Value, bool tmpfResponseLenMax_Enabled, 
			int tmpfReadTimeSeconds1_Value, bool tmpfReadTimeSeconds1_Enabled, 
			int tmpfPackageNo, int tmpfPackageCount)
		{
			byte[] responseBuffer = null;
			bool bRes = false;
			int len;
			int nSize;
			int length;
			int missCount = 0;
			uint checksum;
			ushort payloadLength;
			byte[] data;
			tmpfResSuccIsY = false;

			responseBuffer = new byte[11];
			GlobalCmnVar.ZeroBytesMemory(ref responseBuffer);

			len = 0;
			nSize = 0;
			length = responseBuffer.Length;
			missCount = 0;
			// The last package gets longer waits: delay(500) up front, then up to 30 reads each
			// preceded by delay(500), without checking the cancel flag.
			if (tmpfPackageNo == tmpfPackageCount - 1)
			{
				PublicFunction.delay(500);
			}

			if (tmpfPackageNo == tmpfPackageCount - 1)
			{
				for (int i = 0; i < 30; i++)
				{
					PublicFunction.delay(500);
					try
					{
						len = 0;
						len += this.printer.ReadData(ref responseBuffer, nSize, length);
						nSize += len;
						length -= len;

						if (length == 0)
						{
							break;
						}
					}
					catch (TimeoutException)
					{
					}
				}
			}
			else
			{
				// Other packages retry short reads up to five misses, sleeping 30, 60, 90, 120 and
				// 150 ms (450 ms in all), or stop early on a cancel.
				do
				{
					try
					{
						len = 0;
						len += this.printer.ReadData(ref responseBuffer, nSize, length);
						nSize += len;
						length -= len;
					}
					catch (TimeoutException)
					{
					}
					if (length > 0)
					{
						System.Threading.Thread.Sleep((++missCount) * 0x1e);
					}
				}
				while (length > 0 && missCount < 5 && !CancelCommunication);
			}

			// Expected layout: bytes 0 and 1 equal 2, byte 2 is the package number plus one
			// (package 0 answers 1), bytes 3-4 hold a length of 1, byte 5 is a status that must be
			// 0, bytes 6-9 hold a CRC32 of byte 5, and byte 10 equals 3.
			bRes = true;
			if (!(responseBuffer[0] == 2))
			{
				bRes = false;
			}

			if (!(responseBuffer[1] == 2))
			{
				bRes = false;
			}

			if (!(responseBuffer[2] == tmpfPackageNo + 1))
			{
				bRes = false;
			}

			if (!(responseBuffer[10] == 3))
			{
				bRes = false;
			}
			// BitConverter reads in the machine's byte order.
			payloadLength = BitConverter.ToUInt16(responseBuffer, 3);
			if (!(payloadLength == 1))
			{
				bRes = false;
			}

			data = new byte[1];
			data[0] = responseBuffer[5];

			// The CRC32 is seeded with CmdCrcA.CmdCrcCrc32 and run over the single status byte;
			// the result must equal bytes 6-9.
			checksum = CmdCrcA.CmdCrcCrc32;

			checksum = BasePrinter.crc32_GDL(checksum, data, (uint)data.Length);
			if (!(checksum == BitConverter.ToUInt32(responseBuffer, 6)))
			{
				bRes = false;
			}

			if (responseBuffer[5] != 0)
			{
				bRes = false;
			}
			// Checked after validation, so a short reply throws instead of returning false.
			if (length > 0)
			{
				throw new ExceptionData(
					BRITETO.Printer.PrinterConfigure.ResourceMine.DownloadFontConnectError,
					ExceptionAction.All);
			}
			tmpfResSuccIsY = bRes;
		}
	}
}
