/*
 * Tracks paging for a result list. The prev and next commands move CurrentPage by one and rebuild
 * CurrentPageLabel as a row range, while DataCount and the page size feed LastPage.
 */
using Reactive.Bindings;
using System;

namespace ZALNODOR.src.application.viewmodel
{
    internal class PageNavigatorViewModel
    {
        /// <summary>
        /// "●-●" と、現在のページを表示するためのラベル
        /// </summary>
        public readonly ReactiveProperty<string> CurrentPageLabel = new ReactiveProperty<string>();

        /// <summary>
        /// 該当するデータの件数
        /// </summary>
        public readonly ReactiveProperty<int> DataCount = new ReactiveProperty<int>();

        /// <summary>
        /// 現在のページ
        /// </summary>
        public readonly ReactiveProperty<int> CurrentPage = new ReactiveProperty<int>(mode: ReactivePropertyMode.DistinctUntilChanged | ReactivePropertyMode.RaiseLatestValueOnSubscribe, initialValue: 1);

        /// <summary>
        /// 前へボタンが押された時の動作を登録するReactiveCommand
        /// </summary>
        public readonly ReactiveCommand ToPrevPage = new ReactiveCommand();

        /// <summary>
        /// 次へボタン
        /// </summary>
        public readonly ReactiveCommand ToNextPage = new ReactiveCommand();

        /// <summary>
        /// Rows per page, used by both Paging and LastPage. For example, 250 rows give LastPage 3,
        /// because 2.5 is rounded up.
        /// </summary>
        private int _dataCountPerPage = 100;

        public PageNavigatorViewModel()
        {
            // 前へボタンが押された
            ToPrevPage.Subscribe(_ =>
            {
                CurrentPage.Value--;
                Paging();

            });

            // 次へボタンが押された
            ToNextPage.Subscribe(_ =>
            {
                CurrentPage.Value++;
                Paging();
            });
        }

        /// <summary>
        /// 該当する結果の件数から
        /// </summary>
        /// <param name="dataCount"></param>
        public void SetDataCount(int dataCount)
        {
            // Sets the count only, and the label is not recalculated.
            DataCount.Value = dataCount;
        }

        private void Paging()
        {
            // For page 3 at 100 rows per page, startPos is 201 and the label reads "201-300". The
            // label spans a full page whatever DataCount is.
            var startPos = ((CurrentPage.Value - 1) * _dataCountPerPage) + 1; // (ページ数 - 1) * 件数 + 1
            CurrentPageLabel.Value = $"{startPos}-{startPos + _dataCountPerPage - 1}";
        }

        /// <summary>
        /// 最後のページ数 件数毎に区切った時に必要な最大ページ数
        /// </summary>
        public int LastPage => (int)Math.Ceiling((float)DataCount.Value / _dataCountPerPage);

    /// <summary>
    /// Only changes the size. The label stays as it is until the next prev or next command, while
    /// LastPage uses the new size at once.
    /// </summary>
    public void SetDataCountPerPage(int dataCountPerPage)
        {
            _dataCountPerPage = dataCountPerPage;
        }
    }
}
