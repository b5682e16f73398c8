/*
 * Edits the current project's mail settings, all held in one MailSetting model. Initialize loads
 * the saved settings or prepares new ones, the properties write straight into that model, and
 * ConnectAsync saves it and tests the server. Initialize must finish before the properties or
 * ConnectAsync are used, because all of them read _model. Results are pushed:
 * completeCheckMailServer carries the connection outcome and Error carries any exception message.
 */
using ZALNODOR.src.domain;
using ZALNODOR.src.domainService.repository;
using Reactive.Bindings;
using System;
using System.Reactive.Subjects;
using System.Threading;
using System.Threading.Tasks;

namespace ZALNODOR.src.application.viewmodel
{
    internal class MailSettingDialogViewModel : IDisposable
    {
        private MailSetting _model;
        private MailSettingsRepository _repository;
        /// <summary>
        /// True while the model has never been stored, which selects createMailSetting over
        /// updateMailSetting.
        /// </summary>
        private bool _isCreate;

        public async Task ConnectAsync(CancellationTokenSource cancellation, Action<int> onProgress)
        {
            try
            {
                // Settings are saved before the connection test, so they are kept even when the
                // test fails. After the first create the flag flips, so a second attempt updates
                // the same record.
                if (_isCreate)
                {
                    await _repository.createMailSetting(_model);
                    _isCreate = false;
                }
                else
                {
                    await _repository.updateMailSetting(_model);
                }

                var connectResult = await _model.CheckConnection(cancellation, onProgress);

                completeCheckMailServer.Execute(connectResult);
            }
            catch (Exception e)
            {
                Error.OnNext(e.Message);
            }
        }

        /// <summary>
        /// 入力不備などで発生したエラー
        /// </summary>
        public readonly Subject<string> Error = new Subject<string>();

        public readonly ReactiveCommand<bool> completeCheckMailServer = new ReactiveCommand<bool>();

        public MailSettingDialogViewModel(MailSettingsRepository repository)
        {
            _repository = repository;
        }

        /// <summary>
        /// 保存データを読み込む
        /// </summary>
        /// <returns></returns>
        public Task Initialize()
        {
            // Runs on a thread pool thread. With no saved settings, a fresh model tied to the
            // current project id is made in create mode.
            return Task.Run(async () =>
            {
                var setting = await _repository.getMailSettings(ApplicationPersistant.Instance.CurrentProject.Id);

                if (setting == null)
                {
                    _model = new MailSetting();
                    _model._projectId = ApplicationPersistant.Instance.CurrentProject.Id;
                    _isCreate = true;
                }
                else
                {
                    _model = setting;
                    _isCreate = false;
                }
            });
        }

        /// <summary>
        /// 保存されているメールアドレス
        /// </summary>
        public string MailAddress
        {
            get => _model._mailAddress;
            set => _model._mailAddress = value;
        }

        /// <summary>
        /// 保存されているポート番号
        /// </summary>
        public string Port
        {
            // Text that is not a number is ignored and the previous port is kept. "587" sets 587,
            // while "abc" changes nothing. The value is read back through PortNum.
            set
            {
                if (int.TryParse(value, out int port))
                {
                    _model._port = port;
                }
            }
        }

        public int PortNum => _model._port;

        /// <summary>
        /// メールサーバー
        /// </summary>
        public string MailServer
        {
            get => _model._mailServer;
            set => _model._mailServer = value;
        }

        /// <summary>
        /// メールアカウント
        /// </summary>
        public string Account
        {
            get => _model._account;
            set => _model._account = value;
        }

        /// <summary>
        /// メールパスワード
        /// </summary>
        public string Password
        {
            get => _model._password;
            set => _model._password = value;
        }

        public void Dispose()
        {
            Error.Dispose();
            completeCheckMailServer.Dispose();
        }
    }
}
