namespace TORMETO.Acc.BusinessEntity
{
    public partial class BEAccCondition
    {
        /// <summary>
        /// 管理区分の指定（複数選択）を取得または設定します。
        /// </summary>
        public ManageClassTypeFlags ManageClassType { get; set; }
    }
}
