/*
 * Exercises the top screen view model against a real SQLite file: searching, sorting, cell edits,
 * reading measurements from mail, CSV export, measurer import, edit, delete and export, retention
 * deletion, and parsing device lines. Most tests start from WithRecords, which opens a new project
 * in a reset database, saves the given records, builds a view model and refreshes it. Assertions
 * read vm.filteredDatas, so every change to a condition must be followed by Refresh. Refresh also
 * checks that the progress callback counted every record.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using MimeKit;
using Xunit;
using ZALNODOR.Properties;
using ZALNODOR.src.application;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.domain;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.infrastructure.db;

namespace ZALNODOR.Tests
{
    public class TopViewModelTests
    {
        /// <summary>
        /// Read once, when the class is first used, so every date in a run shares the same
        /// midnight.
        /// </summary>
        static readonly DateTime Today = DateTime.Today;

        /// <summary>
        /// Defaults give zero alcohol and fixed names, so each test passes only the fields it
        /// varies.
        /// </summary>
        static MeasureData Data(string id, DateTime date, float value = 0, string name = "山田", string car = "品川1", string op = "佐藤", string mail = "a@example.com")
            => new MeasureData(id, date) { AlcoholValue = value, MeasurerName = name, VehicleNumber = car, OperatorName = op, SenderMailAddress = mail };

        /// <summary>プロジェクトを開いて測定データを保存し、一覧を読み込んだビューモデルを返す</summary>
        static async Task<TopViewModel> WithRecords(params MeasureData[] datas)
        {
            var project = TestDb.OpenNewProject();
            await new SqliteMeasureRepository().SaveAllAsync(project.Id, datas.ToList(), false, null);
            var vm = TestDb.NewTopViewModel();
            await Refresh(vm);
            return vm;
        }

        static async Task Refresh(TopViewModel vm)
        {
            var reported = new List<int>();
            await vm.RefreshMeasure(reported.Add);
            // Progress must be reported once per record, counting from 1; for 3 records that is
            // [1, 2, 3], and with no records Range(1, 0) is empty.
            Assert.Equal(Enumerable.Range(1, await vm.MeasureDataCount()), reported);
        }

        /// <summary>
        /// Ids come back in display order, which the sort assertions depend on.
        /// </summary>
        static string[] Ids(TopViewModel vm) => vm.filteredDatas.Select(d => d.MeasurerId).ToArray();

        [Fact]
        public async Task SearchConditionsFilterRecords()
        {
            var vm = await WithRecords(
                Data("00000001", Today.AddHours(9), 0, "山田", "品川1", "佐藤", "a@example.com"),
                Data("00000002", Today.AddDays(-3), 0.2f, "鈴木", "横浜2", "田中", "b@example.com"),
                Data("00000003", Today.AddDays(-10), 0, "山本", "品川3", "佐藤", "c@example.com"));
            // The default order is newest first: 09:00 today, then 3 days ago, then 10 days ago.
            Assert.Equal(new[] { "00000001", "00000002", "00000003" }, Ids(vm));

            // Each check applies one condition, refreshes, compares, then clears the condition so
            // conditions do not pile up between checks.
            async Task Check(Action set, params string[] expected) { set(); await Refresh(vm); Assert.Equal(expected, Ids(vm)); vm.ClearSearchCondition(); }
            await Check(() => vm.SetSearchConditionSenderMailAddress("b@"), "00000002");
            // "山" occurs in 山田 and 山本 but not in 鈴木.
            await Check(() => vm.SetSearchConditionMeasurerName("山"), "00000001", "00000003");
            await Check(() => vm.SetSearchConditionCarNumber("品川"), "00000001", "00000003");
            // Records 1 and 3 have operator 佐藤, so only record 2 matches 田中.
            await Check(() => vm.SetSearchConditionOperatorName("田中"), "00000002");
            // True selects the record with non-zero alcohol (0.2); false selects the two records
            // at 0.
            await Check(() => vm.SetSearchConditionJudge(true), "00000002");
            await Check(() => vm.SetSearchConditionJudge(false), "00000001", "00000003");
            // The range from 7 days ago to today keeps 09:00 today, so the end date covers the
            // whole day; the record from 10 days ago falls outside.
            await Check(() => vm.SetSearchConditionDateTime(true, Today.AddDays(-7), Today), "00000001", "00000002");
            // Setting the start and end times after the date range narrows it to 3 days ago alone,
            // leaving only record 2.
            await Check(() => { vm.SetSearchConditionDateTime(true, Today, Today); vm.SetSearchConditionStartTime(Today.AddDays(-3)); vm.SetSearchConditionEndTime(Today.AddDays(-3)); }, "00000002");
            // With the date filter off, all three records come back whatever dates are given.
            await Check(() => vm.SetSearchConditionDateTime(false, Today, Today), "00000001", "00000002", "00000003");
        }

        [Fact]
        public async Task SortByHeaderAndDefaultNewestFirst()
        {
            var vm = await WithRecords(
                Data("00000001", Today.AddDays(-1), 0.1f, "b"),
                Data("00000002", Today.AddDays(-2), 0.3f, "c"),
                Data("00000003", Today.AddDays(-3), 0.05f, "a"));
            // Ascending by date puts the oldest first: 3, 2, 1.
            vm.measureDataSortCondition = new TopViewModel.MeasureDataSortCondition { header = MeasureDataHeader.MeasurementDate, order = SortOrder.Ascending };
            await Refresh(vm);
            Assert.Equal(new[] { "00000003", "00000002", "00000001" }, Ids(vm));
            // Descending alcohol: 0.3, 0.1, 0.05 gives 2, 1, 3.
            vm.measureDataSortCondition = new TopViewModel.MeasureDataSortCondition { header = MeasureDataHeader.BreathAlcoholConcentration, order = SortOrder.Descending };
            await Refresh(vm);
            Assert.Equal(new[] { "00000002", "00000001", "00000003" }, Ids(vm));
            // Ascending by name: a, b, c gives 3, 1, 2.
            vm.measureDataSortCondition = new TopViewModel.MeasureDataSortCondition { header = MeasureDataHeader.MeasurerName, order = SortOrder.Ascending };
            await Refresh(vm);
            Assert.Equal(new[] { "00000003", "00000001", "00000002" }, Ids(vm));
            // Clearing the sort returns to the default newest-first order.
            vm.ClearMeasureDataSortCondition();
            await Refresh(vm);
            Assert.Equal(new[] { "00000001", "00000002", "00000003" }, Ids(vm));
        }

        [Fact]
        public async Task EditCellSavesOrRejects()
        {
            var vm = await WithRecords(Data("00000001", Today.AddHours(8)));
            var errors = new List<string>();
            vm.Error.Subscribe(errors.Add);
            Assert.True(await vm.OnEditMeasureData(0, MeasureDataHeader.VerifierName, "高橋"));
            // Per the stored values checked below, "NG" is stored as 2.
            Assert.True(await vm.OnEditMeasureData(0, MeasureDataHeader.SicknessFatigueAndLackOfSleep, "NG"));
            // The two-line text "就業後\nAfter work" is stored as MeasureTiming.AfterDrive.
            Assert.True(await vm.OnEditMeasureData(0, MeasureDataHeader.MeasurermentType2, "就業後\nAfter work"));
            Assert.True(await vm.OnEditMeasureData(0, MeasureDataHeader.Instructions, "安全運転"));
            // A roma name that is not Latin letters is refused: the edit returns false, raises one
            // error, and the stored field stays "".
            Assert.False(await vm.OnEditMeasureData(0, MeasureDataHeader.MeasurerRomaName, "山田"));
            Assert.Single(errors);

            var stored = (await new SqliteMeasureRepository().GetAllAsync(ApplicationPersistant.Instance.CurrentProject.Id)).Single();
            // The verifier column edit is read back from OperatorName.
            Assert.Equal(("高橋", 2, MeasureTiming.AfterDrive, "安全運転", ""),
                (stored.OperatorName, stored.SicknessFatigueAndLackOfSleep, stored.MeasureType, stored.Instructions, stored.MeasurerRomaName));
        }

        [Fact]
        public async Task MailPhotosTwelveHoursApartKeepTheirOwnFiles()
        {
            var vm = await WithRecords();
            // Builds a mail with a JSON body and an 8x8 JPEG filled with one colour.
            MimeMessage Mail(string time, Color color)
            {
                var jpeg = new MemoryStream();
                using (var bitmap = new Bitmap(8, 8))
                {
                    using (var g = Graphics.FromImage(bitmap)) g.Clear(color);
                    bitmap.Save(jpeg, ImageFormat.Jpeg);
                }
                // The two mails differ only in hour (06 vs 18) and photo colour, so the test fails
                // if both records end up pointing at the same picture.
                var body = new BodyBuilder { TextBody = "{\"date\":\"20250611 " + time + "\",\"alcohol\":{\"Value\":0.0,\"Unit\":\"mgL\"},\"measurer\":{\"id\":\"10000002\"},\"measureCount\":1,\"SensorLifeType\":\"Normal\"}" };
                body.Attachments.Add("photo.jpg", jpeg.ToArray(), new ContentType("image", "jpeg"));
                var message = new MimeMessage { Subject = "AlcoholChecker measure result", Body = body.ToMessageBody() };
                message.From.Add(MailboxAddress.Parse("device1@example.com"));
                return message;
            }
            var datas = await vm.GetFromMail(new List<MimeMessage> { Mail("06:20:40", Color.Red), Mail("18:20:40", Color.Blue) }, null);
            await vm.SaveAllMeasure(datas, true, i => { });
            await Refresh(vm);

            // 新しい順: 18:20:40 は青、06:20:40 は赤の写真
            Assert.Equal(new[] { 18, 6 }, vm.filteredDatas.Select(d => d.MeasureDate.Hour));
            // The rows are newest first, so row 0 is the 18:20:40 record with the blue photo.
            Assert.NotEqual(vm.ImagePath(0), vm.ImagePath(1));
            // The centre pixel is read, and the checks below only ask for a channel above 200,
            // because JPEG compression shifts exact colour values.
            Color Pixel(Image image) => ((Bitmap)image).GetPixel(4, 4);
            Assert.True(Pixel(vm.GetImage(0)).B > 200 && Pixel(vm.GetImage(1)).R > 200);
            // The pictures loaded through each record must match those fetched by row.
            Assert.True(Pixel(await vm.filteredDatas[0].LoadPicture()).B > 200 && Pixel(await vm.filteredDatas[1].LoadPicture()).R > 200);
        }

        [Fact]
        public async Task ExportRecordsToCsv()
        {
            // Only record 1 is exported; its fixed time of 13:45:00 makes the expected line
            // stable.
            var vm = await WithRecords(Data("00000001", new DateTime(2025, 4, 1, 13, 45, 0), 0.15f), Data("00000002", Today));
            var path = Path.GetTempFileName();
            var reported = new List<int>();
            var headers = new[] { MeasureDataHeader.MeasurerId, MeasureDataHeader.MeasurementTime, MeasureDataHeader.BreathAlcoholConcentration, MeasureDataHeader.MeasurerName };
            await vm.ExportCSV(path, vm.filteredDatas.Where(d => d.MeasurerId == "00000001").ToList(), headers, reported.Add);
            // One exported record means one progress report.
            Assert.Equal(new[] { 1 }, reported);
            // Expects Shift_JIS output with Japanese labels in the requested header order, and the
            // alcohol value written with its unit, so 0.15f becomes "0.15mg/L".
            Assert.Equal(new[] { "測定者ID,測定時間,呼気Alc濃度,測定者", "00000001,13:45:00,0.15mg/L,山田" },
                File.ReadAllLines(path, Encoding.GetEncoding("shift_jis")));
        }

        [Fact]
        public async Task MeasurersImportEditDeleteExport()
        {
            TestDb.OpenNewProject();
            var vm = TestDb.NewTopViewModel();
            var csv = Path.GetTempFileName();
            // Each call rewrites the file: the Measurer.csvHeaders row, then the given rows.
            void Write(params string[] lines) => File.WriteAllLines(csv, new[] { string.Join(",", Measurer.csvHeaders) }.Concat(lines), Encoding.GetEncoding("shift_jis"));

            // Three valid rows; empty car and operator fields are accepted.
            Write("1,山田,Yamada,品川1,佐藤", "2,鈴木,Suzuki,,", "3,田中,Tanaka,横浜3,");
            var imported = await vm.ImportMeasurer(csv);
            // Result code 0, no errors, and all three measurers read.
            Assert.Equal((0, 0, 3), (imported.resultCode, imported.errCount, imported.measurers.Count));
            await vm.SaveMeasurers(imported.measurers, null);

            // Id 2 already exists and id 4 appears twice, so two rows are counted as errors and
            // only one measurer is returned, with its id padded to eight digits.
            Write("2,鈴木,Suzuki,,", "4,伊藤,Ito,,", "4,伊藤,Ito,,");
            imported = await vm.ImportMeasurer(csv);
            Assert.Equal((0, 2), (imported.resultCode, imported.errCount));
            Assert.Equal(new[] { "00000004" }, imported.measurers.Select(m => m.Id));

            // ローマ字名が英字だけでない、IDに使えない文字がある行があれば読み込まない
            foreach (var row in new[] { "5,伊藤,伊藤,,", "5,伊藤,Ito2,,", "5!,伊藤,Ito,," })
            {
                Write(row);
                Assert.Equal(-1, (await vm.ImportMeasurer(csv)).resultCode);
            }

            // The imported 00000004 was never saved, so three measurers remain; the expected order
            // is descending by roma name.
            vm.measurerSortCondition = new TopViewModel.MeasurerSortCondition { headerIndex = 3, order = SortOrder.Descending };
            var reported = new List<int>();
            await vm.RefreshMeasurer(reported.Add);
            Assert.Equal(new[] { 1, 2, 3 }, reported);
            Assert.Equal(new[] { "Yamada", "Tanaka", "Suzuki" }, vm.measurers.Select(m => m.RomaName));

            // Row 1 in this sort is Tanaka, id 00000003; the export below shows 高橋 in the operator
            // column and 横浜33 in the car column.
            await vm.UpdateMeasurer(1, "田中二郎", "Tanaka", "高橋", "横浜33");
            // The indices refer to the sorted list, so Yamada and Suzuki go and only id 00000003
            // remains.
            await vm.DeleteMeasurers(new[] { 0, 2 }, null);
            Assert.Equal(new[] { "00000003" }, vm.measurers.Select(m => m.Id));

            var path = Path.GetTempFileName();
            await vm.ExportMeasurer(path, null);
            Assert.Equal(new[] { string.Join(",", Measurer.csvHeaders), "00000003,田中二郎,Tanaka,横浜33,高橋" },
                File.ReadAllLines(path, Encoding.GetEncoding("shift_jis")));
            // The count is read after the deletions, so one measurer is expected.
            Assert.Equal(1, await vm.FetchMeasurerCount());
        }

        [Fact]
        public async Task RetentionDeleteAndAlertOff()
        {
            // The same four-month-old record is saved into the opened project and into a second
            // project.
            var old = Data("00000001", Today.AddMonths(-4));
            var vm = await WithRecords(old, new MeasureData("00000002", Today) { IsNeedAlert = true });
            var other = await new SqliteProjectRepository().CreateProjectAsync("other");
            await new SqliteMeasureRepository().SaveAllAsync(other.Id, new List<MeasureData> { old }, false, null);

            // Clears the alert flag that record 2 was saved with.
            await vm.UpdateAlertSettingToOff();
            await Refresh(vm);
            Assert.DoesNotContain(vm.filteredDatas, d => d.IsNeedAlert);

            // With a setting of 1 the four-month-old record is deleted from both projects and
            // today's record stays, so the deletion is not limited to the open project.
            Settings.Default.DeleteConditionEarlierThan = 1;
            await vm.DeleteConditionsDataAsync();
            await Refresh(vm);
            Assert.Equal(new[] { "00000002" }, Ids(vm));
            Assert.Equal(0, await new SqliteMeasureRepository().GetCount(other.Id));
        }

        [Fact]
        public async Task DeviceLinesParsedAndDeduplicated()
        {
            var vm = await WithRecords(Data("00000001", Today.AddHours(13)));
            // With this setting, the two-year-old line below is dropped before saving.
            Settings.Default.DeleteConditionEarlierThan = 3;
            // Each line is a yyMMddHHmmss timestamp followed by the record fields.
            string Line(DateTime d, string rest) => d.ToString("yyMMddHHmmss") + rest;
            // Lines: blank; record 1 two seconds after the saved 13:00 record; "bad"; record 2 at
            // 09:00; record 2 again three seconds later; a two-year-old record; "DZ"; blank.
            var lines = new[] { "", Line(Today.AddHours(13).AddSeconds(2), "I00000001D000U0C0001F0001X0"), "bad", Line(Today.AddHours(9), "I00000002D015U0C0002F0002X1"),
                Line(Today.AddHours(9).AddSeconds(3), "I00000002D015U0C0002F0002X1"), Line(Today.AddYears(-2), "I00000003D000U0C0001F0001X0"), "DZ", "" };
            var reported = new List<int>();
            var received = vm.WaitForReceiveFromDevice(lines, reported.Add);
            // For these eight lines, progress must be reported as 1 to 7.
            Assert.Equal(Enumerable.Range(1, lines.Length - 1), reported);
            // The four well-formed lines parse and "bad" counts as one error; the blank lines and
            // "DZ" count as neither.
            Assert.Equal((4, 1), (received.datas.Count, received.errCount));

            // Record 1 matches the saved 13:00 record, the second record 2 line repeats the first,
            // and the two-year-old line is before the deletion date, so only one record is left.
            var targets = vm.RemoveDuplicatedAndBeforeDeleteConditionDate(received);
            var saved = Assert.Single(targets);
            // The D015 and X1 fields come back as alcohol 0.15 with the alert on.
            Assert.Equal(("00000002", 0.15f, true), (saved.MeasurerId, saved.AlcoholValue, saved.IsNeedAlert));
            // 別の接続がDBをロックしていて保存できなければ、呼び出し側に伝わる
            using (var other = new System.Data.SQLite.SQLiteConnection("Data Source=" + TestDb.DbFile))
            {
                other.Open();
                // The exclusive transaction on a second connection holds the file locked until the
                // using block ends.
                using (var lockDb = new System.Data.SQLite.SQLiteCommand("begin exclusive", other)) lockDb.ExecuteNonQuery();
                await Assert.ThrowsAnyAsync<Exception>(() => vm.SaveAllMeasure(targets, true, null));
            }
            // The test expects ClearBuffer to throw NoAlcoholCheckerDeviceFound here.
            Assert.Throws<src.exception.NoAlcoholCheckerDeviceFound>(() => vm.ClearBuffer());
        }
    }
}
