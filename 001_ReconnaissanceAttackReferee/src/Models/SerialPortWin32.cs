/*
 * Opens a COM port through kernel32 calls, configures it, and reads from it on a background task.
 * Open gets an exclusive handle, sizes the driver queues, sets non-blocking reads and a total
 * write timeout, writes a DCB built from the public fields, purges both queues, sets IsOpen and
 * starts Reading. Reading polls ReadFile with a 1 ms sleep between passes and hands each non-empty
 * chunk to DataReceived. Write sends on the caller's thread. Close clears IsOpen to stop the loop
 * and marks hFile invalid, and an IOException inside the loop also ends it.
 */
using GtrCommonUtil.LogUtil;
using System;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading.Tasks;

namespace ReconnaissanceAttackReferee.Models
{
    public class SerialPortWin32
    {
        private const uint CBR_115200 = 115200u;
        private const uint GENERIC_WRITE = 1073741824u;
        private const uint GENERIC_READ = 2147483648u;

        private const uint OPEN_EXISTING = 3u;
        private const uint FILE_FLAG_OVERLAPPED = 1073741824u;
        /// <summary>
        /// CreateFile returns this value on failure, and Close stores it after closing. Write,
        /// Reading, Close and the purge methods check for it before using the handle.
        /// </summary>
        private const int INVALID_HANDLE_VALUE = -1;
        private const int CommStateRetries = 5;
        /// <summary>
        /// PurgeComm flags, combined with OR. The ABORT flags cancel pending operations and the
        /// CLEAR flags empty the queues.
        /// </summary>
        private const int PURGE_RXABORT = 2;
        private const int PURGE_RXCLEAR = 8;
        private const int PURGE_TXABORT = 1;
        private const int PURGE_TXCLEAR = 4;


        /// <summary>
        /// Filled by ClearCommError with the queued byte counts, but every call here discards it.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Comstat
        {
            public readonly uint Flags;
            public readonly uint cbInQue;
            public readonly uint cbOutQue;
        }
        /// <summary>
        /// Mirrors the Win32 DCB in field order, so sequential layout matches the native structure.
        /// flags packs the bit-fields that SetDcbFlag edits.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct Dcb
        {
            public int DCBlength;
            public int BaudRate;
            public uint flags;
            public ushort wReserved;
            public ushort XonLim;
            public ushort XoffLim;
            public byte ByteSize;
            public byte Parity;
            public byte StopBits;
            public byte XonChar;
            public byte XoffChar;
            public byte ErrorChar;
            public byte EofChar;
            public byte EvtChar;
            public ushort wReserved1;
        }
        [StructLayout(LayoutKind.Sequential)]
        private struct COMMTIMEOUTS
        {
            public int ReadIntervalTimeout;
            public int ReadTotalTimeoutMultiplier;
            public int ReadTotalTimeoutConstant;
            public int WriteTotalTimeoutMultiplier;
            public int WriteTotalTimeoutConstant;
        }

        [StructLayout(LayoutKind.Sequential)]
        private struct OVERLAPPED
        {
            public int Internal;
            public int InternalHigh;
            public int Offset;
            public int OffsetHigh;
            public int hEvent;
        }

        public string PortName = "COM1:";

        /// <summary>
        /// The line settings below are read only in Open, so later changes take effect only after
        /// reopening. Parity and StopBits default to 0, which the DCB reads as no parity and one
        /// stop bit.
        /// </summary>
        public int BaudRate = 9600;
        public byte Parity;
        public byte ByteSize = 8;
        public byte StopBits;

        public int ReadTimeout = 200;


        /// <summary>
        /// Used as WriteTotalTimeoutConstant with a zero multiplier, so each WriteFile call gives
        /// up after about this many milliseconds, whatever its length.
        /// </summary>
        public int WriteTimeout = 500;

        /// <summary>
        /// Passed to SetupComm as the input queue size and also used as the size of each read
        /// buffer.
        /// </summary>
        public int ReadBufferSize = 4096;

        public int WriteBufferSize = 4096;

        private int hFile;

        /// <summary>
        /// 串口状态 
        /// </summary>
        public bool IsOpen
        {
            // Set only after Open finishes setup. Cleared by Close and by the reading task when it
            // exits.
            get; private set;
        }

        /// <summary>
        /// 数据接收回调
        /// </summary>
        public event Action<byte[]> DataReceived;






        /// <summary>
        /// Handles are passed as int, and SetLastError is set so that WinIoError can read the
        /// failing call's error code.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "CreateFile", SetLastError = true)]
        private static extern int CreateFile(string lpFileName, uint dwDesiredAccess, uint dwShareMode, IntPtr lpSecurityAttributes, uint dwCreationDisposition, uint dwFlagsAndAttributes, IntPtr hTemplateFile);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "GetCommState", SetLastError = true)]
        private static extern bool GetCommState(int hFile, ref Dcb lpDcb);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "SetCommState", SetLastError = true)]
        private static extern bool SetCommState(int hFile, ref Dcb lpDcb);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "GetCommTimeouts", SetLastError = true)]
        private static extern bool GetCommTimeouts(int hFile, ref COMMTIMEOUTS lpCommTimeouts);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "SetCommTimeouts", SetLastError = true)]
        private static extern bool SetCommTimeouts(int hFile, ref COMMTIMEOUTS lpCommTimeouts);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "ReadFile", SetLastError = true)]
        private static extern bool ReadFile(int hFile, byte[] lpBuffer, int nNumberOfBytesToRead, ref int lpNumberOfBytesRead, ref OVERLAPPED lpOverlapped);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "WriteFile", SetLastError = true)]
        private static extern bool WriteFile(int hFile, byte[] lpBuffer, int nNumberOfBytesToWrite, ref int lpNumberOfBytesWritten, ref OVERLAPPED lpOverlapped);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "FlushFileBuffers", SetLastError = true)]
        private static extern bool FlushFileBuffers(int hFile);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "PurgeComm", SetLastError = true)]
        private static extern bool PurgeComm(int hFile, uint dwFlags);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "SetupComm", SetLastError = true)]
        private static extern bool SetupComm(int hFile, int dwInQueue, int dwOutQueue);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "CloseHandle", SetLastError = true)]
        private static extern bool CloseHandle(int hObject);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "ClearCommError", SetLastError = true)]
        private static extern bool ClearCommError(int hFile, ref int lpErrors, ref Comstat lpStat);

        [DllImport("kernel32.dll", CharSet = CharSet.Auto, EntryPoint = "FormatMessage", SetLastError = true)]
        private static extern int FormatMessage(uint dwFlags, HandleRef lpSource, int dwMessageId, uint dwLanguageId, StringBuilder lpBuffer, int nSize, IntPtr arguments);


        [DllImport("kernel32.dll", SetLastError = true)]
        internal static extern int GetFileType(int hFile);






        /// <summary>
        /// Clears the field at bit position whichFlag and ORs in setting. Positions 4 and 12 are
        /// two-bit fields, position 15 starts a 17-bit field (131071 = 2^17 - 1), and every other
        /// position is one bit. setting is shifted but not masked, so it must fit the field's
        /// width. Example: whichFlag 4 with setting 2 clears mask 0x30 and sets 0x20.
        /// </summary>
        internal void SetDcbFlag(int whichFlag, int setting, ref Dcb dcb)
        {
            setting <<= whichFlag;
            uint mask;
            if (whichFlag == 4 || whichFlag == 12)
            {
                mask = 3u;
            }
            else if (whichFlag == 15)
            {
                mask = 131071u;
            }
            else
            {
                mask = 1u;
            }
            dcb.flags &= ~(mask << whichFlag);
            dcb.flags |= (uint)setting;
        }

        /// <summary>
        /// ORs the Win32 code into a fixed high part to form the HResult for IOException. For
        /// example, code 5 gives -2147024891.
        /// </summary>
        private static int MakeHrFromErrorCode(int errorCode)
        {
            return -2147024896 | errorCode;
        }

        /// <summary>
        /// Must run directly after the failing call, before another P/Invoke can overwrite the last
        /// error. It always throws.
        /// </summary>
        private static void WinIoError()
        {
            int lastWin32Error = Marshal.GetLastWin32Error();
            throw new IOException(GetMessage(lastWin32Error), MakeHrFromErrorCode(lastWin32Error));
        }


        /// <summary>
        /// Asks the system for the message text in a 512-character buffer. A zero return gives
        /// "Unknown Error".
        /// </summary>
        private static string GetMessage(int errorCode)
        {
            StringBuilder stringBuilder = new StringBuilder(512);
            if (SerialPortWin32.FormatMessage(12800u, new HandleRef(null, IntPtr.Zero), errorCode, 0u, stringBuilder, stringBuilder.Capacity, IntPtr.Zero) != 0)
            {
                return stringBuilder.ToString();
            }
            return "Unknown Error";
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        public bool Open()
        {
            // Returns false only when the handle cannot be opened; later setup failures throw
            // IOException. Share mode 0 asks for exclusive access, so a port held elsewhere fails
            // here.
            Dcb lpDcb = default(Dcb);
            COMMTIMEOUTS lpCommTimeouts = default(COMMTIMEOUTS);
            // 打开串口.
            hFile = CreateFile("\\\\.\\" + PortName, GENERIC_READ | GENERIC_WRITE, 0x0, IntPtr.Zero, OPEN_EXISTING, 0x0, IntPtr.Zero);

            if (hFile == INVALID_HANDLE_VALUE)
            {
                LogHelper.LogError("INVALID HANDLE");
                return false;
            }
            // A failed setup call closes the handle before its IOException goes on, so the port is
            // not left locked.
            try
            {
                // 清空串口上一次发送接收错误信息
                ClearCommError();

                // 设置串口通讯需要的接收和发送缓存区的大小.
                if (!SetupComm(hFile, ReadBufferSize, WriteBufferSize))
                {
                    WinIoError();
                }


                //** 设置串口传输时的 读和写超时
                // 读串口信息之前调用GetCommTimeouts函数;
                // 这样使用默认串口超时结构体的其他成员
                // 允许仅仅修改比写时间超时。
                GetCommTimeouts(hFile, ref lpCommTimeouts);

                // 设置读和写时间超时在一个标准的串行端口传输速度.
                lpCommTimeouts.ReadIntervalTimeout = -1;
                // With the interval at -1 (MAXDWORD) and both read totals at 0, ReadFile returns
                // at once with whatever is queued, even nothing. The Reading loop relies on this
                // to poll without blocking.
                lpCommTimeouts.ReadTotalTimeoutConstant = 0;
                lpCommTimeouts.ReadTotalTimeoutMultiplier = 0;
                lpCommTimeouts.WriteTotalTimeoutMultiplier = 0;
                lpCommTimeouts.WriteTotalTimeoutConstant = WriteTimeout;

                SetCommTimeouts(hFile, ref lpCommTimeouts);

                // 设置共同的状态为当前状态结构;
                // 继续设置波特率、硬件控制设备串口，和灵魂。
                GetCommStateNative(ref lpDcb);
                lpDcb.DCBlength = Marshal.SizeOf(lpDcb);
                lpDcb.BaudRate = BaudRate;
                // flags is zeroed and rebuilt bit by bit, so driver defaults read just above are
                // dropped. Only bits 0 and 9 are set, plus bit 1 when parity is used: Parity 0
                // gives flags 513 (1 + 512), and Parity 2 gives 515.
                lpDcb.flags = 0u;
                lpDcb.ByteSize = ByteSize;
                lpDcb.StopBits = StopBits;
                lpDcb.Parity = Parity;
                SetDcbFlag(0, 1, ref lpDcb);
                SetDcbFlag(1, (Parity != 0) ? 1 : 0, ref lpDcb);
                SetDcbFlag(2, 0, ref lpDcb);
                SetDcbFlag(3, 0, ref lpDcb);
                SetDcbFlag(4, 0, ref lpDcb);
                SetDcbFlag(6, 0, ref lpDcb);
                SetDcbFlag(9, 1, ref lpDcb);
                SetDcbFlag(8, 0, ref lpDcb);
                SetDcbFlag(10, 0, ref lpDcb);
                SetDcbFlag(11, 0, ref lpDcb);
                SetDcbFlag(12, 0, ref lpDcb);
                SetDcbFlag(14, 0, ref lpDcb);
                lpDcb.wReserved = 0;
                lpDcb.XonLim = 0;
                lpDcb.XoffLim = 0;
                lpDcb.XonChar = 0;
                lpDcb.XoffChar = 0;
                lpDcb.ErrorChar = 0;
                lpDcb.EofChar = 0;
                lpDcb.EvtChar = 0;
                lpDcb.wReserved1 = 0;
                SetCommStateNative(ref lpDcb);
            }
            catch (IOException)
            {
                Close();
                throw;
            }

            // 通信串口缓冲区尽可能多地通信串口清理发送缓存、接收缓存.
            PurgeComm(hFile, PURGE_TXCLEAR | PURGE_RXCLEAR);
            // IsOpen must be true before Reading starts, because the loop exits at once while it
            // is false.
            IsOpen = true;
            Reading();
            return true;
        }


        /// <summary>
        /// Clears the driver's error state and throws IOException if the call fails. It runs before
        /// every read, write and state change.
        /// </summary>
        private void ClearCommError()
        {
            int lpErrors = 0;
            Comstat lpStat = default(Comstat);
            if (!ClearCommError(hFile, ref lpErrors, ref lpStat))
            {
                WinIoError();
            }
        }

        private void GetCommStateNative(ref Dcb lpDcb)
        {
            ClearCommError();
            if (!GetCommState(hFile, ref lpDcb))
            {
                WinIoError();
            }
        }

        private void SetCommStateNative(ref Dcb lpDcb)
        {
            ClearCommError();
            if (!SetCommState(hFile, ref lpDcb))
            {
                WinIoError();
            }
        }

        /// <summary>
        /// 关闭串口并释放资源
        /// </summary>
        public void Close()
        {
            // Cleared first so the reading loop stops on its next pass. hFile is marked invalid
            // once the handle is closed, so no later call uses the old handle.
            IsOpen = false;
            // A second Close returns here, since the first one stored -1 in hFile.
            if (hFile == INVALID_HANDLE_VALUE) return;
            try
            {
                CloseHandle(hFile);
                hFile = INVALID_HANDLE_VALUE;
            }
            catch (Exception exception)
            {
                Console.WriteLine("SerialPort Closed :" + exception.Message);

            }
        }

        /// <summary>
        /// 启动
        /// </summary>
        public void Reading()
        {
            // LongRunning gives the loop its own thread, and DataReceived runs on that thread. UI
            // handlers must marshal to the UI thread themselves.
            Task.Factory.StartNew(() =>
            {
                while (IsOpen)
                {
                    try
                    {
                        // Close may have run since the last pass, so this check stops the loop
                        // before the old handle is used.
                        if (hFile == INVALID_HANDLE_VALUE) break;
                        ClearCommError();

                        // 创建我们读取和写入 不同的覆盖结构数据在这样一种方式它可以在同一时间执行.
                        OVERLAPPED lpOverlapped = default(OVERLAPPED);
                        byte[] lpBuffer = new byte[ReadBufferSize];
                        int lpNumberOfBytesRead = 0;
                        // Returns at once because of the timeouts set in Open, so 0 bytes read is
                        // normal and skipped. Bytes read while no handler is attached are
                        // discarded.
                        if (!ReadFile(hFile, lpBuffer, ReadBufferSize, ref lpNumberOfBytesRead, ref lpOverlapped))
                        {
                            WinIoError();
                        }
                        else if (DataReceived != null && lpNumberOfBytesRead > 0)
                        {
                            Console.WriteLine("(" + DateTime.Now.ToString("HH:mm:ss:fff") + ")Recive<< " + BitConverter.ToString(lpBuffer.Take(lpNumberOfBytesRead).ToArray()));
                            // The handler gets a copy trimmed to the bytes read; for example, 3
                            // bytes read give a 3-byte array.
                            DataReceived(lpBuffer.Take(lpNumberOfBytesRead).ToArray());
                        }
                    }
                    catch (IOException) { break; }
                    catch (Exception exception)
                    {
                        // Other errors are logged and polling continues. An IOException, from
                        // ClearCommError or a failed ReadFile, ends the loop.
                        LogHelper.LogError(exception.Message, exception);
                    }
                    // Pauses between polls so the non-blocking reads do not spin a core.
                    System.Threading.Thread.Sleep(1);
                }
                // Reached after Close or an IOException, so IsOpen turns false even when the port
                // failed rather than being closed.
                IsOpen = false;

            }, System.Threading.Tasks.TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// 向串口发送数据
        /// </summary>
        ///<param name="writeBytes">将要发送数据</param>
        public int Write(byte[] writeBytes)
        {
            if (!IsOpen || hFile == INVALID_HANDLE_VALUE) return 0;
            int lpNumberOfBytesWritten = 0;
            // Runs on the caller's thread and blocks for up to WriteTimeout. All errors, a null
            // array included, are logged rather than thrown.
            try
            {

                ClearCommError();
                OVERLAPPED lpOverlapped = default(OVERLAPPED);
                if (!WriteFile(hFile, writeBytes, writeBytes.Length, ref lpNumberOfBytesWritten, ref lpOverlapped))
                {
                    WinIoError();
                }
                Console.WriteLine("(" + DateTime.Now.ToString("HH:mm:ss:fff") + ")Send >> " + BitConverter.ToString(writeBytes));
            }
            catch (Exception exception)
            {
                LogHelper.LogError(exception.Message, exception);
            }
            // The count WriteFile reported, which can be below writeBytes.Length after a timeout.
            return lpNumberOfBytesWritten;
        }


        public void ClearReceiveBuf()
        {
            if (hFile != INVALID_HANDLE_VALUE)
            {
                // Cancels pending reads and empties the driver's input queue. Bytes the Reading
                // task already took are not affected.
                PurgeComm(hFile, PURGE_RXABORT | PURGE_RXCLEAR);
            }
        }

        /// <summary>
        /// 删除发送缓冲区的数据
        /// </summary>
        public void ClearSendBuf()
        {
            if (hFile != INVALID_HANDLE_VALUE)
            {
                // Cancels pending writes and drops bytes not yet sent.
                PurgeComm(hFile, PURGE_TXABORT | PURGE_TXCLEAR);
            }
        }
    }
}
