using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>取引委摘要パーツタイプ</summary>
    public enum DealRemItemType {

        /// <summary>指定なし</summary>
        None = 0,

        /// <summary>取引委項目</summary>
        DealItem,

        /// <summary>文字列</summary>
        String,
        // AI40 の名前（別名・別の版の値）
        Item_Text = DealItem,
    }

}
