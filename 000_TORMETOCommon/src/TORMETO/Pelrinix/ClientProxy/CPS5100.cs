/*
 * Each method builds a new BCS5100 inside the inherited Invoke with the caller id, and nothing is
 * kept between calls. The three methods that take a condition pass the result of CloneBySerializer
 * instead of the caller's condition. UpdateShiharaiInfo also passes its own List of the headers,
 * while GetShiresaki passes its code string unchanged.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 支払明細書のクライアントプロキシです。条件はビジネスコンポーネントに複製して渡します。
    /// </summary>
    public class CPS5100 : CPPelrinixBase
    {
        /// <summary>支払先を読みます（ないときは Target が null）。</summary>
        public virtual BusinessEntityResult<BES5100ShiresakiInfo> GetShiresaki(string callerId, string shiresakiCode)
        {
            // Strings are immutable, so the code is passed straight through without a clone.
            return this.Invoke(callerId, () => new BCS5100().GetShiresaki(shiresakiCode));
        }

        /// <summary>支払先の見出し（前月残高、期間の支払・仕入、差引残高）を計算します。</summary>
        public virtual BusinessEntityResult<BES5100Header> GetShiharaisakiHeader(string callerId, BES5100Condition condition)
        {
            // The cast back to BES5100Condition throws InvalidCastException if CloneBySerializer
            // returns another type.
            BES5100Condition target = (BES5100Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCS5100().GetShiharaisakiHeader(target));
        }

        /// <summary>明細書の行を計算します。</summary>
        public virtual BusinessEntityResult<List<BES5100>> CalculateOutput(string callerId, BES5100Condition condition)
        {
            BES5100Condition target = (BES5100Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCS5100().CalculateOutput(target));
        }

        /// <summary>印刷した支払先の発行を記録します。</summary>
        public virtual BusinessResult UpdateShiharaiInfo(string callerId, BES5100Condition condition, List<BES5100Header> headers, BES5100PrintProp printProp, bool isPrinted)
        {
            BES5100Condition target = (BES5100Condition)condition.CloneBySerializer();
            // The new List holds the same header objects, so later adds or removes in the caller's
            // list don't reach the component; a null headers argument throws ArgumentNullException
            // here.
            List<BES5100Header> list = new List<BES5100Header>(headers);
            return this.Invoke(callerId, () => new BCS5100().UpdateShiharaiInfo(target, list, printProp, isPrinted));
        }

        /// <summary>印刷条件の支払先の明細書を出した様式を記録します。</summary>
        public virtual BusinessResult UpdateSmbr(string callerId, BES5100Condition condition, BES5100PrintProp printProp, string meisaisyoYoshiMei)
        {
            BES5100Condition target = (BES5100Condition)condition.CloneBySerializer();
            return this.Invoke(callerId, () => new BCS5100().UpdateSmbr(target, printProp, meisaisyoYoshiMei));
        }
    }
}
