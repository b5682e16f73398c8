/*
 * Lets the user pick a serial port from the view model's list and connect through it. The
 * constructor routes the view model's error messages to a message box and its Result to
 * DialogResult. The first search runs on Load and later ones run from the search button, while
 * connect and cancel only forward to view model commands that decide the outcome.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.extention;

namespace ZALNODOR.Dialog
{
    /// <summary>
    /// 接続するCOMポートを選ぶ。OK で閉じたときは ViewModel.ConnectedDevice に接続済みの機器がある
    /// </summary>
    public partial class SelectComPortDialog : Form
    {
        public SelectComPortDialogViewModel ViewModel { get; } = new SelectComPortDialogViewModel();

        public SelectComPortDialog()
        {
            InitializeComponent();

            ViewModel.ShowError.Subscribe(msg => MessageBox.Show(this, msg, "エラー", MessageBoxButtons.OK, MessageBoxIcon.Error));
            ViewModel.Result.Subscribe(result => DialogResult = result);

            this.Load += (s, e) => Search();
            this.DisposeOnClosed();
        }

        private void Search()
        {
            ViewModel.Search.Execute();
            lb_ports.Items.Clear();
            lb_ports.Items.AddRange(ViewModel.comPorts.ToArray());
            // Preselecting index 0 keeps SelectedIndex valid for Connect; with an empty list it
            // stays -1, but the connect button is then disabled, so -1 is never sent.
            if (lb_ports.Items.Count > 0) lb_ports.SelectedIndex = 0;
            bt_connect.Enabled = lb_ports.Items.Count > 0;
        }

        private void bt_search_Click(object sender, EventArgs e)
        {
            Search();
        }

        private void bt_connect_Click(object sender, EventArgs e)
        {
            ViewModel.Connect.Execute(lb_ports.SelectedIndex);
        }

        private void bt_cancel_Click(object sender, EventArgs e)
        {
            ViewModel.Cancel.Execute();
        }
    }
}
