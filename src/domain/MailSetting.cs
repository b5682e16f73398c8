/*
 * Holds the mail account settings, builds a Mailer from them, and checks that they allow a POP3
 * login. CheckConnection runs on the thread pool: it resolves the host, connects, authenticates
 * and then disconnects. It reports steps 1 and 2 through onProgress and turns any exception into a
 * logged false result.
 */
using ZALNODOR.domain;
using ZALNODOR.src.exception;
using ZALNODOR.src.infrastructure.db;
using ZALNODOR.src.infrastructure.log;
using MailKit.Net.Pop3;
using System.Threading;
using System.Threading.Tasks;

namespace ZALNODOR.src.domain
{
    /// <summary>
    /// メールを送信するにあたって必要な情報しか持たない簡易なもの
    /// </summary>
    public class MailSetting
    {
        /// <summary>
        /// プロジェクトID
        /// </summary>
        public int _projectId { get; set; }

        /// <summary>
        /// メールアドレス
        /// </summary>
        public string _mailAddress { get; set; }
        public int _port { get; set; }
        public string _mailServer { get; set; }
        public string _account { get; set; }
        public string _password { get; set; }
        /// <summary>
        /// SSL is on unless a caller turns it off.
        /// </summary>
        public bool _useSsl { get; set; } = true;

        public Mailer CreateMailer()
        {
            return new Mailer(_mailAddress, _port, _mailServer, _account, _password, _useSsl, new SqliteReadMailsRepository());
        }

        public Task<bool> CheckConnection(CancellationTokenSource cancellation, System.Action<int> onProgress)
        {
            return Task.Run(async () =>
            {
                using (var pop3 = new Pop3Client())
                {
                    try
                    {
                        // Sets MailKit's network timeout to 5000 ms for this client.
                        pop3.Timeout = 5000;

                        // A host that does not resolve throws here before any connect attempt, and
                        // the catch below turns that into false.
                        System.Net.Dns.GetHostEntry(this._mailServer);

                        await pop3.ConnectAsync(_mailServer, _port, _useSsl, cancellation.Token);
                        // onProgress gets 1 after the connect and 2 after the login. A failure
                        // between the two leaves the last reported value at 1.
                        onProgress?.Invoke(1);
                        await pop3.AuthenticateAsync(_account, _password, cancellation.Token);
                        onProgress?.Invoke(2);
                        return true;
                    }
                    catch (System.Exception ex)
                    {
                        NornerenLog.Error(ex.Message);
                        return false;
                    }
                    finally
                    {
                        // Runs after both the success and the failure paths, before the using
                        // block disposes the client.
                        await pop3.DisconnectAsync(true);
                    }
                }
            });
        }
    }
}
