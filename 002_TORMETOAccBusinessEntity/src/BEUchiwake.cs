/*
 * Holds one row of the account breakdown statement: kmk and hojo codes and names, the hojo address
 * and an amount. The string fields start empty rather than null. Clone returns base.Clone cast to
 * this type, and the explicit ICloneable.Clone forwards to it, so both entry points give the same
 * result.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 勘定科目内訳明細書の行
    /// </summary>
    [Serializable]
    public class BEUchiwake : BusinessEntityBase, ICloneable
    {
        /// <summary>科目コード</summary>
        public string KmkCode { get; set; } = string.Empty;

        /// <summary>科目名</summary>
        public string KmkName { get; set; } = string.Empty;

        /// <summary>科目正式名</summary>
        public string KmkFormalName { get; set; } = string.Empty;

        /// <summary>補助科目コード</summary>
        public string HojoCode { get; set; } = string.Empty;

        /// <summary>補助科目名</summary>
        public string HojoName { get; set; } = string.Empty;

        /// <summary>補助科目正式名</summary>
        public string HojoFormalName { get; set; } = string.Empty;

        /// <summary>補助科目の住所</summary>
        public string HojoAddress { get; set; } = string.Empty;

        /// <summary>金額</summary>
        public decimal Kingaku { get; set; }

        /// <summary>複製</summary>
        public new BEUchiwake Clone()
        {
            return (BEUchiwake)base.Clone();
        }

        object ICloneable.Clone()
        {
            return this.Clone();
        }
    }
}
