using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 項目編集画面(設定値)の項目
    /// </summary>
    public enum SetItemType
    {
        /// <summary>
        /// 名称
        /// </summary>
        Name,
        /// <summary>
        /// 所在地
        /// </summary>
        Adress,
        /// <summary>
        /// 電話番号
        /// </summary>
        TelephoneNumber,
        /// <summary>
        /// FAX
        /// </summary>
        Fax,
        // 別の版の名前（A210）
        Address = Adress,
        Tel = TelephoneNumber,
        ConsumptionTaxMemo = 4,
        CorporateMyNumber = 5,
        Memo = 6,
        RegistrationNumber = 7,
    }
}
