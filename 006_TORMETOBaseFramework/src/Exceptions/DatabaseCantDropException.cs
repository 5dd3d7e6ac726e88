/*
 * Wraps the DbException raised when a database cannot be dropped, under a fixed message. The
 * protected constructor rebuilds an instance during serialization.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 使用中などの理由でデータベースを削除できないときの例外です。
    /// </summary>
    [Serializable]
    public class DatabaseCantDropException : TormetoDBException
    {
        public DatabaseCantDropException(DbException innerException)
            : base("データベースを削除できません。", innerException)
        {
        }

        protected DatabaseCantDropException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
