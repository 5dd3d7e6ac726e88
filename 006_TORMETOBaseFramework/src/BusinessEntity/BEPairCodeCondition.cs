using System;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 親コードと子コードの組の検索条件です（「親 = ? AND 子 = ?」を OR でつなぎます）。
    /// </summary>
    [Serializable]
    public class BEPairCodeCondition : BusinessEntityBase
    {
        public object ParentCode { get; set; }
        public object ChildCode { get; set; }
    }
}
