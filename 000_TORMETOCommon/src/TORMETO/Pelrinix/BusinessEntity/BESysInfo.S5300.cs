namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// システム管理情報のうち、仕入先区分の会社ごとの呼び名（項目名称から）です。
    /// </summary>
    public partial class BESysInfo
    {
        /// <summary>仕入先区分１の呼び名</summary>
        public string ShireKubun1Mei { get { return this.GetName(KomokuID.ShiresakiKubun1); } }

        /// <summary>仕入先区分２の呼び名</summary>
        public string ShireKubun2Mei { get { return this.GetName(KomokuID.ShiresakiKubun2); } }

        /// <summary>仕入先区分３の呼び名</summary>
        public string ShireKubun3Mei { get { return this.GetName(KomokuID.ShiresakiKubun3); } }

        /// <summary>仕入先区分４の呼び名</summary>
        public string ShireKubun4Mei { get { return this.GetName(KomokuID.ShiresakiKubun4); } }

        /// <summary>仕入先区分５の呼び名</summary>
        public string ShireKubun5Mei { get { return this.GetName(KomokuID.ShiresakiKubun5); } }
    }
}
