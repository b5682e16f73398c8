/*
 * Grid with a fixed white look applied in the constructor: full-row selection, no row headers,
 * 30-pixel rows and a 60-pixel header that cannot be resized.
 */
namespace ZALNODOR.src.views.custom_components
{
    using System.Drawing;
    using System.Windows.Forms;

    public class CustomDataGridView : DataGridView
    {
        public CustomDataGridView()
        {
            this.InitializeComponent();
            this.BackColor = Color.White;
            // Anchored to all four sides, so the grid stretches with its parent when the parent is
            // resized.
            this.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom) | (AnchorStyles.Left | AnchorStyles.Right);
            this.Enabled = true;
            BackgroundColor = Color.White;
            RowHeadersVisible = false;
            // With header visual styles off, the header colours set below take effect instead of
            // the system theme.
            EnableHeadersVisualStyles = false;
            var headerBackColor = Color.FromArgb(255, 181, 250, 222);
            var textForeColor = Color.FromArgb(255, 86, 86, 86);
            var selectedBackColor = Color.FromArgb(255, 181, 255, 255);
            DefaultCellStyle.ForeColor = textForeColor;
            // Selection keeps the normal text colour, so only the background changes when a row is
            // selected.
            DefaultCellStyle.SelectionForeColor = textForeColor;
            DefaultCellStyle.SelectionBackColor = selectedBackColor;
            ColumnHeadersDefaultCellStyle.BackColor = headerBackColor;
            ColumnHeadersDefaultCellStyle.ForeColor = textForeColor;
            ColumnHeadersDefaultCellStyle.SelectionBackColor = selectedBackColor;
            ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Header text is centred and wraps within the fixed 60-pixel height, so long titles
            // can take more than one line.
            ColumnHeadersDefaultCellStyle.WrapMode = DataGridViewTriState.True;
            ColumnHeadersDefaultCellStyle.Font = new Font("メイリオ", 8, FontStyle.Bold);
            // Auto sizing is off for both columns and rows, so column widths and the 30-pixel row
            // height stay as set.
            AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            AutoSizeRowsMode = DataGridViewAutoSizeRowsMode.None;
            RowTemplate.MinimumHeight = 30;
            RowTemplate.Height = 30;
            ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            ColumnHeadersHeight = 60;
            SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            CellFormatting += (sender, e) =>
            {
            };
        }

        /// <summary>
        /// Disposes the designer container before the base grid.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the container that Dispose releases.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
        }

        private System.ComponentModel.IContainer components = null;
    }
}
