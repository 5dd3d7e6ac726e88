using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessComponent;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 買掛金・未払金元帳（S7300）のクライアントプロキシです。
    /// </summary>
    public class CPS7300 : CPPelrinixBase
    {
        /// <summary>元帳の行を計算します。条件はビジネスコンポーネントに複製して渡します。</summary>
        public virtual BusinessEntityResult<List<BES7300>> CalculateOutput(string callerId, BES7300Condition condition)
        {
            BES7300Condition target = condition.Clone();
            return this.Invoke(callerId, () => new BCS7300().CalculateOutput(target));
        }

        /// <summary>
        /// 帳票の保存条件を読みます。保存がなければ、空の保存条件を２つ（買掛金元帳・未払金元帳）返します。
        /// </summary>
        public override BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId)
        {
            BusinessEntityResult<List<BEAMC>> result = base.LoadPelrinixApp(callerId);
            if (result.Status == BusinessStatus.Ok && (result.Target == null || result.Target.Count == 0))
            {
                result.Target = new List<BEAMC>() { new BEAMC() { ConditionNo = 0 }, new BEAMC() { ConditionNo = 1 } };
            }
            return result;
        }

        /// <summary>仕入先の情報を探します。</summary>
        public virtual BusinessEntityResult<List<BES7300RMSInfo>> FindRms(string callerId, BES7300RMSInfoCondition condition)
        {
            return this.Invoke(callerId, () => new BCS7300().FindRms(condition));
        }

        /// <summary>仕入の明細の支払消込済みの印を書きます。</summary>
        public virtual BusinessResult ShiharaiKeshikomi(string callerId, List<BES7300> entityList, DateTime calculateDateTime)
        {
            return this.Invoke(callerId, () => new BCS7300().ShiharaiKeshikomi(entityList, calculateDateTime));
        }
    }
}
