namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BEInputMITT
    {
        /// <summary>内消費税の合計（金額合計に含まれる消費税）</summary>
        public decimal UchiZeiGokei { get; set; }
    }
}
