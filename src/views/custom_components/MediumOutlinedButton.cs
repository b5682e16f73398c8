/*
 * Outlined BigButton variant with a fixed text colour that shows btn_outlined_medium_on at rest
 * and btn_outlined_medium_off while hovered, restoring the rest image when the pointer leaves.
 */
namespace ZALNODOR.src.views.custom_components
{
    using ZALNODOR.Properties;
    using System;
    using System.ComponentModel;
    using System.Drawing;

    public class MediumOutlinedButton : BigButton
    {
        public MediumOutlinedButton()
        {
            this.InitializeComponent();
            this.BackgroundImage = Resources.btn_outlined_medium_on;
            this.ForeColor = Color.FromArgb(255, 85, 149, 233);
            // A border width of 0 leaves the outlined background image as the only visible edge.
            this.FlatAppearance.BorderSize = 0;
        }

        /// <summary>
        /// Registers with the given container, so the container disposes this button along with its
        /// other components, then applies the same look as the parameterless constructor.
        /// </summary>
        public MediumOutlinedButton(IContainer container)
        {
            container.Add(this);
            this.InitializeComponent();
            this.BackgroundImage = Resources.btn_outlined_medium_on;
            this.ForeColor = Color.FromArgb(255, 85, 149, 233);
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

        protected override void OnMouseLeave(object sender, EventArgs e)
        {
            this.BackgroundImage = Resources.btn_outlined_medium_on;
        }

        /// <summary>
        /// Entering swaps to the hover image; OnMouseLeave swaps back, so the two images alternate
        /// with the pointer.
        /// </summary>
        protected override void OnMouseEnter(object sender, EventArgs e)
        {
            this.BackgroundImage = Resources.btn_outlined_medium_off;
        }

        private System.ComponentModel.IContainer components = null;
    }
}
