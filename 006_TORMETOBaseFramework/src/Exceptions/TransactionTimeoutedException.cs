/*
 * Wraps the DbException raised when the server cancels work that exceeded the per-function
 * transaction time limit, using a fixed message. The protected constructor serves serialization.
 */
using System;
using System.Data.Common;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 機能ごとのトランザクションの制限時間を超えたため、サーバーが処理を取り消したときの例外です。
    /// </summary>
    [Serializable]
    public class TransactionTimeoutedException : TormetoDBException
    {
        public TransactionTimeoutedException(DbException innerException)
            : base("処理が制限時間を超えたため、取り消されました。", innerException)
        {
        }

        protected TransactionTimeoutedException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
