using System.Drawing;
using System.Windows.Forms;
using ZALNODOR.src.extention;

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
            this.DisposeOnClosed();
            this.Text = path;
        }

        public void SetImage(Image image)
        {
            pictureBox.Image = image;
        }
    }
}
