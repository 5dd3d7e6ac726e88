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
    /// 商品別在庫一覧表のビジネスコンポーネントです。期間の繰越・入荷・出荷・在庫は在庫受払（BCSA300）の期間合計から求めます。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSA200 : ContextBoundObject
    {
        /// <summary>
        /// 在庫一覧の行を計算します。倉庫毎なら倉庫と商品ごと、倉庫計なら商品ごとの行に、キー１ごとにその計の行を付けます。
        /// ロット別（毎・別集計がロット）で出力ロットが登録ロットすべてでなければ、商品の行はその条件（在庫有り・現品有り・期間内入出荷有り）に合う
        /// ロットとロットのない在庫の計です（条件画面は出力ロットをロット別のときだけ選ばせます）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA200>> CalculateOutput(BESA200Condition condition)
        {
            bool sokoBetsu = condition.CalcType == SokoCalcType.Meisai;
            Dictionary<string, string> sokoList = new Dictionary<string, string>();
            if (sokoBetsu)
            {
                using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
                {
                    while (reader.Read())
                    {
                        string sokoCode = TableGateway.FromDBString(reader, 0);
                        if (!sokoList.ContainsKey(sokoCode))
                        {
                            sokoList.Add(sokoCode, TableGateway.FromDBString(reader, 20));
                        }
                    }
                }
            }
            else
            {
                sokoList.Add(string.Empty, null);
            }

            int months = 1;
            if (!condition.CalcDateFrom.IsEmpty() && !condition.CalcDateTo.IsEmpty())
            {
                int from = (int)condition.CalcDateFrom;
                int to = (int)condition.CalcDateTo;
                months = Math.Max(1, (to / 10000 - from / 10000) * 12 + (to / 100 % 100 - from / 100 % 100) + 1);
            }

            List<BESA200> rows = new List<BESA200>();
            foreach (KeyValuePair<string, string> soko in sokoList)
            {
                BESA300Condition ledger = new BESA300Condition()
                {
                    SysInfo = condition.SysInfo,
                    SelectMode = BESA300.SelectModeType.SyohinZaiko,
                    CalcDateFrom = condition.CalcDateFrom,
                    CalcDateTo = condition.CalcDateTo,
                    SokoCode = soko.Key,
                    IsLotBetsuSyukei = condition.LotOutput != ZaikoLotOutputType.Subete
                        && new[] { condition.Key1, condition.Key3 }.Any(key => key == KomokuID.LotNo || key == KomokuID.LotNoCD),
                };
                foreach (IGrouping<string, BESA300> lots in new BCSA300().CalculateOutput(ledger).Target
                    .Where(row => row.DataKubun == BESA300.DataKubunType.Goukei && (string.IsNullOrEmpty(row.LotNo) || IsOutput((ZaikoSyohinOutputType)condition.LotOutput, row.Zaikosu, row.Nyukasu, row.Syukasu)))
                    .GroupBy(row => row.SyohinCode))
                {
                    BESA300 total = lots.First();
                    BESA200 row = new BESA200()
                    {
                        DataKubun = BESA200.DataKubunType.Meisai,
                        SyohinMei2 = total.SyohinMei2,
                        KikakuKataban = total.KikakuKataban,
                        Color = total.Color,
                        Size = total.Size,
                        LocationNo = total.LocationNo,
                        Nyukasu = lots.Sum(lot => lot.Nyukasu),
                        Syukasu = lots.Sum(lot => lot.Syukasu),
                        Zaikosu = lots.Sum(lot => lot.Zaikosu),
                        MaxSuryoKeta = (short)lots.Max(lot => lot.SuryoKeta),
                    };
                    row.KurikoshiZaiko = row.Zaikosu - row.Nyukasu + row.Syukasu;
                    row.Genpinsu = row.Zaikosu;
                    row.ZaikoTsukisu = row.Syukasu == 0m ? 0m : Math.Round(row.Zaikosu * months / row.Syukasu, 1, MidpointRounding.AwayFromZero);
                    bool sokoFirst = condition.Order == SA200OrderType.ShohinBetsuZaikoSyukeihyo;
                    row.Key1Code = sokoFirst ? soko.Key : total.SyohinCode;
                    row.Key1Mei = sokoFirst ? soko.Value : total.SyohinMei;
                    row.Key3Code = sokoFirst ? total.SyohinCode : sokoBetsu ? soko.Key : null;
                    row.Key3Mei = sokoFirst ? total.SyohinMei : sokoBetsu ? soko.Value : null;
                    if (IsOutput(condition.SyohinOutput, row.Zaikosu, row.Nyukasu, row.Syukasu))
                    {
                        rows.Add(row);
                    }
                }
            }
            rows = rows.OrderBy(row => row.Key1Code, StringComparer.Ordinal).ThenBy(row => row.Key2Code ?? string.Empty, StringComparer.Ordinal)
                .ThenBy(row => row.Key3Code ?? string.Empty, StringComparer.Ordinal).ToList();
            // 各キー１（倉庫・商品）の行の後に、その計の行（画面の倉庫計・商品計・合計、印刷のキー１の計）
            List<BESA200> target = new List<BESA200>();
            foreach (IGrouping<string, BESA200> key1 in rows.GroupBy(row => row.Key1Code))
            {
                target.AddRange(key1);
                target.Add(new BESA200()
                {
                    DataKubun = BESA200.DataKubunType.AllTotal,
                    Key1Code = key1.Key,
                    Key1Mei = key1.First().Key1Mei,
                    KurikoshiZaiko = key1.Sum(row => row.KurikoshiZaiko),
                    Nyukasu = key1.Sum(row => row.Nyukasu),
                    Syukasu = key1.Sum(row => row.Syukasu),
                    Zaikosu = key1.Sum(row => row.Zaikosu),
                    Genpinsu = key1.Sum(row => row.Genpinsu),
                    MaxSuryoKeta = key1.Max(row => row.MaxSuryoKeta),
                });
            }
            return new BusinessEntityResult<List<BESA200>>() { Target = target };
        }

        /// <summary>出す商品（ロット）の条件に合う在庫・入荷・出荷なら true（現品数は在庫数です）。</summary>
        private static bool IsOutput(ZaikoSyohinOutputType output, decimal zaikosu, decimal nyukasu, decimal syukasu)
        {
            switch (output)
            {
                case ZaikoSyohinOutputType.ZaikoAri:
                case ZaikoSyohinOutputType.GenpinAri:
                    return zaikosu != 0m;
                case ZaikoSyohinOutputType.NyuSyukaAri:
                    return nyukasu != 0m || syukasu != 0m;
                default:
                    return true;
            }
        }
    }
}
