using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// データパターン
    /// </summary>
    public interface IDataPattern
    {
        /// <summary>
        /// データパターン
        /// </summary>
        int Pattern { get; set; }
    }
}
