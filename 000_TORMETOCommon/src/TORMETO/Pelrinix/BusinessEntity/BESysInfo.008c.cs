namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 出荷先（得意先のマスタから選びます）の桁数です。
    /// </summary>
    public partial class BESysInfo
    {
        /// <summary>出荷先コードの桁数（得意先コードの桁数）</summary>
        public int SyukasakiKeta
        {
            get { return this.TokuisakiKeta; }
        }
    }
}
