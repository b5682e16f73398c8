/*
 * Renames the project that the repository reports as opened. The constructor reads that project
 * once and seeds the pending name with its current name, so saving without an edit writes the same
 * name back. On save, names longer than 50 characters are rejected and the project is updated
 * through the repository. On success the name is also copied into ApplicationPersistant's current
 * project, which is passed to OpenProject again before Result is set to OK.
 */
namespace ZALNODOR.src
{
    using ZALNODOR.src.domain;
    using ZALNODOR.src.domain.entity;
    using ZALNODOR.src.domainService.repository;
    using Reactive.Bindings;
    using System;
    using System.Windows.Forms;

    namespace application.viewmodel
    {
        public class UpdateProjectDialogViewModel
        {
            public string CurrentProjectName
            {
                get
                {
                    // Returns an empty string when no project is opened, so the view can fill its
                    // text box without a null check.
                    return _project?.Name ?? "";
                }
            }

            public ReactiveCommand<string> EditName =
                new ReactiveCommand<string>();

            public ReactiveCommand PressSave = new ReactiveCommand();
            public ReactiveCommand PressCancel = new ReactiveCommand();

            /// <summary>
            /// Lets the view tell whether a project was opened when the dialog was built.
            /// </summary>
            public bool IsProjectOpened
            {
                get
                {
                    return _project != null;
                }
            }

            public ReactiveProperty<DialogResult> Result =
                new ReactiveProperty<DialogResult>();

            public ReactiveProperty<string> Error =
                new ReactiveProperty<string>();

            ProjectRepository _repository;
            Project _project;
            string _newProjectName;

            public UpdateProjectDialogViewModel(ProjectRepository projectRepo)
            {
                _repository = projectRepo;

                _project = _repository.GetOpened();

                _newProjectName = CurrentProjectName;

                EditName.Subscribe(v => _newProjectName = v);

                PressSave.Subscribe(async _ =>
                {
                    // The limit is inclusive: 50 characters pass and 51 fail.
                    if (_newProjectName.Length > 50)
                    {
                        Error.Value = "プロジェクト名は50文字以内で入力してください。";
                        return;
                    }

                    _project.Name = _newProjectName;

                    // A result of -1 is treated as failure. In that case Error is set and neither
                    // ApplicationPersistant nor Result changes.
                    if (await _repository.UpdateProjectAsync(_project) == -1)
                    {
                        Error.Value = "更新に失敗しました。";
                        return;
                    }

                    ApplicationPersistant.Instance.CurrentProject.Name = _newProjectName;
                    // Passes the current project to OpenProject again once its Name has been
                    // updated.
                    ApplicationPersistant.Instance.OpenProject(ApplicationPersistant.Instance.CurrentProject);
                    Result.Value = DialogResult.OK;
                });

                PressCancel.Subscribe(_ =>
                {
                    Result.Value = DialogResult.Cancel;
                });
            }
        }
    }
}
