using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 仕入帳・購買帳（S7600）の計算結果です。
    /// </summary>
    [Serializable]
    public class BES7600CL : BE7600CL<BES7600, BES7600Gokei>
    {
    }
}
