namespace TORMETO.Pelrinix.BusinessEntity
{
    public partial class BESysInfo
    {
        /// <summary>出荷先（直送先）のコードの桁数</summary>
        public int SyukasakiKeta
        {
            get { return this.ChokusosakiKeta; }
        }

        /// <summary>導入している業務（販売・仕入）の組み合わせ</summary>
        public SetupState SetupState { get; set; }
    }
}
