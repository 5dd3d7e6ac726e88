/*
 * Result entity whose Target is a list of per-item BEEDocLink results. The constructor creates
 * that list empty so items can be added straight away.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// T番検索結果の一覧を保持するためのビジネスエンティティです。
    /// </summary>
    public class BEEDocLinkResultList: BusinessEntityResult<List<BusinessEntityResult<BEEDocLink>>>
    {
        /// <summary>
        /// デフォルトのコンストラクタ。
        /// </summary>
        public BEEDocLinkResultList()
        {
            this.Target = new List<BusinessEntityResult<BEEDocLink>>();
        }
    }
}
