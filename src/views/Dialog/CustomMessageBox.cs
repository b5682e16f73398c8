using System.Windows.Forms;

namespace ZALNODOR.Dialog
{
    /// <summary>
    /// ボタンの文言を指定できるメッセージボックス。Yes/Noを返す
    /// </summary>
    public partial class CustomMessageBox : Form
    {
        public CustomMessageBox(string title, string message, string yesText, string noText)
        {
            InitializeComponent();
            // 閉じたら破棄する (Monoでは表示中に出たメッセージボックスがこのダイアログを持ち主にし、破棄しないとそのファイナライザが閉じたダイアログをレイアウトして解放済みのフォントで落ちる)
            this.FormClosed += (s, e) => BeginInvoke((MethodInvoker)Dispose);
            this.Text = title;
            lb_message.Text = message;
            bt_yes.Text = yesText;
            bt_no.Text = noText;
        }
    }
}
