namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// マスタ名称インターフェース、名称のプロパティを保持する
    /// </summary>
    public interface IMasterName
    {
        /// <summary>名称</summary>
        string Name { get; set; }
    }
}
