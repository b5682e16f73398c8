/*
 * Shows measurement records in an editable grid whose columns follow the view model's selected
 * headers. The constructor creates the view model, subscribes to its record collection and
 * header-change notifications, and hooks cell selection and validation. Each header change
 * rebuilds the columns from a per-grid map of header to column. Each added record becomes a row
 * coloured by two trailing flags, and a reset clears the rows. Cell edits go to the OnEditedCell
 * handler with the row index and header, and a false answer cancels the edit. Current-cell changes
 * go to the view model and to OnSelectItem.
 */
using ZALNODOR.src.application;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.views.custom_components;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using System.Drawing;
using System.Collections.Specialized;

namespace ZALNODOR.src.views
{
    /// <summary>
    /// Column order, SelectedHeaders order and the value order inside each record are expected to
    /// match. Validation maps a column index straight to SelectedHeaders, and rows are filled from
    /// positional string arrays.
    /// </summary>
    class CallResultListView : CustomDataGridView
    {
        /// <summary>
        /// Parameterless delegate type that wraps the row-adding code handed to Invoke.
        /// </summary>
        private delegate void AddItemDelegate();
        //セル編集時のハンドラー
        public delegate Task<bool> OnChangeCellDelegate(int rowIndex, MeasureDataHeader targetHeader, object newValue);
        /// <summary>
        /// Called while an edited cell is validated; a task result of true keeps the edit and false
        /// cancels it. When this is null, edits are accepted without any notice.
        /// </summary>
        public OnChangeCellDelegate OnEditedCell;
        //アイテム選択時のハンドラー
        public delegate void SelectItemChangedDelegate(int index);
        /// <summary>
        /// Receives the current cell's row index, or -1 when no cell is current.
        /// </summary>
        public SelectItemChangedDelegate OnSelectItem;

        //ビューモデル
        public CallResultListViewModel ViewModel { get; private set; }

        //データに応じたDictionaryのマップを生成し、ヘッダ項目と列を紐づける
        // Each grid builds its own column objects, since a column can belong to one grid only.
        private Dictionary<MeasureDataHeader, DataGridViewColumn> _headerDic = new Dictionary<MeasureDataHeader, DataGridViewColumn>
        {
            {MeasureDataHeader.AlcoholReaction, ReadOnlyTextColumn("判定（アルコール反応）\n Test results(alcohol reaction)",180,true)},
            {MeasureDataHeader.BreathAlcoholConcentration, ReadOnlyTextColumn("呼気アルコール濃度\nBreath alcohol concentration",180, true)},
            {MeasureDataHeader.SenderEmailAddress, ReadOnlyTextColumn("発信元メールアドレス\nSender email address",180, true)},
            {MeasureDataHeader.MeasurementDate, ReadOnlyTextColumn("測定年月日\nMeasurement date",180, true)},
            {MeasureDataHeader.MeasurementTime, ReadOnlyTextColumn("測定時間\nMeasurement time",180, true)},
            {MeasureDataHeader.MeasurerId, ReadOnlyTextColumn("測定者ID\nMeasurer id",180, true)},
            {MeasureDataHeader.MeasurerName, new DataGridViewTextBoxColumn { HeaderText = "測定者\nMeasurer", Width = 180, SortMode = DataGridViewColumnSortMode.Automatic } },
            {MeasureDataHeader.MeasurerRomaName, new DataGridViewTextBoxColumn { HeaderText = "測定者(ローマ字)\nMeasurer name (romaji)", Width = 180, SortMode = DataGridViewColumnSortMode.Automatic } },
            {MeasureDataHeader.MeasurerPic, new DataGridViewButtonColumn { HeaderText = "測定者写真\nPhoto of measurer", Width = 120,  Name = "picture",SortMode = DataGridViewColumnSortMode.NotSortable} },
            {MeasureDataHeader.MeasurermentLocation, new DataGridViewButtonColumn { HeaderText = "GPS測定場所\nGPS location", Width = 120,  Name = "GPS",SortMode = DataGridViewColumnSortMode.NotSortable} },
            {MeasureDataHeader.VehicleNumber, new DataGridViewTextBoxColumn { HeaderText = "車両番号\nVehicle number", Width = 120, SortMode = DataGridViewColumnSortMode.Automatic } },
            {MeasureDataHeader.VerifierName, new DataGridViewTextBoxColumn { HeaderText = "点呼執行者\nVerifier", Width = 120, SortMode = DataGridViewColumnSortMode.Automatic } },
            {MeasureDataHeader.OperationManagerName, new DataGridViewTextBoxColumn { HeaderText = "運行管理者\nOperation manager", Width = 120, SortMode = DataGridViewColumnSortMode.Automatic } },
            {MeasureDataHeader.MeasurermentType1, MeasurementType1Column },
            {MeasureDataHeader.MeasurermentType2, MeasurementType2Column },
            {MeasureDataHeader.MeasurementMethod, MeasurementMethodColumn },
            {MeasureDataHeader.DeviceMeasurementTimes, ReadOnlyTextColumn("測定回数\nMeasurement times", 100, true) },
            {MeasureDataHeader.SicknessFatigueAndLackOfSleep, SicknessFatigueLackOfSleepColumn },
            {MeasureDataHeader.DailyCheck, DailyCheckColumn },
            {MeasureDataHeader.Instructions, new DataGridViewTextBoxColumn { HeaderText = "指示事項\nInstructions", Width = 120, SortMode = DataGridViewColumnSortMode.NotSortable, MaxInputLength = 30 } },
            {MeasureDataHeader.OtherInfomation, new DataGridViewTextBoxColumn { HeaderText = "その他必要事項\nOther required information", Width = 180, SortMode = DataGridViewColumnSortMode.NotSortable, MaxInputLength = 30 } },
            {MeasureDataHeader.TrafficAndRoadConditions, new DataGridViewTextBoxColumn { HeaderText = "自動車道路及び運行の状況\nTraffic and road conditions", Width = 180, SortMode = DataGridViewColumnSortMode.NotSortable, MaxInputLength = 30 } },
            {MeasureDataHeader.NotificationToAlternateDriver, new DataGridViewTextBoxColumn { HeaderText = "交代運転者に対する通告\nNotification to alternate driver", Width = 220, SortMode = DataGridViewColumnSortMode.NotSortable, MaxInputLength = 30 } },
        };

        //項目名指定用
        private static DataGridViewTextBoxColumn ReadOnlyTextColumn(string text, int width, bool sortable) =>
            new DataGridViewTextBoxColumn { HeaderText = text, Width = width, SortMode = sortable ? DataGridViewColumnSortMode.Automatic : DataGridViewColumnSortMode.NotSortable, ReadOnly = true };

        //項目名指定用
        private static DataGridViewComboBoxColumn MeasurementType1Column => new DataGridViewComboBoxColumn
        {
            HeaderText = "測定種類①\nMeasurement type",
            Width = 180,
            SortMode = DataGridViewColumnSortMode.NotSortable,
            Items = { "", "乗務前\nBefore", "乗務途中\nDuring", "乗務後\nAfter work" },
        };

        //項目名指定用
        private static DataGridViewComboBoxColumn MeasurementType2Column => new DataGridViewComboBoxColumn
        {
            HeaderText = "測定種類②\nMeasurement type",
            Width = 180,
            SortMode = DataGridViewColumnSortMode.NotSortable,
            Items = { "", "就業前\nBefore", "就業途中\nDuring", "就業後\nAfter work" },
        };

        //項目名指定用
        private static DataGridViewComboBoxColumn MeasurementMethodColumn => new DataGridViewComboBoxColumn
        {
            HeaderText = "測定方法\nMeasurement method",
            Width = 180,
            SortMode = DataGridViewColumnSortMode.NotSortable,
            Items = { "", "対面\nFace-to-face", "電話\nTelephone", "その他\nOther" },
        };

        //項目名指定用
        private static DataGridViewComboBoxColumn SicknessFatigueLackOfSleepColumn => new DataGridViewComboBoxColumn
        {
            HeaderText = "疫病疲労・睡眠不足\nSickness fatigue, lack of sleep",
            Width = 150,
            SortMode = DataGridViewColumnSortMode.NotSortable,
            Items = { "", "OK", "NG" },
        };

        //項目名指定用
        private static DataGridViewComboBoxColumn DailyCheckColumn => new DataGridViewComboBoxColumn
        {
            HeaderText = "日常点検\nDaily check",
            Width = 60,
            SortMode = DataGridViewColumnSortMode.NotSortable,
            Items = { "", "OK", "NG" },
        };

        //コンストラクタ
        public CallResultListView()
        {
            // Each grid creates its own view model, so each grid has its own record collection and
            // header selection.
            ViewModel = new CallResultListViewModel(new ApplicationSettingRepositoryImpl());

            //DBのレコード数が増えたらハンドラーで行追加
            ViewModel.Datas.CollectionChanged += OnDataChanged;

            Name = "CallResultList";
            CurrentCellChanged += OnRowSelectionChanged;
            CellValidating += OnValidatingCell;

            //ヘッダ変更のたびに列を変更
            ViewModel.OnColumnChanged.Subscribe( _ => { ReloadColumns(); });
            // With copying disabled, Ctrl+C takes no cell text out of the grid.
            ClipboardCopyMode = DataGridViewClipboardCopyMode.Disable;
        }

        //ロード時にヘッダ一覧をデータベースから読み込む
        async void OnLoad(object sender, EventArgs e)
        {
            await ViewModel.LoadHeaders();
        }

        //列削除->再追加
        void ReloadColumns()
        {
            // Columns come from this grid's dictionary, so the same column objects are reused.
            // Clearing first keeps each of them from being added twice.
            Columns.Clear();

            // Every selected header needs an entry in _headerDic, or the dictionary indexer throws
            // KeyNotFoundException and the rebuild stops partway.
            foreach (var c in ViewModel.SelectedHeaders.Select(h => _headerDic[h]))
            {
                // Setting DisplayIndex to the current count shows the columns in SelectedHeaders
                // order. For example, the third header gets display index 2, whatever index that
                // reused column held before.
                c.DisplayIndex = Columns.Count;
                Columns.Add(c);
            }
        }

        //データが変更された時に実行
        public void OnDataChanged(object sender, NotifyCollectionChangedEventArgs e)
        {
            // Only Add and Reset change the grid; other collection actions leave the rows as they
            // are.
            if (e.Action == NotifyCollectionChangedAction.Add)
            {
                // Every new item is cast to string[], and each array becomes exactly one row.
                foreach (string[] item in e.NewItems)
                {
                    // Invoke runs the addition on the thread that owns the grid and waits for it
                    // to finish, so rows appear in the order the items arrive.
                    Invoke(new AddItemDelegate(() =>
                    {
                        // Each item holds the cell values followed by two flags, the telephone
                        // flag and then the alcohol warning flag. For {"A","B","FALSE","TRUE"},
                        // Take(2) keeps A and B as the row's cells, and the final TRUE turns the
                        // row coral.
                        string[] targetData = item.Take(item.Length - 2).ToArray();
                        Rows.Add(targetData);
                        // The alcohol flag is tested first, so a row with both flags set becomes
                        // coral, not yellow. The match is exact, so "true" in lower case counts as
                        // unset.
                        if (item[item.Length - 1].Equals("TRUE"))
                        { 
                            //アルコール警告
                            Rows[Rows.Count - 1].DefaultCellStyle.BackColor = Color.Coral;
                        }
                        else if (item[item.Length - 2].Equals("TRUE"))
                        {
                            //電話
                            Rows[Rows.Count - 1].DefaultCellStyle.BackColor = Color.LightYellow;
                        }
                        else
                        {
                            // White is set explicitly, so every added row gets a defined
                            // background, not only the flagged ones.
                            Rows[Rows.Count - 1].DefaultCellStyle.BackColor = Color.White;
                        }
                    }));
                }
            }else if(e.Action == NotifyCollectionChangedAction.Reset)
            {
                Invoke(new MethodInvoker(() => {
                    // A Reset empties the grid completely; rows return only through later Add
                    // notifications.
                    Rows.Clear();
                }));
            }
        }

        //選択セルが変更された時
        void OnRowSelectionChanged(object sender, EventArgs e)
        {
            // With no current cell, for instance after the rows are cleared, -1 goes to both the
            // view model and OnSelectItem.
            ViewModel.SelectData(CurrentCell?.RowIndex ?? -1);
            // OnSelectItem is called after the view model has recorded the selection.
            OnSelectItem?.Invoke(CurrentCell?.RowIndex ?? -1);
        }

        //値検証
        void OnValidatingCell(object sender, DataGridViewCellValidatingEventArgs e)
        {
            // The cast holds because this method is hooked only to this grid's own CellValidating
            // event.
            var view = (CallResultListView)sender;

            //変更無しの場合はスキップ
            if (e.RowIndex == view.NewRowIndex || !view.IsCurrentCellDirty && Equals(e.FormattedValue, view[e.ColumnIndex, e.RowIndex].FormattedValue))
                return;

            //ハンドラー未設定の場合はスキップ
            if (OnEditedCell == null)
                return;

            //値変更に対して、値が変更された通知を出す
            // The handler's answer is waited for here, pumping messages so its awaits can finish,
            // because Cancel only counts while this event is still running.
            var edited = OnEditedCell(e.RowIndex, ViewModel.SelectedHeaders[e.ColumnIndex], Rows[e.RowIndex].Cells[e.ColumnIndex].EditedFormattedValue);
            // The loop keeps processing window messages until the handler's task finishes, so the
            // grid stays responsive while validation waits.
            while (!edited.IsCompleted)
                Application.DoEvents();
            // Reading Result does not block here, because the task has already completed. If the
            // task faulted, Result rethrows its exception wrapped in an AggregateException.
            if (!edited.Result)
                e.Cancel = true;
        }
    }
}
