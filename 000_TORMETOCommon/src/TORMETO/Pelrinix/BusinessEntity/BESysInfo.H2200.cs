namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>伝票の税率別内訳の並び（0：税率の高い順、1：税率の低い順）</summary>
        public short ZeiritsuUchiwakeOutputOrder { get; set; }
    }
}
