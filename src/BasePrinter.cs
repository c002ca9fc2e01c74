/*
 * Sends one file to the printer over currentPort, using one of three packet protocols: a
 * handshaked DFU transfer with fixed-size checksummed packets, a transfer whose commands and reply
 * checks all come from Command_MiaoBao, and an ESC-style transfer whose header format depends on
 * CheckVersionESC. Each method rejects a missing file with an Error event, opens the port through
 * InitPortForDownloadFonts only when it is closed, and sends packets one at a time, waiting for an
 * accepted reply before the next. Progress goes out through FireDownloadEvent, and errors raised
 * during the transfer become an Error event and a false return. CancelCommunication is polled
 * between steps. A finally block closes the port, fires ClosePort and clears the flag, and then
 * Completed or Failed is fired.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BRITETO.ProvideBase;
using BRITETO.EntLib.Ports;

namespace BRITETO.Printer
{
    /// <summary>
    /// 打印机操作类
    /// </summary>
    public partial class BasePrinter
    {
        #region 下载字库

        /// <summary>
        /// 字库以文件形式封装固件程序下载printer
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool DFUUpdata(string fileName)
        {
            // The same notice object is fired for every event in this method, so listeners get one
            // instance whose fields carry over from earlier events; for example, TotalFileSize set
            // for CountPackets is still present on every later Downloading event.
            DownloadNoticeEventArgs notice = new DownloadNoticeEventArgs();
            // A null, empty or nonexistent path ends the call at once with an Error event and
            // false; the port is not touched and no ClosePort event follows.
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                notice.EventType = DownloadNoticeEventType.Error;
                notice.ErrorMessage = PrinterConfigure.ResourceMine.NoSelectedFiles;
                notice.OccuredException = null;
                FireDownloadEvent(notice);
                return false;
            }

            #region 统计需要传输包的数量、文件长度

            int totalPacketNumbers = 0;//要传输包的数量
            long totalFileLength = 0;
            // The data part of each packet is 512 bytes when the model name, wrapped in commas, is
            // found in GlobalConst.DFUPacketSize512, and 2048 bytes otherwise; the commas keep one
            // name from matching inside another.
            int packetLength =
                GlobalConst.DFUPacketSize512.Contains("," + modelName + ",") ? 512 : 2048;
            long totalDownloadSize = 0;
            bool downloadResult = false;
            // The open state on entry only decides whether InitPortForDownloadFonts runs; the
            // finally block closes the port in either case.
            bool isPortOpen = currentPort.IsOpen;
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                // Rounded up, so a 5000-byte file at 2048 bytes counts as 3 packets. This is the
                // total reported with CountPackets; the sending loop computes its own count.
                totalPacketNumbers += Convert.ToInt32(Math.Ceiling((Convert.ToDouble(file.Length) / Convert.ToDouble(packetLength))));
                totalFileLength += file.Length;
            }

            #endregion
            notice.EventType = DownloadNoticeEventType.CountPackets;
            notice.FileCount = 1;
            notice.TotalFileSize = totalFileLength;
            notice.TotalPackageCount = totalPacketNumbers;
            FireDownloadEvent(notice);
            // The outer try exists for its finally, which runs on every exit from here on,
            // including the early returns on cancel, so the port is closed and CancelCommunication
            // cleared in all those cases.
            try
            {
                #region 传输
                try
                {
                    notice.EventType = DownloadNoticeEventType.OpenPort;
                    FireDownloadEvent(notice);
                    if (!isPortOpen)
                    {
                        InitPortForDownloadFonts();
                    }
                    long downloadPacketLength = 0;
                    byte[] readBuffer = null;
                    int checkCount = 0;//检测次数
                    notice.EventType = DownloadNoticeEventType.StartDownload;
                    FireDownloadEvent(notice);
                    do
                    {
                        // Handshake: the two command bytes are sent and a two-byte reply of 0x4F
                        // 0x4B is expected. The loop tries at most twice and stops sooner on
                        // cancel.
                        checkCount++;
                        downloadResult = false;
                        byte[] ret = new byte[2];
                        byte[] command = new byte[2] { 0x12, 0x4D };
                        try
                        {
                            currentPort.WriteData(command, 0, command.Length);


                            int len = 0;
                            try
                            {
                                // A timeout is swallowed so that len stays 0 and the attempt
                                // counts as failed; any other exception is rethrown below and ends
                                // the transfer.
                                len = ReadData(ref ret, 0, 2);
                            }
                            catch (TimeoutException)
                            {
                            }
                            if (len == 2 &&
                                ret[0] == 0x4F &&
                                ret[1] == 0x4B)
                            {
                                downloadResult = true;
                            }
                        }
                        catch (Exception ex)
                        {
                            downloadResult = false;
                            throw ex;
                        }
                    } while (!downloadResult && checkCount < 2 && !CancelCommunication);

                    // Without the expected reply, the exception goes to the catch near the end,
                    // which reports it unless a cancel was requested.
                    if (!downloadResult)
                    {
                        throw new ExceptionData(PrinterConfigure.ResourceMine.FWUpdateError, ExceptionAction.All);
                    }

                    notice.EventType = DownloadNoticeEventType.Downloading;
                    notice.TotalDownloadedSize = 0;
                    notice.TotalDownloadedPackageCount = 0;
                    //发送下载包
                    byte dataLen = 10;//数据头长度+数据尾长度
                    byte miscLen = 2;//检验和的长度
                    // Each packet is 10 header bytes, packetLength data bytes and a 2-byte
                    // checksum, for example 2060 bytes with 2048-byte data. The array is allocated
                    // once and reused for every packet, so unused data bytes must be zeroed on
                    // each pass.
                    byte[] packet = new byte[dataLen + packetLength + miscLen];
                    // Bytes 0 to 3 are a fixed marker that stays in place for every packet; bytes
                    // 4 to 9 start at zero and are overwritten per packet with the index and the
                    // data length.
                    packet[0] = 0xDD;
                    packet[1] = 0xCC;
                    packet[2] = 0xBB;
                    packet[3] = 0xAA;
                    for (int i = 4; i < dataLen; ++i) packet[i] = 0x00;
                    // Every reply is 12 bytes: 10 header-like bytes followed by their 2-byte
                    // checksum.
                    readBuffer = new byte[12];
                    if (CancelCommunication)
                        return false;
                    //开始下载
                    downloadResult = false;
                    using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        // One extra packet is added when the file length is an exact multiple of
                        // the packet size, so the last packet always carries fewer than
                        // packetLength bytes. For example, 4096 bytes at 2048 gives 2 + 1 = 3
                        // packets, the third with a data length of 0, and an empty file gives a
                        // single packet of length 0.
                        int packetNumbers = Convert.ToInt32(Math.Ceiling((Convert.ToDouble(file.Length) / Convert.ToDouble(packetLength))));
                        if (file.Length % packetLength == 0)
                            packetNumbers++;
                        notice.EventType = DownloadNoticeEventType.Downloading;
                        // Only the part after the last backslash is reported as the file name; a
                        // path without a backslash, or one that starts with it, is reported whole.
                        int pos = fileName.LastIndexOf("\\");
                        notice.CurrentFileName = pos > 0 ? fileName.Substring(pos + 1) : fileName;
                        notice.CurrentFileItemNo = 1;
                        notice.CurrentFileSize = file.Length;
                        notice.CurrentFilePackageCount = packetNumbers;
                        notice.CurrentFilePackageNo = 0;
                        notice.CurrentDownloadSize = 0;
                        FireDownloadEvent(notice);
                        // fileLen is the number of bytes still to send. Each packet takes the
                        // smaller of fileLen and packetLength, so once the file is used up a
                        // packet gets 0.
                        int fileLen = (int)file.Length;
                        downloadPacketLength = 0;
                        for (int i = 0; i < packetNumbers; i++)
                        {
                            if (CancelCommunication)
                                return false;

                            #region 读取文件内容
                            int count = 0;
                            if (fileLen > packetLength)
                            {
                                count = packetLength;
                                fileLen -= count;
                            }
                            else
                            {
                                count = fileLen;
                                fileLen -= count;
                            }
                            if (count > 0)
                                file.Read(packet, dataLen, count);
                            // The tail must be cleared because the buffer still holds the previous
                            // packet's data, and the full fixed-size packet is written whatever
                            // count is.
                            if (count < packetLength)
                            {
                                for (int m = count; m < packetLength; m++) packet[m + dataLen] = 0x00;
                            }
                            #endregion

                            #region 填写包序号、包长度、包校验
                            // Bytes 4 to 7 hold the zero-based packet index and bytes 8 to 9 the
                            // number of real data bytes, which is 0 for the extra final packet.
                            ByteArrayUtility.Int32ToByteArray(i, packet, 4);
                            ByteArrayUtility.ShortToByteArray((short)count, packet, 8);
                            // The checksum is the byte sum of the header and the real data bytes
                            // only, cut to 16 bits after each addition; a running sum of 70000
                            // becomes 70000 & 0xFFFF = 4464. It is stored right after the full
                            // padded data area, not after the real data.
                            int buffVerify = 0;
                            for (int j = 0; j < dataLen + count; j++)
                            {
                                buffVerify += packet[j];
                                buffVerify &= 0xffff;
                            }
                            ByteArrayUtility.ShortToByteArray((short)buffVerify, packet, dataLen + packetLength);
                            #endregion

                            #region 下载字库包
                            // Each packet is sent up to four times, because checkCount++ < 3
                            // passes for 0, 1 and 2 and fails at 3. Only a complete reply that
                            // does not match leads to a resend; a short reply or a port error is
                            // rethrown and ends the transfer.
                            checkCount = 0;
                            do
                            {
                                try
                                {
                                    // The reply buffer is cleared before every send so that bytes
                                    // from an earlier reply cannot pass the checks below.
                                    for (int k = 0; k < readBuffer.Length; k++)
                                    {
                                        readBuffer[k] = 0x00;//初始化
                                    }
                                    currentPort.WriteData(packet, 0, dataLen + packetLength + miscLen);//开始传输

                                    #region 读取返回数据
                                    int len = 0;
                                    int readIndex = 0;
                                    int length = readBuffer.Length;
                                    int missCount = 0;
                                    do
                                    {
                                        // Reads add to readBuffer until all 12 bytes have arrived.
                                        // Each round that leaves bytes missing sleeps a little
                                        // longer, 3, 6, 9, 12 and then 15 ms, and the loop gives
                                        // up after five such rounds. A timeout counts as a round
                                        // that read nothing.
                                        try { len = 0; len += currentPort.ReadData(readBuffer, readIndex, length); readIndex += len; length -= len; }
                                        catch (TimeoutException) { }
                                        if (length > 0)
                                            Thread.Sleep((++missCount) * 3);
                                    } while (length > 0 && missCount < 5 && !CancelCommunication);

                                    // An incomplete reply, including one cut short by a cancel,
                                    // throws a connect error instead of being retried.
                                    if (length > 0)
                                    {
                                        throw new ExceptionData(PrinterConfigure.ResourceMine.DownloadFontConnectError, ExceptionAction.All);
                                    }
                                    downloadResult = true;
                                    // An accepted reply repeats the first 8 bytes of the sent
                                    // packet (the marker and the packet index), has zero in bytes
                                    // 8 and 9, and ends with the 16-bit byte sum of its first 10
                                    // bytes, low byte first, so a sum of 0x1234 must arrive as
                                    // 0x34 and then 0x12.
                                    for (int k = 0; k < 8; k++)
                                    {
                                        if (readBuffer[k] != packet[k])
                                        {
                                            downloadResult = false;
                                            break;
                                        }
                                    }
                                    if (downloadResult && readBuffer[8] == 0x00 && readBuffer[9] == 0x00)
                                    {
                                        buffVerify = 0;
                                        for (int j = 0; j < dataLen; j++)
                                        {
                                            buffVerify += readBuffer[j];
                                            buffVerify &= 0xffff;
                                        }
                                        downloadResult = ((readBuffer[10] == (byte)(buffVerify & 0xff)) &&
                                                         (readBuffer[11] == (byte)((buffVerify & 0xff00) >> 8)));
                                    }
                                    else
                                    {
                                        downloadResult = false;
                                    }
                                    #endregion
                                }
                                catch (Exception ex)
                                {
                                    downloadResult = false;
                                    throw ex;
                                }
                            } while (!downloadResult && checkCount++ < 3 && !CancelCommunication);
                            #endregion
                            // A packet the printer refuses in every attempt ends the whole transfer
                            // with a file-code error.
                            if (!downloadResult)
                            {
                                throw new ExceptionData(PrinterConfigure.ResourceMine.DownloadFontAsFileCodeError, ExceptionAction.All);
                            }
                            if (downloadResult)
                            {
                                // Progress counts only real data bytes, so the zero-length extra
                                // packet adds to the packet count but not to any size.
                                downloadPacketLength += count;
                                totalDownloadSize += count;

                                notice.EventType = DownloadNoticeEventType.CompleteOnePacket;
                                // CurrentFilePackageNo is the zero-based index of the packet just
                                // confirmed, while TotalDownloadedPackageCount counts confirmed
                                // packets starting from 1.
                                notice.CurrentFilePackageNo = i;
                                notice.CurrentDownloadSize = downloadPacketLength;
                                notice.TotalDownloadedSize = totalDownloadSize;
                                notice.TotalDownloadedPackageCount += 1;
                                FireDownloadEvent(notice);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // After a cancel the exception is not reported, and false is returned once the
                    // finally block has run.
                    if (!CancelCommunication)
                    {
                        notice.EventType = DownloadNoticeEventType.Error;
                        notice.ErrorMessage = ex.Message;
                        notice.OccuredException = ex;
                        FireDownloadEvent(notice);
                        return false;
                    }
                    return false;
                }
                #endregion
            }
            finally
            {
                if (currentPort != null)
                {
                    // The port is closed whenever it exists, even if it was already open when the
                    // method was entered; on the failure path ClosePort comes after the Error
                    // event.
                    currentPort.ClosePort();
                    notice.EventType = DownloadNoticeEventType.ClosePort;
                    FireDownloadEvent(notice);
                }
                // Clearing the flag here means a cancel request does not carry over into the next
                // download.
                CancelCommunication = false;
            }

            // The finally block has just cleared CancelCommunication, so a cancel made during the
            // transfer does not reach this check; cancelled runs that a check caught have already
            // returned false from inside the try.
            if (!CancelCommunication)
            {
                // After the last packet is confirmed downloadResult is true, because any refused
                // packet throws, so a run that gets this far fires Completed.
                notice.EventType = downloadResult ? DownloadNoticeEventType.Completed : DownloadNoticeEventType.Failed;
                notice.TotalDownloadedSize = totalDownloadSize;
                FireDownloadEvent(notice);
                return downloadResult;
            }
            return false;
        }
        /// <summary>
        /// 下载苗宝字库文件
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool DownloadMiaoBao(string fileName)
        {
            // The same single notice instance is reused for every event here, as in the other two
            // methods.
            DownloadNoticeEventArgs notice = new DownloadNoticeEventArgs();
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                notice.EventType = DownloadNoticeEventType.Error;
                notice.ErrorMessage = PrinterConfigure.ResourceMine.NoSelectedFiles;
                notice.OccuredException = null;
                FireDownloadEvent(notice);
                return false;
            }
            // One instance builds every command sent below and decodes every reply, and tempLength
            // takes its PacketSize only after Decode_MaxLength has accepted a reply.
            Command_MiaoBao cmd = new Command_MiaoBao();
            byte[] readBuffer = null;
            string command = null;

            byte[] bufferFile = null;
            int totalPacketNumbers = 0;//要传输包的数量
            long totalFileLength = 0;
            // This is the default number of data bytes per packet, 1024 - 18 = 1006, kept when the
            // max-length query gets no reply that decodes.
            int tempLength = 1024 - 18;
            long totalDownloadSize = 0;
            bool downloadResult = false;
            bool isPortOpen = currentPort.IsOpen;
            try
            {
                #region 传输
                try
                {
                    notice.EventType = DownloadNoticeEventType.OpenPort;
                    FireDownloadEvent(notice);
                    if (!isPortOpen)
                    {
                        InitPortForDownloadFonts();
                    }
                    // ReadOldData runs once the port is open and before the first command is
                    // written.
                    ReadOldData();
                    //查询最大包字节数
                    byte[] bufferWrite = cmd.Create_MaxLength();
                    currentPort.WriteData(bufferWrite, 0, bufferWrite.Length);
                    try
                    {
                        // Each single-reply step reads into a 32-byte buffer, copies only the
                        // bytes received into an array of exact size, and passes that to the
                        // matching Decode method. A timeout is swallowed and leaves the step's
                        // default in place.
                        readBuffer = new byte[32];

                        int readBufferLength = ReadData(ref readBuffer);
                        if (readBufferLength > 0)
                        {
                            bufferWrite = new byte[readBufferLength];
                            Array.Copy(readBuffer, 0, bufferWrite, 0, bufferWrite.Length);
                            if (cmd.Decode_MaxLength(bufferWrite, out command))
                            {
                                tempLength = cmd.PacketSize;
                            }
                        }
                    }
                    catch (TimeoutException)
                    {
                    }
                    //统计需要下载字库文件数量和长度
                    using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        // Counting happens after the query, so the totals use the size the printer
                        // reported; a 2500-byte file at 1006 gives 3 packets. The whole file is
                        // read into memory because Create_File_Download takes it as one array.
                        totalPacketNumbers += Convert.ToInt32(Math.Ceiling((Convert.ToDouble(file.Length) / Convert.ToDouble(tempLength))));
                        totalFileLength += file.Length;
                        bufferFile = new byte[file.Length];
                        file.Read(bufferFile, 0, bufferFile.Length);
                    }
                    // Unlike the other two methods, CountPackets fires after OpenPort here,
                    // because the packet size is known only after the port has answered.
                    notice.EventType = DownloadNoticeEventType.CountPackets;
                    notice.FileCount = 1;
                    notice.TotalFileSize = totalFileLength;
                    notice.TotalPackageCount = totalPacketNumbers;
                    FireDownloadEvent(notice);
                    //准备下载字库地址

                    downloadResult = false;
                    // The start command carries the file type and the total length. Without a
                    // reply that decodes as success, the transfer stops with a connect error
                    // before any data is sent.
                    bufferWrite = cmd.Create_File_Start(Command_MiaoBao.FileType.MCU, bufferFile.Length);
                    currentPort.WriteData(bufferWrite, 0, bufferWrite.Length);
                    try
                    {
                        readBuffer = new byte[32];

                        int readBufferLength = ReadData(ref readBuffer);
                        if (readBufferLength > 0)
                        {
                            bufferWrite = new byte[readBufferLength];
                            Array.Copy(readBuffer, 0, bufferWrite, 0, bufferWrite.Length);
                            if (cmd.Decode_File_Start(bufferWrite, out command))
                            {
                                downloadResult = true;
                            }
                        }
                    }
                    catch (TimeoutException)
                    {
                    }
                    if (!downloadResult)
                    {
                        throw new ExceptionData(PrinterConfigure.ResourceMine.DownloadFontConnectError, ExceptionAction.All);
                    }

                    //发送下载包
                    long downloadPacketLength = 0;
                    // Replies to data packets are read into 17 bytes.
                    readBuffer = new byte[17];

                    notice.EventType = DownloadNoticeEventType.StartDownload;
                    FireDownloadEvent(notice);
                    notice.EventType = DownloadNoticeEventType.Downloading;
                    notice.TotalDownloadedSize = 0;
                    notice.TotalDownloadedPackageCount = 0;
                    if (CancelCommunication)
                        return false;
                    //开始下载
                    downloadResult = false;
                    //将Bin转换为厂家指令
                    List<byte[]> listFontBufferToCMD = cmd.Create_File_Download(bufferFile);


                    // The same rule as in DFUUpdata applies: one extra packet when the length is
                    // an exact multiple, so 2012 bytes at 1006 gives 2 + 1 = 3. packetNumbers
                    // indexes listFontBufferToCMD, so the list needs at least that many entries;
                    // an index past its end throws and is reported as an Error.
                    int packetNumbers = Convert.ToInt32(Math.Ceiling(Convert.ToDouble(totalFileLength) / Convert.ToDouble(tempLength)));
                    if (totalFileLength % tempLength == 0)
                        packetNumbers++;
                    notice.EventType = DownloadNoticeEventType.Downloading;
                    int pos = fileName.LastIndexOf("\\");
                    notice.CurrentFileName = pos > 0 ? fileName.Substring(pos + 1) : fileName;

                    notice.CurrentFileItemNo = 1;
                    notice.CurrentFileSize = totalFileLength;
                    notice.CurrentFilePackageCount = packetNumbers;
                    notice.CurrentFilePackageNo = 0;
                    notice.CurrentDownloadSize = 0;
                    FireDownloadEvent(notice);
                    //传输字库文件
                    int fileLen = (int)totalFileLength;
                    downloadPacketLength = 0;


                    for (int i = 0; i < packetNumbers; i++)
                    {
                        if (CancelCommunication)
                            return false;
                        // The bytes sent are the prebuilt command from the list; count only feeds
                        // the progress figures.
                        byte[] packet = listFontBufferToCMD[i];//厂家指令
                        int count = 0;
                        // The last packet reports whatever length is left and every other packet
                        // reports tempLength. With 2500 bytes at 1006 this gives 1006, 1006 and
                        // 488; with 2012 bytes the extra last packet reports 0.
                        if (i == packetNumbers - 1)//最后一包
                        {
                            count = fileLen;

                        }
                        else
                        {

                            count = tempLength;
                            fileLen -= count;
                        }

                        downloadResult = false;
                        int checkCount = 0;
                        // Up to three sends per packet, since checkCount++ < 3 passes for 0, 1 and
                        // 2. Unlike the other methods, any exception from a send or a read is
                        // swallowed here and simply leads to the next attempt.
                        while (!downloadResult && checkCount++ < 3 && !CancelCommunication)
                        {
                            try
                            {
                                downloadResult = false;
                                for (int k = 0; k < readBuffer.Length; k++)
                                {
                                    readBuffer[k] = 0x00;//初始化
                                }
                                currentPort.WriteData(packet, 0, packet.Length);//开始传输
                                #region 读取返回数据
                                int len = 0;
                                int readIndex = 0;
                                int length = readBuffer.Length;
                                int missCount = 0;
                                // Waits through at most five misses of 50 ms each for the 17-byte
                                // reply; a shorter reply is not an error by itself.
                                do
                                {
                                    try { len = 0; len += currentPort.ReadData(readBuffer, readIndex, length); readIndex += len; length -= len; }
                                    catch (TimeoutException) { }
                                    if (length > 0)
                                    {
                                        ++missCount;
                                        System.Threading.Thread.Sleep(50);

                                    }

                                } while (length > 0 && missCount < 5 && !CancelCommunication);

                                // Only the bytes actually received are passed to
                                // Decode_File_Download; if nothing arrived, downloadResult stays
                                // false and the packet is sent again.
                                byte[] readBuffer1 = new byte[readIndex];
                                Array.Copy(readBuffer, 0, readBuffer1, 0, readBuffer1.Length);
                                if (readBuffer1.Length > 0)
                                {
                                    downloadResult = cmd.Decode_File_Download(readBuffer1,
                                                                              out command);
                                }
                                #endregion
                            }
                            catch (Exception ex)
                            {
                                downloadResult = false;
                            }
                        }
                        // Three failed attempts, or a cancel during them, end the whole transfer
                        // with a connect error.
                        if (!downloadResult)
                        {
                            throw new ExceptionData(PrinterConfigure.ResourceMine.DownloadFontConnectError, ExceptionAction.All);
                        }
                        downloadPacketLength += count;
                        totalDownloadSize += count;
                        notice.EventType = DownloadNoticeEventType.CompleteOnePacket;
                        notice.CurrentFilePackageNo = i;
                        notice.CurrentDownloadSize = downloadPacketLength;
                        notice.TotalDownloadedSize = totalDownloadSize;
                        notice.TotalDownloadedPackageCount += 1;
                        FireDownloadEvent(notice);
                    }

                    // After the data, the end command and then the update command must each get a
                    // reply that decodes; if either does not, the transfer ends with a connect
                    // error, and only a run that passes both leaves downloadResult true for
                    // Completed.
                    downloadResult = false;
                    bufferWrite = cmd.Create_File_End();
                    currentPort.WriteData(bufferWrite, 0, bufferWrite.Length);
                    try
                    {
                        readBuffer = new byte[32];

                        int readBufferLength = ReadData(ref readBuffer);
                        if (readBufferLength > 0)
                        {
                            bufferWrite = new byte[readBufferLength];
                            Array.Copy(readBuffer, 0, bufferWrite, 0, bufferWrite.Length);
                            if (cmd.Decode_File_End(bufferWrite, out command))
                            {
                                downloadResult = true;
                            }
                        }
                    }
                    catch (TimeoutException)
                    {
                    }
                    if (!downloadResult)
                    {
                        throw new ExceptionData(PrinterConfigure.ResourceMine.DownloadFontConnectError, ExceptionAction.All);
                    }

                    downloadResult = false;
                    bufferWrite = cmd.Create_UpdateCMD();
                    currentPort.WriteData(bufferWrite, 0, bufferWrite.Length);
                    try
                    {
                        readBuffer = new byte[32];

                        int readBufferLength = ReadData(ref readBuffer);
                        if (readBufferLength > 0)
                        {
                            bufferWrite = new byte[readBufferLength];
                            Array.Copy(readBuffer, 0, bufferWrite, 0, bufferWrite.Length);
                            if (cmd.Decode_UpdateCMD(bufferWrite, out command))
                            {
                                downloadResult = true;
                            }
                        }
                    }
                    catch (TimeoutException)
                    {
                    }
                    if (!downloadResult)
                    {
                        throw new ExceptionData(PrinterConfigure.ResourceMine.DownloadFontConnectError, ExceptionAction.All);
                    }



                }
                catch (Exception ex)
                {
                    // A failed step during a cancel reaches this catch as an exception and is
                    // returned as false without an Error event.
                    if (!CancelCommunication)
                    {
                        notice.EventType = DownloadNoticeEventType.Error;
                        notice.ErrorMessage = ex.Message;
                        notice.OccuredException = ex;
                        FireDownloadEvent(notice);
                        return false;
                    }
                    return false;
                }
                #endregion
            }
            finally
            {
                if (currentPort != null)
                {
                    // The port is closed on every exit, including cancels and errors, whatever its
                    // state was on entry.
                    currentPort.ClosePort();
                    notice.EventType = DownloadNoticeEventType.ClosePort;
                    FireDownloadEvent(notice);
                }
                CancelCommunication = false;
            }

            if (!CancelCommunication)
            {
                // downloadResult is true here only when the update command was accepted, which
                // fires Completed.
                notice.EventType = downloadResult ? DownloadNoticeEventType.Completed : DownloadNoticeEventType.Failed;
                notice.TotalDownloadedSize = totalDownloadSize;
                FireDownloadEvent(notice);
                return downloadResult;
            }
            return false;
        }

        /// <summary>
        /// 按指令下载字库
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public bool DownloadFontsByEscCommand(string fileName)
        {
            DownloadNoticeEventArgs notice = new DownloadNoticeEventArgs();
            if (string.IsNullOrEmpty(fileName) || !File.Exists(fileName))
            {
                notice.EventType = DownloadNoticeEventType.Error;
                notice.ErrorMessage = PrinterConfigure.ResourceMine.NoSelectedFiles;
                notice.OccuredException = null;
                FireDownloadEvent(notice);
                return false;
            }

            #region 统计需要传输包的数量、文件长度
            int totalPacketNumbers = 0;//要传输包的数量
            long totalFileLength = 0;
            // Data bytes per packet are fixed at 2016, with no extra final packet. A 5000-byte
            // file gives 3 packets of 2016, 2016 and 968 bytes; an empty file gives none, so the
            // loop never runs, downloadResult stays false and Failed is fired.
            int packetLength = 2016;
            long totalDownloadSize = 0;
            bool downloadResult = false;
            bool isPortOpen = currentPort.IsOpen;
            using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
            {
                totalPacketNumbers += Convert.ToInt32(Math.Ceiling((Convert.ToDouble(file.Length) / Convert.ToDouble(packetLength))));
                totalFileLength += file.Length;
            }

            #endregion
            notice.EventType = DownloadNoticeEventType.CountPackets;
            notice.FileCount = 1;
            notice.TotalFileSize = totalFileLength;
            notice.TotalPackageCount = totalPacketNumbers;
            FireDownloadEvent(notice);
            try
            {
                #region 传输
                try
                {
                    notice.EventType = DownloadNoticeEventType.OpenPort;
                    FireDownloadEvent(notice);
                    if (!isPortOpen)
                    {
                        InitPortForDownloadFonts();
                    }
                    long downloadPacketLength = 0;
                    byte[] readBuffer = null;
                    notice.EventType = DownloadNoticeEventType.StartDownload;
                    FireDownloadEvent(notice);
                    notice.EventType = DownloadNoticeEventType.Downloading;
                    notice.TotalDownloadedSize = 0;
                    notice.TotalDownloadedPackageCount = 0;
                    // CheckVersionESC is asked about version 3.0.2 for models listed in
                    // GlobalConst.IsbtnDFUByBT_L200Ver and about 2.0.3 for all others; a true
                    // answer selects the longer header format.
                    bool isNewEscCommand = CheckVersionESC(GlobalConst.IsbtnDFUByBT_L200Ver.Contains("," + ModelName + ",") ? "3.0.2" : "2.0.3", 0);
                    // Header layouts: the 29-byte format is a 17-byte fixed prefix followed by
                    // address, length and checksum at offsets 17, 21 and 25; the 19-byte format is
                    // a 7-byte prefix with the same three 4-byte fields at 7, 11 and 15. Data
                    // starts right after the header.
                    byte dataLen = (byte)(isNewEscCommand ? 29 : 19);//数据头长度+数据尾长度

                    byte[] packet;

                    // Each packet expects an 8-byte reply.
                    readBuffer = new byte[8];
                    if (CancelCommunication)
                        return false;
                    //开始下载
                    downloadResult = false;
                    using (FileStream file = new FileStream(fileName, FileMode.Open, FileAccess.Read))
                    {
                        int packetNumbers = Convert.ToInt32(Math.Ceiling((Convert.ToDouble(file.Length) / Convert.ToDouble(packetLength))));
                        notice.EventType = DownloadNoticeEventType.Downloading;
                        int pos = fileName.LastIndexOf("\\");
                        notice.CurrentFileName = pos > 0 ? fileName.Substring(pos + 1) : fileName;
                        notice.CurrentFileItemNo = 1;
                        notice.CurrentFileSize = file.Length;
                        notice.CurrentFilePackageCount = packetNumbers;
                        notice.CurrentFilePackageNo = 0;
                        notice.CurrentDownloadSize = 0;
                        FireDownloadEvent(notice);
                        int fileLen = (int)file.Length;
                        downloadPacketLength = 0;
                        for (int i = 0; i < packetNumbers; i++)
                        {
                            if (CancelCommunication)
                                return false;

                            #region 读取文件内容
                            int count = 0;
                            if (fileLen > packetLength)
                            {
                                count = packetLength;
                                fileLen -= count;
                            }
                            else
                                count = fileLen;
                            // A new array is built for each packet, sized to the header plus the
                            // real data, so the last packet is shorter and carries no padding,
                            // unlike the DFU packets.
                            packet = new byte[dataLen + count];

                            if (isNewEscCommand)
                            {
                                //ESC指令下载字库
                                packet[0] = 0x1B;
                                packet[1] = 0x1C;
                                packet[2] = 0x26;
                                packet[3] = 0x20;
                                packet[4] = 0x56;
                                packet[5] = 0x31;
                                packet[6] = 0x20;
                                packet[7] = 100;
                                packet[8] = 111;
                                packet[9] = 32;
                                packet[10] = 34;
                                packet[11] = 111;
                                packet[12] = 116;
                                packet[13] = 97;
                                packet[14] = 34;
                                packet[15] = 13;
                                packet[16] = 10;
                            }
                            else
                            {
                                packet[0] = 0x1B;
                                packet[1] = 0x1D;
                                packet[2] = 0x3F;
                                packet[3] = 0x30;
                                packet[4] = 0x31;
                                packet[5] = 0x0A;
                                packet[6] = 0x00;
                            }
                            if (count > 0)
                                file.Read(packet, dataLen, count);
                            #endregion
                            // The address is the data's byte offset in the file, so packet 2 at
                            // 2016 bytes per packet starts at 4032. CheckSumPackage receives the
                            // packet, the header length and the data length, and is called only
                            // after address and length are in place.
                            if (isNewEscCommand)
                            {
                                //ESC指令下载字库
                                ByteArrayUtility.Int32ToByteArray(i * packetLength, packet, 17);//address
                                ByteArrayUtility.Int32ToByteArray(count, packet, 21);//length of data
                                UInt32 verifyPacket = CheckSumPackage(packet, dataLen, (UInt32)count);
                                ByteArrayUtility.Int32ToByteArray(verifyPacket, packet, 25);
                            }
                            else
                            {
                                ByteArrayUtility.Int32ToByteArray(i * packetLength, packet, 7);//address
                                ByteArrayUtility.Int32ToByteArray(count, packet, 11);//length
                                UInt32 verifyPacket = CheckSumPackage(packet, dataLen, (UInt32)count);
                                ByteArrayUtility.Int32ToByteArray(verifyPacket, packet, 15);
                            }

                            #region 下载字库包
                            downloadResult = false;
                            int checkCount = 0;
                            // Each packet is sent up to four times, since checkCount++ < 3 fails
                            // only at 3. A reply that stays incomplete throws and is rethrown, so
                            // only complete but rejected replies cause a resend.
                            do
                            {
                                try
                                {

                                    for (int k = 0; k < readBuffer.Length; k++)
                                    {
                                        readBuffer[k] = 0x00;//初始化
                                    }
                                    currentPort.WriteData(packet, 0, packet.Length);//开始传输

                                    // The wait before reading is 4500 ms after the last packet and
                                    // 50 ms after each of the others.
                                    if (i == (packetNumbers - 1))
                                        Thread.Sleep(4500);//最后一包需要等待更长时间
                                    else
                                        Thread.Sleep(50);
                                    #region 读取返回数据
                                    int len = 0;
                                    int readIndex = 0;
                                    int length = readBuffer.Length;
                                    int missCount = 0;
                                    // While bytes are still missing, each round sleeps 30, 60, 90,
                                    // 120 and then 150 ms; after five misses an incomplete reply
                                    // ends the transfer with a connect error.
                                    do
                                    {
                                        try { len = 0; len += currentPort.ReadData(readBuffer, readIndex, length); readIndex += len; length -= len; }
                                        catch (TimeoutException) { }
                                        if (length > 0)
                                            System.Threading.Thread.Sleep((++missCount) * 30);
                                    } while (length > 0 && missCount < 5 && !CancelCommunication);

                                    if (length > 0)
                                    {
                                        throw new ExceptionData(PrinterConfigure.ResourceMine.DownloadFontConnectError, ExceptionAction.All);
                                    }

                                    // A reply is accepted when it starts with 0x1B 0x1C 0x26 and
                                    // byte 7 is zero; the same test applies to both header
                                    // formats, and bytes 3 to 6 are not checked.
                                    downloadResult = readBuffer[0] == 0x1b &&
                                    readBuffer[1] == 0x1c &&
                                    readBuffer[2] == 0x26 &&
                                    readBuffer[7] == 0x00;
                                    #endregion
                                }
                                catch (Exception ex)
                                {
                                    downloadResult = false;
                                    throw ex;
                                }
                            } while (!downloadResult && checkCount++ < 3 && !CancelCommunication);

                            if (!downloadResult)
                            {
                                // Four rejected replies for one packet end the transfer with a
                                // file-code error.
                                throw new ExceptionData(PrinterConfigure.ResourceMine.DownloadFontAsFileCodeError, ExceptionAction.All);
                            }
                            #endregion

                            // Both progress sizes grow by the real data length, so the totals end
                            // at the file length.
                            downloadPacketLength += count;
                            totalDownloadSize += count;

                            notice.EventType = DownloadNoticeEventType.CompleteOnePacket;
                            notice.CurrentFilePackageNo = i;
                            notice.CurrentDownloadSize = downloadPacketLength;
                            notice.TotalDownloadedSize = totalDownloadSize;
                            notice.TotalDownloadedPackageCount += 1;
                            FireDownloadEvent(notice);

                        }
                    }
                }
                catch (Exception ex)
                {
                    // A cancel that surfaces as an exception is returned as false without an Error
                    // event.
                    if (!CancelCommunication)
                    {
                        notice.EventType = DownloadNoticeEventType.Error;
                        notice.ErrorMessage = ex.Message;
                        notice.OccuredException = ex;
                        FireDownloadEvent(notice);
                        return false;
                    }
                    return false;
                }
                #endregion
            }
            finally
            {
                if (currentPort != null)
                {
                    // The port is closed even if it was already open on entry, then ClosePort is
                    // fired and the cancel flag is cleared.
                    currentPort.ClosePort();
                    notice.EventType = DownloadNoticeEventType.ClosePort;
                    FireDownloadEvent(notice);
                }
                CancelCommunication = false;
            }

            if (!CancelCommunication)
            {
                // downloadResult is true once the last packet has been confirmed; it is false here
                // only when the file was empty and no packet was sent.
                notice.EventType = downloadResult ? DownloadNoticeEventType.Completed : DownloadNoticeEventType.Failed;
                notice.TotalDownloadedSize = totalDownloadSize;
                FireDownloadEvent(notice);
                return downloadResult;
            }
            return false;
        }

        #endregion
    }
}
