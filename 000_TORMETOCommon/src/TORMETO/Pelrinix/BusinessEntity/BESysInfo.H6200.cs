namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>伝票番号を自動で振るかどうか（管理情報にない項目で、既定は手入力）</summary>
        public DenpyoFubanType DenpyoFuban { get; set; } = DenpyoFubanType.Manual;

        /// <summary>入金伝票の番号の振り方</summary>
        public DenpyoNoFubanHohoType NyukinDenpyoNoFubanHoho { get; set; } = DenpyoNoFubanHohoType.Yomikomi;

        /// <summary>入金伝票の番号を振る単位</summary>
        public DenpyoNoFubanKijunType NyukinDenpyoNoFubanKijun { get; set; } = DenpyoNoFubanKijunType.Siwake;
    }
}
