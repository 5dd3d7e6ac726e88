using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 廃止可否
    /// </summary>
    public interface IDeleteFlag
    {
        /// <summary>
        /// 廃止可否
        /// </summary>
        bool Deletable { get; set; }
    }
}
