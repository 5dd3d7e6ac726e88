namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 科目分析シート帳票レイアウト集約用区分
    /// </summary>
    public enum AccLayoutPatternType
    {
        /// <summary>指定なし(検索条件の既定値)</summary>
        None = -1,

        /// <summary>
        /// 基本
        /// </summary>
        [EnumFieldText("基本レイアウト")]
        基本 = 0,

        /// <summary>
        /// 就労簡略_基金
        /// </summary>        
        [EnumFieldText("@基金設定@レイアウト")]
        就労簡略_基金 = 1,

        /// <summary>
        /// 法人税納税
        /// </summary>        
        [EnumFieldText("法人税納税レイアウト")]
        法人税納税 = 2,

        /// <summary>
        /// 法人税納税_就労簡略
        /// </summary>        
        [EnumFieldText("法人税納税／就労支援簡略レイアウト")]
        法人税納税_就労簡略 = 3,

        /// <summary>
        /// 税効果会計適用
        /// </summary>        
        [EnumFieldText("税効果会計適用レイアウト")]
        税効果会計適用 = 4,

        /// <summary>
        /// 税効果会計適用_就労簡略_基金
        /// </summary>        
        [EnumFieldText("税効果会計適用／@基金設定@レイアウト")]
        税効果会計適用_就労簡略_基金 = 5,

    }
}
