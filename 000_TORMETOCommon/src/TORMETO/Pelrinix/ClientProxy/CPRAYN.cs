/*
 * Reads free-form layouts by calling a new BCRAY's Find with the fixed argument "N" inside the
 * base Invoke's call context.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 自由様式（フォーマット）の登録のクライアントプロキシ
    /// </summary>
    public class CPRAYN : CPPelrinixBase
    {
        /// <summary>
        /// 条件の自由様式（フォーマット）を読みます。
        /// </summary>
        public virtual BusinessEntityResult<List<BERAY>> Find(string callerId, BERAYCondition condition)
        {
            // Unlike the "B", "H", "M" and "O" proxies, this one clones the condition before
            // Invoke and passes only the copy.
            BERAYCondition target = (BERAYCondition)condition.Clone();
            return this.Invoke(callerId, () => new BCRAY().Find("N", target));
        }
    }
}
