using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Xunit;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.domain;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.infrastructure.db;

namespace ZALNODOR.Tests
{
    /// <summary>
    /// stubs/mail/start-pop3s.sh で起動したPOP3Sサーバ(mail フォルダのメール)に接続する
    /// </summary>
    public class MailTests
    {
        static int Port => int.Parse(Environment.GetEnvironmentVariable("ZALNODOR_POP3S_PORT")
            ?? File.ReadAllText(Path.Combine(Environment.GetEnvironmentVariable("ZALNODOR_POP3S_DIR") ?? "/tmp/zalnodor-pop3s", "port")).Trim());

        /// <summary>stubs/mail/start-pop3s.sh が /etc/hosts に置く別名。正式名は別 (zalnodor-mail.test) で、証明書は正式名を含まない</summary>
        const string Alias = "pop3.zalnodor.test";

        [Fact]
        public async Task SettingIsSavedAndConnectionChecked()
        {
            var project = TestDb.OpenNewProject();
            // MailSettingDialog と同じく、1つのビューモデルで保存と接続確認をやり直す
            var vm = new MailSettingDialogViewModel(new SqliteMailSettingsRepository());
            await vm.Initialize();
            async Task<bool> Check(string server, string password)
            {
                vm.MailAddress = "checker@localhost";
                vm.MailServer = server;
                vm.Port = Port.ToString();
                vm.Account = "checker";
                vm.Password = password;
                var results = new List<bool>();
                using (vm.completeCheckMailServer.Subscribe(results.Add))
                using (vm.Error.Subscribe(e => results.Add(false)))
                    await vm.ConnectAsync(new CancellationTokenSource(), null);
                return Assert.Single(results);
            }
            Assert.False(await Check("localhost", "wrong"));
            Assert.True(await Check(Alias, "checkerpass"));

            var saved = await new SqliteMailSettingsRepository().getMailSettings(project.Id);
            Assert.Equal(new object[] { "checker@localhost", Port, Alias, "checker", "checkerpass" },
                new object[] { saved._mailAddress, saved._port, saved._mailServer, saved._account, saved._password });
            // やり直しは作り直しでなく更新
            using (var c = new AppDBConnection())
                Assert.IsType<string>(await c.ExecuteScalar("select update_time from MailSettings"));
        }

        [Fact]
        public async Task ReceiveSavesRecordMailsOnceAndMergesDeviceRecord()
        {
            var project = TestDb.OpenNewProject();
            await new SqliteMailSettingsRepository().createMailSetting(new MailSetting
            {
                _projectId = project.Id, _mailAddress = "checker@localhost", _port = Port, _mailServer = Alias, _account = "checker", _password = "checkerpass"
            });
            var device = MeasureData.FromString("250402180002I00000003D000U1C0012F0001X0");
            var pictures = Path.GetDirectoryName(Path.GetDirectoryName(device.PicturePath));
            if (Directory.Exists(pictures)) Directory.Delete(pictures, true);
            await new SqliteMeasureRepository().SaveAllAsync(project.Id, new List<MeasureData> { device }, false, null);
            var vm = TestDb.NewTopViewModel();

            // 件名が AlcoholChecker のメール4通(うち1通は本文が測定データでない)。件名のないメールは飛ばす
            Assert.Equal(4, await Receive(vm));

            var saved = (await new SqliteMeasureRepository().GetAllAsync(project.Id)).OrderBy(d => d.MeasurerId).ToList();
            Assert.Equal(new[] { "00000001", "00000002", "00000003" }, saved.Select(d => d.MeasurerId));
            Assert.Equal(new object[] { "device1@example.com", 0f, AlcoholUnit.mgL_off, "35.681236,139.767125" },
                new object[] { saved[0].SenderMailAddress, saved[0].AlcoholValue, saved[0].Unit, saved[0].Location?.SaveString });
            Assert.Equal(new object[] { "device2@example.com", 0.15f, AlcoholUnit.percent_off, "34.702485,135.495951" },
                new object[] { saved[1].SenderMailAddress, saved[1].AlcoholValue, saved[1].Unit, saved[1].Location?.SaveString });
            // 機器から保存済みの測定(2秒差)にメールの値がマージされる
            Assert.Equal(new object[] { device.MeasureDate, "device1@example.com", 0.05f, 13, "43.068661,141.350755" },
                new object[] { saved[2].MeasureDate, saved[2].SenderMailAddress, saved[2].AlcoholValue, saved[2].MeasureCount, saved[2].Location?.SaveString });
            Assert.All(saved, d => Assert.True(File.Exists(d.PicturePath), d.PicturePath));
            // 詳細表示の位置は緯度、経度の順
            var detail = new DetailViewModel();
            string location = null;
            detail.Location.Subscribe(v => location = v);
            await detail.SetModel(saved[0]);
            Assert.Equal("35.681236, 139.767125", location);

            Assert.Equal(0, await Receive(vm));
            Assert.Equal(3, await new SqliteMeasureRepository().GetCount(project.Id));
        }

        /// <summary>TopView.ReceiveMail と同じ手順で受信して保存し、受信したメール数を返す</summary>
        static async Task<int> Receive(TopViewModel vm)
        {
            var cancel = new CancellationTokenSource();
            var mailer = await vm.FetchMailer();
            await mailer.ConnectAsync(cancel, null);
            var messages = await mailer.ReceiveMailAndFilterByAlcoholChecker(i => { }, cancel);
            mailer.Disconnect();
            mailer.Dispose();
            if (messages.Count == 0) return 0;
            await new SqliteReadMailsRepository().SaveReadMail(ApplicationPersistant.Instance.CurrentProject.Id, mailer._mailServer, messages.Select(m => m.Uid).ToArray(), i => { });
            var data = await vm.GetFromMail(messages.Select(m => m.message).ToList(), null);
            var newData = data.Where(d => vm.IsContainsMeasure(d) == false).ToList();
            var existData = data.Where(d => vm.IsContainsMeasure(d) == true).ToList();
            await vm.SaveAllMeasure(newData, true, i => { });
            await vm.SaveAllMeasure(existData, false, i => { });
            return messages.Count;
        }
    }
}
