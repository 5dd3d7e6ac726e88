/*
 * Client proxy for the customer ledger, wrapping BCH7300. CalculateOutput copies the condition
 * into a new object with CopyTo, while FindTms and NyukinKeshikomi forward their arguments
 * uncopied. LoadPelrinixApp adds a default saved condition when none is stored. Every business
 * call, including the inherited load, runs through the base Invoke under callerId's call context.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 得意先元帳・売上内容書（H7300）のクライアントプロキシです。
    /// </summary>
    public class CPH7300 : CPPelrinixBase
    {
        /// <summary>得意先元帳の行を計算します。</summary>
        public virtual BusinessEntityResult<List<BEH7300>> CalculateOutput(string callerId, BEH7300Condition condition)
        {
            // CopyTo fills a freshly built condition before Invoke, so the business component
            // works on target rather than on the caller's object.
            BEH7300Condition target = new BEH7300Condition();
            condition.CopyTo(target);
            return this.Invoke(callerId, () => new BCH7300().CalculateOutput(target));
        }

        /// <summary>
        /// 帳票の保存条件を読みます。保存がなければ、空の保存条件を一つ返します（得意先元帳はいつも一つの条件を使います）。
        /// </summary>
        public override BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId)
        {
            BusinessEntityResult<List<BEAMC>> result = base.LoadPelrinixApp(callerId);
            // Only a successful, empty load is replaced; an error result is returned untouched.
            // For example, Ok with Target null or Count 0 becomes a list holding one BEAMC with
            // ConditionNo 0.
            if (result.Status == BusinessStatus.Ok && (result.Target == null || result.Target.Count == 0))
            {
                result.Target = new List<BEAMC>() { new BEAMC() { ConditionNo = 0 } };
            }
            return result;
        }

        /// <summary>得意先の情報を探します。</summary>
        public virtual BusinessEntityResult<List<BEH7300TMSInfo>> FindTms(string callerId, BEH7300TMSInfoCondition condition)
        {
            // Unlike CalculateOutput, the caller's condition goes to the business component as is,
            // without a copy.
            return this.Invoke(callerId, () => new BCH7300().FindTms(condition));
        }

        /// <summary>売上明細の入金消込済みの印を書きます。</summary>
        public virtual BusinessResult NyukinKeshikomi(string callerId, List<BEH7300> entityList, DateTime calculateDateTime)
        {
            return this.Invoke(callerId, () => new BCH7300().NyukinKeshikomi(entityList, calculateDateTime));
        }
    }
}
