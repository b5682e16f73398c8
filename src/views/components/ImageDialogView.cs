using System.Drawing;
using System.Threading;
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
            // Monoは閉じたダイアログを破棄しないとファイナライザから親フォームに触れて落ちるので、閉じたら破棄する
            this.FormClosed += (s, e) => SynchronizationContext.Current.Post(_ => Dispose(), null);
            this.Text = path;
        }

        public void SetImage(Image image)
        {
            pictureBox.Image = image;
        }
    }
}
