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
        // 他の版の名前 (N310/N810)
        Address = Adress, Tel = TelephoneNumber, CorporationMyNumber = 4, RegistrationNumber = 5, TaxSpecialCaseText = 6, Memo = 7,
        // 別の版の名前（A210）
        ConsumptionTaxMemo = 8,
        CorporateMyNumber = 9,
        // A260 の名前（別名・別の版の値）
        NAME = Name, HIJI_ADDRESS = Adress, HIJI_TEL = TelephoneNumber, HIJI_FAX = Fax, MY_NO = CorporationMyNumber, KMN_NO = RegistrationNumber, KMN_BIKOU = TaxSpecialCaseText, MEMO = Memo,
        // N210 の名前（別名・別の版の値）
        MyNumber = CorporationMyNumber, MemoSummary = Memo,
        /// <summary>固定文言（免税事業者等からの仕入れ）</summary>
        InvoiceOption1 = 4000,
        // A280 の名前（別名・別の版の値）
        /// <summary>対象外</summary>
        OutOfTarget = 4001,
        // A250 の名前（別名・別の版の値）
        Summary = Adress, ExemptEnterprise = 2500,
    }
}
