using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 余白グループを探す条件です。
    /// </summary>
    [Serializable]
    public class BEMasterYoshiGroupCondition : BusinessEntityBase
    {
        /// <summary>並び順</summary>
        public enum OrderType
        {
            /// <summary>コードの昇順</summary>
            CodeAsc = 0,
            /// <summary>コードの降順</summary>
            CodeDesc = 1,
        }

        /// <summary>余白グループの種類</summary>
        public YoshiGroupType YoshiType { get; set; }

        /// <summary>並び順</summary>
        public OrderType Order { get; set; }

        /// <summary>予備項目も読むか（余白グループに予備項目はないため、読むものは変わりません）</summary>
        public OnOffType IsWithYobiKomoku { get; set; }
    }
}
