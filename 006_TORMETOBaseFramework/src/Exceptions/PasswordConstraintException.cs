/*
 * Wraps the DbException raised when the database server rejects a password under its password
 * rules, using a fixed message. The protected constructor serves serialization.
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// パスワードがデータベースサーバーのパスワード規則に合わないときの例外です。
    /// </summary>
    [Serializable]
    public class PasswordConstraintException : TormetoDBException
    {
        public PasswordConstraintException(DbException innerException)
            : base("パスワードがサーバーの規則に合いません。", innerException)
        {
        }

        protected PasswordConstraintException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
