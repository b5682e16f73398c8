using System.Threading;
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
            // Monoは閉じたダイアログを破棄しないとファイナライザから親フォームに触れて落ちるので、閉じたら破棄する
            this.FormClosed += (s, e) => SynchronizationContext.Current.Post(_ => Dispose(), null);
            this.Text = title;
            lb_message.Text = message;
            bt_yes.Text = yesText;
            bt_no.Text = noText;
        }
    }
}
