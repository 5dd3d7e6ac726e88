namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>出荷先（直送先）のコードの桁数</summary>
        public int SyukasakiKeta
        {
            get { return this.ChokusosakiKeta; }
        }
    }
}
