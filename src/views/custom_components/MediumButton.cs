/*
 * BigButton variant that shows btn_on_medium at rest and swaps to btn_off_medium while the pointer
 * is over it, through overrides of BigButton's mouse enter and leave handlers.
 */
namespace ZALNODOR.src.views.custom_components
{
    using ZALNODOR.Properties;
    using System;
    using System.ComponentModel;

    public class MediumButton : BigButton
    {
        public MediumButton()
        {
            this.InitializeComponent();
            this.BackgroundImage = Resources.btn_on_medium;
            // A border width of 0 leaves the background image as the button's only outline.
            this.FlatAppearance.BorderSize = 0;
        }

        /// <summary>
        /// Registers with the given container, so the container disposes this button along with its
        /// other components.
        /// </summary>
        public MediumButton(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.BackgroundImage = Resources.btn_on_medium;
            this.FlatAppearance.BorderSize = 0;
        }

        /// <summary>
        /// Disposes the designer container before the base button.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        /// <summary>
        /// Leaving restores the rest image, so the button returns to its normal look after a hover.
        /// </summary>
        protected override void OnMouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Resources.btn_on_medium;
        }

        protected override void OnMouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Resources.btn_off_medium;
        }

        private System.ComponentModel.IContainer components = null;
    }
}
