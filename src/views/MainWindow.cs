/*
 * Runs startup from a form that never shows itself. The constructor hands FirstLaunch, LoginLaunch
 * and TopViewLaunch to MainWindowViewModel, and InitializeApplication is posted once the handle
 * exists. Both launch paths, registration or login (automatic or through the dialog), end in
 * OpenFirstProject, which requires a project and then opens TopView. Any cancelled dialog on the
 * way calls Exit, which disposes the view model and closes this form.
 */
using System.Threading.Tasks;
using System.Windows.Forms;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.infrastructure.db;

namespace ZALNODOR.src.views
{
    /// <summary>
    /// 表示しないメインフォーム。起動シークエンス（管理者登録またはログイン、最初のプロジェクト作成）を行い、
    /// TopViewを表示する。閉じるとアプリケーションが終了する
    /// </summary>
    public partial class MainWindow : Form
    {
        public static MainWindow Instance { get; private set; }

        private MainWindowViewModel _viewModel;
        private LoginDialogViewModel _loginViewModel;
        private TopView _topView;

        public MainWindow()
        {
            InitializeComponent();
            Instance = this;
            _viewModel = new MainWindowViewModel();
            _loginViewModel = new LoginDialogViewModel();
            _viewModel.FirstLaunch = FirstLaunch;
            _viewModel.LoginLaunch = LoginLaunch;
            _viewModel.TopViewLaunch = TopViewLaunch;
        }

        protected override void SetVisibleCore(bool value)
        {
            // 自身は表示せず、ハンドルだけ作って起動シークエンスを始める
            if (!IsHandleCreated)
            {
                // BeginInvoke needs a window handle, so the handle is created explicitly before
                // the call is posted; the posted call runs once the message loop processes it.
                CreateHandle();
                BeginInvoke((MethodInvoker)(async () => await _viewModel.InitializeApplication()));
            }
            // Passing false whatever value was requested keeps the form hidden every time it is
            // asked to show.
            base.SetVisibleCore(false);
        }

        private async void FirstLaunch()
        {
            var dialog = new AdminRegisterDialog(new AdminRegisterDialogViewModel(new SqliteAdminRepository()));
            if (dialog.ShowDialog() != DialogResult.OK)
            {
                Exit();
                return;
            }
            await OpenFirstProject();
        }

        private async void LoginLaunch()
        {
            // 前回自動ログインを選んでいればダイアログを出さずにログインする
            var account = await _loginViewModel.FetchAutoLoginAccount();
            if (account != null)
            {
                account.Login();
            }
            else if (new LoginDialog(_loginViewModel).ShowDialog() != DialogResult.OK)
            {
                Exit();
                return;
            }
            await OpenFirstProject();
        }

        private async Task OpenFirstProject()
        {
            // The && short-circuits: the create-project dialog appears only when there are no
            // projects, and cancelling it exits instead of opening TopView.
            if (await _loginViewModel.FetchProjectCount() == 0
                && new CreateProjectDialog(true).ShowDialog() != DialogResult.OK)
            {
                Exit();
                return;
            }
            _viewModel.TopViewLaunch?.Invoke();
        }

        private void TopViewLaunch()
        {
            _topView = new TopView();
            _topView.Show();
        }

        /// <summary>
        /// アプリケーションを終了する。確認はTopView側で済んでいるので、ここでは聞かない。
        /// 表示しないメインフォームを閉じるとTopViewの終了確認を通らずにApplication.Runが終わる
        /// </summary>
        public void Exit()
        {
            _viewModel.Dispose();
            Close();
        }
    }
}
