using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.infrastructure.device;

namespace ZALNODOR.Tests
{
    /// <summary>
    /// 機器の代役 (stubs/checker.sh) を疑似端末 /dev/ttyUSB71 で起動する。
    /// テストプロセスには LD_PRELOAD=stubs/bin/ptyioctl.so が要る (README のテストコマンド)
    /// </summary>
    public class CheckerFixture : IDisposable
    {
        public const string Port = "/dev/ttyUSB71";
        public readonly string IdFile = Path.GetTempFileName();
        private readonly Process _checker;

        public CheckerFixture()
        {
            var dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!File.Exists(Path.Combine(dir, "stubs", "checker.sh"))) dir = Path.GetDirectoryName(dir);
            var records = Path.GetTempFileName();
            File.WriteAllLines(records, new[] {
                "261201083000I00000001D000U0C0012F0003X0",
                "261201BROKEN",
                "261201173000I00000002D015U0C0013F0004X1" });
            _checker = Process.Start("sh", $"{dir}/stubs/checker.sh {Port} {records} {IdFile}");
            for (var i = 0; i < 50 && !File.Exists(Port); i++) Thread.Sleep(100);
        }

        public void Dispose()
        {
            Process.Start("kill", _checker.Id.ToString()).WaitForExit();
        }
    }

    public class DeviceTests : IClassFixture<CheckerFixture>
    {
        private readonly CheckerFixture _checker;

        public DeviceTests(CheckerFixture checker)
        {
            _checker = checker;
        }

        /// <summary>ポート選択ダイアログのビューモデルで代役のポートにつなぎ、その機器を vm に持たせる</summary>
        static void Connect(TopViewModel vm)
        {
            var dialog = new SelectComPortDialogViewModel();
            dialog.Search.Execute();
            dialog.Connect.Execute(dialog.comPorts.ToList().FindIndex(n => n.EndsWith($"({CheckerFixture.Port})")));
            Assert.NotNull(dialog.ConnectedDevice);
            typeof(TopViewModel).GetField("_device", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(vm, dialog.ConnectedDevice);
        }

        [Fact]
        public void PortSearchListsChecker()
        {
            Assert.Contains(SerialPortFinder.GetAvailables(), p => p.Name == CheckerFixture.Port && p.DeviceName.EndsWith($"({CheckerFixture.Port})"));
        }

        [Fact]
        public async Task LoadSavesRecordsOnce()
        {
            TestDb.OpenNewProject();
            var vm = TestDb.NewTopViewModel();

            // TopView.LoadFromDevice の流れ
            async Task<(int saved, int errors)> Load()
            {
                Connect(vm);
                var cancel = new CancellationTokenSource();
                vm.ClearBuffer();
                vm.ToReceiveMode();
                _ = Task.Run(() => vm.SendD(cancel));
                var received = await vm.ReceiveUntil(AlcoholCheckerDevice.SIG_END_RECEIVE_MODE, cancel);
                vm.DisconnectDevice();
                Assert.StartsWith("D0", received);
                var result = vm.WaitForReceiveFromDevice(received.Substring(2).Split('\r'), _ => { });
                var targets = vm.RemoveDuplicatedAndBeforeDeleteConditionDate(result);
                await vm.SaveAllMeasure(targets, true, _ => { });
                await vm.RefreshMeasure(_ => { });
                cancel.Cancel();
                return (targets.Count, result.errCount);
            }

            Assert.Equal((2, 1), await Load());
            Assert.Equal((0, 1), await Load());
            Assert.Equal(new[] { "00000002", "00000001" }, vm.filteredDatas.Select(d => d.MeasurerId));
        }

        /// <summary>
        /// 終わりの印 DZ が2回の読み取りに分かれて届いても受信を終える
        /// </summary>
        [Fact]
        public async Task ReceiveEndsWhenMarkerArrivesSplit()
        {
            const string port = "/dev/ttyUSB72";
            var device = Path.GetTempFileName();
            File.WriteAllText(device, "import os, time\nos.read(0, 1)\nos.write(1, b'D0\\r261201083000I00000001D000U0C0012F0003X0\\rD')\n"
                + "time.sleep(0.5)\nos.write(1, b'Z\\r')\ntime.sleep(10)\n");
            File.Delete(port);
            var socat = Process.Start("socat", $"pty,raw,echo=0,link={port} EXEC:\"python3 {device}\"");
            for (var i = 0; i < 50 && !File.Exists(port); i++) Thread.Sleep(100);
            try
            {
                var com = new ComPort(port, "").Connect();
                var cancel = new CancellationTokenSource(TimeSpan.FromSeconds(5));
                var received = com.ReceiveUntil(AlcoholCheckerDevice.SIG_END_RECEIVE_MODE, cancel);
                com.SendData(AlcoholCheckerDevice.SIG_TO_RECEIVE_MEASURE_MODE);
                Assert.EndsWith("DZ\r", await received);
                com.DisConnect();
            }
            finally
            {
                Process.Start("kill", socat.Id.ToString()).WaitForExit();
            }
        }

        [Fact]
        public async Task IdTransferReachesChecker()
        {
            var project = TestDb.OpenNewProject();
            var repository = new SqliteMeasurerRepository();
            foreach (var id in new[] { "00000011", "00000012", "00000013" }) await repository.CreateAsync(id, project.Id, "測定者" + id);
            var vm = TestDb.NewTopViewModel();
            await vm.RefreshMeasurer(_ => { });
            File.Delete(_checker.IdFile);
            Connect(vm);

            Assert.Equal(2, vm.ReadySendMeasurer(new[] { 0, 2 }));
            await vm.SendMeasurerIdAsync(_ => { }, new CancellationTokenSource());
            vm.DisconnectDevice();

            var expected = new[] { vm.measurers[0].Id, vm.measurers[2].Id };
            for (var i = 0; i < 50 && !(File.Exists(_checker.IdFile) && File.ReadAllLines(_checker.IdFile).Length >= 2); i++) await Task.Delay(100);
            Assert.Equal(expected, File.ReadAllLines(_checker.IdFile));
        }
    }
}
