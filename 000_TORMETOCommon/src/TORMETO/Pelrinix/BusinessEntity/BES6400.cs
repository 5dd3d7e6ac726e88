using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 支払実績表の１行です。
    /// </summary>
    [Serializable]
    public class BES6400 : BusinessEntityBase
    {
    }
}
