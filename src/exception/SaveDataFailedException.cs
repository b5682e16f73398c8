/*
 * Defines the application's exception types. Six carry a fixed Japanese message set in their
 * constructor. Three take their message from the caller, and AlreadyExistException passes no
 * message of its own.
 */
using System;

namespace ZALNODOR.src.exception
{
    public class SaveDataFailedException : System.Exception
    {
        public SaveDataFailedException(string msg) : base(msg)
        {
        }
    }
    public class AlreadyExistException : System.Exception
    {
        /// <summary>
        /// Thrown by SqliteAdminRepository.CreateAsync on an SQLite constraint error. Its Message
        /// is the default text from System.Exception.
        /// </summary>
        public AlreadyExistException()
        {
        }
    }
    public class SerialPortNotOpenException : System.Exception
    {
        public SerialPortNotOpenException(string msg) : base(msg)
        {
        }
    }
    public class NoAlcoholCheckerDeviceFound : System.Exception
    {
        public NoAlcoholCheckerDeviceFound(string msg) : base(msg)
        {
        }
    }
    // 計測データのフォーマットが正しくない場合の例外
    public class InvalidMeasureDataFormatException : System.Exception
    {
        public InvalidMeasureDataFormatException() : base("計測データのフォーマットが正しくありません。")
        {
        }
    }
    // データの登録に失敗した場合の例外
    public class DataCreationFailedException : System.Exception
    {
        public DataCreationFailedException() : base("データの登録に失敗しました。")
        {
        }
    }
    // 既に登録されているデータの場合の例外
    public class DataAlreadyExistsException : System.Exception
    {
        /// <summary>
        /// This is a separate type from AlreadyExistException, so a catch for one does not catch
        /// the other.
        /// </summary>
        public DataAlreadyExistsException() : base("既に登録されているデータです。")
        {
        }
    }
    // データの更新に失敗した場合の例外
    public class DataUpdateFailedException : System.Exception
    {
        public DataUpdateFailedException() : base("データの更新に失敗しました。")
        {
        }
    }
    // プロジェクトが開かれていない場合の例外
    public class ProjectNotOpenedException : System.Exception
    {
        public ProjectNotOpenedException() : base("プロジェクトが開かれていません。")
        {
        }
    }
    // メール設定が設定されていない場合の例外
    public class MailSettingsNotReadyException : System.Exception
    {
        public MailSettingsNotReadyException() : base("メール設定が設定されていません。")
        {
        }
    }
}
