/*
 * Builds the rows of the result grid. LoadHeaders reads which measurement headers the current
 * project has enabled, and AddData turns each MeasureData into a string row in SelectedHeaders
 * order, which it stores in Datas for the view to bind. LoadHeaders should run before AddData,
 * because row width comes from SelectedHeaders. LoadHeaders also signals OnColumnChanged so the
 * view can rebuild its columns.
 */
using ZALNODOR.src.domain;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domain.valueObject;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.infrastructure.log;
using Reactive.Bindings;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Subjects;
using System.Threading.Tasks;

namespace ZALNODOR.src.application.viewmodel
{
    public class CallResultListViewModel
    {
        private ApplicationSettingRepository _repository;

        /// <summary>
        /// DataGridViewに渡されるデータを保持する
        /// </summary>
        public readonly ReactiveCollection<string[]> Datas = new ReactiveCollection<string[]>();

        /// <summary>
        /// Fires after LoadHeaders reads a project's settings and carries no data, so subscribers
        /// read SelectedHeaders, which is already updated when it fires.
        /// </summary>
        public readonly Subject<System.Reactive.Unit> OnColumnChanged = new Subject<System.Reactive.Unit>();

        /// <summary>
        /// 表示が有効になっている項目
        /// </summary>
        public MeasureDataHeader[] SelectedHeaders = new MeasureDataHeader[] { };

        /// <summary>
        /// 表示項目に指定できるHeaderをすべて取得
        /// </summary>
        /// <returns></returns>
        public async Task<MeasureDataHeader[]> AllHeaders()
        {
            var setting = await _repository.GetAsync(ApplicationPersistant.Instance.CurrentProject.Id);
            var list = new List<MeasureDataHeader>(setting.EnableHeaderColumns.Keys);

            // Type1 and Type2 act as a pair and only one is kept. Type2 is dropped when neither or
            // Type1 is enabled, so with both on only Type1 remains. Type1 is dropped only when
            // Type2 alone is enabled.
            if (!setting.EnableHeaderColumns[MeasureDataHeader.MeasurermentType1] && !setting.EnableHeaderColumns[MeasureDataHeader.MeasurermentType2])
            {
                list.Remove(MeasureDataHeader.MeasurermentType2);
            }
            else if (setting.EnableHeaderColumns[MeasureDataHeader.MeasurermentType1])
            {
                list.Remove(MeasureDataHeader.MeasurermentType2);
            }
            else if (setting.EnableHeaderColumns[MeasureDataHeader.MeasurermentType2])
            {
                list.Remove(MeasureDataHeader.MeasurermentType1);
            }

            // The same pairing rule holds here, so OperationManagerName is kept only when it is
            // enabled and VerifierName is not.
            if (!setting.EnableHeaderColumns[MeasureDataHeader.VerifierName] && !setting.EnableHeaderColumns[MeasureDataHeader.OperationManagerName])
            {
                list.Remove(MeasureDataHeader.OperationManagerName);
            }
            else if (setting.EnableHeaderColumns[MeasureDataHeader.VerifierName])
            {
                list.Remove(MeasureDataHeader.OperationManagerName);
            }
            else if (setting.EnableHeaderColumns[MeasureDataHeader.OperationManagerName])
            {
                list.Remove(MeasureDataHeader.VerifierName);
            }

            return list.ToArray();
        }

        /// <summary>
        /// ツール > 表示設定から行われた変更を反映する
        /// </summary>
        /// <returns></returns>
        public async Task LoadHeaders()
        {
            var current = ApplicationPersistant.Instance.CurrentProject;
            // With no project open the headers are emptied and the method returns before
            // OnColumnChanged fires.
            if (current == null)
            {
                SelectedHeaders = new MeasureDataHeader[] { };
                return;
            }

            var setting = await _repository.GetAsync(current.Id);
            // Keeps the keys whose value is true, in the settings' own order, which becomes the
            // column order used by AddData.
            var selected = setting.EnableHeaderColumns.Where(c => c.Value).Select(c => c.Key);
            SelectedHeaders = selected.ToArray();
            NornerenLog.Info("selected Headers => " + string.Join(",", SelectedHeaders));
            OnColumnChanged?.OnNext(default);
        }

        public CallResultListViewModel(ApplicationSettingRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// 測定データを表示リストに追加する
        /// </summary>
        /// <param name="data"></param>
        public void AddData(MeasureData data)
        {
            // Two slots follow the header values. With 3 selected headers the row has 5 cells: 0
            // to 2 from ViewString, 3 the maintenance flag and 4 the alcohol flag. Rows already in
            // Datas keep their old width if SelectedHeaders changes later.
            var array = new string[SelectedHeaders.Length + 2];

            for (var i = 0; i < SelectedHeaders.Length; i++)
            {
                array[i] = data.ViewString(SelectedHeaders[i]);
            }

            array[array.Length - 2] = data.IsNeedMaintenance ? "TRUE" : "FALSE";
            array[array.Length - 1] = data.HasAlcoholReaction ? "TRUE" : "FALSE";

            Datas.Add(array);
        }

        /// <summary>
        /// 選択データを取得
        /// </summary>
        /// <param name="index"></param>
        public void SelectData(int index)
        {
            // Only logs the chosen row. An index outside Datas makes the collection indexer throw
            // ArgumentOutOfRangeException, which is caught and logged.
            try
            {
                var selectedRow = Datas[index];
                NornerenLog.Info($"select data : {string.Join(",", selectedRow)}");
            }
            catch (System.ArgumentOutOfRangeException)
            {
                NornerenLog.Info("select out of range.");
            }
        }

        public void RemoveAt(int index)
        {
            Datas.RemoveAt(index);
        }

        public void RemoveAll()
        {
            Datas.Clear();
        }
    }
}
