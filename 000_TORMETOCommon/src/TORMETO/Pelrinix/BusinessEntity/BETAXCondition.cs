using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 税率マスターを読む条件です（条件なしで全部の税率を読みます）。
    /// </summary>
    [Serializable]
    public class BETAXCondition : BusinessEntityBase
    {
    }
}
