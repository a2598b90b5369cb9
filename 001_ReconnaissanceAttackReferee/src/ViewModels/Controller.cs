/*
 * Keeps a serial link to a control board: a background loop opens each port in turn, asks for the
 * board's version and holds the port while heartbeats keep arriving, then closes it and moves on.
 * Incoming bytes are built into frames by SerialPort_DataReceived and routed by
 * SwitchRecivePacket, which updates the link flags, answers heartbeats and target reports and
 * raises the owner's callbacks. Every outgoing command goes through SendPacket and SendData.
 * IsConnected, IsLinked, _TimeStampHB and _IsSent are written on the receive path and read by the
 * scan loop and by callers.
 */
using GtrCommonUtil;
using GtrCommonUtil.LogUtil;
using GtrCommonUtil.Utils;
using ReconnaissanceAttackReferee.Models;
using ReconnaissanceAttackReferee.Utils;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace ReconnaissanceAttackReferee.ViewModels
{
    public class Controller
    {
        /// <summary>
        /// True once a start byte has been seen, so the following bytes are added to ReciveCache as
        /// one frame.
        /// </summary>
        private bool _startCache = false;
        /// <summary>
        /// Expected total frame length, the third byte plus four; zero until that byte arrives.
        /// </summary>
        private int _cacheLength = 0;
        private List<byte> ReciveCache = new List<byte>();

        /// <summary>
        /// 最后收到装置信息的时间戳，判断心跳是否正常
        /// </summary>
        private DateTime _TimeStampHB = DateTime.Now;

        /// <summary>
        /// Raised with true about every 50 ms while a port is held after a heartbeat, and with
        /// false each time a port is closed, so handlers get repeated calls.
        /// </summary>
        public event Action<bool> ConnectionChanged;
        /// <summary>
        /// 控制板有效连接
        /// </summary>
        public bool IsConnected { get; set; } = false;
        /// <summary>
        /// 发射板有效连接
        /// </summary>
        public bool IsLinked { get; private set; } = false;
        /// <summary>
        /// 发射板版本号
        /// </summary>
        public string VersionNo { get; private set; } = string.Empty;

        /// <summary>
        /// 当前串口号
        /// </summary>
        public string PortName
        {
            get
            {
                // Empty when there is no port object or it is closed, so a non-empty value means a
                // port is open now.
                if (this._SerialPort != null)
                {
                    return this._SerialPort.IsOpen ? this._SerialPort.PortName : string.Empty;
                }
                return string.Empty;
            }
        }

        private SerialPortWin32 _SerialPort;
        /// <summary>
        /// RandomCallBack and FindTargetCallBack are fixed by the constructor; ModeCallBack and
        /// VersionCallBack are public and can also be set through the two setters.
        /// </summary>
        private Action RandomCallBack;
        public Action<string> ModeCallBack;
        public Action<string> VersionCallBack;
        private Action<string> FindTargetCallBack;

        public Controller(Action randomCallBack, Action<string> findTargetCallBack)
        {
            this.RandomCallBack = randomCallBack;
            this.FindTargetCallBack = findTargetCallBack;
        }

        public void SetModeCallBack(Action<string> modeCallBack)
        {
            this.ModeCallBack = modeCallBack;
        }

        public void SetVersionCallBack(Action<string> versionCallBack)
        {
            this.VersionCallBack = versionCallBack;
        }

        /// <summary>
        /// 允许链接  
        /// 用于关闭端口时线程判断是否需要继续执行
        /// </summary>
        private bool _accept = true;
        /// <summary>
        /// 是否抽取完成(一次任务)后不再进行抽取
        /// </summary>
        private bool _IsSent = false;

        /// <summary>
        /// Setting false ends the hold loop and makes the scan skip every port; the outer loop
        /// keeps turning every 100 ms and resumes opening ports once it is set true again.
        /// </summary>
        public void SetAcceptState(bool state)
        {
            this._accept = state;
        }

        /// <summary>
        /// 重置抽取状态 
        /// 确保装置重新发出0x06之后 可以继续抽取
        /// </summary>
        public void ResetSendRandState()
        {
            _IsSent = false;
        }

        /// <summary>
        /// 监听端口数据
        /// </summary>
        public void AcceptPort()
        {
            // Each call starts its own endless long-running task over this instance's port and
            // state.
            Task.Factory.StartNew(() =>
            {
                while (true)
                {
                    Thread.Sleep(100);
                    foreach (var item in DevicesFindHelper.GetPortNamesExceptBth())
                    {
                        if (!this._accept)
                        {
                            break;
                        }

                        try
                        {
                            // Ports are tried at 115200 baud; one that fails to open is skipped,
                            // and the finally block still calls ClosePort for it.
                            if (!OpenPort(item, 115200))
                            {
                                continue;
                            }

                            // Up to three version requests 100 ms apart; IsLinked turns true only
                            // when a matching reply reaches SwitchRecivePacket, and the hold loop
                            // below runs either way.
                            int i = 3;
                            while (!IsLinked && i > 0)
                            {
                                //是否有效连接
                                this.SendVersionRequest();
                                i--;
                                Thread.Sleep(100);
                            }

                            // OpenPort reset the heartbeat time, so a port that sends no MYISRC
                            // heartbeat is dropped about 3 s after it was opened.
                            while (this._accept && this._SerialPort != null && _SerialPort.IsOpen)
                            {
                                Thread.Sleep(50);
                                if ((DateTime.Now - this._TimeStampHB).TotalSeconds > 3)
                                {
                                    //超过3s未收到控制器心跳
                                    break;
                                }
                                if (IsConnected)
                                {
                                    this.ConnectionChanged?.Invoke(true);
                                }
                            }

                        }
                        catch (Exception ex)
                        {
                            LogHelper.LogError("AcceptPort err:" + ex.Message);
                        }
                        finally
                        {
                            // Runs for every port tried, so ConnectionChanged(false) and the 未连接
                            // version callback fire once per port in each scan.
                            this.ClosePort();
                        }
                    }
                }
            }, TaskCreationOptions.LongRunning);
        }

        /// <summary>
        /// Packs a frame with a fixed data size of six; the fixed commands below pass six
        /// one-character strings, while SendRandom passes the caller's array as given. The log
        /// shows the six bytes after the first three of the packed frame.
        /// </summary>
        private byte[] SendPacket(byte header, byte id, string[] data)
        {
            var sendpacket = new ControllerProtocol();
            sendpacket.Header = header;
            sendpacket.ID = id;
            sendpacket.Data = data;
            sendpacket.DataSize = 6;
            var senddata = sendpacket.Packet();
            LogHelper.LogInfo(string.Format("Send {0} >> {1}", sendpacket.ID, BitConverter.ToString(senddata.Skip(3).Take(sendpacket.DataSize).ToArray())));
            return senddata;
        }

        /// <summary>
        /// 发送随机抽取
        /// </summary>
        /// <param name="idlist"></param>
        public bool SendRandom(string[] idlist)
        {
            // Returns true only after the board has answered DATAOK since the last
            // ResetSendRandState; until then each call sends again, waits 100 ms and returns
            // false, so a caller can repeat it until it gets true.
            if (_IsSent)
            {
                return true;
            }

            var sendData = this.SendPacket(0x54, 0x05, idlist);
            this.SendData(sendData);
            Thread.Sleep(100);
            return false;
        }

        /// <summary>
        /// 发送探测请求
        /// </summary>
        public void SendVersionRequest()
        {
            // Replies come back in frames starting with 0x88, the only other start byte, and are
            // handled in the else branch of SwitchRecivePacket.
            string[] requestData = new string[6] { "R", "C", "V", "E", "R", "S" };
            var sendData = this.SendPacket(0x88, 0x09, requestData);
            this.SendData(sendData);
        }

        public void SendModeRequest()
        {
            string[] requestData = new string[6] { "G", "E", "T", "M", "O", "D" };
            // The board's 0x08 reply is passed as one joined string to ModeCallBack.
            var sendData = this.SendPacket(0x54, 0x08, requestData);
            this.SendData(sendData);
        }

        public void SendTargetACK(string[] targetACK)
        {
            // Used to acknowledge each 0x07 target report with DATAOK.
            var sendData = this.SendPacket(0x54, 0x07, targetACK);
            this.SendData(sendData);
        }

        private void SendData(byte[] data)
        {
            try
            {
                // With no open port the data is dropped, and write exceptions are caught and
                // ignored, so a send gives no sign of failure.
                if (this._SerialPort == null || !this._SerialPort.IsOpen)
                {
                    return;
                }
                this._SerialPort.Write(data);
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 打开串口
        /// </summary>
        /// <param name="comName"></param>
        /// <param name="baudRate"></param>
        private bool OpenPort(string comName, int baudRate)
        {
            // Resetting the heartbeat time gives each new port a full 3 s window, and clearing the
            // cache drops any half frame left from the previous port.
            this._TimeStampHB = DateTime.Now;
            this.ResetCache();
            this._SerialPort = new SerialPortWin32();
            this._SerialPort.PortName = comName;
            this._SerialPort.BaudRate = baudRate;
            // A new SerialPortWin32 is made for every attempt; ClosePort unhooks this handler so
            // an old port cannot feed the parser.
            this._SerialPort.DataReceived += SerialPort_DataReceived;
            return this._SerialPort.Open();
        }

        private void _SerialPort_ErrorReceived(object sender, SerialErrorReceivedEventArgs e)
        {

        }

        private void SerialPort_DataReceived(byte[] data)
        {
            try
            {
                // Locking on the list's SyncRoot keeps buffer updates from different calls from
                // interleaving.
                lock (((System.Collections.ICollection)ReciveCache).SyncRoot)
                {
                    for (int i = 0; i < data.Length; i++)
                    {
                        if (_startCache)
                        {
                            ReciveCache.Add(data[i]);
                            // The third byte is the length field: total = value + 4, so 0x06 gives
                            // a 10-byte frame that seven more bytes complete. A 0x54 frame
                            // declaring more than 10 bytes is dropped at once; 0x88 frames have no
                            // such cap.
                            if (ReciveCache.Count == 3)
                            {
                                _cacheLength = data[i] + 4;
                                if (_cacheLength <= 3 || (ReciveCache[0] == 0x54 && _cacheLength > 10))
                                {
                                    ResetCache();
                                }
                            }
                            else if (ReciveCache.Count == _cacheLength)
                            {
                                // At the declared length the frame is decoded and dispatched only
                                // if UnPacket accepts it; the buffer is cleared in both cases.
                                var recivepacket = new ControllerProtocol();
                                if (recivepacket.UnPacket(ReciveCache.ToArray()))
                                {
                                    SwitchRecivePacket(recivepacket);
                                }
                                ResetCache();
                            }
                        }
                        else
                        {
                            // Outside a frame, bytes are skipped until one equals 0x54 or 0x88,
                            // which starts the next frame.
                            if (data[i] == 0x54 || data[i] == 0x88)
                            {
                                _startCache = true;
                                ReciveCache.Add(data[i]);
                            }
                        }
                    }
                }

            }
            catch (Exception)
            {
                // A frame whose handling failed is dropped, so the scan starts afresh.
                ResetCache();
            }

        }

        private void ResetCache()
        {
            ReciveCache.Clear();
            _startCache = false;
            _cacheLength = 0;
        }

        private void SwitchRecivePacket(ControllerProtocol recivepacket)
        {
            LogHelper.LogInfo(string.Format("Recive {0} << {1}", recivepacket.ID, BitConverter.ToString(System.Text.Encoding.ASCII.GetBytes(string.Concat(recivepacket.Data)))));
            // Frames with header 0x54 carry board messages chosen by ID; any other accepted frame
            // is taken as a version reply.
            if (recivepacket.Header == 0x54)
            {
                switch (recivepacket.ID)
                {
                    #region 控制板心跳、回复MY
                    case 0x01:
                        // Only the exact text MYISRC counts as a heartbeat; it refreshes the
                        // timeout, sets IsConnected and is answered with MYISPC.
                        if (string.Concat(recivepacket.Data) == "MYISRC")
                        {
                            this._TimeStampHB = DateTime.Now;
                            this.IsConnected = true;
                            String[] Reply = new string[6] { "M", "Y", "I", "S", "P", "C" };
                            this.SendData(this.SendPacket(0x54, 0x01, Reply));
                        }
                        break;
                    #endregion
                    #region 抽取结果返回
                    case 0x05:
                        // DATAOK confirms the random draw and sets _IsSent, so SendRandom stops
                        // resending until ResetSendRandState.
                        if (string.Concat(recivepacket.Data) == "DATAOK")
                        {
                            this._IsSent = true;
                            this.RandomCallBack?.Invoke();
                        }
                        break;
                    #endregion
                    #region 目标探测
                    case 0x06:
                        // ID 0x06 is logged but gets no action here.
                        break;
                    case 0x07:
                        // Only the first data element goes to the callback, and every report is
                        // then acknowledged.
                        this.FindTargetCallBack?.Invoke(recivepacket.Data[0]);
                        String[] Ack = new string[6] { "D", "A", "T", "A", "O", "K" };
                        this.SendTargetACK(Ack);
                        break;
                    #endregion
                    #region 模式取值
                    case 0x08:
                        this.ModeCallBack?.Invoke(string.Concat(recivepacket.Data));
                        break;
                    #endregion
                    default:
                        break;
                }

            }
            else
            {
                // Each version reply overwrites VersionNo; IsLinked turns true only if the text
                // holds rc# plus qf or tq1, ignoring case, and a later non-matching reply does not
                // clear it.
                this.VersionNo = string.Concat(recivepacket.Data);
                if (this.VersionNo.ToLower().Contains("rc#"))
                {
                    if (this.VersionNo.ToLower().Contains("qf")
                        || this.VersionNo.ToLower().Contains("tq1")
                        )
                    {
                        this.IsLinked = true;
                    }
                }
                this.VersionCallBack?.Invoke(this.VersionNo);
            }
        }

        /// <summary>
        /// 关闭串口
        /// 清理资源
        /// </summary>
        private void ClosePort()
        {
            try
            {
                if (this._SerialPort != null)
                {
                    // Unhooking before Close keeps bytes that arrive during shutdown out of the
                    // parser.
                    this._SerialPort.DataReceived -= SerialPort_DataReceived;
                    if (this._SerialPort.IsOpen)
                    {
                        this._SerialPort.Close();
                    }
                }
                // The state is reset and both notifications are raised even when no port object
                // exists; any exception here is swallowed.
                this.VersionNo = string.Empty;
                this.IsLinked = false;
                this.IsConnected = false;
                this.ConnectionChanged?.Invoke(false);
                this.VersionCallBack?.Invoke("未连接");
            }
            catch (Exception) { }
        }

        /// <summary>
        /// 关闭窗体
        /// 停止所有任务
        /// </summary>
        public void Close()
        {
            // Closes only the current port; the scan loop keeps running and can open a port again
            // unless SetAcceptState(false) is called first.
            this.ClosePort();
        }
    }
}
