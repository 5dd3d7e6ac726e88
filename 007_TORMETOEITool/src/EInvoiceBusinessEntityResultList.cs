/*
 * Result type whose Target is a list of per-entity results. The constructor creates the empty
 * list, so callers can add to Target straight away.
 */
using TORMETO.BaseFramework;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 処理結果一覧
    /// </summary>
    public class EInvoiceBusinessEntityResultList<T> : BusinessEntityResult<List<BusinessEntityResult<T>>> where T : class
    {
        /// <summary>
        /// basic constructor
        /// </summary>
        public EInvoiceBusinessEntityResultList()
        {
            this.Target = new List<BusinessEntityResult<T>>();
        }
    }
}
