using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 入力伝票の得意先情報です（画面が一覧の型として持ちます）。
    /// </summary>
    [Serializable]
    public class BEInputTokuisakiInfo : BusinessEntityBase
    {
    }
}
