using System.ComponentModel;

namespace TORMETO.Acc.UIParts.CondSetting
{
    /// <summary>
    /// 他の版の出力条件ダイアログ（経理規程伝票 N310）が設定する項目の使用可否・表示状態です。
    /// この版の出力詳細設定にはこれらのチェックボックスがないため、値を持つだけで画面は変わりません。
    /// </summary>
    public partial class AccOutputDetailSetting
    {
        [Browsable(false), DefaultValue(false)]
        public bool IsAfter2PageEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsBSCrosswiseEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsBudgetDateEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsBuEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsChangingPageBySlipEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsChangingPageBySlipVisible { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsDelLineEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsInTranEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsInTranVisible { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsJournalCntEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsKmkFormalNameEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsKmkFormalNameVisible { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsMgrEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsMgrVisible { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsOmitBuGroupEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsOnlyBottomKmkEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsOtherOutputFileCollectEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsRemarkEnable { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsRemarkVisible { get; set; }

        [Browsable(false), DefaultValue(false)]
        public bool IsTwoLineEnable { get; set; }
    }
}
