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
        /// 最後に期間の合計（件数付き）を付けて返します。組の最初の明細は IsKey3TopRow です。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEH6500>> CalculateOutput(BEH6500Condition condition)
        {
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

            List<BEH6500> rows = new List<BEH6500>();
            foreach (IGrouping<string, BEH6500> group in details.GroupBy(d => byTokuisaki ? d.TokuisakiCode : ((int)d.Kijitsu).ToString()))
            {
                bool first = true;
                foreach (BEH6500 detail in group)
                {
                    detail.IsKey3TopRow = first;
                    first = false;
                    rows.Add(detail);
                }
                BEH6500 top = group.First();
                rows.Add(new BEH6500()
                {
                    DataKubun = BEH6500.DataKubunType.Key3SubTotal,
                    TokuisakiCode = byTokuisaki ? top.TokuisakiCode : null,
                    Kijitsu = byTokuisaki ? IntDate.Empty : top.Kijitsu,
                    Nyukingaku = group.Sum(d => d.Nyukingaku),
                    Kensu = group.Count(),
                });
            }
            if (details.Count > 0)
            {
                rows.Add(new BEH6500() { DataKubun = BEH6500.DataKubunType.Total, Nyukingaku = details.Sum(d => d.Nyukingaku), Kensu = details.Count });
            }
            return new BusinessEntityResult<List<BEH6500>>() { Target = rows };
        }

        private static int To(IntDate date)
        {
            return date.IsEmpty() ? 99991231 : (int)date;
        }
    }
}
