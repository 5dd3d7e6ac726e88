using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票の入力で使う得意先の情報です。
    /// </summary>
    [Serializable]
    public class BEInputTokuisakiInfo : BusinessEntityBase
    {
    }
}
