using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 受取手形・電子記録債権の期日別（得意先別）明細表を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH6500 : ContextBoundObject
    {
        /// <summary>
        /// 入金日・期日の範囲、種別、入金の科目、振替伝票の扱いで明細を読み、キー３（期日順か得意先順）の組ごとに計を、
        /// 最後に期間の合計（件数付き）を付けて返します。組の最初の明細は IsKey3TopRow です。キー１・キー２（請求先、担当者・部門は得意先の
        /// 主担当者・主部門、得意先区分１～５）があれば、その順に並べ、キー２の見出しと計、キー１の計を付けます。出力範囲は得意先とキーの項目で、
        /// 部門グループは得意先の主部門で絞ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH6500>> CalculateOutput(BEH6500Condition condition)
        {
            BusinessEntityResult<List<BEH6500>> result = new BusinessEntityResult<List<BEH6500>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Tantosya);
            if (komoku.Refuses(result, condition, "受取手形期日別明細表", "BCH6500", condition.Key1, condition.Key2))
            {
                return result;
            }
            bool byTokuisaki = condition.Key3 == KomokuID.H6500_Tokuisaki_Code;
            List<short> syubetsu = new List<short>();
            if (condition.Syubetsu != OutputSaikenSaimuType.Densai)
            {
                syubetsu.Add((short)PaymentType.Tegata);
            }
            if (condition.Syubetsu != OutputSaikenSaimuType.Tegata)
            {
                syubetsu.Add((short)PaymentType.Densai);
            }
            List<short> kamoku = new List<short>();
            if (condition.IsOutputUrikake) kamoku.Add(0);
            if (condition.IsOutputKariuke) kamoku.Add(1);
            if (condition.IsOutputMaeuke) kamoku.Add(2);

            List<BEH6500> details = new List<BEH6500>();
            using (IDataReader reader = new PelrinixTegataGateway().SelectMeisai(
                (int)condition.CalcDateFrom, To(condition.CalcDateTo), (int)condition.KijitsuFrom, To(condition.KijitsuTo),
                syubetsu, kamoku, condition.IsCalculateFurikaeDenpyo, byTokuisaki))
            {
                while (reader.Read())
                {
                    details.Add(new BEH6500()
                    {
                        DataKubun = BEH6500.DataKubunType.Detail,
                        DenpyoNo = TableGateway.FromDBInt(reader, 0),
                        Nyukinbi = new IntDate(TableGateway.FromDBInt(reader, 1)),
                        TokuisakiCode = TableGateway.FromDBString(reader, 2),
                        Syubetsu = (PaymentType)TableGateway.FromDBShort(reader, 3),
                        Kijitsu = new IntDate(TableGateway.FromDBInt(reader, 4)),
                        Nyukingaku = reader.GetDecimal(5),
                        Number = TableGateway.FromDBString(reader, 6),
                        Tekiyo = TableGateway.FromDBString(reader, 7),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 8),
                        TokuisakiMei2 = TableGateway.FromDBString(reader, 9),
                        Kensu = 1,
                    });
                }
            }

            Func<BEH6500, PelrinixKomokuRow> rowOf = d => komoku.PartnerRow(d.TokuisakiCode);
            details = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, details, rowOf), rowOf, condition.BumonGroupId, BumonGroupCalcType.TantoBumon);
            foreach (BEH6500 detail in details)
            {
                string[] key1 = komoku.Resolve(condition.Key1, rowOf(detail));
                string[] key2 = komoku.Resolve(condition.Key2, rowOf(detail));
                detail.Key1Code = key1[0];
                detail.Key1Mei1 = key1[1];
                detail.Key2Code = key2[0];
                detail.Key2Mei1 = key2[1];
            }

            List<BEH6500> rows = new List<BEH6500>();
            foreach (var key1 in details.GroupBy(d => d.Key1Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                foreach (var key2 in key1.GroupBy(d => d.Key2Code ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(Sum(BEH6500.DataKubunType.SubTotalBlankRow, new BEH6500[0], key2.First()));
                    }
                    foreach (IGrouping<string, BEH6500> group in key2.GroupBy(d => byTokuisaki ? d.TokuisakiCode : ((int)d.Kijitsu).ToString()))
                    {
                        bool first = true;
                        foreach (BEH6500 detail in group)
                        {
                            detail.IsKey3TopRow = first;
                            first = false;
                            rows.Add(detail);
                        }
                        BEH6500 top = Sum(BEH6500.DataKubunType.Key3SubTotal, group, group.First());
                        top.TokuisakiCode = byTokuisaki ? group.First().TokuisakiCode : null;
                        top.Kijitsu = byTokuisaki ? IntDate.Empty : group.First().Kijitsu;
                        rows.Add(top);
                    }
                    if (condition.Key2 != KomokuID.None)
                    {
                        rows.Add(Sum(BEH6500.DataKubunType.Key2SubTotal, key2, key2.First()));
                    }
                }
                if (condition.Key1 != KomokuID.None)
                {
                    rows.Add(Sum(BEH6500.DataKubunType.SubTotal, key1, key1.First()));
                }
            }
            if (details.Count > 0)
            {
                rows.Add(Sum(BEH6500.DataKubunType.Total, details, null));
            }
            result.Target = rows;
            return result;
        }

        /// <summary>明細の金額と件数を合計した行を作ります（キーは見本の行から写します。キー１の計と合計はキー２を写しません）。</summary>
        private static BEH6500 Sum(BEH6500.DataKubunType kubun, IEnumerable<BEH6500> details, BEH6500 sample)
        {
            bool key2 = sample != null && kubun != BEH6500.DataKubunType.SubTotal;
            return new BEH6500()
            {
                DataKubun = kubun,
                Key1Code = sample != null ? sample.Key1Code : null,
                Key1Mei1 = sample != null ? sample.Key1Mei1 : null,
                Key2Code = key2 ? sample.Key2Code : null,
                Key2Mei1 = key2 ? sample.Key2Mei1 : null,
                Nyukingaku = details.Sum(d => d.Nyukingaku),
                Kensu = details.Count(),
            };
        }

        private static int To(IntDate date)
        {
            return date.IsEmpty() ? 99991231 : (int)date;
        }
    }
}
