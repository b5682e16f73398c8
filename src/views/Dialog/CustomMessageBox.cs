using System.Windows.Forms;
using ZALNODOR.src.extention;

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
            this.DisposeOnClosed();
            this.Text = title;
            lb_message.Text = message;
            bt_yes.Text = yesText;
            bt_no.Text = noText;
            // 閉じるボタンなど、Yesボタン以外で閉じたときはNoを返す
            this.FormClosing += (s, e) => { if (this.DialogResult != DialogResult.Yes) this.DialogResult = DialogResult.No; };
        }
    }
}
