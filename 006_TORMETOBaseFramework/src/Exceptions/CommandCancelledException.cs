/*
 * Wraps the provider DbException raised when a running command is cancelled, under a fixed
 * message, and keeps the cancellation reason passed to the public constructor in Reason. The
 * protected constructor serves serialization.
 */
using System;
using System.Data.Common;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 実行中のコマンドが取り消されたときの例外です。<see cref="Reason"/> が取り消しの理由です。
    /// </summary>
    [Serializable]
    public class CommandCancelledException : TormetoDBException
    {
        public CommandCancelledException(CommandCancelledReason reason, DbException innerException)
            : base("データベースの処理が取り消されました。", innerException)
        {
            this.Reason = reason;
        }

        protected CommandCancelledException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }

        public CommandCancelledReason Reason { get; private set; }
    }
}
