namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>導入している業務（販売・仕入）の組み合わせ</summary>
        public SetupState SetupState { get; set; }

        /// <summary>得意先区分のコードの桁数</summary>
        public int TokuisakiKubunKeta { get; set; }

        /// <summary>商品区分のコードの桁数</summary>
        public int SyohinKubunKeta { get; set; }

        /// <summary>摘要（要件）のコードの桁数</summary>
        public int TekiyoKeta { get; set; }

        /// <summary>商品項目１を合計するか</summary>
        public OnOffType SyohinKomoku1Gokei { get; set; }

        /// <summary>商品項目２を合計するか</summary>
        public OnOffType SyohinKomoku2Gokei { get; set; }

        /// <summary>商品項目３を合計するか</summary>
        public OnOffType SyohinKomoku3Gokei { get; set; }

        /// <summary>売上項目１を合計するか</summary>
        public OnOffType UriageKomoku1Gokei { get; set; }

        /// <summary>売上項目２を合計するか</summary>
        public OnOffType UriageKomoku2Gokei { get; set; }

        /// <summary>売上項目３を合計するか</summary>
        public OnOffType UriageKomoku3Gokei { get; set; }
    }
}
