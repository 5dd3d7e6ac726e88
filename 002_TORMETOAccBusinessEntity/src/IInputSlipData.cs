namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 伝票の明細行(伺書などから伝票データを作るときに値を設定します)
    /// </summary>
    public interface IInputSlipData : IDrCrKmkAndHojo, IDrCrBu, IDrCrTaxClass, IDrCrTaxCalcMode, IDrCrMoney
    {
        /// <summary>数値1</summary>
        string Number1 { get; set; }

        /// <summary>数値2</summary>
        string Number2 { get; set; }

        /// <summary>付箋ID</summary>
        int LabelId { get; set; }

        /// <summary>付箋文字列</summary>
        string LabelString { get; set; }

        /// <summary>摘要</summary>
        string Summary { get; set; }
    }
}
