using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// コードと名称を持つマスター
    /// </summary>
    public interface IMasterCodeAndName : IMasterCode, IEntityId
    {
        /// <summary>名称</summary>
        string Name { get; }
    }
}
