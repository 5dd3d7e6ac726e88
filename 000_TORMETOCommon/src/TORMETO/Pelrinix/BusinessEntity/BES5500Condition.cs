using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    [Serializable]
    public class BES5500Condition : BEPelrinixConditionBase
    {
    }
}
