/*
 * Describes a margin group, an ordered set of up to five layout codes, and lists its set layouts
 * in order; a code of 0 marks an unused slot.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票設定マスターの余白グループ（シリーズ余白：順に印字する様式の組）です。
    /// </summary>
    [Serializable]
    public class BEMasterYoshiGroup : BusinessEntityBase
    {
        /// <summary>余白グループのコード</summary>
        public short YoshiGroupCode { get; set; }

        /// <summary>余白グループの種類</summary>
        public YoshiGroupType YoshiType { get; set; }

        /// <summary>余白グループの名前</summary>
        public string YoshiGroupMei { get; set; } = string.Empty;

        /// <summary>印字する様式（順に、0 は未設定）</summary>
        public short[] Yoshi { get; set; } = new short[5];

        /// <summary>
        /// 印字する様式を順に返します。includeEmpty でなければ未設定（0）を除きます。
        /// </summary>
        public IEnumerable<short> GetYoshiCollection(bool includeEmpty)
        {
            // For Yoshi {3,0,5,0,0}, false yields 3 and 5 and true yields all five values; a null
            // Yoshi yields an empty sequence. Where is deferred, so element changes made before
            // enumeration are seen.
            return (this.Yoshi ?? new short[0]).Where(yoshi => includeEmpty || yoshi != 0);
        }
    }
}
