using System;
using System.Diagnostics;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データベース接続系のアプリケーション例外クラスです。
    /// </summary>
    [Serializable]
    [DebuggerStepThrough]
    public class TormetoDBException: TormetoException
    {
        /// <summary>
        /// データベース接続系のアプリケーション例外クラスの
        /// インスタンスを初期化します。
        /// 既定のメッセージを表示します。
        /// </summary>
        public TormetoDBException()
            : this(null, EventLogEntryType.Warning)
        {
        }

        /// <summary>
        /// データベース接続系のアプリケーション例外クラスの
        /// インスタンスを初期化します。
        /// 引数で指定されたメッセージを表示します。
        /// </summary>
        /// <param name="message">エラーを説明するメッセージ</param>
        public TormetoDBException(string message)
            : this(message, EventLogEntryType.Warning)
        {
        }

        /// <summary>
        /// データベース接続系のアプリケーション例外クラスの
        /// インスタンスを初期化します。
        /// 引数で指定されたメッセージを表示し、イベントログの出力種類
        /// を指定します。
        /// </summary>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="type">イベントログの出力種類</param>
        public TormetoDBException(string message, EventLogEntryType type)
            : base(message, type)
        {
        }

        /// <summary>
        /// データベース接続系のアプリケーション例外クラスの
        /// インスタンスを初期化します。
        /// 引数で指定されたメッセージを表示し、原因となる例外を指定します。
        /// </summary>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="exp">原因となる例外</param>
        public TormetoDBException(string message, Exception exp)
            : this(message, exp, EventLogEntryType.Warning)
        {
        }

        /// <summary>
        /// データベース接続系のアプリケーション例外クラスの
        /// インスタンスを初期化します。
        /// 引数で指定されたメッセージを表示し、原因となる例外を指定し、
        /// イベントログの出力種類を指定します。
        /// </summary>
        /// <param name="message">エラーを説明するメッセージ</param>
        /// <param name="exp">原因となる例外</param>
        /// <param name="type">イベントログの出力種類</param>
        public TormetoDBException(string message, Exception exp, EventLogEntryType type)
            : base(message, exp, type)
        {
        }

        /// <summary>
        /// データベース接続系のアプリケーション例外クラスの
        /// インスタンスを初期化します。
        /// シリアライズされたデータからのインスタンスの再構築をサポートします。
        /// </summary>
        /// <param name="info">throw された例外のシリアル化されたオブジェクトデータ。</param>
        /// <param name="context">転送元コンテキスト</param>
        protected TormetoDBException(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
        }
    }
}
