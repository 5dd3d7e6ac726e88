namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESyamei
    {
        // H4600 の社名（送り状）
        /// <summary>送り状の依頼主の社名</summary>
        public BESyameiOkurijyo Okurijyo { get; set; } = new BESyameiOkurijyo();
    }
}
