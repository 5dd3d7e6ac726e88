namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 正式名称などの標準項目を持つマスター
    /// </summary>
    public interface IStandardMasterEntity
    {
    }
}
