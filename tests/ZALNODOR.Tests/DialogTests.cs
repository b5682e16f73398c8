using System;
using System.Diagnostics;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Xunit;
using ZALNODOR.Dialog;

namespace ZALNODOR.Tests
{
    /// <summary>
    /// 進捗ダイアログはどの書き方の処理でも自分で閉じる (要ディスプレイ)
    /// </summary>
    public class DialogTests
    {
        [Fact]
        public void ProgressDialogClosesByItself()
        {
            var reported = 0;
            var watch = Stopwatch.StartNew();
            UiThread.Run(() =>
            {
                var owner = new Form();
                var works = new Action<ProgressDialog>[]
                {
                    // Taskが終われば、進捗がmaxに届かなくても閉じる
                    d => d.Init("", "", 5, async (p, max) => await Task.Delay(200)),
                    // 戻り値のない処理は進捗がmaxに届いたら閉じる（UIスレッドへInvokeする書き方も）
                    d => d.Init("", "", 3, (p, max) => owner.Invoke((MethodInvoker)(async () =>
                    {
                        for (var i = 1; i <= max; i++) { await Task.Delay(50); p.Report(i); reported = i; }
                    }))),
                    // maxが0以下ならすぐ閉じる
                    d => d.Init("", "", 0, (p, max) => { }),
                };
                owner.Show();
                foreach (var init in works)
                {
                    var dialog = new ProgressDialog(owner);
                    init(dialog);
                    dialog.ShowDialog();
                }
                owner.Close();
            }, 20000);
            Assert.True(watch.Elapsed < TimeSpan.FromSeconds(10));
            Assert.Equal(3, reported);
        }

        [Fact]
        public void ProgressDialogCancelButtonCancelsTheSource()
        {
            var cancel = new CancellationTokenSource();
            UiThread.Run(() =>
            {
                var dialog = new ProgressDialog(null, cancel);
                dialog.Init("", "", 1, async (p, max) => await Task.Delay(-1, cancel.Token));
                dialog.Shown += (s, e) => ((Button)dialog.Controls.Find("bt_cancel", true)[0]).PerformClick();
                dialog.ShowDialog();
            }, 20000);
            Assert.True(cancel.IsCancellationRequested);
        }

        [Fact]
        public void CustomMessageBoxAnswersNoUnlessYesPressed()
        {
            DialogResult Answer(Action<CustomMessageBox> close)
            {
                var result = DialogResult.None;
                UiThread.Run(() =>
                {
                    var box = new CustomMessageBox("削除", "選択したデータを削除しますか？", "OK", "キャンセル");
                    box.Shown += (s, e) => box.BeginInvoke((MethodInvoker)(() => close(box)));
                    result = box.ShowDialog(null);
                }, 20000);
                return result;
            }
            Button Find(Form box, string name) => (Button)box.Controls.Find(name, true)[0];
            // 閉じるボタン(WM_CLOSE)とキャンセルはNo、OKだけがYes
            Assert.Equal(DialogResult.No, Answer(box => box.Close()));
            Assert.Equal(DialogResult.No, Answer(box => Find(box, "bt_no").PerformClick()));
            Assert.Equal(DialogResult.Yes, Answer(box => Find(box, "bt_yes").PerformClick()));
        }
    }
}
