/*
 * CPH4G00 reads customers and products with no sales by calling BCH4G00.CalculateOutput inside a
 * lambda that runs under the base class Invoke with callerId.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 無実績一覧表のクライアントプロキシです。
    /// </summary>
    public class CPH4G00 : CPPelrinixBase
    {
        /// <summary>
        /// 売上のない得意先・商品を読みます。条件はビジネスコンポーネントに複製して渡します。
        /// </summary>
        public virtual BusinessEntityResult<List<BEH4G00>> CalculateOutput(string callerId, BEH4G00Condition condition)
        {
            // This proxy uses CloneBySerializer instead of Clone; the cast throws
            // InvalidCastException if that call returns another type.
            BEH4G00Condition target = (BEH4G00Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCH4G00().CalculateOutput(target));
        }
    }
}
