/*
 * Drives a dialog that lists available serial ports, connects to the one the user picks and
 * exposes it as an alcohol-checker device. Search refills two parallel lists so that an index into
 * comPorts addresses the same entry in _ports, and Connect takes that index. A successful
 * connection sets ConnectedDevice and emits OK on Result. A failure is logged and reported through
 * ShowError while the dialog stays open, and Cancel emits Cancel.
 */
namespace ZALNODOR.src.application.viewmodel
{
    using ZALNODOR.src.domain;
    using ZALNODOR.src.domain.entity;
    using ZALNODOR.src.infrastructure.device;
    using ZALNODOR.src.infrastructure.log;
    using Reactive.Bindings;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Reactive.Subjects;
    using System.Windows.Forms;

    public class SelectComPortDialogViewModel: IDisposable
    {
        /// <summary>
        /// Holds display names only, kept in the same order as _ports.
        /// </summary>
        public readonly ReactiveCollection<string> comPorts =
            new ReactiveCollection<string>();

        public readonly ReactiveCommand Search =
            new ReactiveCommand();

        public readonly ReactiveCommand<int> Connect =
            new ReactiveCommand<int>();

        public readonly ReactiveCommand Cancel =
            new ReactiveCommand();

        public readonly Subject<DialogResult> Result =
            new Subject<DialogResult>();

        // 接続されてるデバイス
        public AlcoholCheckerDevice ConnectedDevice { get; private set; }

        public readonly ReactiveCommand<string> ShowError =
            new ReactiveCommand<string>();

        /// <summary>
        /// Port objects behind comPorts; index i here is the entry shown at comPorts[i].
        /// </summary>
        private List<ComPort> _ports = new List<ComPort>();

        public SelectComPortDialogViewModel()
        {
            Search.Subscribe(ExecuteSearch);

            Connect.Subscribe(ExecuteConnect);

            Cancel.Subscribe(ExecuteCancel);
        }

        private void ExecuteSearch()
        {
            // Both lists are cleared first, so a repeated search never leaves stale entries or
            // shifts indices between the two lists.
            _ports.Clear();
            comPorts.Clear();

            _ports.AddRange(SerialPortFinder.GetAvailables().ToList());

            _ports.ForEach(p => comPorts.Add(p.DeviceName));
        }

        private void ExecuteConnect(int index)
        {
            // A negative index or one beyond the current list throws here, outside the try block,
            // so it never becomes a ShowError message.
            if (_ports.Count <= index || index < 0)
            {
                throw new Exception("無効な引数です。");
            }

            try
            {
                _ports[index].Connect();
                // The device is built only after Connect returns, so ConnectedDevice keeps its
                // previous value when opening the port throws.
                ConnectedDevice = new AlcoholCheckerDevice(_ports[index]);
                Result.OnNext(DialogResult.OK);
            }
            catch(UnauthorizedAccessException e)
            {
                NornerenLog.Error(e.Message);
                ShowError.Execute("ポートへのアクセスが許可されていません。");
            }
            catch(System.IO.IOException e)
            {
                NornerenLog.Error(e.Message);
                ShowError.Execute("ポートが無効状態です。");
            }
            catch (InvalidOperationException e)
            {
                NornerenLog.Error(e.Message);
                ShowError.Execute("ポートがすでに開かれています。");
            }
            catch (Exception e)
            {
                NornerenLog.Error(e.Message);
                ShowError.Execute("ポートにアクセスできませんでした。");
            }
        }

        private void ExecuteCancel()
        {
            Result.OnNext(DialogResult.Cancel);
        }

        public void Dispose()
        {
            comPorts.Dispose();
            Search.Dispose();
            Connect.Dispose();
            Cancel.Dispose();
            Result.Dispose();
        }
    }
}
