namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 科目にキャッシュフロー属性を設定するためのフラグ
    /// </summary>
    public enum CfAttributeType {

        /// <summary>不明な属性</summary>
        Other = 0x0000,

        /// <summary>営業活動によるC/F</summary>
        Operations_Common = 0x1000,

        /// <summary>営業活動によるC/F(直接法)</summary>
        Operations_Direct = 0x1100,

        /// <summary>営業活動によるC/F(直接法) - 営業収入-支出差額の内訳</summary>
        Operations_Direct_IncomeAndExpenses = 0x1110,

        /// <summary>営業活動によるC/F(直接法) - 営業収入の内訳</summary>
        Operations_Direct_Income = 0x1111,

        /// <summary>営業活動によるC/F(直接法) - 営業支出の内訳</summary>
        Operations_Direct_Expenses = 0x1112,

        /// <summary>営業活動によるC/F(直接法) - 法人税等支払額(法人会計用)</summary>
        Operations_Direct_CorporateTax = 0x1120,

        /// <summary>営業活動によるC/F(間接法)</summary>
        Operations_Indirect = 0x1200,

        /// <summary>営業活動によるC/F(間接法) - 一般正味財産</summary>
        Operations_Indirect_GeneralNetAssets = 0x1210,

        /// <summary>営業活動によるC/F(間接法) - C/F調整額</summary>
        Operations_Indirect_CfAdjustments = 0x1220,

        /// <summary>営業活動によるC/F(間接法) - 法人税等支払額(法人会計用)</summary>
        Operations_Indirect_CorporateTax = 0x1240,

        /// <summary>営業活動によるC/F(間接法) - 指定正味財産の増減額</summary>
        Operations_Indirect_DesignatedNetAssets = 0x1280,

        /// <summary>投資活動によるC/F</summary>
        Investments = 0x2000,

        /// <summary>投資活動によるC/F - 収入</summary>
        Investments_Income = 0x2001,

        /// <summary>投資活動によるC/F - 支出</summary>
        Investments_Expenses = 0x2002,

        /// <summary>資金調達活動によるC/F</summary>
        Financial = 0x4000,

        /// <summary>資金調達活動によるC/F - 収入</summary>
        Financial_Income = 0x4001,

        /// <summary>資金調達活動によるC/F - 支出</summary>
        Financial_Expenses = 0x4002,

        /// <summary>現金及び現金同等物に係る換算差額</summary>
        Cash_ExchangeRate = 0x8000,

        /// <summary>現金及び現金同等物の増減額</summary>
        Cash_AmountOfChange = 0x10000,

        /// <summary>現金及び現金同等物期首残高</summary>
        Cash_BeginningBalance = 0x20000,

        /// <summary>現金及び現金同等物期末残高</summary>
        Cash_ClosingBalance = 0x40000,

         /// <summary>キャッシュフロー計算書との科目属性が不一致の科目であることを表す属性</summary>
        LayoutPatternMismatchKmk = 0x80000
    }
}
