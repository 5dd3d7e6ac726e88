namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 仕訳明細 1 行の税計算区分を手で設定したか（借方・貸方）です。手で設定した区分は科目を替えても変えません。
    /// </summary>
    public class TaxCalcModeSettingInfo
    {
        /// <summary>借方の税計算区分を手で設定した</summary>
        public bool IsManualSetting_Dr { get; set; }

        /// <summary>貸方の税計算区分を手で設定した</summary>
        public bool IsManualSetting_Cr { get; set; }
    }
}
