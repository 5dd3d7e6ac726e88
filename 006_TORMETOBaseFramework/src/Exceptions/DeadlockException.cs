/*
 * Wraps the DbException from a deadlock that cancelled the transaction, under a fixed message. It
 * records in Retryable whether a retry may succeed, a value the code creating the exception
 * decides and passes in. The protected constructor serves serialization.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// デッドロックでトランザクションが取り消されたときの例外です。
    /// </summary>
    [Serializable]
    public class DeadlockException : TormetoDBException
    {
        /// <param name="retryable">処理をやり直せば成功する見込みがあるとき true。</param>
        public DeadlockException(DbException innerException, bool retryable)
            : base("デッドロックが発生したため、処理を取り消しました。", innerException)
        {
            this.Retryable = retryable;
        }

        /// <summary>処理をやり直せば成功する見込みがあるとき true。</summary>
        public bool Retryable { get; private set; }

        protected DeadlockException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
