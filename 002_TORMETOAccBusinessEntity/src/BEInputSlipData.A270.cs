namespace TORMETO.Acc.BusinessEntity
{
    public partial class BEInputSlipData
    {
        /// <summary>税区分コード（A270 が消費税の計算書式を決める前に見る、画面だけの値）</summary>
        public string TaxClassCode { get; set; } = string.Empty;
    }
}
