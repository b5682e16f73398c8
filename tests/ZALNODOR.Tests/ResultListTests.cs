using System;
using System.Linq;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using ZALNODOR.src.application;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.views;

namespace ZALNODOR.Tests
{
    /// <summary>
    /// 測定データの一覧 (要ディスプレイ)
    /// </summary>
    public class ResultListTests
    {
        /// <summary>
        /// 一覧を2つ作っても列を作れる。編集ハンドラが待ってから断った編集は確定しない
        /// </summary>
        [Fact]
        public async Task SecondListBuildsColumnsAndRejectedEditIsNotCommitted()
        {
            TestDb.OpenNewProject();
            CallResultListView first = null, second = null;
            UiThread.Run(() => { first = new CallResultListView(); second = new CallResultListView(); });
            await first.ViewModel.LoadHeaders();
            await second.ViewModel.LoadHeaders();
            Assert.Equal(first.ViewModel.SelectedHeaders.Length, second.Columns.Count);
            Assert.All(first.Columns.Cast<DataGridViewColumn>(), c => Assert.Same(first, c.DataGridView));

            var committed = true;
            object value = null;
            UiThread.Run(() =>
            {
                var form = new Form();
                form.Controls.Add(second);
                form.Show();
                second.Rows.Add(new string[second.Columns.Count]);
                var column = Array.IndexOf(second.ViewModel.SelectedHeaders, MeasureDataHeader.MeasurerName);
                second.OnEditedCell = async (row, header, newValue) => { await Task.Delay(100); return false; };
                second.CurrentCell = second[column, 0];
                second.BeginEdit(false);
                second.EditingControl.Text = "鈴木";
                second.NotifyCurrentCellDirty(true);
                committed = second.EndEdit();
                value = second[column, 0].Value;
                second.CancelEdit();
                form.Close();
            });
            Assert.False(committed);
            Assert.Null(value);
        }

        [Fact]
        public void PageLabelShowsTheNewPage()
        {
            var navigator = new PageNavigatorViewModel();
            navigator.ToNextPage.Execute();
            Assert.Equal((2, "101-200"), (navigator.CurrentPage.Value, navigator.CurrentPageLabel.Value));
            navigator.ToPrevPage.Execute();
            Assert.Equal((1, "1-100"), (navigator.CurrentPage.Value, navigator.CurrentPageLabel.Value));
        }
    }
}
