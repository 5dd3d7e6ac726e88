/*
 * Reads layouts by calling a new BCRAY's Find with the fixed first argument "B" inside the base
 * Invoke's call context. The caller's condition is passed through uncopied.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// バーコードラベルの様式（RAY の種類 B：区分 0 はラベルの設計、区分 2 はそのバーコードの設定）のクライアントプロキシです。
    /// </summary>
    public class CPRAYB : CPPelrinixBase
    {
        /// <summary>条件のラベル様式を読みます。</summary>
        public virtual BusinessEntityResult<List<BERAY>> Find(string callerId, BERAYCondition condition)
        {
            return this.Invoke(callerId, () => new BCRAY().Find("B", condition));
        }
    }
}
