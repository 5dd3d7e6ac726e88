using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払実績表の印刷条件です。
    /// </summary>
    [Serializable]
    public class BES6400Condition : BEPelrinixConditionBase
    {
    }
}
