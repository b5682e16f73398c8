namespace ZALNODOR.src.views.custom_components
{
    using ZALNODOR.Properties;
    using System;
    using System.Drawing;

    /// <summary>
    /// 枠線だけの大きいボタン
    /// </summary>
    public class BigOutlinedButton : BigButton
    {
        public BigOutlinedButton()
        {
            this.BackgroundImage = Resources.btn_outlined_medium_on;
            this.ForeColor = Color.FromArgb(255, 85, 149, 233);
        }

        protected override void OnMouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Resources.btn_outlined_medium_off;
        }

        protected override void OnMouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Resources.btn_outlined_medium_on;
        }
    }
}
