/*
 * Drives the dialog that registers an administrator account. The view pushes the id, password and
 * auto-login checkbox through the Edit and Check commands, which only store them. PressOK then
 * validates both strings, creates the admin through the repository, logs in, and saves or clears
 * the auto-login account, while PressCancel just sets Result. Validation failures and repository
 * errors are reported as Japanese messages on Error, and Result tells the view how the dialog
 * ended.
 */
using System;
using System.Reactive.Subjects;
using System.Windows.Forms;

using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.exception;
using ZALNODOR.src.extention;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.infrastructure.log;
using Reactive.Bindings;

namespace ZALNODOR.src.application.viewmodel
{

    public class AdminRegisterDialogViewModel : IDisposable
    {
        public ReactiveCommand PressOK = new ReactiveCommand();
        public ReactiveCommand PressCancel = new ReactiveCommand();
        public ReactiveCommand<bool> CheckAutoLogin = new ReactiveCommand<bool>();
        public ReactiveCommand<string> EditId = new ReactiveCommand<string>();
        public ReactiveCommand<string> EditPassword = new ReactiveCommand<string>();
        public ReactiveProperty<DialogResult> Result = new ReactiveProperty<DialogResult>(DialogResult.None);

        private ApplicationSettingRepository _settingRepository;
        private AdminRepository _adminRepository;

        public Subject<string> Error = new Subject<string>();

        /// <summary>
        /// Starts true, so the account is saved for auto-login unless the checkbox command sends
        /// false.
        /// </summary>
        private bool _autoLogin = true;

        private string _id;
        private string _password;

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public AdminRegisterDialogViewModel(AdminRepository repository)
        {
            this._adminRepository = repository;
            // The settings repository is created here rather than passed in like the admin
            // repository.
            this._settingRepository = new ApplicationSettingRepositoryImpl();

            this.CheckAutoLogin.Subscribe(v =>
            {
                this._autoLogin = v;
            });

            this.EditId.Subscribe(v =>
            {
                this._id = v;
            });

            this.EditPassword.Subscribe(v =>
            {
                this._password = v;
            });

            // Checks the id and then the password with the same steps: half-width, non-empty,
            // letters and digits, then length. The first failure sends its message and stops the
            // handler. A length of 3 or 9 fails the length step, while 4 to 8 passes it.
            this.PressOK.Subscribe(async _ =>
            {
                //まずは。IDが半角英数か。
                if (!this._id.IsAllHalfWidth())
                {
                    Error.OnNext("管理者IDは半角英数字で入力してください。");
                    return;
                }

                //未入力は許可しない
                if(string.IsNullOrEmpty(this._id))
                {
                    Error.OnNext("管理者IDを入力してください。");
                    return;
                }
                
                //使用可能な文字が半角英数か
                if (!this._id.IsNumericAndAlphabet())
                {
                    Error.OnNext("管理者IDは半角英数字で入力してください。");
                    return;
                }

                if(this._id.Length < 4 || this._id.Length > 8)
                {
                    Error.OnNext("管理者IDは4文字以上8文字以内で入力してください。");
                    return;
                }

                if (!this._password.IsAllHalfWidth())
                {
                    Error.OnNext("パスワードは半角英数字で入力してください。");
                    return;
                }

                //未入力は許可しない
                if(string.IsNullOrEmpty(this._password))
                {
                    Error.OnNext("パスワードを入力してください。");
                    return;
                }

                //使用可能な文字が半角英数か
                if (!this._password.IsNumericAndAlphabet())
                {
                    Error.OnNext("パスワードは半角英数字で入力してください。");
                    return;
                }

                if (this._password.Length < 4 || this._password.Length > 8)
                {
                    Error.OnNext("パスワードは4文字以上8文字以内で入力してください。");
                    return;
                }

                // A last per-character check with char.IsLetterOrDigit on both strings, run before
                // anything is stored.
                if(!this.ValidateInput(this._id))
                {
                    Error.OnNext("管理者IDは半角英数字で入力してください。");
                    return;
                }

                if (!this.ValidateInput(this._password))
                {
                    Error.OnNext("パスワードは半角英数字で入力してください。");
                    return;
                }

                try
                {
                    // A null result here and any exception other than AlreadyExistException both
                    // end with the same failure message, but only the exception is logged.
                    var admin = await this._adminRepository.CreateAsync(this._id, this._password);

                    if (admin != null)
                    {
                        // Result becomes OK as soon as the admin exists. A later throw from Login
                        // or the settings save is caught below, logged and reported as a failure,
                        // while Result stays OK.
                        this.Result.Value = DialogResult.OK;
                        admin.Login();
                        if (this._autoLogin)
                        {
                            this._settingRepository.SaveAutoLoginAccount(admin);
                        }
                        else
                        {
                            // With auto-login unchecked, null is saved in place of the admin.
                            this._settingRepository.SaveAutoLoginAccount(null);
                        }
                    }
                    else
                    {
                        Error.OnNext("登録に失敗しました。");
                    }
                }
                catch (AlreadyExistException)
                {
                    Error.OnNext("すでに登録されています。");
                }
                catch (Exception e)
                {
                    NornerenLog.Error(e.Message);
                    Error.OnNext("登録に失敗しました。");
                }
            });
            // Cancel only sets Result; nothing is validated or stored.
            this.PressCancel.Subscribe(_ =>
            {
                this.Result.Value = DialogResult.Cancel;
            });
        }

        /// <summary>
        /// Returns true when every character is a letter or digit per char.IsLetterOrDigit, which
        /// counts letters of any script. An empty string returns true, but PressOK rejects
        /// emptiness earlier.
        /// </summary>
        private bool ValidateInput(string input)
        {
            // 各文字が英数字かどうかをチェック
            foreach (char c in input)
            {
                if (!char.IsLetterOrDigit(c)) // 英数字かどうかを判定
                {
                    return false; // 一つでも条件に合わない文字があればfalseを返す
                }
            }
            return true; // 全ての文字が条件に合っていればtrueを返す
        }


        /// <summary>
        /// Disposes the five commands and Result.
        /// </summary>
        public void Dispose()
        {
            this.PressOK?.Dispose();
            this.PressCancel?.Dispose();
            this.CheckAutoLogin?.Dispose();
            this.EditId?.Dispose();
            this.EditPassword?.Dispose();
            this.Result?.Dispose();
        }
    }
}
