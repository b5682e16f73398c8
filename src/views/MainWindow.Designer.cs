namespace ZALNODOR.src.views
{
    partial class MainWindow
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            //
            // MainWindow
            //
            this.ClientSize = new System.Drawing.Size(0, 0);
            this.Name = "MainWindow";
            this.ShowInTaskbar = false;
            this.Text = "ZALNODOR";
            this.ResumeLayout(false);
        }
    }
}
