using System;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 見積書（H2200）の一覧の一行（見積伝票一件）です。
    /// </summary>
    [Serializable]
    public class BEH2200 : BEInputMIT
    {
    }
}
