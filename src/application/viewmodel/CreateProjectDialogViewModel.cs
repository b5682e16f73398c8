/*
 * Backs the new-project dialog. The view pushes the typed name through ProjectNameEdit, and
 * PressCreate checks it, creates the project through a SQLite-backed ProjectRepository and makes
 * it the open project in ApplicationPersistant. The dialog closes when Result is set, which the
 * view observes, and problems are shown through Error.
 */
using ZALNODOR.src.domain;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.infrastructure.db;
using Reactive.Bindings;
using System;
using System.Windows.Forms;

namespace ZALNODOR.src.application.viewmodel
{
    internal class CreateProjectDialogViewModel : IDisposable
    {
        private ProjectRepository _repository;

        private string _projectName;

        /// <summary>
        /// 入力フォームにユーザーが入力したプロジェクト名を受け取る
        /// </summary>
        public ReactiveCommand<string> ProjectNameEdit = new ReactiveCommand<string>();

        /// <summary>
        /// プロジェクト作成ボタンに付けたリアクティブプロパティ
        /// </summary>
        public ReactiveCommand PressCreate = new ReactiveCommand();

        /// <summary>
        /// キャンセルボタンに付けたリアクティブプロパティ
        /// </summary>
        public ReactiveCommand PressCancel = new ReactiveCommand();

        /// <summary>
        /// ダイアログ結果を受け取る
        /// 閉じるボタン以外で閉じられた時にBindingNavigator経由で利用する
        /// </summary>
        public ReactiveProperty<DialogResult> Result = new ReactiveProperty<DialogResult>();

        /// <summary>
        /// 入力不備などで発生したエラーを表示するためのもの
        /// </summary>
        public ReactiveProperty<string> Error = new ReactiveProperty<string>();

        public CreateProjectDialogViewModel()
        {
            _repository = new SqliteProjectRepository();

            // ビューから送られてくるプロジェクト名
            ProjectNameEdit.Subscribe((s) =>
            {
                // Only stores the latest text, and nothing is checked until the create button is
                // pressed.
                _projectName = s;
            });

            // プロジェクト作成ボタンが押される
            PressCreate.Subscribe(async (_) =>
            {
                // A null or empty name sets Error and leaves Result untouched, so the dialog stays
                // open. A name made only of spaces passes this check.
                if (string.IsNullOrEmpty(_projectName))
                {
                    Error.Value = "プロジェクト名を入力してください。";
                    return;
                }

                var project = await _repository.CreateProjectAsync(_projectName);

                // The project is opened before Result becomes OK, so whoever reacts to OK already
                // sees it as the current project.
                ApplicationPersistant.Instance.OpenProject(project);
                Result.Value = DialogResult.OK;
            });

            // キャンセルボタンが押される
            PressCancel.Subscribe(_ =>
            {
                Result.Value = DialogResult.Cancel;
            });
        }

        public void Dispose()
        {
            ProjectNameEdit?.Dispose();
            PressCreate?.Dispose();
            PressCancel?.Dispose();
            Result?.Dispose();
            Error?.Dispose();
        }
    }
}
