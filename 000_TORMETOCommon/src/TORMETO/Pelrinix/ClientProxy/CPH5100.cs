/*
 * CPH5100 wraps BCH5100 for invoice printing. GetTokuisaki reads one customer by code,
 * CalculateOutput builds the rows and writes the calculated header back into the caller's headers
 * list, and the three update methods all call BCH5100.UpdateSeikyuInfo with different arguments.
 * Each call builds a new BCH5100 inside a lambda run by the base class Invoke, and callerId is
 * passed along. Methods that take a condition give the component the object returned by Clone.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 請求書のクライアントプロキシです。条件はビジネスコンポーネントに複製して渡します。
    /// </summary>
    public class CPH5100 : CPPelrinixBase
    {
        /// <summary>得意先を読みます（ないときは Target が null）。</summary>
        public virtual BusinessEntityResult<BEH5100TokuisakiInfo> GetTokuisaki(string callerId, string tokuisakiCode)
        {
            // tokuisakiCode is passed as is, which is enough because strings are immutable.
            return this.Invoke(callerId, () => new BCH5100().GetTokuisaki(tokuisakiCode));
        }

        /// <summary>請求書の行を計算し、headers[0] を請求先の見出しにします。</summary>
        public virtual BusinessEntityResult<List<BEH5100>> CalculateOutput(string callerId, BEH5100Condition condition, List<BEH5100Header> headers, BEH5100PrintProp printProp)
        {
            BEH5100Condition target = condition.Clone();
            BEH5100Header header = null;
            // header is assigned from inside the lambda, so it holds the component's header only
            // if Invoke runs the lambda past that assignment; otherwise it stays null.
            BusinessEntityResult<List<BEH5100>> result = this.Invoke(callerId, () =>
            {
                BEH5100Header calculated;
                BusinessEntityResult<List<BEH5100>> rows = new BCH5100().CalculateOutput(target, out calculated);
                header = calculated;
                return rows;
            });
            // When header is null, headers is left untouched. Otherwise headers must be non-null
            // and hold at least one element; an empty list makes the indexer throw
            // ArgumentOutOfRangeException.
            if (header != null)
            {
                headers[0] = header;
            }
            return result;
        }

        /// <summary>印刷した請求先の発行を記録します。</summary>
        public virtual BusinessResult UpdateSeikyuInfo(string callerId, BEH5100Condition condition, List<BEH5100Header> headers, BEH5100PrintProp printProp, bool isPrinted)
        {
            BEH5100Condition target = condition.Clone();
            // The component receives a new list that holds the same header references, so adding
            // or removing entries there does not change the caller's list. A null headers throws
            // ArgumentNullException here.
            List<BEH5100Header> list = new List<BEH5100Header>(headers);
            return this.Invoke(callerId, () => new BCH5100().UpdateSeikyuInfo(target, list, isPrinted, null));
        }

        /// <summary>印刷条件の請求先の請求書を出した様式を記録します。</summary>
        public virtual BusinessResult UpdateSmbr(string callerId, BEH5100Condition condition, BEH5100PrintProp printProp, string seikyuYoshiMei)
        {
            BEH5100Condition target = condition.Clone();
            // No header list is passed and isPrinted is fixed to true. A null seikyuYoshiMei is
            // turned into an empty string, whereas UpdateSeikyuInfo passes null in this position.
            return this.Invoke(callerId, () => new BCH5100().UpdateSeikyuInfo(target, null, true, seikyuYoshiMei ?? string.Empty));
        }

        /// <summary>画面から個別に印刷した請求先の請求書を出した様式を記録します。</summary>
        public virtual BusinessResult UpdateSmbrForTanpyoGokei(string callerId, BEH5100Condition condition, BEH5100PrintProp printProp, string seikyuYoshiMei, List<BEH5100Header> headers)
        {
            BEH5100Condition target = condition.Clone();
            // This differs from UpdateSmbr only in passing a new list of the caller's headers
            // instead of null, so only those entries are named to the component.
            List<BEH5100Header> list = new List<BEH5100Header>(headers);
            return this.Invoke(callerId, () => new BCH5100().UpdateSeikyuInfo(target, list, true, seikyuYoshiMei ?? string.Empty));
        }
    }
}
