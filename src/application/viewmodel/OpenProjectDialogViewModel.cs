/*
 * Backs the open-project dialog. LoadProjectsAsync fills Projects from the SQLite project
 * repository, and SelectProject records the row index the user picked. PressOpen opens the project
 * at that index and sets Result to OK. Nothing can be opened before a row is selected, and
 * problems are shown through Error.
 */
using ZALNODOR.src.domain;
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.infrastructure.db;
using Reactive.Bindings;
using System;
using System.Windows.Forms;

namespace ZALNODOR.src.application.viewmodel
{
    internal class OpenProjectDialogViewModel : IDisposable
    {
        /// <summary>
        /// Null until a row is selected. The index is a position in Projects, so it only matches
        /// the list as last loaded.
        /// </summary>
        private int? _selectProjectIndex;
        private ProjectRepository _repository;

        /// <summary>
        /// プロジェクトを開くボタンに張るReactiveCommand
        /// </summary>
        public readonly ReactiveCommand PressOpen = new ReactiveCommand();

        /// <summary>
        /// キャンセルボタンに張るReactiveCommand
        /// </summary>
        public readonly ReactiveCommand PressCancel = new ReactiveCommand();

        /// <summary>
        /// ダイアログ結果を受け取る
        /// 閉じるボタン以外で閉じられた時にBindingNavigator経由で利用する
        /// </summary>
        public readonly ReactiveProperty<DialogResult> Result = new ReactiveProperty<DialogResult>();

        /// <summary>
        /// 一覧からプロジェクト行を選択した時に送られる
        /// </summary>
        public readonly ReactiveCommand<int> SelectProject = new ReactiveCommand<int>();

        /// <summary>
        /// プロジェクトリストを表示するビュー
        /// ReactiveCollectionで動的にリストを生成できる
        /// </summary>
        public readonly ReactiveCollection<Project> Projects = new ReactiveCollection<Project>();

        /// <summary>
        /// 入力不備などで発生したエラーを表示するためのもの
        /// </summary>
        public readonly ReactiveProperty<string> Error = new ReactiveProperty<string>();

        public OpenProjectDialogViewModel()
        {
            _repository = new SqliteProjectRepository();

            // プロジェクトを開くボタンが押される
            PressOpen.Subscribe((_) =>
            {
                // Without a selection Error is set but Result is not, so the dialog stays open.
                if (!_selectProjectIndex.HasValue)
                {
                    Error.Value = "プロジェクトが選択されていません。";
                    return;
                }

                // ここでプロジェクトを開く処理
                Projects[_selectProjectIndex.Value].Open();
                Result.Value = DialogResult.OK;
            });

            // キャンセルボタンが押される
            PressCancel.Subscribe(_ =>
            {
                Result.Value = DialogResult.Cancel;
            });

            // プロジェクトの一覧選択操作
            SelectProject.Subscribe(index =>
            {
                _selectProjectIndex = index;
            });
        }

        public void Dispose()
        {
            // Projectsの Dispose はNG
        }

        /// <summary>
        /// ウィンドウ生成してすぐに呼び出すメソッド
        /// </summary>
        /// <returns></returns>
        public async System.Threading.Tasks.Task LoadProjectsAsync()
        {
            // Clearing first makes repeated calls replace the list instead of adding duplicates.
            // The selected index is not reset.
            Projects.Clear();

            foreach (var project in await _repository.GetProjectsAsync())
            {
                Projects.Add(project);
            }
        }
    }
}
