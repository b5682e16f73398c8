using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Reactive.Bindings;
using Xunit;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.domain;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.views;

namespace ZALNODOR.Tests
{
    /// <summary>
    /// 起動シークエンス（管理者登録、ログイン、自動ログイン）
    /// </summary>
    public class StartSequenceTests
    {
        [Fact]
        public async Task FirstStartRegistersAdminAndNextStartAsksForLogin()
        {
            TestDb.Reset();
            Assert.Equal("FirstLaunch", await Launch());

            var register = new AdminRegisterDialogViewModel(new SqliteAdminRepository());
            register.EditId.Execute("admin01");
            register.EditPassword.Execute("pass01");
            register.CheckAutoLogin.Execute(false);
            Assert.Equal("OK", await Press(register.PressOK, register.Error, register.Result));

            Assert.Equal("LoginLaunce", await Launch());
        }

        [Fact]
        public async Task LoginRefusesWrongPasswordAndAcceptsRightOne()
        {
            TestDb.Reset();
            await new SqliteAdminRepository().CreateAsync("admin01", "pass01");
            var login = new LoginDialogViewModel();
            login.EditId.Execute("admin01");
            login.EditPassword.Execute("wrong1");
            login.CheckAutoLogin.Execute(false);
            Assert.Equal("パスワードが間違っています。", await Press(login.Login, login.Error, login.Result));
            Assert.Null(ApplicationPersistant.Instance.CurrentAdmin);

            login.EditPassword.Execute("pass01");
            Assert.Equal("OK", await Press(login.Login, login.Error, login.Result));
            Assert.Equal("admin01", ApplicationPersistant.Instance.CurrentAdmin.UserName);
        }

        /// <summary>
        /// 前回のログインで自動ログインを選んでいれば、ログインダイアログを出さずにメイン画面を開く (要ディスプレイ)
        /// </summary>
        [Fact]
        public async Task AutoLoginOpensMainViewWithoutLoginDialog()
        {
            TestDb.OpenNewProject();
            await new SqliteAdminRepository().CreateAsync("admin01", "pass01");
            var login = new LoginDialogViewModel();
            login.EditId.Execute("admin01");
            login.EditPassword.Execute("pass01");
            login.CheckAutoLogin.Execute(true);
            Assert.Equal("OK", await Press(login.Login, login.Error, login.Result));
            ApplicationPersistant.Instance.CurrentAdmin = null;

            MainWindow main = null;
            var thread = new Thread(() =>
            {
                main = new MainWindow();
                Application.Run(main);
            });
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();

            var seen = new HashSet<string>();
            for (var i = 0; i < 300 && !seen.Contains("TopView"); i++)
            {
                await Task.Delay(100);
                try { seen.UnionWith(Application.OpenForms.Cast<Form>().Select(f => f.GetType().Name)); } catch (InvalidOperationException) { }
            }
            // TopViewの終了確認を出さずに片付ける
            main.BeginInvoke((MethodInvoker)(() =>
            {
                Application.OpenForms.OfType<TopView>().ToList().ForEach(f => f.Dispose());
                main.Close();
            }));
            Assert.True(thread.Join(30000));

            Assert.Contains("TopView", seen);
            Assert.DoesNotContain("LoginDialog", seen);
            Assert.Equal("admin01", ApplicationPersistant.Instance.CurrentAdmin.UserName);
        }

        static async Task<string> Launch()
        {
            var launched = "";
            var main = new MainWindowViewModel();
            main.FirstLaunch = () => launched = "FirstLaunch";
            main.LoginLaunce = () => launched = "LoginLaunce";
            await main.InitializeApplication();
            return launched;
        }

        /// <summary>
        /// ボタンを押して、出たエラーか "OK" などの結果を返す
        /// </summary>
        static async Task<string> Press(ReactiveCommand button, IObservable<string> error, IObservable<DialogResult> result)
        {
            var outcome = error.Merge(result.Where(r => r != DialogResult.None).Select(r => r.ToString()))
                .FirstAsync().Timeout(TimeSpan.FromSeconds(10)).ToTask();
            button.Execute();
            return await outcome;
        }
    }
}
