/*
 * Drives the administrator login dialog. EditId, EditPassword and CheckAutoLogin copy view input
 * into private fields, and Login checks them in a fixed order. It then looks the admin up by ID,
 * compares passwords, stores the auto-login choice and sets Result to OK. Each failed check sends
 * one message on Error and stops, so the user sees only the first problem. The two Fetch methods
 * let the view read the saved auto-login account and the project count.
 */
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.extention;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.infrastructure.log;
using Reactive.Bindings;
using System;
using System.Reactive.Subjects;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZALNODOR.src.application.viewmodel
{
    internal class LoginDialogViewModel
    {
        private string _id;

        private string _password;

        /// <summary>
        /// Stays false until the checkbox reports a value, so an untouched checkbox leads to
        /// SaveAutoLoginAccount receiving null.
        /// </summary>
        private bool _autoLoginNextTime;

        private ApplicationSettingRepository _settingRepository;
        private AdminRepository _adminRepository;
        private ProjectRepository _projectRepository;

        /// <summary>
        /// ユーザーが入力したID
        /// </summary>
        public ReactiveCommand<string> EditId = new ReactiveCommand<string>();

        /// <summary>
        /// ユーザーが入力したパスワード
        /// </summary>
        public ReactiveCommand<string> EditPassword = new ReactiveCommand<string>();

        /// <summary>
        /// 自動ログインのチェックボックスの状態
        /// </summary>
        public ReactiveCommand<bool> CheckAutoLogin = new ReactiveCommand<bool>();

        /// <summary>
        /// Loginボタン
        /// </summary>
        public ReactiveCommand Login = new ReactiveCommand();
        /// <summary>
        /// Cancelボタン
        /// </summary>
        public ReactiveCommand Cancel = new ReactiveCommand();

        /// <summary>
        /// 入力不備などで発生したエラー
        /// </summary>
        public Subject<string> Error = new Subject<string>();

        /// <summary>
        /// ダイアログ結果を受け取る
        /// 閉じるボタン以外で閉じられた時にBindingNavigator経由で利用する
        /// </summary>
        public ReactiveProperty<DialogResult> Result = new ReactiveProperty<DialogResult>();

        public LoginDialogViewModel()
        {
            _settingRepository = new ApplicationSettingRepositoryImpl();
            _adminRepository = new SqliteAdminRepository();
            _projectRepository = new SqliteProjectRepository();

            // Idの編集
            this.EditId.Subscribe((v) =>
            {
                _id = v;
            });
            // パスワードの編集
            this.EditPassword.Subscribe((v) =>
            {
                _password = v;
            });
            // ログイン自動化チェックボックス
            this.CheckAutoLogin.Subscribe((v) =>
            {
                _autoLoginNextTime = v;
            });

            // Loginボタンが押された
            Login.Subscribe(async (_) =>
            {
                // ID、パスワードが有効か判定

                // 入力値が空じゃないか
                if(!this._id.IsAllHalfWidth())
                {
                    Error.OnNext("管理者IDは半角英数字で入力してください。");
                    return;
                }
                if (string.IsNullOrEmpty(this._id))
                {
                    Error.OnNext("管理者IDを入力してください。");
                    return;
                }
                if (!this._id.IsNumericAndAlphabet())
                {
                    Error.OnNext("管理者IDは半角英数字で入力してください。");
                    return;
                }

                if (!ValidateInput(this._id))
                {
                    Error.OnNext("管理者IDは半角英数字で入力してください。");
                    return;
                }

                if (this._id.Length < 4 || this._id.Length > 8)
                {
                    Error.OnNext("管理者IDは4文字以上8文字以内で入力してください。");
                    return;
                }


                // The password checks start only after the ID has passed every rule, and emptiness
                // is tested first.
                if (string.IsNullOrEmpty(this._password))
                {
                    Error.OnNext("パスワードを入力してください。");
                    return;
                }

                if (!this._password.IsAllHalfWidth())
                {
                    Error.OnNext("管理者IDは半角英数字で入力してください。");
                    return;
                }

                if (!this._password.IsNumericAndAlphabet())
                {
                    if (this._password.Length < 4 || this._password.Length > 8)
                    {
                        if (!ValidateInput(this._password))
                        {
                            Error.OnNext("パスワードは半角英数字4文字以上8文字以内で入力してください。");
                            return;
                        }
                    }
                }

                if (!ValidateInput(this._password))
                {
                    Error.OnNext("パスワードは半角英数字4文字以上8文字以内で入力してください。");
                    return;
                }

                // The lookup uses the exact ID string, and a null result means no admin has that
                // ID.
                var admin = await _adminRepository.GetAsync(_id);

                if (admin == null)
                {
                    Error.OnNext("指定された管理者がいません。");
                    return;
                }

                // String.Equals is an ordinal, case-sensitive match, so "Abcd" and "abcd" do not
                // match.
                if (!admin.Password.Equals(_password))
                {
                    Error.OnNext("パスワードが間違っています。");
                    return;
                }

                // 裏で保存やログインを行う
                if (_autoLoginNextTime)
                {
                    _settingRepository.SaveAutoLoginAccount(admin);
                }
                else
                {
                    _settingRepository.SaveAutoLoginAccount(null);
                }

                admin.Login();
                Result.Value = DialogResult.OK;
            });

            // キャンセルが押された
            Cancel.Subscribe((_) =>
            {
                Result.Value = DialogResult.Cancel;
            });
        }

        /// <summary>
        /// 前回起動した時の自動ログインアカウントを取得する
        /// </summary>
        /// <returns></returns>
        public async Task<Admin> FetchAutoLoginAccount()
        {
            return await _settingRepository.GetAutoLoginAccount();
        }

        public async Task<int> FetchProjectCount()
        {
            return await _projectRepository.GetProjectCountAsync();
        }

        /// <summary>
        /// char.IsLetterOrDigit accepts any Unicode letter or digit, not only ASCII, so full-width
        /// characters or kana pass here. An empty string returns true because the loop never runs.
        /// </summary>
        private bool ValidateInput(string input)
        {
            foreach (char c in input)
            {
                if (!char.IsLetterOrDigit(c))
                {
                    return false;
                }
            }

            return true;
        }
    }
}
