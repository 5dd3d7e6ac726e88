using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 売上帳（H7600）の計算結果です。
    /// </summary>
    [Serializable]
    public class BEH7600CL : BE7600CL<BEH7600, BEH7600Gokei>
    {
    }
}
