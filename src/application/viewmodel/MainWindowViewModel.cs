/*
 * Starts the application flow. InitializeApplication asks the admin repository for a count and
 * invokes one of the launch delegates that the main form assigned. Dispose releases the shared
 * ApplicationPersistant instance, which other view models use for the current project.
 */
using ZALNODOR.src.domain;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.infrastructure.db;
using Reactive.Bindings;
using System;
using System.Reactive;
using System.Threading.Tasks;
using System.Windows.Forms;

namespace ZALNODOR.src.application.viewmodel
{
    internal class MainWindowViewModel : IDisposable
    {
        private ApplicationSettingRepository _settingRepo;
        private AdminRepository _adminRepo;

        public FirstLaunchDelegate FirstLaunch;
        public LoginLaunchDelegate LoginLaunch;
        public TopViewLaunchDelegate TopViewLaunch;

        public MainWindowViewModel()
        {
            _settingRepo = new ApplicationSettingRepositoryImpl();
            _adminRepo = new SqliteAdminRepository();
        }

        /// <summary>
        /// MainFormはアプリケーション起動時にここから起動シークエンスに入る
        /// </summary>
        /// <returns></returns>
        public async Task InitializeApplication()
        {
            // 1つでも管理者がいればログインを先に行い
            // 0なら管理者登録から
            if (await _adminRepo.AdminCountWithoutDefaultAsync() == 0)
            {
                // FirstLaunch
                FirstLaunch?.Invoke();
            }
            else
            {
                // With a count of zero FirstLaunch runs instead. The null-conditional calls mean
                // an unassigned delegate does nothing.
                LoginLaunch?.Invoke();
            }
        }

        public void Dispose()
        {
            // Disposes the application-wide ApplicationPersistant singleton rather than anything
            // owned by this instance.
            ApplicationPersistant.Instance.Dispose();
        }

        public delegate void FirstLaunchDelegate();
        public delegate void LoginLaunchDelegate();
        public delegate void TopViewLaunchDelegate();
    }
}
