namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>単位区分２の名称</summary>
        public string TaniKubun2Mei { get; set; }

        /// <summary>単位区分３の名称</summary>
        public string TaniKubun3Mei { get; set; }

        /// <summary>単位区分４の名称</summary>
        public string TaniKubun4Mei { get; set; }

        /// <summary>単位区分５の名称</summary>
        public string TaniKubun5Mei { get; set; }
    }
}
