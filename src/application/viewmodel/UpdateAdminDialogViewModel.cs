/*
 * Collects the typed current and new admin IDs from two edit commands, checks them in Validate
 * and, on Decide, renames the logged-in admin held by ApplicationPersistant and writes it through
 * an SQLite-backed repository. Validate reports only the first failing rule through Error and
 * stops there. An update result of 0 is treated as success. The results -1 and -2 each map to
 * their own message and leave the dialog open, while success and Cancel close it by setting
 * Result.
 */
namespace ZALNODOR.src
{
    using ZALNODOR.src.domain;
    using ZALNODOR.src.domain.entity;
    using ZALNODOR.src.domainService.repository;
    using ZALNODOR.src.infrastructure.db;
    using Reactive.Bindings;
    using System;
    using System.Threading.Tasks;
    using System.Windows.Forms;

    namespace application.viewmodel
    {
        /// <summary>
        /// View model for changing the administrator ID; the typed current ID must be the logged-in
        /// admin's and the new ID must be free.
        /// </summary>
        internal class UpdateAdminDialogViewModel
        {
            /// <summary>
            /// Read-only display of the logged-in admin's user name. Validate does not check this
            /// value; it checks the typed _currentId.
            /// </summary>
            public string CurrentId
            {
                get
                {
                    return ApplicationPersistant.Instance.CurrentAdmin.UserName;
                }
            }

            public ReactiveCommand<string> EditCurrentId = new ReactiveCommand<string>();

            /// <summary>
            /// Holds the last value sent through EditCurrentId. It stays null until the view
            /// executes the command, and Validate treats null the same as an empty entry.
            /// </summary>
            private string _currentId;

            public ReactiveCommand<string> EditNewId = new ReactiveCommand<string>();

            private string _newId;

            public ReactiveCommand Decide = new ReactiveCommand();

            public ReactiveCommand Cancel = new ReactiveCommand();

            public ReactiveProperty<string> Error = new ReactiveProperty<string>();

            private AdminRepository _adminRepository;

            public ReactiveProperty<DialogResult> Result =
                new ReactiveProperty<DialogResult>();

            public UpdateAdminDialogViewModel()
            {
                _adminRepository = new SqliteAdminRepository();

                EditCurrentId.Subscribe(v => _currentId = v);
                EditNewId.Subscribe(v => _newId = v);

                // Validation and the update both await the repository, so the handler is an async
                // lambda, and Result is set only after UpdateAsync finishes.
                Decide.Subscribe(async _ =>
                {
                    if (await Validate() == false)
                    {
                        return;
                    }

                    // The in-memory admin is renamed before the update and gets its old name back on
                    // a -1 or -2 result.
                    var admin = ApplicationPersistant.Instance.CurrentAdmin;
                    var oldId = admin.UserName;
                    admin.UserName = _newId;
                    var result = await _adminRepository.UpdateAsync(admin);
                    // Only a result of 0 keeps the new name on the in-memory admin.
                    if (result != 0)
                        admin.UserName = oldId;
                    if (result == -1)
                    {
                        Error.Value = "更新に失敗しました。";
                        return;
                    }
                    else if (result == -2)
                    {
                        Error.Value = "adminアカウントは更新できません。";
                        return;
                    }

                    Result.Value = DialogResult.OK;
                });

                Cancel.Subscribe(_ =>
                {
                    Result.Value = DialogResult.Cancel;
                });
            }

            /// <summary>
            /// Checks run with empty fields and format first, before any repository lookup, then
            /// whether the current ID belongs to the logged-in admin, then whether the new ID is
            /// free. Example: if both IDs are empty, the new-ID message is shown, because that
            /// check comes first.
            /// </summary>
            private async Task<bool> Validate()
            {
                if (string.IsNullOrEmpty(_newId))
                {
                    Error.Value = "新しい管理者IDを入力してください。";
                    return false;
                }

                if (string.IsNullOrEmpty(_currentId))
                {
                    Error.Value = "現在の管理者IDが入力されていません。";
                    return false;
                }

                if (Admin.IsValidUserName(_newId) == false)
                {
                    Error.Value = "半角英数字4文字以上8文字以内で入力してください。";
                    return false;
                }

                // A typed ID that exists but belongs to another admin passes this lookup and is
                // caught by the Equals check that follows.
                var admin = await _adminRepository.GetAsync(_currentId);

                if (admin == null)
                {
                    Error.Value = "入力された管理者IDは登録されていません。";
                    return false;
                }

                // The outcome depends on how Admin defines Equals.
                if (!admin.Equals(ApplicationPersistant.Instance.CurrentAdmin))
                {
                    Error.Value = "現在の管理者IDが正しくありません。";
                    return false;
                }

                // Reuses the variable for the new-ID lookup, and any existing record with that
                // name blocks the rename.
                admin = await _adminRepository.GetAsync(_newId);
                if (admin != null)
                {
                    Error.Value = "入力された管理者IDはすでに登録されています。";
                    return false;
                }

                if (ValidateInput(_newId) == false)
                {
                    Error.Value = "管理者IDは半角英数字で入力してください。";
                    return false;
                }

                return true;
            }

            /// <summary>
            /// Returns true only when every character passes char.IsLetterOrDigit, which accepts
            /// any Unicode letter or digit, not only ASCII. An empty string returns true, but
            /// Validate has already rejected empty input by this point.
            /// </summary>
            private bool ValidateInput(string input)
            {
                foreach (var elem in input)
                {
                    if (char.IsLetterOrDigit(elem))
                    {
                        continue;
                    }

                    return false;
                }

                return true;
            }
        }
    }
}
