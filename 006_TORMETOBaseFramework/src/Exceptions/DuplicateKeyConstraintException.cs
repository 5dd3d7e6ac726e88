/*
 * Wraps the DbException for a unique or primary key violation. The violated constraint's name is
 * both formatted into the message and kept in Constraint; for example, PK_A gives 制約 'PK_A'
 * に違反しました。
 */
using System;
using System.Data.Common;
using System.Diagnostics;
using System.Runtime.Serialization;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 一意キー・主キーの制約に違反したときの例外です。
    /// </summary>
    [Serializable]
    public class DuplicateKeyConstraintException : TormetoDBException
    {
        /// <param name="constraint">違反した制約の名前。</param>
        public DuplicateKeyConstraintException(string constraint, DbException innerException)
            : base(string.Format("制約 '{0}' に違反しました。", constraint), innerException)
        {
            // A null constraint name is still stored as null, while string.Format renders it as
            // empty quotes in the message.
            this.Constraint = constraint;
        }

        /// <summary>違反した制約の名前。</summary>
        public string Constraint { get; private set; }

        protected DuplicateKeyConstraintException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}
