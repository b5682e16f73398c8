using System;
using System.Collections.Generic;
using System.Data.SQLite;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using ZALNODOR.Properties;
using ZALNODOR.src.application;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.views.Settings.Data;
using ZALNODOR.src.views.Settings.Measurer;

namespace ZALNODOR.Tests
{
    /// <summary>
    /// 設定ダイアログを画面に出して操作する (要ディスプレイ: xvfb-run)
    /// </summary>
    public class SettingsDialogTests
    {
        [Fact]
        public void PickUpListHeaderDialogStaysOpenWithNoColumn()
        {
            var project = TestDb.OpenNewProject();
            var stayed = false;
            var (result, boxes) = Run(() => new PickUpListHeaderDialog(), async d =>
            {
                await Until(() => d.Controls.Find("bt_ok", true)[0].Enabled);
                foreach (var cb in d.Controls.Find("pl_headers", true)[0].Controls.OfType<CheckBox>()) cb.Checked = false;
                Click(d, "bt_ok");
                await Task.Delay(300);
                stayed = d.Visible;
                ((CheckBox)d.Controls.Find("cb_VehicleNumber", true)[0]).Checked = true;
                Click(d, "bt_ok");
            });
            Assert.True(stayed);
            Assert.Equal(DialogResult.OK, result);
            Assert.Equal(new[] { "エラー" }, boxes);
            var columns = new ApplicationSettingRepositoryImpl().GetAsync(project.Id).Result.EnableHeaderColumns;
            Assert.Equal(MeasureDataHeader.VehicleNumber, Assert.Single(columns.Where(c => c.Value)).Key);
        }

        [Fact]
        public void DataRetationSettingDeletesOldRecordsAndKeepsNewOnes()
        {
            var project = TestDb.OpenNewProject();
            using (var c = new AppDBConnection())
                foreach (var date in new[] { DateTime.Today.AddYears(-2), DateTime.Today.AddDays(-1) })
                    c.ExecuteAsync("insert into Measure (project_id, measurer_id, measure_date) values (@p, '00000001', @d)",
                        new SQLiteParameter("@p", project.Id), new SQLiteParameter("@d", date.ToString("yyyyMMdd HH:mm:ss"))).Wait();

            var (result, _) = Run(() => new DataRetationSetting(), d =>
            {
                ((RadioButton)d.Controls.Find("rb_one_year", true)[0]).Checked = true;
                Click(d, "bt_ok");
                return Task.CompletedTask;
            });
            Assert.Equal(DialogResult.Yes, result);
            Assert.Equal(3, Settings.Default.DeleteConditionEarlierThan);
            using (var c = new AppDBConnection())
                Assert.Equal(DateTime.Today.AddDays(-1).ToString("yyyyMMdd HH:mm:ss"), c.ExecuteScalar("select group_concat(measure_date) from Measure").Result);
            Settings.Default.Reset();
        }

        [Fact]
        public void AddMeasurerDialogRefusesInvalidIdAndSavesValidOne()
        {
            var project = TestDb.OpenNewProject();
            var (_, boxes) = Run(() => new AddMeasurerDialog(), d =>
            {
                d.Controls.Find("tb_id", true)[0].Text = "12a";
                d.Controls.Find("tb_name", true)[0].Text = "山田太郎";
                Click(d, "bt_save");
                d.Controls.Find("tb_id", true)[0].Text = "123";
                Click(d, "bt_save");
                return Task.CompletedTask;
            });
            Assert.Equal(new[] { "エラー", "登録完了" }, boxes);
            var saved = Assert.Single(new SqliteMeasurerRepository().GetAllAsync(project.Id).Result);
            Assert.Equal("00000123", saved.Id);
        }

        static void Click(Form dialog, string name) => ((Button)dialog.Controls.Find(name, true)[0]).PerformClick();

        static async Task Until(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); i++) await Task.Delay(50);
        }

        /// <summary>
        /// ダイアログを開いて script を流し、閉じるのを待つ。出たメッセージボックスは閉じてその見出しを集める
        /// </summary>
        static (DialogResult, List<string>) Run(Func<Form> create, Func<Form, Task> script)
        {
            var boxes = new List<string>();
            var result = DialogResult.None;
            UiThread.Run(() =>
            {
                var dialog = create();
                var timer = new System.Windows.Forms.Timer { Interval = 50 };
                timer.Tick += (s, e) =>
                {
                    foreach (var box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "MessageBoxForm").ToList())
                    {
                        boxes.Add(box.Text);
                        box.Close();
                    }
                };
                timer.Start();
                dialog.Shown += async (s, e) =>
                {
                    await script(dialog);
                    await Until(() => !dialog.Visible);
                    if (dialog.Visible) dialog.Close();
                };
                result = dialog.ShowDialog();
                timer.Dispose();
            });
            return (result, boxes);
        }
    }
}
