/*
 * Changes the logged-in admin's password. Two edit commands capture the new password and its
 * confirmation, Validate checks them in order and emits the first failing message on Error, and
 * Decide writes the changed admin through an SQLite-backed repository. An update result of 0
 * closes the dialog with OK, while -1 and -2 send their own messages and keep it open. Error is a
 * plain Subject, so a message reaches only views that are subscribed when it is emitted.
 */
namespace ZALNODOR.src
{
    using ZALNODOR.src.domain;
    using ZALNODOR.src.domain.entity;
    using ZALNODOR.src.domainService.repository;
    using ZALNODOR.src.extention;
    using ZALNODOR.src.infrastructure.db;
    using Reactive.Bindings;
    using System;
    using System.Reactive.Subjects;
    using System.Windows.Forms;

    namespace application.viewmodel
    {
        internal class UpdateAdminPasswordDialogViewModel
        {
            /// <summary>
            /// Exposes the password stored on the in-memory admin; Validate never compares the
            /// typed input against it.
            /// </summary>
            public string CurrentPassword
            {
                get
                {
                    return ApplicationPersistant.Instance.CurrentAdmin.Password;
                }
            }

            public ReactiveCommand<string> EditNewPassword= new ReactiveCommand<string>();
            private string _newPassword;

            public ReactiveCommand<string> EditNewPasswordConfirm =
                new ReactiveCommand<string>();

            /// <summary>
            /// Stays null until EditNewPasswordConfirm runs, and Validate rejects a null value.
            /// </summary>
            private string _confirmPassword;

            public ReactiveCommand Decide = new ReactiveCommand();

            public ReactiveCommand Cancel = new ReactiveCommand();

            public Subject<string> Error = new Subject<string>();

            private AdminRepository _adminRepository;

            public ReactiveProperty<DialogResult> Result =
                new ReactiveProperty<DialogResult>();

            public UpdateAdminPasswordDialogViewModel()
            {
                _adminRepository = new SqliteAdminRepository();

                EditNewPassword.Subscribe(v => _newPassword = v);
                EditNewPasswordConfirm.Subscribe(v => _confirmPassword = v);

                Decide.Subscribe(async _ =>
                {
                    // When Validate fails it has already emitted its message, so the handler ends
                    // without touching Result.
                    if (Validate())
                    {
                        // The password is set on the in-memory admin before the update and is
                        // restored when the update returns -1 or -2.
                        var admin = ApplicationPersistant.Instance.CurrentAdmin;
                        var oldPassword = admin.Password;
                        admin.Password = _newPassword;
                        var result = await _adminRepository.UpdateAsync(admin);
                        if (result != 0)
                            admin.Password = oldPassword;
                        if (result== -1)
                        {
                            Error.OnNext("更新に失敗しました。");
                            return;
                        }
                        else if (result == -2)
                        {
                            Error.OnNext("adminアカウントは更新できません。");
                            return;
                        }

                        Result.Value = DialogResult.OK;
                    }
                });

                Cancel.Subscribe(_ =>
                {
                    Result.Value = DialogResult.Cancel;
                });
            }

            /// <summary>
            /// The order decides which message is shown: emptiness first, then whether the two
            /// entries match, then the character set, then length. Example: new 'abc1' with
            /// confirmation 'abc2' stops at the mismatch check.
            /// </summary>
            private bool Validate()
            {
                if (string.IsNullOrEmpty(_newPassword))
                {
                    Error.OnNext("新しいパスワードが入力されていません。");
                    return false;
                }

                if (string.IsNullOrEmpty(_confirmPassword))
                {
                    Error.OnNext("確認用のパスワードを入力してください。");
                    return false;
                }

                if (_newPassword.Equals(_confirmPassword) == false)
                {
                    Error.OnNext("新しいパスワードが一致しません。");
                    return false;
                }

                if (_newPassword.IsNumericAndAlphabet() == false)
                {
                    Error.OnNext("パスワードは半角英数字で入力してください。");
                    return false;
                }

                // Both bounds are inclusive, so 4 and 8 characters pass while 3 and 9 fail. For
                // example, 'abc12' (5 characters) passes and 'abcdefgh9' (9 characters) is
                // rejected.
                if (_newPassword.Length < 4 || 8 < _newPassword.Length)
                {
                    Error.OnNext("パスワードは4文字以上8文字以内で入力してください。");
                    return false;
                }

                return true;
            }
        }
    }
}
