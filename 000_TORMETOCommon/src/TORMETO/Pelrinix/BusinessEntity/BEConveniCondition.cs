using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 便利帳票（コンビニ・郵便局の払込票）の設定です（プログラムID "C1100" の保存条件）。
    /// </summary>
    [Serializable]
    public class BEConveniCondition : BusinessEntityBase
    {
        /// <summary>収納企業のコード</summary>
        public string KigyoCode { get; set; } = string.Empty;

        /// <summary>払込先の口座番号</summary>
        public string KozaNo { get; set; } = string.Empty;

        /// <summary>払込先の加入者名</summary>
        public string KanyusyaMei { get; set; } = string.Empty;
    }
}
