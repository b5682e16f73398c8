/*
 * Main window code-behind. The constructor builds the view model on SQLite-backed repositories,
 * mirrors its `filteredDatas` and `measurers` collections into the results grid and the measurer
 * grid, and routes selection, errors and progress dialogs back to the UI thread. `OnLoad` runs in
 * a fixed order: it first deletes data outside the retention period, then wires the menu callbacks
 * and the project-open subscription, inserts the results grid, hooks sorting, and finally reopens
 * the last project. Long operations each run their work inside a `ProgressDialog` callback and
 * then read what that callback set: device read, mail receive, CSV import/export, deletion and
 * sending measurers to the device. Search controls push their conditions into the view model as
 * soon as they change, and `RefreshMeasure` applies them.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ZALNODOR.src.exception;
using ZALNODOR.src.views.custom_components;
using ZALNODOR.src.views;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.views.components;
using ZALNODOR.src.infrastructure.log;
using System.Threading.Tasks;
using ZALNODOR.Dialog;
using ZALNODOR.src.views.Settings.Measurer;
using ZALNODOR.src.views.Settings.Data;
using ZALNODOR.domain;
using ZALNODOR.src.application.viewmodel;
using Reactive.Bindings.Extensions;
using System.Collections.Specialized;
using ZALNODOR.src.views.Settings.mail;
using Reactive.Bindings;
using System.Text;

using System.Threading;
using System.Drawing;
using ZALNODOR.src.domain;
using ZALNODOR.src.infrastructure.db;
using System.Data.SQLite;
using System.Reactive.Linq;

namespace ZALNODOR.src.views
{
    public partial class TopView : Form
    {
        /// <summary>
        /// Set once in the constructor. It holds the result and measurer collections plus the
        /// search and sort conditions, and `OnFormClosed` disposes it.
        /// </summary>
        public TopViewModel ViewModel { get; private set; }


        /// <summary>
        /// Built in code rather than by the designer, so it exists only after the constructor runs.
        /// Its own `ViewModel` is handed to `TopViewModel`, and `OnLoad` places the control in
        /// column 2 of `ResultTable`.
        /// </summary>
        private CallResultListView _callResultList;

        /// <summary>
        /// Orders grid rows by the text of cell 1, which is the ID column in the measurer grid. For
        /// example, IDs "A01" and "A02" compare negative when ascending and positive when
        /// descending.
        /// </summary>
        class DefaultMeasurerSortCompareCondition : System.Collections.IComparer
        {
            /// <summary>
            /// Static, so one value is shared by every instance. Constructing a Descending comparer
            /// flips the order of comparers that already exist as well.
            /// </summary>
            static int sortOrderModifier = 1;

            /// <summary>
            /// Ascending sets the modifier to 1 and Descending sets it to -1. `SortOrder.None`
            /// leaves whatever value the last comparer set.
            /// </summary>
            public DefaultMeasurerSortCompareCondition(SortOrder sortOrder)
            {
                if (sortOrder == SortOrder.Descending)
                {
                    sortOrderModifier = -1;
                }
                else if (sortOrder == SortOrder.Ascending)
                {
                    sortOrderModifier = 1;
                }
            }

            /// <summary>
            /// Both arguments must be `DataGridViewRow`, or the cast throws. A null `Value` in cell
            /// 1 of either row throws on `ToString`. The result is a culture-sensitive
            /// `string.Compare` multiplied by the shared modifier.
            /// </summary>
            public int Compare(object x, object y)
            {
                DataGridViewRow DataGridViewRow1 = (DataGridViewRow)x;
                DataGridViewRow DataGridViewRow2 = (DataGridViewRow)y;
                return string.Compare(DataGridViewRow1.Cells[1].Value.ToString(),
                    DataGridViewRow2.Cells[1].Value.ToString()) * sortOrderModifier;
            }
        }

        /// <summary>
        /// Each entry is disposed in `OnFormClosed`, before the view model.
        /// </summary>
        List<IDisposable> _disposables = new List<IDisposable>();

        public TopView()
        {
            // Must run first: every statement below touches designer-created controls that do not
            // exist until this call.
            InitializeComponent();

            // Runs alongside the designer-wired `TopView_Load`; all the real startup work is in
            // `OnLoad`.
            this.Load += OnLoad;

            _callResultList = new CallResultListView();
            // Stops the results grid from showing an empty row for user input.
            _callResultList.AllowUserToAddRows = false;

            // Opens the picture dialog or the map for clicks in the results grid, dispatching on
            // the column name.
            _callResultList.CellContentClick +=
                new DataGridViewCellEventHandler(CallResultListView_CellContentClick);


            // The results grid's own view model is passed in, so `TopViewModel` and the grid share
            // the same list state.
            this.ViewModel = new TopViewModel(
                new SqliteMeasurerRepository(),
                new SqliteProjectRepository(),
                new SqliteMailSettingsRepository(),
                new SqliteMeasureRepository(),
                new DiskPictureRepository(),
                new ApplicationSettingRepositoryImpl(),
                _callResultList.ViewModel
            );

            // Cell edits made in the results grid are forwarded to the view model for saving.
            _callResultList.OnEditedCell = ViewModel.OnEditMeasureData;

            // Handled directly without `Invoke`; the grid is updated on whichever thread raises
            // the change.
            ViewModel.filteredDatas.CollectionChanged += DataReceived;

            // Wrapped in `Invoke` so rows are added and removed on the thread that owns the form,
            // whichever thread changed the collection.
            ViewModel.measurers.CollectionChanged += (sender, e) => this.Invoke((MethodInvoker)(() => OnMeasurerChanged(sender, e)));

            // Each selection change loads the selected record into the detail pane. The async
            // lambda is not awaited by `Subscribe`.
            ViewModel.selectedData.Subscribe(async d => await detailView1.ViewModel.SetModel(d));

            // Errors from the view model are shown on the UI thread, with this form as owner.
            ViewModel.Error.Subscribe(msg => this.Invoke((MethodInvoker)(() => MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error))));

            // Dialogs the view model raises are shown modally on the subscribing thread, without
            // `Invoke`.
            ViewModel.OnProgressDialog.Subscribe(dialog => dialog.ShowDialog());

            // A row selected in the results grid becomes the view model's current data, which then
            // flows to the detail pane through `selectedData`.
            _callResultList.OnSelectItem += ViewModel.SelectData;

            // The send and delete buttons are kept enabled exactly while at least one measurer row
            // is checked. Both are toggled together.
            this.dataGrid_measurer.CellContentClick += (s, ev) =>
            {
                if (IsAnyCheckMeasurerData())
                {
                    EnableBtSendToDevice();
                    EnableBtDeleteMeasurer();
                }
                else
                {
                    DisableBtSendToDevice();
                    DisableBtDeleteMeasurer();

                }
            };

            // Ctrl+C in the measurer grid copies nothing.
            this.dataGrid_measurer.ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;

            // After rows disappear, the checkbox state is rescanned. Select-all is allowed only
            // while measurers remain, and it is reset to unchecked.
            this.dataGrid_measurer.RowsRemoved += (s, ev) =>
            {
                if (IsAnyCheckMeasurerData())
                {
                    EnableBtSendToDevice();
                    EnableBtDeleteMeasurer();
                }
                else
                {
                    DisableBtSendToDevice();
                    DisableBtDeleteMeasurer();
                }
                cb_all.Enabled = ViewModel.measurers.Count > 0;
                // If it was checked, this raises `cb_all_CheckedChanged`, which sets every
                // remaining row to unchecked and disables both buttons.
                cb_all.Checked = false;
            };




            // The date filter starts disabled, covering the last 7 days: if today is the 10th, the
            // start date is the 3rd and the end date is the 10th.
            this.dp_search_start_date.Enabled = false;
            this.dp_search_start_date.Value = DateTime.Today.Subtract(TimeSpan.FromDays(7));
            this.dp_search_end_date.Enabled = false;
            this.dp_search_end_date.Value = DateTime.Today;
            // The checkbox is already false, so assigning false raises no `CheckedChanged`. The
            // handler is therefore called by hand to push the disabled date condition, with both
            // dates, into the view model.
            this.cb_search_date.Checked = false;
            this.cb_search_date_CheckedChanged(this, null);

            // Clears any selection before the first data load, so the detail pane begins empty.
            ViewModel.DeSelectData();
        }

        /// <summary>
        /// Dispatches on the clicked column's name. For "picture" it shows the row's image in a
        /// modal dialog, but only when `GetImage` returns one. For "GPS" it asks the view model to
        /// open a map in the browser. Any other column does nothing.
        /// </summary>
        private void CallResultListView_CellContentClick(object sender,DataGridViewCellEventArgs e)
        {
            var currentDataGridView = (DataGridView)sender;
            if (currentDataGridView.Columns[e.ColumnIndex].Name == "picture")
            {
                var img = ViewModel.GetImage(e.RowIndex);
                if (img != null)
                {
                    var imageDialog = new ImageDialogView(ViewModel.ImagePath(e.RowIndex));
                    imageDialog.SetImage(img);
                    imageDialog.ShowDialog();
                }
            }
            else if(currentDataGridView.Columns[e.ColumnIndex].Name == "GPS")
            {
                ViewModel.OpenGoogleMapInDefaultBrowser(e.RowIndex);

            }
        }

        /// <summary>
        /// Marshals to the UI thread, so progress-dialog callbacks can call it from any thread.
        /// </summary>
        void ShowError(string msg, string title)
        {
            this.Invoke((MethodInvoker)(() =>
            {
                MessageBox.Show(this, msg, title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }));
        }

        /// <summary>
        /// Keeps the results grid in step with `filteredDatas`. Add appends each new item in order,
        /// Reset empties the grid, and Remove drops one row. Replace and Move change nothing.
        /// </summary>
        void DataReceived(object sender, NotifyCollectionChangedEventArgs e)
        {

            if (NotifyCollectionChangedAction.Add == e.Action)
            {
                foreach (MeasureData item in e.NewItems)
                {
                    _callResultList.ViewModel.AddData(item);
                }
                return;
            }
            if (NotifyCollectionChangedAction.Reset == e.Action)
            {
                _callResultList.ViewModel.RemoveAll();
                return;
            }
            if (NotifyCollectionChangedAction.Remove == e.Action)
            {
                // Only the single row at `OldStartingIndex` is removed, so a grid row index must
                // equal the item's index in `filteredDatas`.
                _callResultList.ViewModel.RemoveAt(e.OldStartingIndex);
            }
        }

        /// <summary>
        /// Delegate type that lets the row-adding lambda be passed to `Control.Invoke`.
        /// </summary>
        delegate void OnAddMeasurerDelegate();

        /// <summary>
        /// Called through `Invoke` from the constructor's subscription, so it already runs on the
        /// UI thread. Grid rows must stay in the same order as `measurers`, because Remove works by
        /// index.
        /// </summary>
        void OnMeasurerChanged(object sender, NotifyCollectionChangedEventArgs e)
        {

            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                foreach (Measurer item in e.NewItems)
                {
                    // Values follow the column order: Select, ID, Measurer, MeasurerRoma,
                    // CarNumber, Caller. The "false" leaves the new row unchecked.
                    string[] row = { "false", item.Id, item.Name, item.RomaName, item.CarNumber, item.CallerName };
                    // A second `Invoke` on the grid. Because each row is built before the lambda
                    // is created, every lambda captures its own array.
                    dataGrid_measurer.Invoke(new OnAddMeasurerDelegate(() => dataGrid_measurer.Rows.Add(row)));
                }
            }
            else if (e.Action == NotifyCollectionChangedAction.Remove)
            {
                // Removes the one row at the collection's old index. The grid's `RowsRemoved`
                // handler then refreshes the button and select-all state.
                dataGrid_measurer.Rows.RemoveAt(e.OldStartingIndex);
            }
            else if (e.Action == NotifyCollectionChangedAction.Reset)
            {
                dataGrid_measurer.Rows.Clear();
            }
            // Select-all stays disabled while there are no measurers, whichever action ran.
            cb_all.Enabled = ViewModel.GetMeasurerCount() > 0;
        }

        /// <summary>
        /// Runs after saving data that needs an alert. OK shows a second message with support
        /// contact text; Cancel skips it.
        /// </summary>
        private void ShowAlert()
        {
            if (MessageBox.Show(this, "センサー使用が規定回数を超えました。メンテナンスサービスを実施してください。", "メンテナンスアラート", MessageBoxButtons.OKCancel) == DialogResult.OK)
            {
                MessageBox.Show(
                   this
                    , $"販売店または DALVITRO ケンウッドカスタマーサポートセンターま でお問い合わせください。"
                    , "メンテナンスアラート"
                    , MessageBoxButtons.OK
                    , MessageBoxIcon.Warning
                    );
            }

            // Runs whether the user chose OK or Cancel: the alert setting is switched off either
            // way, as one progress step (max 1, reports 1).
            ProgressDialog dialog = new ProgressDialog(this);
            dialog.Init("", "データを更新しています。"
                , 1
                , async (p, max) => { await ViewModel.UpdateAlertSettingToOff(); p.Report(1); }
            );
            dialog.ShowDialog();
        }

        /// <summary>
        /// Deletes data outside the retention period before anything else loads. It then wires the
        /// menu, subscribes to project opening, adds the results grid and sort handlers, and
        /// reopens the last project as the last step.
        /// </summary>
        private async void OnLoad(object sender, EventArgs e)
        {

            var progDialog = new ProgressDialog(this);
            progDialog.Init("", "保持期間対象外のデータを削除しています。"
                , 1
                , async (p, max) => { await ViewModel.DeleteConditionsDataAsync(); p.Report(1); }
            );
            progDialog.ShowDialog();

            // Layout is suspended while the menu is reattached and resumed at 1264.
            SuspendLayout();
            // `appMenu` was placed in `tbp_list` by the designer. Adding it to the form's
            // `Controls` moves it there, because a WinForms control has only one parent.
            this.Controls.Add(appMenu);
            MainMenuStrip = appMenu;
            // Each menu callback first switches to the tab its action belongs to, so the user sees
            // the grid being changed.
            appMenu.ExportCSV = () =>
            {
                SelectDataTab();
                ExportCSV();
            };
            appMenu.OnPrint = async () =>
            {
                SelectDataTab();
                await Print();
            };
            appMenu.OnReceiveMail = () =>
            {
                SelectDataTab();
                ReceiveMail();
            };
            // The dialog is modal. A measurer it adds reaches the grid through the `measurers`
            // collection handler.
            appMenu.OnCreateMeasurer = () =>
            {
                SelectSettingTab();
                new AddMeasurerDialog().ShowDialog(this);
            };

            // The result of `Exit` is dropped here; only `TopView_FormClosing` uses it.
            appMenu.OnExit = () =>
            {
                Exit();
            };

            appMenu.OnLoadDevice = async () =>
            {
                SelectDataTab();
                await LoadFromDevice();
            };

            appMenu.OnExportMeasurer = () =>
            {
                SelectSettingTab();
                ExportMeasurerToCSV();
            };

            appMenu.OnImportMeasurer = async () =>
            {
                SelectSettingTab();
                await LoadMeasurerFromCSV();
            };

            appMenu.OnSendDevice = async () =>
            {
                SelectSettingTab();
                await SendMeasurerToDevice();
            };

            // On OK, the results grid reloads its chosen headers, and then the measures are
            // re-queried so the columns and rows match.
            appMenu.OnSelectCallResultHeaders = async () =>
            {
                SelectDataTab();
                if (new PickUpListHeaderDialog().ShowDialog() == DialogResult.OK)
                {
                    await _callResultList.ViewModel.LoadHeaders();
                    var refreshDialog = await RefreshMeasure();
                    refreshDialog?.ShowDialog();
                }
            };


            // The retention dialog answers Yes when the setting changed. Measures are then
            // reloaded with a progress bar sized to the record count; with 0 records nothing is
            // reloaded.
            appMenu.OnSelectDeletionSetting = async () =>
            {
                SelectDataTab();
                var res = new DataRetationSetting().ShowDialog(this);

                if (res == DialogResult.Yes)
                {
                    var count = await ViewModel.MeasureDataCount();
                    if (count > 0)
                    {
                        var dialog = new ProgressDialog(this);

                        dialog.Init("", "測定データを更新しています。"
                            , count
                            , async (p, max) => await ViewModel.RefreshMeasure(v => p.Report(v))
                        );

                        dialog.ShowDialog();
                    }
                    
                }

            };
            // On each project open, the title shows the project name and the headers, measurers
            // and measures are reloaded in that order. A refresh returns null when its table is
            // empty, so `?.` skips the dialog. Any exception is shown as an error box.
            ApplicationPersistant.Instance.OnOpenProject.Subscribe(async _ =>
            {
                this.Text = "ZALNODOR アルコール検知器管理ソフト - " + ApplicationPersistant.Instance.CurrentProject.Name;
                try
                {
                    await _callResultList.ViewModel.LoadHeaders();
                    var measurerRefreshDialog = await RefreshMeasurer();
                    measurerRefreshDialog?.ShowDialog();

                    var measureRefreshDialog = await RefreshMeasure();
                    measureRefreshDialog?.ShowDialog();
                }
                catch (Exception ex)
                {
                    MessageBox.Show(this, ex.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);

                }
            });
            // Closes the `SuspendLayout` started at 1158.
            ResumeLayout(false);
            PerformLayout();

            // Column 2 is the one sized at 100 percent, so the results grid takes the space to the
            // right of the detail pane (column 0) and the toggle button (column 1).
            ResultTable.Controls.Add(_callResultList, 2, 0);

            // Clicking a results header stores the sort as header plus order, then re-queries, so
            // ordering comes from the view model and not only from the grid.
            _callResultList.Sorted += (s, ev) =>
            {
                // The sorted column's index is used as an index into `SelectedHeaders`, so grid
                // columns must line up one-to-one with the selected headers.
                ViewModel.measureDataSortCondition = new TopViewModel.MeasureDataSortCondition
                {
                    header = _callResultList.ViewModel.SelectedHeaders[_callResultList.SortedColumn.Index],
                    order = _callResultList.SortOrder,
                };
                // The refresh is posted through `Invoke`. The async lambda returns to `Invoke` at
                // its first await.
                this.Invoke((MethodInvoker)(async () =>
                {
                    var dialog = await RefreshMeasure();
                    dialog?.ShowDialog();
                }));
            };

            // A sort with no direction is ignored. Otherwise the column index and order are stored
            // and the measurer list is reloaded in that order.
            dataGrid_measurer.Sorted += (s, ev) =>
            {
                if (this.dataGrid_measurer.SortOrder == SortOrder.None)
                {
                    return;
                }
                ViewModel.measurerSortCondition = new TopViewModel.MeasurerSortCondition
                {
                    headerIndex = dataGrid_measurer.SortedColumn.Index,
                    order = dataGrid_measurer.SortOrder,
                };
                this.Invoke((MethodInvoker)(async () =>
                {
                    var dialog = await RefreshMeasurer();
                    dialog?.ShowDialog();
                }));
            };

            // Widens the detail pane to 350 and shows "<<". Send and delete stay disabled until a
            // row is checked.
            OpenDetail();
            DisableBtSendToDevice();
            DisableBtDeleteMeasurer();

            // Draws column 0 as a 20×20 checkbox centred in the cell. For a cell at X=0, width 60,
            // height 50, the box is drawn at x=20, y=CellBounds.Y+15.
            dataGrid_measurer.CellPainting += (s, ev) =>
            {
                // The header row has index -1 and keeps its default painting.
                if (ev.ColumnIndex == 0 && ev.RowIndex >= 0)
                {
                    // チェックボックスを描画する
                    ev.PaintBackground(ev.CellBounds, true);
                    ControlPaint.DrawCheckBox(
                        ev.Graphics,
                        ev.CellBounds.X + ev.CellBounds.Width / 2 - 10,
                        ev.CellBounds.Y + ev.CellBounds.Height / 2 - 10,
                        20, 20,

                        Convert.ToBoolean(ev.FormattedValue) ? ButtonState.Checked : ButtonState.Normal);   // チェックされているかどうか

                    // Stops the grid from also drawing its own checkbox over the custom one.
                    ev.Handled = true;
                }
            };

            // Awaited last, after the project-open subscription, the results grid and the sort
            // handlers are all in place.
            await ViewModel.ReOpenLatestOpenedProject();



        }

        /// <summary>
        /// Writes the currently filtered measures to a chosen file, using the headers chosen for
        /// the results grid. Failures inside the progress callback are logged, cancel the dialog
        /// and show an error. Failures outside it are only logged.
        /// </summary>
        private void ExportCSV()
        {
            using (System.Windows.Forms.SaveFileDialog fd = new System.Windows.Forms.SaveFileDialog())
            {
                fd.InitialDirectory = @"c://";

                fd.Filter = "csv files (*.csv)|*.csv";
                fd.FilterIndex = 0;
                fd.AddExtension = true;
                fd.DefaultExt = "csv";
                fd.RestoreDirectory = true;
                try
                {
                    if (DialogResult.OK == fd.ShowDialog(this))
                    {
                        var filePath = fd.FileName;

                        ProgressDialog progress = new ProgressDialog(this);
                        // The export list is copied and ordered newest `MeasureDate` first before
                        // the dialog starts, so the progress maximum matches the rows written.
                        var exportList = ViewModel.filteredDatas.OrderByDescending(d=>d.MeasureDate).ToList();
                        progress.Init("", "測定データを出力しています。"
                            , exportList.Count
                            , async (p, max) => {
                                try
                                {
                                    // Any exception here lands in the catch below, which cancels
                                    // the progress dialog before reporting the error.
                                    await ViewModel.ExportCSV(filePath, exportList, _callResultList.ViewModel.SelectedHeaders, i => p.Report(i));
                                    this.Invoke((MethodInvoker)(() =>
                                    {

                                        MessageBox.Show(this, "書き込みが完了しました。", "書き込み完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                    }));
                                }
                                catch (Exception ce)
                                {
                                    NornerenLog.Error(ce.Message);
                                    progress.Cancel();
                                    ShowError("書き込みに失敗しました。", "書き込み失敗");
                                }
                            });
                        progress.ShowDialog();
                    }
                }
                catch (Exception ce)
                {
                    // Only logged: the user sees no message for errors from the file dialog or
                    // dialog setup.
                    NornerenLog.Error(ce.Message);
                }
            }
        }

        /// <summary>
        /// Asks for confirmation, then prints using all available headers, not only the ones
        /// selected for display.
        /// </summary>
        private async Task Print()
        {
            if (MessageBox.Show(this, "現在のデータを印刷します。\nよろしいですか？", "印刷", MessageBoxButtons.OKCancel, MessageBoxIcon.Information) == DialogResult.OK)
            {

                ViewModel.Print(await _callResultList.ViewModel.AllHeaders());
            }
        }

        /// <summary>
        /// Returns OK after requesting the app-wide exit through `MainWindow`. Otherwise it returns
        /// the user's answer, which from this OK/Cancel box is Cancel, whether the user clicked
        /// Cancel or closed the box.
        /// </summary>
        private DialogResult Exit()
        {
            var res = MessageBox.Show(this, "アプリを終了しますが、よろしいですか？", "アプリの終了", MessageBoxButtons.OKCancel);

            if (res == DialogResult.OK)
            {

                this.Invoke((Action)(() =>
                {
                    MainWindow.Instance.Exit();
                }));

                return DialogResult.OK;
            }

            return res;
        }




        /// <summary>
        /// Resets every search control and the sort order, then re-queries. Clearing each text box
        /// and checkbox raises its change handler, which sends its condition to the view model
        /// again. Each condition ends as null once its checkbox is unchecked.
        /// </summary>
        private async void bt_clear_Click(object sender, EventArgs e)
        {
            ViewModel.ClearSearchCondition();
            tb_search_mail.Text = "";
            tb_search_measurer.Text = "";
            tb_search_car_number.Text = "";
            tb_search_judge.Text = "";
            tb_search_operator.Text = "";

            // Unchecked before the dates are reset, so the date `ValueChanged` handlers skip
            // pushing the reset dates as an active filter.
            cb_search_date.Checked = false;
            cb_search_mail.Checked = false;
            cb_search_measurer.Checked = false;
            cb_search_vehicle_number.Checked = false;
            cb_search_operator.Checked = false;
            cb_search_judge.Checked = false;
            dp_search_start_date.Checked = false;
            dp_search_end_date.Checked = false;

            // The same 7-days-back range the constructor sets, ready for the next time the date
            // filter is enabled.
            dp_search_start_date.Value = DateTime.Today.Subtract(TimeSpan.FromDays(7));
            dp_search_end_date.Value = DateTime.Today;

            // The stored sort is dropped as well, so the refresh below returns rows in default
            // order.
            ViewModel.ClearMeasureDataSortCondition();
            var dialog = await RefreshMeasure();
            if(dialog != null) dialog.ShowDialog();
        }

        /// <summary>
        /// The button text is the only state: "&lt;&lt;" means the pane is open, so a click closes
        /// it, and any other text opens it.
        /// </summary>
        private void OpenDetailButtonClick(object sender, EventArgs e)
        {
            if (OpenDetailButton.Text.Equals("<<"))
            {
                CloseDetail();
                return;
            }
            OpenDetail();
        }

        private void OpenDetail()
        {
            // Sets column 0's width, and the results grid in the 100 percent column shrinks to
            // fit.
            this.ResultTable.ColumnStyles[0].Width = 350;
            OpenDetailButton.Text = "<<";
        }

        private void CloseDetail()
        {
            // Width 0 hides the detail pane without removing it, so its contents stay loaded.
            ResultTable.ColumnStyles[0].Width = 0;
            OpenDetailButton.Text = ">>";
        }

        /// <summary>
        /// The subscriptions in `_disposables` are disposed first, then the view model, and only
        /// then the base close logic runs.
        /// </summary>
        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            _disposables.ForEach(d=>d.Dispose());
            ViewModel?.Dispose();
            base.OnFormClosed(e);
        }

        private async void bt_load_device_Click(object sender, EventArgs e)
        {
            await LoadFromDevice();
        }

        /// <summary>
        /// Reads measurements from the device over a user-chosen port. In order, it receives the
        /// raw text, cleans and splits it into lines, decodes them, drops duplicates and records
        /// older than the retention date, saves the rest with alerts, refreshes the list and
        /// reports how many lines failed.
        /// </summary>
        private async Task LoadFromDevice()
        {
            try
            {
                if (this.ViewModel.OpenPortSelectionDialog() == DialogResult.OK)
                {
                    // One token source is shared by the receive dialog and the decode dialog.
                    CancellationTokenSource cancelSource = new CancellationTokenSource();
                    ProgressDialog dialog = new ProgressDialog(this, cancelSource);
                    string receiveString = null;
                    // The port buffer is cleared before the device is switched to receive mode.
                    this.ViewModel.ClearBuffer();
                    if (cancelSource.IsCancellationRequested)
                    {
                        this.ViewModel.DisconnectDevice();
                        return;
                    }

                    this.ViewModel.ToReceiveMode();



                    // The send is started on a thread-pool task that is not awaited, so
                    // `ReceiveUntil` begins listening while the send is still running. It collects
                    // until the end-of-receive signal, and the device is then disconnected.
                    dialog.Init("機器データ読み込み", "CAX-AD300からデータを読込み中です。", 1, async (p, max) =>
                    {
                        Task.Run<bool>(async () =>
                        {
                            return await ViewModel.SendD(cancelSource);

                        });
                        receiveString = await ViewModel.ReceiveUntil(AlcoholCheckerDevice.SIG_END_RECEIVE_MODE, cancelSource);
                        ViewModel.DisconnectDevice();
                        p.Report(1);
                    });

                    dialog.ShowDialog();

                    // Stops when nothing was received, for example when the read was cancelled
                    // before any text arrived.
                    if (!string.IsNullOrEmpty(receiveString) == false)
                    {
                        NornerenLog.Info("no data.");
                        return;
                    }

                    receiveString = receiveString.Replace("?", "");
                    // Leading "D0" prefixes are stripped one at a time until none is left, so
                    // "D0D0abc" becomes "abc" and a bare "D0" becomes empty.
                    while (receiveString.StartsWith("D0"))
                    {
                        // The index-limited `Replace` touches only the first two characters, so
                        // "D0" occurring later inside the data is kept.
                        receiveString = new StringBuilder(receiveString).Replace("D0", "", 0, 2).ToString();
                    }
                    // CRLF is folded to LF, then the text is split on LF or CR. "a\r\nb\rc\n"
                    // gives a, b, c and a trailing empty string.
                    string[] dataList = receiveString.Replace("\r\n", "\n").Split(new char[] { '\n', '\r' });
                    ProgressDialog decodeProgress = new ProgressDialog(this, cancelSource);

                    AlcoholCheckerDevice.ReceiveResult received = null;

                    // The maximum is one less than the element count, matching the trailing empty
                    // element left after a final newline.
                    decodeProgress.Init("機器データ読み込み", "CAX-AD300 から読み取ったデータを解析しています。", dataList.Length - 1, (p, max) =>
                    {
                        received = ViewModel.WaitForReceiveFromDevice(dataList, i=>p.Report(i));
                    });

                    decodeProgress.ShowDialog();

                    // `received` stays null when the decode callback never assigned it, which is
                    // treated as a cancellation.
                    if (received == null)
                    {
                        MessageBox.Show("読み込みをキャンセルしました。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    if (received.datas.Count == 0)
                    {
                        MessageBox.Show("CAX-AD300 からのデータがありませんでした。", "", MessageBoxButtons.OK, MessageBoxIcon.Information);
                        return;
                    }

                    // Only the records returned here are saved, so the progress maximum equals the
                    // count that is actually written.
                    var saveTargets = ViewModel.RemoveDuplicatedAndBeforeDeleteConditionDate(received);
                    ProgressDialog saveProgress = new ProgressDialog(this);
                    saveProgress.Init("", "測定データを保存しています。", saveTargets.Count
                        , async (p, max)
                        => await ViewModel.SaveAllMeasure(saveTargets, true, i => p.Report(i))
                    );
                    saveProgress.ShowDialog();


                    // One alert covers the whole batch if any saved record needs one.
                    if (saveTargets.Any(d => d.IsNeedAlert))
                    {
                        ShowAlert();
                    }


                    var refreshDialog = await RefreshMeasure();
                    refreshDialog?.ShowDialog();

                    MessageBox.Show("CAX-AD300からデータを読み込みました。", "測定データの読み込み完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                    // Shown after the success box: lines that failed to decode are counted, not
                    // listed.
                    if (received.errCount > 0)
                    {
                        MessageBox.Show(string.Format("{0}件の取り込みに失敗しました。", received.errCount), "測定データの取り込み完了", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
            }
            catch (NoAlcoholCheckerDeviceFound)
            {
                // Shown for this exception type, raised when the chosen port is not the expected
                // device.
                MessageBox.Show(this, "CAX-AD300 を選択してください。", "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            catch (Exception ee)
            {

                MessageBox.Show(this, ee.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }

        private async void bt_load_from_csv_Click(object sender, EventArgs e)
        {
            await LoadMeasurerFromCSV();
        }

        /// <summary>
        /// Imports measurers from a CSV file. A `resultCode` of -1 aborts before anything is saved.
        /// Otherwise the measurers are saved, the grid reloads, and duplicates that were skipped
        /// are reported by count.
        /// </summary>
        private async Task LoadMeasurerFromCSV()
        {
            // Set on the shared designer dialog each time, so the CSV filter applies even if
            // another caller changed it.
            openFileDialog.Filter = "csv files (*.csv) | *.csv";
            openFileDialog.DefaultExt = "csv";

            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                try
                {
                    var importResponse = await ViewModel.ImportMeasurer(openFileDialog.FileName);

                    if (importResponse.resultCode == -1)
                    {
                        MessageBox.Show("不正な測定者データがあります。\nファイルの内容をご確認ください。", "インポートエラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                        return;
                    }
                    
                    var measurerCount = importResponse.measurers.Count;

                    var dialog = new ProgressDialog(this);

                    // The progress maximum is the number of parsed measurers; `SaveMeasurers`
                    // reports each one as it is saved.
                    dialog.Init("測定者データを保存しています。", "", measurerCount, async (p, max) => await ViewModel.SaveMeasurers(importResponse.measurers, i => p.Report(i)));

                    dialog.ShowDialog();

                    var refreshDialog = await RefreshMeasurer();
                    refreshDialog?.ShowDialog();

                    MessageBox.Show("測定者データをインポートしました。", "インポート完了", MessageBoxButtons.OK, MessageBoxIcon.Information);

                    // Duplicates are not errors that stop the import: they are skipped and
                    // reported after the success message.
                    if (importResponse.errCount > 0)
                    {
                        MessageBox.Show(string.Format("{0}件の重複データの読み込みはスキップされました。", importResponse.errCount), "インポートエラー", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    }
                }
                catch (Exception ee)
                {
                    ShowError(ee.Message, "インポートエラー");
                }
            }
        }

        /// <summary>
        /// Builds but does not show the progress dialog: callers must call `ShowDialog` on it. When
        /// the current conditions match 0 records, it runs the excluded-data deletion, clears the
        /// list and returns null, which is why every caller uses `?.` or a null check.
        /// </summary>
        async Task<ProgressDialog> RefreshMeasure()
        {
            var count = await ViewModel.MeasureDataCount();
            
            if (count > 0)
            {
                var dialog = new ProgressDialog(this);

                dialog.Init("", "測定データを更新しています。"
                    , count
                    , async (p, max) => {
                        // The reload is posted to the UI thread through `Invoke`, because it
                        // updates the collections bound to the grids.
                        this.Invoke((MethodInvoker)(async () => await ViewModel.RefreshMeasure(v => p.Report(v))));
                    }
                );

                return dialog;
            }


            //更新対象なし
            ViewModel.ExcludedDataDeletion();
            // Empties the shown measures, so an empty search leaves an empty grid and not stale
            // rows.
            ViewModel.ClearMeasure();
            return null;
        }

        /// <summary>
        /// Same contract as `RefreshMeasure`: it returns an unshown dialog, or null after clearing
        /// `measurers` when the count is 0. The grid follows through the collection handler.
        /// </summary>
        async Task<ProgressDialog> RefreshMeasurer()
        {
            var count = await ViewModel.FetchMeasurerCount();
            if (count > 0)
            {
                var dialog = new ProgressDialog(this);

                dialog.Init("", "測定者を更新しています。"
                    , count
                    , async (p, max) => await ViewModel.RefreshMeasurer(i => p.Report(i))
                );

                return dialog;
            }
            ViewModel.measurers.Clear();
            return null;
        }

        //新規登録
        private void bt_sign_up_Click(object sender, EventArgs e)
        {
            // Modal dialog with this form as owner. A measurer it adds reaches the grid through
            // the collection handler.
            new AddMeasurerDialog().ShowDialog(this);
        }
        private async void bt_send_to_device_Click(object sender, EventArgs e)
        {
            await SendMeasurerToDevice();
        }

        /// <summary>
        /// Collects the indexes of checked rows, warns and stops if there are none, and sends only
        /// after the user confirms.
        /// </summary>
        private async Task SendMeasurerToDevice()
        {
            var rows = dataGrid_measurer.Rows.Count;
            var sendIndexes = new List<int>();

            for (int i = 0; i < rows; i++)
            {
                // `EditedFormattedValue` includes a checkbox the user has just toggled but not yet
                // committed.
                if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dataGrid_measurer.Rows[i].Cells[0]).EditedFormattedValue))
                {
                    sendIndexes.Add(i);
                }
            }

            if (sendIndexes.Count == 0)
            {
                MessageBox.Show(this, "送信対象のデータが選択されていません。");
                return;
            }

            // Only Yes goes on to send; any other result leaves the device untouched.
            var result = new CustomMessageBox("CAX-AD300 へIDを転送", "CAX-AD300 へID情報を転送してもよろしいですか？", "転送", "キャンセル").ShowDialog(this);
            if (result == DialogResult.Yes)
            {
                await SendMeasurerToDevice(sendIndexes);
            }
        }

        /// <summary>
        /// The four enable/disable helpers also set the text color, gray or black, to match the
        /// state. Callers always pair send and delete.
        /// </summary>
        private void DisableBtSendToDevice()
        {
            bt_send_to_device.Enabled = false;
            bt_send_to_device.ForeColor = Color.Gray;
        }

        private void EnableBtSendToDevice()
        {
            bt_send_to_device.Enabled = true;
            bt_send_to_device.ForeColor = Color.Black;
        }

        private void DisableBtDeleteMeasurer()
        {
            bt_delete.Enabled = false;
            bt_delete.ForeColor = Color.Gray;
        }

        private void EnableBtDeleteMeasurer()
        {
            bt_delete.Enabled = true;
            bt_delete.ForeColor = Color.Black;
        }

        /// <summary>
        /// Stops at the first checked row; an empty grid gives false.
        /// </summary>
        private bool IsAnyCheckMeasurerData()
        {
            var rows = dataGrid_measurer.Rows.Count;
            for (int i = 0; i < rows; i++)
            {
                //セルの値を直接取得して判定するとチェックボックス列はtrue/false、テキスト列は何も取れないため下記のようにして列ごとに値を取得して処理する
                if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dataGrid_measurer.Rows[i].Cells[0]).EditedFormattedValue))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// The view model readies the given grid indexes and returns how many it will send. With a
        /// count of 0 no transfer dialog opens. The device is disconnected inside the progress
        /// callback once sending ends.
        /// </summary>
        private async Task SendMeasurerToDevice(List<int> sendIndexes)
        {
            try
            {
                CancellationTokenSource cancelSource = new CancellationTokenSource();

                if (this.ViewModel.OpenPortSelectionDialog() == DialogResult.OK)
                {

                    if (cancelSource.IsCancellationRequested)
                    {
                        MessageBox.Show(this, "送信をキャンセルしました。。");
                        return;
                    }

                    // Indexes are grid row positions, so they must match the view model's measurer
                    // order.
                    var count = this.ViewModel.ReadySendMeasurer(sendIndexes.ToArray());

                    if (count != 0)
                    {
                        var dialog = new ProgressDialog(this, cancelSource);
                        dialog.Init("データを転送しています。", "", count
                            , async (p, max) =>
                            {
                                // Takes the same token source as the dialog, so cancelling the
                                // dialog can stop the send.
                                await ViewModel.SendMeasurerIdAsync(i => p.Report(i), cancelSource);

                                this.ViewModel.DisconnectDevice();
                            });

                        dialog.ShowDialog();

                    }
                    // Nothing was sent when no measurer was readied or the transfer was cancelled.
                    if (count != 0 && !cancelSource.IsCancellationRequested)
                        MessageBox.Show(this, "送信が完了しました。");
                }
            }
            catch (Exception ee)
            {
                ShowError(ee.Message, "エラー");
            }
        }

        //csv出力
        private void bt_export_measure_to_csv_Click(object sender, EventArgs e)
        {
            // Same export as the menu's CSV item, without switching tabs first.
            ExportCSV();
        }

        private void bt_export_measurer_to_csv_Click(object sender, EventArgs e)
        {
            ExportMeasurerToCSV();
        }

        private void SelectDataTab()
        {
            // The two tab helpers are used by the menu callbacks so each action runs on the tab
            // that shows its data.
            this.tab_main.SelectedTab = this.tbp_list;
        }

        private void SelectSettingTab()
        {
            this.tab_main.SelectedTab = this.tbp_setting;
        }

        /// <summary>
        /// Exports every measurer, not only the checked ones, with a progress maximum of
        /// `measurers.Count`. As in `ExportCSV`, an error logs, cancels the dialog and shows a
        /// message.
        /// </summary>
        private void ExportMeasurerToCSV()
        {
            ProgressDialog progress;
            using (System.Windows.Forms.SaveFileDialog fd = new System.Windows.Forms.SaveFileDialog())
            {
                fd.InitialDirectory = @"c://";

                fd.Filter = "csv files (*.csv)|*.csv";
                fd.FilterIndex = 0;
                fd.AddExtension = true;
                fd.DefaultExt = "csv";
                fd.RestoreDirectory = true;
                if (fd.ShowDialog() == DialogResult.OK)
                {
                    progress = new ProgressDialog(this);
                    progress.Init("", "測定者データを出力しています。"
                        , ViewModel.measurers.Count
                        , async (p, max) =>
                        {
                            try
                            {
                                // `fd` is read inside the callback, which is fine because the
                                // dialog is shown before the `using` block ends.
                                await ViewModel.ExportMeasurer(fd.FileName, i => p.Report(i));
                                this.Invoke((MethodInvoker)(() =>
                                {

                                    MessageBox.Show(this, "書き込みが完了しました。", "書き込み完了", MessageBoxButtons.OK, MessageBoxIcon.Information);
                                }));
                            }
                            catch (Exception ce)
                            {
                                NornerenLog.Error(ce.Message);
                                progress.Cancel();
                                ShowError("書き込みに失敗しました。", "書き込み失敗");
                            }
                        });
                    progress.ShowDialog();

                }
            }
        }

        /// <summary>
        /// Fetches a mailer, connects, receives filtered mail, records the message UIDs as read,
        /// parses them into measures, saves them and refreshes. The connect and receive steps
        /// report failure through `err`, which is checked after each dialog closes. With 0 messages
        /// it returns before anything is saved.
        /// </summary>
        private async void ReceiveMail()
        {
            try
            {
                var mailer = await ViewModel.FetchMailer();
              
                    

                // Shared flag: the progress callbacks set it and the code after each dialog reads
                // it.
                var err = false;
                var cancelSource = new CancellationTokenSource();

                var connectProgressDialog = new ProgressDialog(this, cancelSource);

                connectProgressDialog.Init(
                        ""
                        , "メールサーバに接続中です。"
                        , 2
                        , async (p, max) => {
                            try
                            {
                                // The connect step has a progress maximum of 2 for its two
                                // reported stages.
                                await mailer.ConnectAsync(cancelSource, i => p.Report(i));
                            }
                            catch (Exception ce)
                            {
                                MessageBox.Show(ce.Message, "受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                mailer.Disconnect();
                                mailer.Dispose();
                                cancelSource.Cancel();
                                connectProgressDialog.Cancel();
                                err = true;
                            }
                        }
                    );

                connectProgressDialog.ShowDialog();

                if (err)
                {
                    mailer.Dispose();
                    return;
                }

                ProgressDialog receiveDialog = new ProgressDialog(this, cancelSource);
                List<Mailer.MessageWithUID> messages = new List<Mailer.MessageWithUID>();

                // Logs the server's message count before receiving; that count also sizes the
                // receive progress bar.
                NornerenLog.Info("メール受信直前：" + mailer.GetCount().ToString());

                receiveDialog.Init("", "メールを受信しています。"
                       , mailer.GetCount()
                       , async (p, max) => {
                           try
                           {
                               // Only messages the mailer's filter keeps are returned. The
                               // connection is closed as soon as they are in hand.
                               messages = await mailer.ReceiveMailAndFilterByAlcoholChecker(i => p.Report(i), cancelSource);
                               mailer.Disconnect();
                               mailer.Dispose();

                           }
                           catch (Exception e)
                           {
                               MessageBox.Show(e.Message, "受信エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                               mailer.Disconnect();
                               mailer.Dispose();
                               cancelSource.Cancel();
                               receiveDialog.Cancel();
                               err = true;
                           }




                       }
                   );

                receiveDialog.ShowDialog();

                if (err)
                {
                    return;
                }


                // No matching mail means nothing is marked as read, parsed or saved.
                if (messages.Count == 0)
                {
                    return;
                }


                ProgressDialog readUpdateProgress = new ProgressDialog(this);
                var readMailRepository = new SqliteReadMailsRepository();
                readUpdateProgress.Init("", "既読メールを更新しています。"
                        , messages.Count
                        , async (p, max) =>
                          {
                              // UIDs are stored for the current project and server before the
                              // messages are parsed and saved.
                              await readMailRepository.SaveReadMail(
                                    ApplicationPersistant.Instance.CurrentProject.Id,
                                    mailer._mailServer,
                                    messages.Select(m => m.Uid).ToArray()
                                    , i => p.Report(i)
                                );

                          }
                    );

                readUpdateProgress.ShowDialog();

                    var dataProgress = new ProgressDialog(this);

                    List<MeasureData> data = new List<MeasureData>();

                    dataProgress.Init("", "データを検証しています。"
                        , messages.Count
                        , async (p, max) => data = await ViewModel.GetFromMail(
                            messages.Select(m => m.message).ToList(),
                    i => p.Report(i)));

                dataProgress.ShowDialog();

                // Disposed here because the mail connection is not used after parsing.
                mailer.Dispose();
                var saveProgress = new ProgressDialog(this);

                saveProgress.Init("", "データを保存しています。", data.Count
                            , async (p, max) =>
                            {
                                #region データを保存
                                // `IsContainsMeasure` splits the batch: records not yet stored are
                                // saved with alert checks, and records already stored are saved
                                // without them.
                                var newData = data.Where(d => ViewModel.IsContainsMeasure(d) == false).ToList();
                                var existData = data.Where(d => ViewModel.IsContainsMeasure(d) == true).ToList();

                                await ViewModel.SaveAllMeasure(newData, true, i => p.Report(i)); //アラート通知あり
                                 // Progress values from this call are offset by the new-record
                                 // count. With 3 new records, its first report of 1 shows as 4 on
                                 // the shared bar sized to `data.Count`.
                                 await ViewModel.SaveAllMeasure(existData, false, i => p.Report(i + newData.Count)); //アラート通知なし

                                #endregion
                            }
                        );

                    saveProgress.ShowDialog();

                
                // One alert covers the batch if any parsed record needs it.
                if (data.Any(d => d.IsNeedAlert))
                {
                    ShowAlert();

                }



                var dialog = await RefreshMeasure();
                dialog?.ShowDialog();

            }
            catch (Exception ee)
            {
                MessageBox.Show(this, ee.Message, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void bt_mail_receive_Click(object sender, EventArgs e)
        {
            // Not awaited: `ReceiveMail` is async void and handles its own errors.
            ReceiveMail();
        }

        /// <summary>
        /// Owner-draws each tab header: the selected tab and the others get different fills, and
        /// the text is white and centred either way. The brush and format created here are disposed
        /// at the end.
        /// </summary>
        private void tab_main_DrawItem(object sender, System.Windows.Forms.DrawItemEventArgs e)
        {
            System.Drawing.Color selected_color = System.Drawing.Color.FromArgb(255, 11, 237, 147);
            System.Drawing.Color not_selected_color = System.Drawing.Color.FromArgb(255, 70, 71, 73);

            // The tab text is read from the control that raised the event, using `e.Index`.
            string tabHeader = ((TabControl)(sender)).TabPages[e.Index].Text;

            System.Drawing.Brush tabHeaderColor;
            System.Drawing.Brush bgColor;

            if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
            {
                tabHeaderColor = System.Drawing.Brushes.White;
                bgColor = new System.Drawing.SolidBrush(selected_color);
            }
            else
            {
                tabHeaderColor = System.Drawing.Brushes.White;
                bgColor = new System.Drawing.SolidBrush(not_selected_color);
            }

            System.Drawing.StringFormat tabHeaderPos = new System.Drawing.StringFormat();
            tabHeaderPos.Alignment = System.Drawing.StringAlignment.Center;
            tabHeaderPos.LineAlignment = System.Drawing.StringAlignment.Center;
            // The fill covers the whole tab bounds before the text is drawn over it.
            e.Graphics.FillRectangle(bgColor, e.Bounds);
            e.Graphics.DrawString(tabHeader, e.Font, tabHeaderColor, e.Bounds, tabHeaderPos);
            bgColor.Dispose();
            tabHeaderPos.Dispose();
        }

        private void dateTimePicker2_ValueChanged(object sender, EventArgs e)
        {

        }

        private void bt_sign_up_MouseEnter(object sender, EventArgs e)
        {
            // The six hover handlers swap the big-button background: the "off" image while the
            // pointer is over the button, and the "on" image after it leaves.
            bt_sign_up.BackgroundImage = Properties.Resources.btn_big_off;
        }

        private void bt_sign_up_MouseLeave(object sender, EventArgs e)
        {
            bt_sign_up.BackgroundImage = Properties.Resources.btn_big_on;
        }

        private void bt_load_from_csv_MouseEnter(object sender, EventArgs e)
        {
            bt_load_from_csv.BackgroundImage = Properties.Resources.btn_big_off;
        }

        private void bt_load_from_csv_MouseLeave(object sender, EventArgs e)
        {
            bt_load_from_csv.BackgroundImage = Properties.Resources.btn_big_on;
        }

        private void bt_export_to_csv_MouseEnter(object sender, EventArgs e)
        {
            bt_export_measurer_to_csv.BackgroundImage = Properties.Resources.btn_big_off;
        }

        private void bt_export_to_csv_MouseLeave(object sender, EventArgs e)
        {
            bt_export_measurer_to_csv.BackgroundImage = Properties.Resources.btn_big_on;
        }




        private void dataGrid_measurer_CellContentClick(object sender, DataGridViewCellEventArgs e)
        {

        }

        private void bt_exit_Click(object sender, EventArgs e)
        {
            // The answer is ignored; on OK, `Exit` has already asked the app to close.
            Exit();
        }

        private async void bt_print_Click(object sender, EventArgs e)
        {
            // Confirmation and printing both happen inside `Print`.
            await Print();
        }

        /// <summary>
        /// Sets every row's checkbox to match select-all, and enables or disables send and delete
        /// to match.
        /// </summary>
        private void cb_all_CheckedChanged(object sender, EventArgs e)
        {
            for (int i = 0, count = dataGrid_measurer.Rows.Count; i < count; i++)
            {
                // `SetValues` fills cells from the first one onward, so a single value changes
                // only the Select column.
                dataGrid_measurer.Rows[i].SetValues(cb_all.Checked);
            }

            if (cb_all.Checked)
            {
                EnableBtSendToDevice();
                EnableBtDeleteMeasurer();
            }
            else
            {
                DisableBtSendToDevice();
                DisableBtDeleteMeasurer();

            }
        }

        /// <summary>
        /// Only a No answer cancels. This method reads each checkbox's committed `Value` rather
        /// than its edited value, then deletes through the view model, clears any sort, reloads the
        /// measurers and confirms.
        /// </summary>
        private async void bt_delete_Click(object sender, EventArgs e)
        {
            var confirm = new CustomMessageBox("削除", "選択したデータを削除しますか？", "OK", "キャンセル");

            if (confirm.ShowDialog(this) == DialogResult.No)
            {
                return;
            }

            var rows = dataGrid_measurer.Rows.Count;
            var deleteIndexes = new List<int>();

            for (int i = 0; i < rows; i++)
            {
                //セルの値を直接取得して判定するとチェックボックス列はtrue/false、テキスト列は何も取れないため下記のようにして列ごとに値を取得して処理する
                if (Convert.ToBoolean(((DataGridViewCheckBoxCell)dataGrid_measurer.Rows[i].Cells[0]).Value))
                {
                    // The indexes are grid positions, passed to the view model as positions in its
                    // measurer list.
                    deleteIndexes.Add(i);
                }
            }
            // 意図した動きにならないかもしれないので一旦遅延処理
            await Task.Delay(TimeSpan.FromMilliseconds(500));

            // The delete is posted to the UI thread through `Invoke`, with a progress maximum
            // equal to the number of selected rows.
            var dialog = new ProgressDialog(this);
            dialog.Init("", "測定者データを削除しています。"
           , deleteIndexes.Count
                       , (p, max) => this.Invoke((MethodInvoker)(async () => await ViewModel.DeleteMeasurers(deleteIndexes.ToArray(), i => p.Report(i))))
            );
            dialog.ShowDialog();
            if (dataGrid_measurer.SortedColumn != null)
            {
                // The sort arrow is removed because the stored sort is cleared next and the list
                // reloads in default order.
                dataGrid_measurer.SortedColumn.HeaderCell.SortGlyphDirection = SortOrder.None;
            }
            ViewModel.ClearMeasurerSortCondition();
            var refreshDialog = await RefreshMeasurer();
            refreshDialog?.ShowDialog();
            MessageBox.Show("測定者データを削除しました。", "削除完了", MessageBoxButtons.OK, MessageBoxIcon.Information);


        }

        private void dp_search_start_date_ValueChanged(object sender, EventArgs e)
        {
            // Dates reach the view model here only while the date filter is on.
            // cb_search_date_CheckedChanged sends both dates when the filter is switched.
            if (cb_search_date.Checked)
            {
                NornerenLog.Info("検索日をセット");
                ViewModel.SetSearchConditionStartTime(dp_search_start_date.Value);
            }
        }

        private void dp_search_end_date_ValueChanged(object sender, EventArgs e)
        {
            // Same rule as the start date: it takes effect only while the date filter is on.
            if (cb_search_date.Checked)
            {
                NornerenLog.Info("検索日をセット");
                ViewModel.SetSearchConditionEndTime(dp_search_end_date.Value);
            }
        }

        /// <summary>
        /// Each text box and its checkbox call the same setter. A checked box sends the text, an
        /// unchecked box sends null, and null removes that condition.
        /// </summary>
        private void tb_search_mail_TextChanged(object sender, EventArgs e)
        {
            ViewModel.SetSearchConditionSenderMailAddress(cb_search_mail.Checked ? tb_search_mail.Text : null);
        }

        private void tb_search_measurer_TextChanged(object sender, EventArgs e)
        {
            ViewModel.SetSearchConditionMeasurerName(cb_search_measurer.Checked ? tb_search_measurer.Text : null);
        }

        private void tb_search_car_number_TextChanged(object sender, EventArgs e)
        {
            ViewModel.SetSearchConditionCarNumber(cb_search_vehicle_number.Checked ? tb_search_car_number.Text : null);
        }

        private void tb_search_judge_TextChanged(object sender, EventArgs e)
        {
            // When judge filtering is on, only the exact text "NG" gives true. "ng", "OK" and ""
            // all give false, and an unchecked box gives null.
            ViewModel.SetSearchConditionJudge(cb_search_judge.Checked ? tb_search_judge.Text == "NG" : (bool?)null);
        }
        
        private void cb_search_mail_CheckedChanged(object sender, EventArgs e)
        {
            ViewModel.SetSearchConditionSenderMailAddress(cb_search_mail.Checked ? tb_search_mail.Text : null);
        }

        private void cb_search_measurer_CheckedChanged(object sender, EventArgs e)
        {
            ViewModel.SetSearchConditionMeasurerName(cb_search_measurer.Checked ? tb_search_measurer.Text : null);
        }

        private void cb_search_vehicle_number_CheckedChanged(object sender, EventArgs e)
        {
            ViewModel.SetSearchConditionCarNumber(cb_search_vehicle_number.Checked ? tb_search_car_number.Text : null);
        }

        private void cb_search_judge_CheckedChanged(object sender, EventArgs e)
        {
            ViewModel.SetSearchConditionJudge(cb_search_judge.Checked ? tb_search_judge.Text == "NG" : (bool?)null);
        }

        private void ResultTable_Paint(object sender, PaintEventArgs e)
        {

        }

        

        /// <summary>
        /// Runs for any edited cell, including the checkbox column, and validates the whole row.
        /// Checks run in the order name, romanised name, car number, operator. The first error
        /// cancels the edit and shows its message; if all four pass, the row is saved.
        /// </summary>
        private async void dataGrid_measurer_CellValidating(object sender,
            DataGridViewCellValidatingEventArgs e)
        {
            var target = (DataGridView)sender;
            //行の新規入力行においてはValidatingイベントが動くが処理を行いたくない場合はnullが返ってくる。
            if (e.RowIndex == target.NewRowIndex || !target.IsCurrentCellDirty && Equals(e.FormattedValue, target[e.ColumnIndex, e.RowIndex].FormattedValue))
            {
                // Also skips the template row, and a cell that is not dirty and whose value is
                // unchanged.
                return;
            }

            var row = target.Rows[e.RowIndex];
            // `EditedFormattedValue` includes the text still being typed in the current cell, so
            // the check sees the pending value.
            string name = row.Cells[2].EditedFormattedValue.ToString();
            string romaName = row.Cells[3].EditedFormattedValue.ToString();
            // The operator name comes from column 5 (Caller) and the car number from column 4; the
            // reads are not in column order.
            string operatorName = row.Cells[5].EditedFormattedValue.ToString();
            string carNumber = row.Cells[4].EditedFormattedValue.ToString();

            var errorMessageOfName = ZALNODOR.src.domain.Measurer.ValidateName(name);
            if (errorMessageOfName != null)
            {
                e.Cancel = true;
                MessageBox.Show(errorMessageOfName,
                "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var errorMessageOfRomaName = ZALNODOR.src.domain.Measurer.ValidateRomaName(romaName);
            if (errorMessageOfRomaName != null)
            {
                e.Cancel = true;
                MessageBox.Show(errorMessageOfRomaName,
                "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var errorMessageOfCarNumber = ZALNODOR.src.domain.Measurer.ValidateCarNumber(carNumber);
            if (errorMessageOfCarNumber != null)
            {
                e.Cancel = true;
                MessageBox.Show(errorMessageOfCarNumber,
                "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            var errorMessageOfOperatorName = ZALNODOR.src.domain.Measurer.ValidateOperatorName(operatorName);
            if (errorMessageOfOperatorName != null){
                e.Cancel = true;
                MessageBox.Show(errorMessageOfOperatorName,
                "入力エラー", MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }

            // The row index is passed as the measurer's position in the view model. `e.Cancel` is
            // always set before this await, so the edit is already accepted.
            await ViewModel.UpdateMeasurer(e.RowIndex
                , name,
                romaName,
                operatorName,
                carNumber);

        }

        

        /// <summary>
        /// Enables or disables both pickers and sends the on/off state with both dates. Even when
        /// the filter is switched off, the current dates go with it.
        /// </summary>
        private void cb_search_date_CheckedChanged(object sender, EventArgs e)
        {

          dp_search_start_date.Enabled = cb_search_date.Checked;
          dp_search_end_date.Enabled = cb_search_date.Checked;

          ViewModel.SetSearchConditionDateTime(cb_search_date.Checked, dp_search_start_date.Value, dp_search_end_date.Value);

        }

        private async void bt_search_Click(object sender, EventArgs e)
        {
           
            // Conditions are already in the view model from the change handlers, so searching only
            // re-queries.
            var dialog = await RefreshMeasure();
            if (dialog != null) dialog.ShowDialog();
        }

        private void tb_search_operator_TextChanged(object sender, EventArgs e)
        {
            // Same checked-text-or-null rule as the other search fields.
            ViewModel.SetSearchConditionOperatorName(cb_search_operator.Checked ? tb_search_operator.Text : null);
        }

        private void cb_search_operator_CheckedChanged(object sender, EventArgs e)
        {
            ViewModel.SetSearchConditionOperatorName(cb_search_operator.Checked ? tb_search_operator.Text : null);
        }

        private void TopView_Load(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// Closing the window goes through the same confirmation as the exit button, and a Cancel
        /// answer keeps the form open.
        /// </summary>
        private void TopView_FormClosing(object sender, FormClosingEventArgs e)
        {
            var result = Exit();
            if(result == DialogResult.Cancel)
            {
                e.Cancel = true;
            }
        }

        private void panel1_Paint(object sender, PaintEventArgs e)
        {

        }
    }
}
