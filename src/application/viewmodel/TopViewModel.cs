/*
 * Backs the main screen. It holds the filtered, sorted measurement list and the measurer list that
 * the grids address by row index, and it passes edits, imports, exports, device transfers and mail
 * intake to the repositories for the opened project. Most operations get the project through
 * ProjectId, which throws when no project is open. _storedDatas caches the project's saved
 * measurements: RefreshMeasure and GetFromMail reload it, and the duplicate checks read it, so
 * those checks only see what was loaded last. Search setters and sort conditions take effect only
 * on the next RefreshMeasure or RefreshMeasurer, and device calls need a port chosen through
 * OpenPortSelectionDialog first.
 */
using MimeKit;
using Reactive.Bindings;
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZALNODOR.Dialog;
using ZALNODOR.domain;
using ZALNODOR.src.domain;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.exception;
using ZALNODOR.src.infrastructure.log;

namespace ZALNODOR.src.application.viewmodel
{
    /// <summary>
    /// メイン画面（測定データ一覧・測定者一覧）のビューモデル
    /// </summary>
    public class TopViewModel : IDisposable
    {
        private MeasurerRepository _measurerRepository;
        private ProjectRepository _projectRepository;
        private MailSettingsRepository _mailSettingsRepository;
        private MeasureRepository _measureRepository;
        private PictureRepository _pictureRepository;
        private ApplicationSettingRepository _settingRepository;

        /// <summary>
        /// 検索条件を満たす測定データ（並び順どおり）
        /// </summary>
        public readonly ObservableCollection<MeasureData> filteredDatas = new ObservableCollection<MeasureData>();

        /// <summary>
        /// 測定者一覧。グリッドの行番号と並びが一致する
        /// </summary>
        public readonly ObservableCollection<Measurer> measurers = new ObservableCollection<Measurer>();

        /// <summary>
        /// Mode None turns off distinct-until-changed and replay on subscribe, so selecting the
        /// same row again still notifies subscribers, and a new subscriber does not receive the
        /// current value.
        /// </summary>
        public readonly ReactivePropertySlim<MeasureData> selectedData = new ReactivePropertySlim<MeasureData>(mode: ReactivePropertyMode.None);

        /// <summary>
        /// Carries user-facing messages from failed cell edits, failed saves and browser launch
        /// failures.
        /// </summary>
        public readonly Subject<string> Error = new Subject<string>();

        public readonly Subject<ProgressDialog> OnProgressDialog = new Subject<ProgressDialog>();

        /// <summary>
        /// Assigned directly by the view. When null, RefreshMeasure orders rows newest first.
        /// </summary>
        public MeasureDataSortCondition measureDataSortCondition;
        /// <summary>
        /// When null, RefreshMeasurer keeps the order in which the repository returned the
        /// measurers.
        /// </summary>
        public MeasurerSortCondition measurerSortCondition;

        /// <summary>
        /// 開いているプロジェクトの保存済み測定データ（重複判定用）
        /// </summary>
        private List<MeasureData> _storedDatas = new List<MeasureData>();

        // 検索条件。nullは条件なし
        private string _searchMailAddress;
        private string _searchMeasurerName;
        private string _searchCarNumber;
        private string _searchOperatorName;
        /// <summary>
        /// Null accepts every row. True or false keeps only rows whose HasAlcoholReaction equals
        /// it.
        /// </summary>
        private bool? _searchJudge;
        /// <summary>
        /// Only SetSearchConditionDateTime turns this on. The separate start and end setters change
        /// the dates without enabling the range.
        /// </summary>
        private bool _searchDateEnabled;
        private DateTime _searchStartDate;
        private DateTime _searchEndDate;

        /// <summary>
        /// Null until a port is chosen in OpenPortSelectionDialog, and null again after
        /// DisconnectDevice.
        /// </summary>
        private AlcoholCheckerDevice _device;
        /// <summary>
        /// The last token source passed to SendD or ReceiveUntil. WaitForReceiveFromDevice polls it
        /// between lines.
        /// </summary>
        private CancellationTokenSource _deviceCancellation;
        /// <summary>
        /// Empty until ReadySendMeasurer runs, so sending before that sends no IDs.
        /// </summary>
        private Measurer[] _sendTargets = new Measurer[] { };

        public TopViewModel(
            MeasurerRepository measurerRepository,
            ProjectRepository projectRepository,
            MailSettingsRepository mailSettingsRepository,
            MeasureRepository measureRepository,
            PictureRepository pictureRepository,
            ApplicationSettingRepository settingRepository,
            CallResultListViewModel callResultListViewModel)
        {
            _measurerRepository = measurerRepository;
            _projectRepository = projectRepository;
            _mailSettingsRepository = mailSettingsRepository;
            _measureRepository = measureRepository;
            _pictureRepository = pictureRepository;
            _settingRepository = settingRepository;
        }

        /// <summary>
        /// Throws ProjectNotOpenedException when no project is open. The two count methods check
        /// for null themselves and return 0 instead.
        /// </summary>
        private int ProjectId => (_projectRepository.GetOpened() ?? throw new ProjectNotOpenedException()).Id;

        #region プロジェクト・測定データ

        /// <summary>
        /// 前回開いていたプロジェクトが残っていれば開く
        /// </summary>
        public async Task ReOpenLatestOpenedProject()
        {
            // Nothing opens if no id is saved or if the saved id no longer matches any project.
            var id = _settingRepository.GetLatestOpenedProjectId();
            if (id == null) return;
            var project = (await _projectRepository.GetProjectsAsync()).FirstOrDefault(p => p.Id == id.Value);
            project?.Open();
        }

        /// <summary>
        /// 保持期間を過ぎた測定データを全プロジェクトから削除する
        /// </summary>
        public async Task DeleteConditionsDataAsync()
        {
            var deletionType = _settingRepository.GetDeleteConditionEarlierThan();
            // Applies the same retention type from the settings to every project, one after
            // another.
            foreach (var project in await _projectRepository.GetProjectsAsync())
            {
                await _measureRepository.DeleteEarlierThanAsync(project.Id, deletionType);
            }
        }

        public async Task<int> MeasureDataCount()
        {
            var project = _projectRepository.GetOpened();
            return project == null ? 0 : await _measureRepository.GetCount(project.Id);
        }

        public async Task<int> FetchMeasurerCount()
        {
            var project = _projectRepository.GetOpened();
            return project == null ? 0 : await _measurerRepository.GetCount(project.Id);
        }

        /// <summary>
        /// 保存済みデータを読み直し、検索条件と並び順を適用する。進捗は読み込んだ1件ごと
        /// </summary>
        public async Task RefreshMeasure(Action<int> onProgress)
        {
            // Reloads the cache that the duplicate checks use, then sorts it before filtering, so
            // filteredDatas keeps the sort order.
            _storedDatas = await _measureRepository.GetAllAsync(ProjectId);
            var sorted = SortMeasure(_storedDatas).ToList();
            filteredDatas.Clear();
            for (var i = 0; i < sorted.Count; i++)
            {
                if (IsMatchSearchCondition(sorted[i]))
                {
                    filteredDatas.Add(sorted[i]);
                }
                // Progress counts every loaded row, not just matching ones. Example: 10 stored
                // rows with 3 matches report 1 through 10 and leave 3 rows in the list.
                onProgress?.Invoke(i + 1);
            }
        }

        public void ClearMeasure()
        {
            _storedDatas = new List<MeasureData>();
            filteredDatas.Clear();
        }

        /// <summary>
        /// Only clears the selection. The list itself is left as it is.
        /// </summary>
        public void ExcludedDataDeletion()
        {
            DeSelectData();
        }

        private bool IsMatchSearchCondition(MeasureData d)
        {
            // Substring match, with missing fields treated as empty text, so a row without the
            // field fails any non-empty filter. An empty filter string matches every row.
            if (_searchMailAddress != null && !(d.SenderMailAddress ?? "").Contains(_searchMailAddress)) return false;
            if (_searchMeasurerName != null && !(d.MeasurerName ?? "").Contains(_searchMeasurerName)) return false;
            if (_searchCarNumber != null && !(d.VehicleNumber ?? "").Contains(_searchCarNumber)) return false;
            if (_searchOperatorName != null && !(d.OperatorName ?? "").Contains(_searchOperatorName)) return false;
            if (_searchJudge.HasValue && d.HasAlcoholReaction != _searchJudge.Value) return false;
            // 開始日から終了日までの日単位（終了日を含む）
            if (_searchDateEnabled && (d.MeasureDate < _searchStartDate.Date || d.MeasureDate >= _searchEndDate.Date.AddDays(1))) return false;
            return true;
        }

        private IEnumerable<MeasureData> SortMeasure(IEnumerable<MeasureData> datas)
        {
            var condition = measureDataSortCondition;
            if (condition == null) return datas.OrderByDescending(d => d.MeasureDate);
            Func<MeasureData, IComparable> key;
            switch (condition.header)
            {
                // Both the date column and the time column sort by the full timestamp.
                case MeasureDataHeader.MeasurementDate:
                case MeasureDataHeader.MeasurementTime:
                    key = d => d.MeasureDate;
                    break;
                case MeasureDataHeader.BreathAlcoholConcentration:
                    key = d => d.AlcoholValue;
                    break;
                case MeasureDataHeader.DeviceMeasurementTimes:
                    key = d => d.MeasureCount;
                    break;
                default:
                    // Other columns sort by their display text, and a null display text counts as
                    // empty.
                    key = d => d.ViewString(condition.header) ?? "";
                    break;
            }
            // OrderBy and OrderByDescending are stable, so rows with equal keys keep the
            // repository order.
            return condition.order == SortOrder.Descending ? datas.OrderByDescending(key) : datas.OrderBy(key);
        }

        public void ClearMeasureDataSortCondition()
        {
            measureDataSortCondition = null;
        }

        /// <summary>
        /// The search setters only store values. Call RefreshMeasure to apply them.
        /// </summary>
        public void SetSearchConditionSenderMailAddress(string value) => _searchMailAddress = value;
        public void SetSearchConditionMeasurerName(string value) => _searchMeasurerName = value;
        public void SetSearchConditionCarNumber(string value) => _searchCarNumber = value;
        public void SetSearchConditionOperatorName(string value) => _searchOperatorName = value;
        public void SetSearchConditionJudge(bool? isNG) => _searchJudge = isNG;
        public void SetSearchConditionStartTime(DateTime start) => _searchStartDate = start;
        public void SetSearchConditionEndTime(DateTime end) => _searchEndDate = end;

        public void SetSearchConditionDateTime(bool enabled, DateTime start, DateTime end)
        {
            _searchDateEnabled = enabled;
            _searchStartDate = start;
            _searchEndDate = end;
        }

        /// <summary>
        /// Turns off the date range but keeps the stored dates, so re-enabling without new dates
        /// reuses the old ones.
        /// </summary>
        public void ClearSearchCondition()
        {
            _searchMailAddress = null;
            _searchMeasurerName = null;
            _searchCarNumber = null;
            _searchOperatorName = null;
            _searchJudge = null;
            _searchDateEnabled = false;
        }

        /// <summary>
        /// Returns null for negative or too-large rows instead of throwing. SelectData, GetImage
        /// and OpenGoogleMapInDefaultBrowser depend on this.
        /// </summary>
        private MeasureData DataAt(int row) => row >= 0 && row < filteredDatas.Count ? filteredDatas[row] : null;

        public void SelectData(int index)
        {
            selectedData.Value = DataAt(index);
        }

        public void DeSelectData()
        {
            selectedData.Value = null;
        }

        /// <summary>
        /// 一覧で編集されたセルの値を測定データに反映して保存する。入力不備はfalse
        /// </summary>
        public async Task<bool> OnEditMeasureData(int rowIndex, MeasureDataHeader header, object newValue)
        {
            // Indexes the filtered list directly, so a row outside it throws, unlike DataAt.
            var data = filteredDatas[rowIndex];
            var value = newValue?.ToString() ?? "";
            string error = null;
            switch (header)
            {
                case MeasureDataHeader.MeasurerName:
                    error = Measurer.ValidateName(value);
                    if (error == null) data.MeasurerName = value;
                    break;
                case MeasureDataHeader.MeasurerRomaName:
                    error = Measurer.ValidateRomaName(value);
                    if (error == null) data.MeasurerRomaName = value;
                    break;
                case MeasureDataHeader.VehicleNumber:
                    error = Measurer.ValidateCarNumber(value);
                    if (error == null) data.VehicleNumber = value;
                    break;
                case MeasureDataHeader.VerifierName:
                // Both the verifier column and the operation manager column write the same
                // OperatorName field.
                case MeasureDataHeader.OperationManagerName:
                    error = Measurer.ValidateOperatorName(value);
                    if (error == null) data.OperatorName = value;
                    break;
                case MeasureDataHeader.MeasurermentType1:
                case MeasureDataHeader.MeasurermentType2:
                    // Both measurement type columns write the same MeasureType field.
                    data.MeasureType = MeasureTimingExtension.FromString(value);
                    break;
                case MeasureDataHeader.MeasurementMethod:
                    data.Method = MeasuringMethodExtension.FromString(value);
                    break;
                case MeasureDataHeader.SicknessFatigueAndLackOfSleep:
                    // "OK" becomes 1, "NG" becomes 2, and any other text, including empty, becomes
                    // 0.
                    data.SicknessFatigueAndLackOfSleep = value == "OK" ? 1 : value == "NG" ? 2 : 0;
                    break;
                case MeasureDataHeader.DailyCheck:
                    data.DailyCheck = value == "OK" ? 1 : value == "NG" ? 2 : 0;
                    break;
                case MeasureDataHeader.Instructions:
                    data.Instructions = value;
                    break;
                case MeasureDataHeader.OtherInfomation:
                    data.OtherInformation = value;
                    break;
                case MeasureDataHeader.TrafficAndRoadConditions:
                    data.TrafficAndRoadConditions = value;
                    break;
                case MeasureDataHeader.NotificationToAlternateDriver:
                    data.NotificationToSubstitute = value;
                    break;
                default:
                    // Columns not listed here are accepted without any change or save.
                    return true;
            }
            // Only the four name and number columns can produce an error. On an error the row is
            // left unchanged and nothing is saved.
            if (error != null)
            {
                Error.OnNext(error);
                return false;
            }
            try
            {
                // The row object has already been changed at this point. If the save throws, it
                // keeps the new value while the error is logged and published.
                await _measureRepository.SaveAsync(ProjectId, data);
                return true;
            }
            catch (Exception e)
            {
                NornerenLog.Error(e.Message);
                Error.OnNext(e.Message);
                return false;
            }
        }

        /// <summary>
        /// 測定者写真。保存されていなければnull
        /// </summary>
        public Image GetImage(int row)
        {
            var data = DataAt(row);
            // A row with no data, or whose picture file does not exist, gives null.
            if (data == null || !File.Exists(data.PicturePath)) return null;
            // The image is decoded from an in-memory copy of the bytes rather than from the file
            // on disk.
            return Image.FromStream(new MemoryStream(File.ReadAllBytes(data.PicturePath)));
        }

        public string ImagePath(int row)
        {
            // Indexes directly, so an invalid row throws, unlike GetImage.
            return filteredDatas[row].PicturePath;
        }

        public void OpenGoogleMapInDefaultBrowser(int row)
        {
            // Location is nullable, so an invalid row and a row without a location both do
            // nothing.
            var location = DataAt(row)?.Location;
            if (location.HasValue)
            {
                try
                {
                    Process.Start(location.Value.GoogleMapUrl);
                }
                catch (Exception e)
                {
                    // 既定のブラウザがない環境では開けないので、落とさずに知らせる
                    NornerenLog.Error(e.Message);
                    Error.OnNext("ブラウザで地図を開けませんでした。");
                }
            }
        }

        public async Task ExportCSV(string path, List<MeasureData> rows, MeasureDataHeader[] headers, Action<int> onProgress)
        {
            using (var writer = new CSVWriter(path))
            {
                // The writer is disposed only after all rows have been written.
                await writer.WriteAsync(headers, rows.ToArray(), onProgress);
            }
        }

        public void Print(MeasureDataHeader[] headers)
        {
            using (var service = new PrintService())
            {
                // Prints the filtered rows in their current display order, not every stored row.
                service.Print(headers, filteredDatas.ToArray());
            }
        }

        public Task UpdateAlertSettingToOff()
        {
            return _measureRepository.UpdateAlertToOff(ProjectId);
        }

        public Task SaveAllMeasure(List<MeasureData> datas, bool isNeedUpdateMeasurer, Action<int> onProgress)
        {
            // Does not update _storedDatas. Duplicate checks see these rows only after a reload.
            return _measureRepository.SaveAllAsync(ProjectId, datas, isNeedUpdateMeasurer, onProgress);
        }

        /// <summary>
        /// 同じ測定（同じ測定者で4秒以内）が保存済みか。保存済みデータは最後の読み込み時点のもの
        /// </summary>
        public bool IsContainsMeasure(MeasureData data)
        {
            // Relies on MeasureData equality, against the rows as of the last reload.
            return _storedDatas.Contains(data);
        }

        #endregion

        #region 測定者

        public async Task RefreshMeasurer(Action<int> onProgress)
        {
            // Sorts the whole list first, then fills the collection row by row so that grid rows
            // match list order. Progress is reported per measurer.
            var list = SortMeasurer(await _measurerRepository.GetAllAsync(ProjectId)).ToList();
            measurers.Clear();
            for (var i = 0; i < list.Count; i++)
            {
                measurers.Add(list[i]);
                onProgress?.Invoke(i + 1);
            }
        }

        private IEnumerable<Measurer> SortMeasurer(List<Measurer> list)
        {
            var condition = measurerSortCondition;
            if (condition == null) return list;
            Func<Measurer, string> key;
            switch (condition.headerIndex)
            {
                case 1: key = m => m.Id; break;
                case 2: key = m => m.Name; break;
                case 3: key = m => m.RomaName; break;
                case 4: key = m => m.CarNumber; break;
                case 5: key = m => m.CallerName; break;
                // Index 0 and any other unlisted index leave the repository order unchanged.
                default: return list;
            }
            return condition.order == SortOrder.Descending ? list.OrderByDescending(key) : list.OrderBy(key);
        }

        public void ClearMeasurerSortCondition()
        {
            measurerSortCondition = null;
        }

        public int GetMeasurerCount()
        {
            return measurers.Count;
        }

        public async Task UpdateMeasurer(int row, string name, string romaName, string operatorName, string carNumber)
        {
            var measurer = measurers[row];
            // The repository is updated first, so if it throws, the in-memory measurer keeps its
            // old values.
            await _measurerRepository.UpdateAsync(measurer.Id, ProjectId, DateTime.Now, name, romaName, carNumber, operatorName);
            measurer.Name = name;
            measurer.RomaName = romaName;
            measurer.CallerName = operatorName;
            measurer.CarNumber = carNumber;
        }

        public async Task DeleteMeasurers(int[] rows, Action<int> onProgress)
        {
            var projectId = ProjectId;
            var count = 0;
            // 後ろの行から消して行番号をずらさない
            foreach (var row in rows.OrderByDescending(r => r))
            {
                // Example: for rows {1, 3}, row 3 is removed first, then row 1. Progress counts
                // the deleted rows.
                await _measurerRepository.DeleteAsync(projectId, measurers[row]);
                measurers.RemoveAt(row);
                onProgress?.Invoke(++count);
            }
        }

        /// <summary>
        /// CSVから測定者を読み込む。不正な行があれば resultCode -1、登録済み・ファイル内重複は errCount
        /// </summary>
        public async Task<ImportMeasurerResult> ImportMeasurer(string path)
        {
            List<Measurer> read;
            using (var reader = new CSVReader(path))
            {
                read = await reader.ReadMeasurerData();
            }
            // A single invalid row rejects the whole file, with no measurers returned.
            if (read.Any(m => m.Validate() != null))
            {
                return new ImportMeasurerResult { resultCode = -1, measurers = new List<Measurer>() };
            }
            var registered = await _measurerRepository.GetAllAsync(ProjectId);
            var result = new ImportMeasurerResult { resultCode = 0, measurers = new List<Measurer>() };
            foreach (var m in read)
            {
                // Skips measurers already registered, or already accepted earlier in the same
                // file, using Measurer equality. Example: a file with A, A, B where B is
                // registered gives [A] and errCount 2.
                if (registered.Contains(m) || result.measurers.Contains(m))
                {
                    result.errCount++;
                    continue;
                }
                result.measurers.Add(m);
            }
            return result;
        }

        public Task SaveMeasurers(List<Measurer> list, Action<int> onProgress)
        {
            return _measurerRepository.SaveAllAsync(list.ToArray(), onProgress);
        }

        public async Task ExportMeasurer(string path, Action<int> onProgress)
        {
            using (var writer = new CSVWriter(path))
            {
                await writer.WriteAsync(measurers.ToArray(), onProgress);
            }
        }

        #endregion

        #region 機器

        /// <summary>
        /// Throws NoAlcoholCheckerDeviceFound when no device is connected. Every device method goes
        /// through this property.
        /// </summary>
        private AlcoholCheckerDevice Device => _device ?? throw new NoAlcoholCheckerDeviceFound("機器が接続されていません。");

        public DialogResult OpenPortSelectionDialog()
        {
            using (var dialog = new SelectComPortDialog())
            {
                var result = dialog.ShowDialog();
                // Any result other than OK keeps the current device.
                if (result == DialogResult.OK)
                {
                    _device = dialog.ViewModel.ConnectedDevice;
                }
                return result;
            }
        }

        public void ClearBuffer()
        {
            Device.ClearBuffer();
        }

        public void ToReceiveMode()
        {
            Device.ToReceiveMeasureDataMode();
        }

        public async Task<bool> SendD(CancellationTokenSource cancellation)
        {
            // Stored so that WaitForReceiveFromDevice can stop when this token source is
            // cancelled.
            _deviceCancellation = cancellation;
            await Device.SendDAsync(cancellation);
            // Always true once the send completes. A failure shows up as an exception instead.
            return true;
        }

        public Task<string> ReceiveUntil(string endSig, CancellationTokenSource cancellation)
        {
            _deviceCancellation = cancellation;
            return Device.ReceiveUntil(endSig, cancellation);
        }

        public void DisconnectDevice()
        {
            // Throws if no device is connected, because it goes through Device.
            Device.Dispose();
            _device = null;
        }

        /// <summary>
        /// 機器から受信した行を測定データにする。空行と終了信号以外で読めない行は errCount。キャンセル時はnull
        /// </summary>
        public AlcoholCheckerDevice.ReceiveResult WaitForReceiveFromDevice(string[] lines, Action<int> onProgress)
        {
            var datas = new List<MeasureData>();
            var errCount = 0;
            for (var i = 0; i < lines.Length; i++)
            {
                // Cancellation discards every line already parsed and returns null.
                if (_deviceCancellation?.IsCancellationRequested == true) return null;
                // Blank lines and the end-of-receive signal are neither parsed nor counted as
                // errors.
                if (lines[i] != "" && lines[i] != AlcoholCheckerDevice.SIG_END_RECEIVE_MODE)
                {
                    try
                    {
                        datas.Add(MeasureData.FromString(lines[i]));
                    }
                    catch (InvalidMeasureDataFormatException)
                    {
                        errCount++;
                    }
                }
                // Progress skips index 0 and reports the 0-based index. Example: 3 lines report 1
                // and then 2.
                if (i > 0) onProgress?.Invoke(i);
            }
            return new AlcoholCheckerDevice.ReceiveResult(datas, errCount);
        }

        /// <summary>
        /// 保存済み・重複・保持期間より前のデータを除く
        /// </summary>
        public List<MeasureData> RemoveDuplicatedAndBeforeDeleteConditionDate(AlcoholCheckerDevice.ReceiveResult received)
        {
            // The cutoff date comes from the retention setting. Rows measured before it are
            // dropped.
            var limit = _settingRepository.GetDeleteConditionEarlierThanToDate();
            var list = new List<MeasureData>();
            foreach (var data in received.datas)
            {
                // Drops rows before the cutoff, rows already stored as of the last reload, and
                // repeats within this batch, keeping the first occurrence.
                if (data.MeasureDate < limit || _storedDatas.Contains(data) || list.Contains(data)) continue;
                list.Add(data);
            }
            return list;
        }

        public int ReadySendMeasurer(int[] rows)
        {
            // Takes the measurer objects now, so a later refresh or re-sort does not change which
            // IDs are sent.
            _sendTargets = rows.Select(r => measurers[r]).ToArray();
            return _sendTargets.Length;
        }

        public async Task SendMeasurerIdAsync(Action<int> onProgress, CancellationTokenSource cancellation)
        {
            // Enters send mode, sends every target, then leaves send mode. The device is fetched
            // once for all three calls.
            var device = Device;
            device.ToSendMeasureIDMode();
            await device.SendMeasurerIdAllAsync(_sendTargets, onProgress, cancellation);
            device.EndSendMeasurerIdMode();
        }

        #endregion

        #region メール

        public async Task<Mailer> FetchMailer()
        {
            var setting = await _mailSettingsRepository.getMailSettings(ProjectId);
            // A project with no mail settings throws MailSettingsNotReadyException rather than
            // returning null.
            if (setting == null) throw new MailSettingsNotReadyException();
            return setting.CreateMailer();
        }

        /// <summary>
        /// メール本文を測定データにし、添付のJPEGを写真として保存する。保存済みの測定は保存済みデータにメールの値をマージする
        /// </summary>
        public async Task<List<MeasureData>> GetFromMail(List<MimeMessage> messages, Action<int> onProgress)
        {
            var projectId = ProjectId;
            // Reloads the stored rows so that the merge below and later duplicate checks use
            // current data.
            _storedDatas = await _measureRepository.GetAllAsync(projectId);
            var datas = new List<MeasureData>();
            for (var i = 0; i < messages.Count; i++)
            {
                var message = messages[i];
                // The sender is the first mailbox address in From, or null if there is none.
                var data = MeasureData.FromMail(message.From.Mailboxes.FirstOrDefault()?.Address, message.TextBody);
                // Mails that cannot be read as a measurement are skipped, but they still advance
                // progress.
                if (data != null)
                {
                    var stored = _storedDatas.FirstOrDefault(d => d.Equals(data));
                    // A mail matching a stored row is merged into that row, and the merge result
                    // replaces the parsed data.
                    if (stored != null) data = stored.Merge(data);
                    // Only the first JPEG part is kept as the picture.
                    var jpeg = message.BodyParts.OfType<MimePart>().FirstOrDefault(p => p.ContentType.IsMimeType("image", "jpeg"));
                    if (jpeg != null)
                    {
                        using (var stream = new MemoryStream())
                        {
                            jpeg.Content.DecodeTo(stream);
                            // The picture is saved here, keyed by project, measurer id and measure
                            // date. The measurement itself is not saved by this method.
                            await _pictureRepository.SaveAsync(stream.ToArray(), projectId, data.MeasurerId, data.MeasureDate);
                        }
                    }
                    datas.Add(data);
                }
                onProgress?.Invoke(i + 1);
            }
            return datas;
        }

        #endregion

        public void Dispose()
        {
            // The device is disposed only if one is connected.
            _device?.Dispose();
            selectedData.Dispose();
            Error.Dispose();
            OnProgressDialog.Dispose();
        }

        /// <summary>
        /// Null in place of this object means newest first.
        /// </summary>
        public class MeasureDataSortCondition
        {
            public MeasureDataHeader header;
            public SortOrder order;
        }

        /// <summary>
        /// headerIndex 1 to 5 selects id, name, romanized name, car number or caller name. Any
        /// other value keeps the repository order.
        /// </summary>
        public class MeasurerSortCondition
        {
            public int headerIndex;
            public SortOrder order;
        }

        /// <summary>
        /// resultCode is 0 on success and -1 when any row is invalid. errCount counts skipped
        /// duplicates.
        /// </summary>
        public class ImportMeasurerResult
        {
            public int resultCode;
            public List<Measurer> measurers;
            public int errCount;
        }
    }
}
