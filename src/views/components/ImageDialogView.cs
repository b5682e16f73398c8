using System.Drawing;
using System.Windows.Forms;

namespace ZALNODOR.src.views.components
{
    /// <summary>
    /// 測定者の写真を表示する。タイトルは画像のパス
    /// </summary>
    public partial class ImageDialogView : Form
    {
        public ImageDialogView(string path)
        {
            InitializeComponent();
            // 閉じたら破棄する (Monoでは表示中に出たメッセージボックスがこのダイアログを持ち主にし、破棄しないとそのファイナライザが閉じたダイアログをレイアウトして解放済みのフォントで落ちる)
            this.FormClosed += (s, e) => BeginInvoke((MethodInvoker)Dispose);
            this.Text = path;
        }

        public void SetImage(Image image)
        {
            pictureBox.Image = image;
        }
    }
}
