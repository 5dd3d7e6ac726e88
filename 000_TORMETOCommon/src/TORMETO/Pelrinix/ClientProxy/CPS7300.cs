/*
 * CalculateOutput, FindRms and ShiharaiKeshikomi each run a new BCS7300 through the inherited
 * Invoke with the caller id, and only CalculateOutput clones its input. LoadPelrinixApp overrides
 * the base loader so that a successful but empty load returns two default saved conditions.
 * CreateAmc builds each of those defaults as BinaryFormatter bytes of a BES7300Condition.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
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
        /// 帳票の保存条件を読みます。保存がなければ、買掛金元帳・未払金元帳の２つの条件（科目とプログラムキー（S730001・S730002））を返します。
        /// </summary>
        public override BusinessEntityResult<List<BEAMC>> LoadPelrinixApp(string callerId)
        {
            BusinessEntityResult<List<BEAMC>> result = base.LoadPelrinixApp(callerId);
            // A failed status, or a saved condition already present, leaves the base result as it
            // is; a null Target and an empty Target both count as nothing saved.
            if (result.Status == BusinessStatus.Ok && (result.Target == null || result.Target.Count == 0))
            {
                result.Target = new List<BEAMC>()
                {
                    CreateAmc(0, FlId.Kaikake, "S730001"),
                    CreateAmc(1, FlId.Miharai, "S730002"),
                };
            }
            return result;
        }

        /// <summary>科目とプログラムキーを持つ条件の保存条件です。</summary>
        private static BEAMC CreateAmc(int conditionNo, FlId kamoku, string programKey)
        {
            using (MemoryStream stream = new MemoryStream())
            {
                // Only Kamoku and ProgramKey are set, so the other condition fields keep their
                // defaults in the stored bytes.
                new BinaryFormatter().Serialize(stream, new BES7300Condition() { Kamoku = kamoku, ProgramKey = programKey });
                return new BEAMC() { ConditionNo = conditionNo, Data = stream.ToArray() };
            }
        }

        /// <summary>仕入先の情報を探します。</summary>
        public virtual BusinessEntityResult<List<BES7300RMSInfo>> FindRms(string callerId, BES7300RMSInfoCondition condition)
        {
            // Unlike CalculateOutput, this passes the condition to the component uncloned.
            return this.Invoke(callerId, () => new BCS7300().FindRms(condition));
        }

        /// <summary>仕入の明細の支払消込済みの印を書きます。</summary>
        public virtual BusinessResult ShiharaiKeshikomi(string callerId, List<BES7300> entityList, DateTime calculateDateTime)
        {
            // entityList goes over as the caller's own list, uncloned.
            return this.Invoke(callerId, () => new BCS7300().ShiharaiKeshikomi(entityList, calculateDateTime));
        }
    }
}
