/*
 * Talks to an alcohol checker over a ComPort by sending short signal strings and measurer ids, and
 * hands reads to the port's ReceiveUntil. The device owns the port, and Dispose disposes it.
 * SendMeasurerIdAllAsync streams ids one at a time, while SendDAsync repeats the receive-mode
 * signal every two seconds.
 */
using ZALNODOR.src.infrastructure.device;
using ZALNODOR.src.infrastructure.log;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Reactive.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;


namespace ZALNODOR.src.domain.entity
{
    public class AlcoholCheckerDevice : IDisposable
    {
        /// <summary>
        /// These strings are sent unchanged by the mode methods below; the id sender writes its own
        /// "I" prefix and does not read SIG_TO_SEND_ID_MODE.
        /// </summary>
        public static string SIG_READY_USB_MODE = "D0";
        public static string SIG_TO_RECEIVE_MEASURE_MODE = "D";
        public static string SIG_TO_SEND_ID_MODE = "I";
        public static string SIG_END_RECEIVE_MODE = "DZ";
        public static string SIG_END_SEND_ID_MODE = "IZ";

        private ComPort _port;
        private bool _cancelFlg;

        public AlcoholCheckerDevice(ComPort port)
        {
            _port = port;
        }

        public Task<string> ReceiveUntil(string endSig, CancellationTokenSource cancellation)
        {
            return _port.ReceiveUntil(endSig, cancellation);
        }

        /// <summary>
        /// Waits 500 ms, then sends one message per measurer, made of "I" and its Id ("I12" for Id
        /// 12), reports the count sent so far (1, 2, 3, ...) to onUpdate and pauses 21 ms. A
        /// cancelled token ends the loop at the next check, or makes a pending Task.Delay throw
        /// TaskCanceledException.
        /// </summary>
        public async Task SendMeasurerIdAllAsync(Measurer[] measures, Action<int> onUpdate, CancellationTokenSource cancellation)
        {
            StringBuilder builder = new StringBuilder();

            int i = 0;
            await Task.Delay(TimeSpan.FromMilliseconds(500), cancellation.Token);

            foreach (var measure in measures)
            {
                if (cancellation.IsCancellationRequested)
                {
                    break;
                }

                builder.Append("I");
                builder.Append(measure.Id);

                _port.SendData(builder.ToString());

                // Cleared so that each message carries only one id.
                builder.Clear();

                onUpdate?.Invoke(++i);

                await Task.Delay(TimeSpan.FromMilliseconds(21), cancellation.Token);
            }
        }


        /// <summary>
        /// Each pass waits 2000 ms and then sends the receive-mode signal; cancelling the token
        /// makes the pending delay throw, which leaves the loop.
        /// </summary>
        public async Task SendDAsync(CancellationTokenSource cancellation)
        {

            int wait = 2000;
            var builder = new StringBuilder();
            
            NornerenLog.Info("D送信ここに入れ！！！");
            NornerenLog.Info($"SendDAsync:cancelFlg -> {_cancelFlg}");
            
            while (!_cancelFlg)
            {
                // 約２秒送信を繰り返す.

                await Task.Delay(TimeSpan.FromMilliseconds(wait), cancellation.Token);
                NornerenLog.Info("D送信");
                ToReceiveMeasureDataMode();
            }
        }


        public void ClearBuffer()
        {
            _port.ClearBuffer();
        }

        public void ToSendMeasureIDMode()
        {
            _port.SendData(SIG_TO_SEND_ID_MODE);
        }
        public void ToReceiveMeasureDataMode()
        {
            _port.SendData(SIG_TO_RECEIVE_MEASURE_MODE);
        }

        public void EndSendMeasurerIdMode()
        {
            _port.SendData(SIG_END_SEND_ID_MODE);
        }

        public void Dispose()
        {
            _port?.Dispose();
        }

        public class ReceiveResult
        {
            public List<MeasureData> datas { get; private set; }
            public int errCount { get; private set; }

            internal ReceiveResult(List<MeasureData> datas, int errCount)
            {
                this.datas = datas;
                this.errCount = errCount;
            }
        }
    }
}
