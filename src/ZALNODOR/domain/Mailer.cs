/*
 * Wraps a POP3 client that connects and logs in to one server, then downloads the messages whose
 * UIDs are not yet stored as read for the current project and server. Of those, it keeps only the
 * ones whose subject contains "AlcoholChecker". ConnectAsync must finish before GetCount or the
 * receive method is called, since both use the logged-in client. Progress goes out through
 * callbacks: 1 and 2 during connection, then each message's 1-based position while scanning.
 */
using MailKit;
using MailKit.Net.Pop3;
using MailKit.Security;
using MailKit.Search;
using MimeKit;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using ZALNODOR.src.domain;
using ZALNODOR.src.domainService.repository;
using ZALNODOR.src.infrastructure.log;

namespace ZALNODOR.domain
{
    /// <summary>
    /// メールクライアント
    /// </summary>
    public class Mailer : IDisposable
    {
        public string _mailAddress { get; set; }
        public int _port { get; set; }
        public string _mailServer { get; set; }
        public string _account { get; set; }
        public string _password { get; set; }
        public bool _useSsl { get; set; } = true;
        private Pop3Client _client;
        private ReadMailsRepository _readmailRepository;

        //コンストラクタ
        public Mailer(string mailAddress, int port, string mailServer, string account, string password, bool useSsl, ZALNODOR.src.domainService.repository.ReadMailsRepository repository)
        {
            this._port = port;
            this._mailServer = mailServer;
            this._mailAddress = mailAddress;
            this._account = account;
            this._password = password;
            this._useSsl = useSsl;
            this._client = new Pop3Client();
            this._client.Timeout = (int)TimeSpan.FromMinutes(1).TotalMilliseconds;//mail受信タイムアウトを一分間に設定
            this._readmailRepository = repository;

        }

        //メールサーバーの接続処理
        public async Task ConnectAsync(CancellationTokenSource cancelSource,Action<int> onProgress)
        {
            try
            {
                //DNSからIPアドレスを取得
                System.Net.Dns.GetHostEntry(this._mailServer);
                // Connects by the configured name, which the server's certificate is checked against.
                await _client.ConnectAsync(this._mailServer, this._port, this._useSsl, cancelSource.Token); //サーバーに接続

                // Progress 1 means connected and 2 means logged in; a null callback is allowed
                // here.
                onProgress?.Invoke(1);

                await _client.AuthenticateAsync(this._account, this._password, cancelSource.Token);

                onProgress?.Invoke(2);
            }
            catch
            {
                throw;
            }
        }

        //取得件数取得処理
        public int GetCount()
        {
            // Number of messages the server reports in the mailbox after login.
            return this._client.Count;
        }

        /// <summary>
        /// アルコールチェックメールを20件分ほど取得し、新しいメールを判別する
        /// </summary>
        /// <returns></returns>
        public async Task<List<MessageWithUID>> ReceiveMailAndFilterByAlcoholChecker(Action<int> onProgress, CancellationTokenSource cancelSource)
        {
            //使用したアカウントからすでに読んだメール情報を取得し,再び読まないようにする。
            List<string> readUids = await this._readmailRepository.GetReadMails(ApplicationPersistant.Instance.CurrentProject.Id,_mailServer);

            List<MessageWithUID> messages = new List<MessageWithUID>();
            IList<string> storedUids = await _client.GetMessageUidsAsync(cancelSource.Token);
            storedUids = await _client.GetMessageUidsAsync(cancelSource.Token);
            NornerenLog.Info($"取得件数は{storedUids.Count}件");
           
            // Messages are fetched by index i and paired with storedUids[i], so both lists must
            // describe the same mailbox order. Skipped and fetched messages both report i + 1, so
            // the third message reports 3.
            for (int i = 0; i < storedUids.Count; i++)
            {
                if (cancelSource.IsCancellationRequested)
                {
                    Disconnect();
                    Dispose();
                    // Matches gathered so far are dropped, and the client is disposed, so this
                    // instance cannot reconnect afterwards.
                    return new List<MessageWithUID>();
                }

                //すでに取得済みだった場合は、スキップ
                if (readUids.Contains(storedUids[i]))
                {
                    NornerenLog.Info("already read. so, skip");

                    onProgress.Invoke(i + 1);
                    continue;
                }

                var m = await _client.GetMessageAsync(i, cancelSource.Token);
                //アルコールチェッカーのメールであるかの判別
                if (m.Subject?.Contains("AlcoholChecker") == true)
                {
                    // The UID is kept with each match; nothing is marked as read in this method.
                    messages.Add(new MessageWithUID() { Uid = storedUids[i], message = m });

                }
                onProgress.Invoke(i + 1);
            }
            return messages;
        }

        //mailサーバーとの切断処理
        public void Disconnect()
        {
            if (this._client != null)
            {
                if (_client.IsConnected)
                {
                    NornerenLog.Info("切断処理");
                    // Passing true sends QUIT, which ends the POP3 session cleanly. Nothing is
                    // sent when the client never connected or has already disconnected.
                    this._client.Disconnect(true);
                }
            }
        }

        //Serverとの切断処理
        public void Dispose()
        {
            this._client?.Dispose();
        }

        /// <summary>
        /// Pairs a downloaded message with the server UID it was listed under.
        /// </summary>
        public class MessageWithUID
        {
            public string Uid;
            public MimeMessage message;
        }
    }
}
