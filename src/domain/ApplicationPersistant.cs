/*
 * Keeps app-wide state (the current admin, current project, settings and config) in one lazily
 * created shared object. Opening a project records its id in the config, asks the settings
 * repository to save it, then signals OnOpenProject; Dispose releases that subject.
 */
using ZALNODOR.src.domain.entity;
using ZALNODOR.src.domain.valueObject;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.infrastructure.db;
using System;
using System.Reactive;
using System.Reactive.Subjects;

namespace ZALNODOR.src.domain
{
    class ApplicationPersistant : IDisposable
    {
        private static ApplicationPersistant _instance;
        /// <summary>
        /// Created on the first read; later reads return the same object.
        /// </summary>
        public static ApplicationPersistant Instance => _instance ?? (_instance = new ApplicationPersistant());

        public Admin CurrentAdmin;
        public Project CurrentProject;
        public string Version => "1.1.1";
        public Subject<Unit> OnOpenProject = new Subject<Unit>();
        public ApplicationSetting Setting { get; private set; } = new ApplicationSetting();
        public AppConfig Config = new AppConfig();

        private ApplicationSettingRepository _repository = new ApplicationSettingRepositoryImpl();

        public ApplicationPersistant()
        {
        }

        public void OpenProject(Project project)
        {
            CurrentProject = project;
            Config.LatestOpenProject = project.Id;
            _repository.SaveLatestOpenedProjectId();
            // Fires last, so subscribers already see the new CurrentProject and the updated
            // config.
            OnOpenProject.OnNext(Unit.Default);
        }

        public void Dispose()
        {
            OnOpenProject?.Dispose();
        }
    }
}
