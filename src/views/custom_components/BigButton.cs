namespace ZALNODOR.src.views.custom_components
{
    using ZALNODOR.Properties;
    using System;
    using System.Windows.Forms;

    /// <summary>
    /// 背景画像で描く大きいボタン。マウスが乗ると画像を切り替える
    /// </summary>
    public class BigButton : Button
    {
        public BigButton()
        {
            this.BackgroundImage = Resources.btn_big_on;
            this.BackgroundImageLayout = ImageLayout.Stretch;
            this.FlatStyle = FlatStyle.Flat;
            this.FlatAppearance.BorderSize = 0;
            this.MouseEnter += OnMouseEnter;
            this.MouseLeave += OnMouseLeave;
        }

        protected virtual void OnMouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Resources.btn_big_off;
        }

        protected virtual void OnMouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Resources.btn_big_on;
        }
    }
}
