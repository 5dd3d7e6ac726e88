/*
 * Produces the transfer list by running BCSF200.CalculateOutput with a translated condition and
 * mapping each of its rows, one to one, onto a BESF300 row. s_Kubun translates the row kinds. The
 * translated Key1 decides both the grouping and whether a detail's warehouse column shows the
 * shipping or the receiving side.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 振替一覧表（倉庫から倉庫への在庫の振替の一覧）を作るビジネスコンポーネントです。行は振替明細表（BCSF200）と同じ集め方で作ります。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSF300 : ContextBoundObject
    {
        /// <summary>振替明細表の行の種類と、それに当たる振替一覧表の行の種類</summary>
        private static readonly Dictionary<BESF200.DataKubunType, BESF300.DataKubunType> s_Kubun = new Dictionary<BESF200.DataKubunType, BESF300.DataKubunType>()
        {
            { BESF200.DataKubunType.振替日, BESF300.DataKubunType.Key2Meisai },
            { BESF200.DataKubunType.明細, BESF300.DataKubunType.Meisai },
            { BESF200.DataKubunType.計, BESF300.DataKubunType.SyohinKei },
            { BESF200.DataKubunType.全体, BESF300.DataKubunType.GoukeiFooter },
        };

        /// <summary>
        /// 振替日が範囲に入る振替を、毎（Key1）ごとに集めます。毎が相手倉庫（AiteSoko）なら入庫倉庫ごとに入った数を、
        /// ほかの倉庫の毎なら出庫倉庫ごとに出た数を出し、明細の倉庫はもう一方の倉庫です。毎が商品の項目（品名・品名（コード））なら
        /// その値ごとに集め、明細の倉庫は出庫倉庫です。別（Key2）が「なし」でなければその項目ごとに見出しと計を付け、毎ごとに計（フッター）を付けます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESF300>> CalculateOutput(BESF300Condition condition)
        {
            // ShukkaDenpyo_SokoCode also counts as a warehouse key here, although BCSF200.SokoKeys
            // does not list it.
            bool sokoKey = BCSF200.SokoKeys.Contains(condition.Key1) || condition.Key1 == KomokuID.ShukkaDenpyo_SokoCode;
            BusinessEntityResult<List<BESF300>> result = new BusinessEntityResult<List<BESF300>>() { Target = new List<BESF300>() };
            if (new PelrinixKomokuResolver(BCSF200.Columns).Refuses(result, condition, "振替一覧表", "BCSF300", sokoKey ? KomokuID.None : condition.Key1, condition.Key2))
            {
                return result;
            }
            // The base part of the condition is copied first, and the dates are set after it, so
            // the detail report uses the same period.
            BESF200Condition meisai = new BESF200Condition();
            ((BEPelrinixConditionBase)condition).CopyTo(meisai);
            meisai.CalcDateFrom = condition.CalcDateFrom;
            meisai.CalcDateTo = condition.CalcDateTo;
            bool byNyukaSoko = condition.Key1 == KomokuID.AiteSoko;
            // AiteSoko stays AiteSoko, so BCSF200 groups by the receiving warehouse. Every other
            // warehouse key becomes Soko, which groups by the shipping warehouse. Non-warehouse
            // keys pass through to the resolver.
            meisai.Key1 = byNyukaSoko ? KomokuID.AiteSoko : sokoKey ? KomokuID.Soko : condition.Key1;

            BusinessEntityResult<List<BESF200>> rows = new BCSF200().CalculateOutput(meisai);
            // Only the status is taken over from the detail result.
            result.Status = rows.Status;
            result.Target = rows.Target.Select(row => new BESF300()
            {
                DataKubun = s_Kubun[row.DataKubun],
                Key1Code = row.Key1Code,
                Key1Mei1 = row.Key1Mei1,
                Key2Code = row.Key2Code,
                Key2Mei1 = row.Key2Mei1,
                Furikaebi = row.Furikaebi,
                DenpyoNo = row.DenpyoNo,
                SokoCode = row.DataKubun != BESF200.DataKubunType.明細 ? null : byNyukaSoko || !sokoKey ? row.SyukaSoko : row.NyukaSoko,
                SyohinCode = row.SyohinCode,
                SyohinMei = row.SyohinMei,
                SyohinMei2 = row.SyohinMei2,
                KikakuKataban = row.KikakuKataban,
                Color = row.Color,
                Size = row.Size,
                Suryo = row.Suryo,
                SuryoKeta = row.SuryoKeta,
                Kingaku = row.Kingaku,
            }).ToList();
            return result;
        }
    }
}
