/*
 * Drives the startup, admin registration and login view models against a freshly reset database
 * and checks what each step reports. Launch runs MainWindowViewModel.InitializeApplication and
 * records which of its two callbacks fired. Press subscribes to a dialog's error and result
 * streams before executing its command, and returns the first outcome as text. Each test calls
 * TestDb.Reset first, so the database file, the settings and the shared ApplicationPersistant
 * admin start empty.
 */
using System;
using System.Reactive.Linq;
using System.Reactive.Threading.Tasks;
using System.Threading.Tasks;
using System.Windows.Forms;
using Reactive.Bindings;
using Xunit;
using ZALNODOR.src.application.viewmodel;
using ZALNODOR.src.domain;
using ZALNODOR.src.infrastructure.db;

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
            // On an empty database the launch must take the first-launch path; if neither callback
            // fired, Launch returns "" and this fails.
            Assert.Equal("FirstLaunch", await Launch());

            var register = new AdminRegisterDialogViewModel(new SqliteAdminRepository());
            register.EditId.Execute("admin01");
            register.EditPassword.Execute("pass01");
            register.CheckAutoLogin.Execute(false);
            // A successful registration surfaces as DialogResult.OK, whose ToString is "OK"; a
            // failure would return the error text instead.
            Assert.Equal("OK", await Press(register.PressOK, register.Error, register.Result));

            // A new view model on the same database file now takes the login path, because an
            // admin exists.
            Assert.Equal("LoginLaunch", await Launch());
        }

        [Fact]
        public async Task LoginRefusesWrongPasswordAndAcceptsRightOne()
        {
            TestDb.Reset();
            // The account is created directly through the repository, so only the login dialog is
            // exercised here.
            await new SqliteAdminRepository().CreateAsync("admin01", "pass01");
            var login = new LoginDialogViewModel();
            login.EditId.Execute("admin01");
            login.EditPassword.Execute("wrong1");
            login.CheckAutoLogin.Execute(false);
            // The test expects the error message to arrive before any decided dialog result when
            // the password is refused.
            Assert.Equal("パスワードが間違っています。", await Press(login.Login, login.Error, login.Result));
            Assert.Null(ApplicationPersistant.Instance.CurrentAdmin);

            // The same view model is reused, so the id and the unchecked auto-login choice still
            // apply and only the password changes.
            login.EditPassword.Execute("pass01");
            Assert.Equal("OK", await Press(login.Login, login.Error, login.Result));
            Assert.Equal("admin01", ApplicationPersistant.Instance.CurrentAdmin.UserName);
        }

        /// <summary>
        /// 自動ログインを選んだログインの後は、次の起動でダイアログなしにログインできるアカウントが返る
        /// </summary>
        [Fact]
        public async Task AutoLoginAccountIsKeptOnlyWhenChecked()
        {
            TestDb.Reset();
            await new SqliteAdminRepository().CreateAsync("admin01", "pass01");
            // The checked case runs first, so the unchecked pass also proves that a plain login
            // leaves no auto-login account behind from the earlier pass.
            foreach (var check in new[] { true, false })
            {
                var login = new LoginDialogViewModel();
                login.EditId.Execute("admin01");
                login.EditPassword.Execute("pass01");
                login.CheckAutoLogin.Execute(check);
                Assert.Equal("OK", await Press(login.Login, login.Error, login.Result));

                // A fresh view model reads the stored auto-login account, as a new start would.
                var account = await new LoginDialogViewModel().FetchAutoLoginAccount();
                Assert.Equal(check ? "admin01" : null, account?.UserName);
            }
        }

        static async Task<string> Launch()
        {
            // Stays "" if InitializeApplication calls neither callback.
            var launched = "";
            var main = new MainWindowViewModel();
            main.FirstLaunch = () => launched = "FirstLaunch";
            main.LoginLaunch = () => launched = "LoginLaunch";
            await main.InitializeApplication();
            return launched;
        }

        /// <summary>
        /// ボタンを押して、出たエラーか "OK" などの結果を返す
        /// </summary>
        static async Task<string> Press(ReactiveCommand button, IObservable<string> error, IObservable<DialogResult> result)
        {
            // ToTask subscribes here, before the command runs, so an outcome raised during Execute
            // is not missed; None results are skipped, FirstAsync takes whichever of error or
            // result comes first, and Timeout fails the task after 10 seconds.
            var outcome = error.Merge(result.Where(r => r != DialogResult.None).Select(r => r.ToString()))
                .FirstAsync().Timeout(TimeSpan.FromSeconds(10)).ToTask();
            button.Execute();
            return await outcome;
        }
    }
}
