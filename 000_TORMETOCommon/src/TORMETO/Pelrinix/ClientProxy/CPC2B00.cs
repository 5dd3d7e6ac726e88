/*
 * Picks products for barcode labels by running BCC2B00.Find through the base Invoke.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// バーコードラベル発行のクライアントプロキシです。
    /// </summary>
    public class CPC2B00 : CPPelrinixBase
    {
        /// <summary>ラベルにする商品を選びます。条件はビジネスコンポーネントに複製して渡します。</summary>
        public virtual BusinessEntityResult<List<BEC2B00>> Find(string callerId, BEC2B00Condition condition)
        {
            // Clone gives the business component its own copy of the condition, separate from the
            // caller's object.
            BEC2B00Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCC2B00().Find(target));
        }
    }
}
