using System;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using ZALNODOR.src.infrastructure.log;
using ZALNODOR.src.extention;

namespace ZALNODOR.Dialog
{
    /// <summary>
    /// 処理の進捗を表示するダイアログ。表示されると処理を別スレッドで始め、
    /// 進捗がmaxに届いた時、Taskを返す処理が終わった時、maxが0以下なら即座に閉じる
    /// </summary>
    public partial class ProgressDialog : Form
    {
        private CancellationTokenSource _cancel;
        private Func<IProgress<int>, int, Task> _work;
        private int _max;
        private bool _waitTask;
        private Task _task;
        private bool _closed;

        public ProgressDialog(Form owner)
        {
            InitializeComponent();
            this.DisposeOnClosed();
            this.Owner = owner;
            this.Shown += OnShown;
        }

        /// <summary>
        /// キャンセルボタン付き。押されるとcancelをキャンセルして閉じる
        /// </summary>
        public ProgressDialog(Form owner, CancellationTokenSource cancel) : this(owner)
        {
            _cancel = cancel;
            bt_cancel.Visible = true;
        }

        public void Init(string title, string message, int max, Func<IProgress<int>, int, Task> work)
        {
            this.Text = title;
            lb_message.Text = message;
            _max = max;
            _work = work;
            _waitTask = true;
        }

        /// <summary>
        /// 戻り値のない処理。進捗がmaxに届いた時に閉じる
        /// </summary>
        public void Init(string title, string message, int max, Action<IProgress<int>, int> work)
        {
            Init(title, message, max, (p, m) => { work(p, m); return Task.CompletedTask; });
            _waitTask = false;
        }

        /// <summary>
        /// どのスレッドからでも呼べる
        /// </summary>
        public void Cancel()
        {
            if (!IsHandleCreated || IsDisposed)
            {
                return;
            }
            BeginInvoke((MethodInvoker)CloseOnce);
        }

        private async void OnShown(object sender, EventArgs e)
        {
            progressBar.Maximum = Math.Max(_max, 1);
            var progress = new Progress<int>(OnProgress);
            _task = Task.Run(() => _work(progress, _max));

            if (_max <= 0)
            {
                CloseOnce();
            }

            try
            {
                await _task;
            }
            catch (Exception ex)
            {
                NornerenLog.Error(ex.Message);
                CloseOnce();
            }

            if (_waitTask)
            {
                CloseOnce();
            }
        }

        private async void OnProgress(int value)
        {
            if (_closed)
            {
                return;
            }
            progressBar.Value = Math.Max(0, Math.Min(value, progressBar.Maximum));
            if (value >= _max)
            {
                // 最後の報告の後に残る処理（結果の代入など）を少し待ってから閉じる
                await Task.WhenAny(_task, Task.Delay(1000));
                CloseOnce();
            }
        }

        private void CloseOnce()
        {
            if (_closed)
            {
                return;
            }
            _closed = true;
            // Monoでは閉じる要求が失われることがある(メッセージボックスの下で無効になっている時など)ので、閉じるまで繰り返す
            var retry = new System.Windows.Forms.Timer { Interval = 200 };
            retry.Tick += (s, e) =>
            {
                if (IsDisposed || !Visible) retry.Dispose();
                else if (Enabled) Close();
            };
            retry.Start();
            Close();
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            _cancel?.Cancel();
            CloseOnce();
        }
    }
}
