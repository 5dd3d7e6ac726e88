/*
 * Wraps the DbException raised when the database refuses an operation for lack of permission,
 * under a fixed message. The protected constructor rebuilds an instance during serialization.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// データベースの操作に必要な権限がないときの例外です。
    /// </summary>
    [Serializable]
    public class DatabaseAuthorityException : TormetoDBException
    {
        public DatabaseAuthorityException(DbException innerException)
            : base("データベースの操作に必要な権限がありません。", innerException)
        {
        }

        protected DatabaseAuthorityException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
