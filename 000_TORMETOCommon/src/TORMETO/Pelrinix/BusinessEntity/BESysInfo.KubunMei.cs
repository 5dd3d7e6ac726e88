namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// システム管理情報のうち、得意先分類・商品分類の会社ごとの呼び名（項目名称から）です。
    /// </summary>
    public partial class BESysInfo
    {
        /// <summary>得意先分類１の呼び名</summary>
        public string TokuisakiKubun1Mei { get { return this.GetName(KomokuID.TokuisakiKubun1); } }

        /// <summary>得意先分類２の呼び名</summary>
        public string TokuisakiKubun2Mei { get { return this.GetName(KomokuID.TokuisakiKubun2); } }

        /// <summary>得意先分類３の呼び名</summary>
        public string TokuisakiKubun3Mei { get { return this.GetName(KomokuID.TokuisakiKubun3); } }

        /// <summary>得意先分類４の呼び名</summary>
        public string TokuisakiKubun4Mei { get { return this.GetName(KomokuID.TokuisakiKubun4); } }

        /// <summary>得意先分類５の呼び名</summary>
        public string TokuisakiKubun5Mei { get { return this.GetName(KomokuID.TokuisakiKubun5); } }

        /// <summary>商品分類１の呼び名</summary>
        public string SyohinKubun1Mei { get { return this.GetName(KomokuID.SyohinKubun1); } }

        /// <summary>商品分類２の呼び名</summary>
        public string SyohinKubun2Mei { get { return this.GetName(KomokuID.SyohinKubun2); } }

        /// <summary>商品分類３の呼び名</summary>
        public string SyohinKubun3Mei { get { return this.GetName(KomokuID.SyohinKubun3); } }

        /// <summary>商品分類４の呼び名</summary>
        public string SyohinKubun4Mei { get { return this.GetName(KomokuID.SyohinKubun4); } }

        /// <summary>商品分類５の呼び名</summary>
        public string SyohinKubun5Mei { get { return this.GetName(KomokuID.SyohinKubun5); } }
    }
}
