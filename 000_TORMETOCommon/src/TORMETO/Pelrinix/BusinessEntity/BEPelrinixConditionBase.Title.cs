namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 印刷条件のタイトル（利用者が付ける名前。保存した印刷条件の一覧に出ます）です。
    /// </summary>
    public abstract partial class BEPelrinixConditionBase
    {
        /// <summary>タイトル</summary>
        public string Title { get; set; }
    }
}
