using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 請求書の１行です。
    /// </summary>
    [Serializable]
    public class BEH5100 : BusinessEntityBase
    {
    }
}
