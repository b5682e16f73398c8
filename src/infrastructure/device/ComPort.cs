/*
 * Wraps one serial port. Connect opens it at 115200 baud with 8 data bits, no parity, one stop
 * bit, no handshake and ASCII encoding, and it must come before SendData; DisConnect and Dispose
 * close the port and can be called repeatedly. ReceiveUntil polls the port on a thread-pool task
 * and appends every chunk to a buffer shared across calls, returning the accumulated text once it
 * contains the end marker. That buffer is emptied only by ClearBuffer; if it is not cleared before
 * an exchange, text from an earlier reply can satisfy the next search.
 */
namespace ZALNODOR.src.infrastructure.device
{
    using ZALNODOR.src.exception;
    using ZALNODOR.src.infrastructure.log;
    using System;
    using System.IO.Ports;
    using System.Text;
    using System.Threading.Tasks;

    public class ComPort : IDisposable
    {
        public string Name { get; }
        public string DeviceName { get; }

        /// <summary>
        /// Null until Connect and again after DisConnect; while it is null, ReceiveUntil stops and
        /// SendData throws.
        /// </summary>
        private SerialPort _port;
        private StringBuilder _builder = new StringBuilder();
        /// <summary>
        /// Set by SendDCancel and never reset here, so after the first chunk longer than two
        /// characters ReceiveUntil no longer calls SendDCancel.
        /// </summary>
        private bool _cancelFlg;

        public ComPort(string name, string deviceName)
        {
            Name = name;
            DeviceName = deviceName;
            _port = null;
        }

        public override string ToString()
        {
            return "Port=>" + Name + " DeviceName=>" + DeviceName;
        }

        public ComPort Connect()
        {
            _port = new SerialPort();

            _port.BaudRate = 115200;
            _port.Parity = Parity.None;
            _port.DataBits = 8;
            _port.StopBits = StopBits.One;
            _port.Handshake = Handshake.None;
            _port.PortName = Name;
            // Affects only line-oriented calls such as WriteLine and ReadLine; SendData uses
            // Write, which sends the string unchanged.
            _port.NewLine = "\r";
            _port.Encoding = Encoding.ASCII;
            _port.Open();
            return this;
        }

        public Task<string> ReceiveUntil(string endSig, System.Threading.CancellationTokenSource cancellation)
        {
            // Because the token is passed to Task.Run, a token cancelled before the task starts
            // yields a cancelled task rather than null.
            return Task.Run(async () =>
            {
                // The loop ends with null when cancellation is requested, when the port is null or
                // when a read throws; there is no pause between reads.
                while (!cancellation.IsCancellationRequested)
                {
                    try
                    {
                        if (_port == null)
                        {
                            NornerenLog.Info("Port is null.");
                            break;
                        }

                        var str = _port.ReadExisting();
                        NornerenLog.Info("Receive from port -> " + str);
                        _builder.Append(str);
                        // The whole reply is searched, since the marker can arrive split across reads.
                        if (_builder.ToString().Contains(endSig)) return _builder.ToString();
                        // A chunk longer than two characters triggers SendDCancel with no delay,
                        // which only sets _cancelFlg.
                        if (!_cancelFlg && str.Length > 2)
                        {
                            NornerenLog.Info("キャンセル処理にはいるよ.");
                            await SendDCancel(cancellation, 0);
                        }
                    }
                    catch (Exception e)
                    {
                        NornerenLog.Error(e.Message);
                        break;
                    }
                }
                return null;
            }, cancellation.Token);
        }

        public async Task<bool> SendDCancel(System.Threading.CancellationTokenSource cancellation, int timeAfter)
        {
            // The delay observes the token, so a cancelled source throws TaskCanceledException
            // here and leaves the flag unset.
            await Task.Delay(TimeSpan.FromMilliseconds(timeAfter), cancellation.Token);
            _cancelFlg = true;
            NornerenLog.Info("Canceled!");
            return true;
        }

        public void ClearBuffer()
        {
            _builder.Clear();
        }

        public void DisConnect()
        {
            _port?.Close();
            _port?.Dispose();
            _port = null;
        }

        /// <summary>
        /// Writes the string as-is through the ASCII encoding, without appending NewLine.
        /// </summary>
        public void SendData(string data)
        {
            if (_port == null)
            {
                throw new SerialPortNotOpenException("ポートへの接続がされていません。");
            }

            NornerenLog.Info("Data Send: " + data);
            _port.Write(data);
        }

        public void Dispose()
        {
            NornerenLog.Info("Dispose " + Name);
            DisConnect();
        }
    }
}
