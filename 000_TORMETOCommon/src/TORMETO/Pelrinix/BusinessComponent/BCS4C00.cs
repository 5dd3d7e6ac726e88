using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 仕入順位表を計算するビジネスコンポーネントです。仕入の明細は同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の仕入の行
    /// （売上だけの行を除いたもの）です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS4C00 : ContextBoundObject
    {
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>仕入の明細が埋める列（キー・出力範囲の項目を求めるもの）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon
            | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.Project | PelrinixKomokuColumns.Biko
            | PelrinixKomokuColumns.Tekiyo | PelrinixKomokuColumns.ZeiRitsu;

        /// <summary>
        /// 仕入日が期間内の仕入の明細を、科目・集計する伝区と出力範囲で絞り、科目ごと（、伝区毎なら伝区ごと）に、キー１・キー２の組ごとに
        /// キー３で集計して、仕入の上位（下位）から出す順位の数だけ順位を付けます。残りは順位外の行にまとめ、仕入の構成比（組の計に対する
        /// 百分率、小数１桁）と累計を付け、キー２の見出しと計、キー１の計、期間の合計を付けて返します。仕入は税込・税抜の指定に従います。
        /// 支払先で集計するときは、仕入先の台帳の支払先（なければ仕入先）を取引先にします。キー・出力範囲・部門グループは明細とそのマスターから求めます
        /// （税率は税額÷税抜金額の百分率）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES4C00>> CalculateOutput(BES4C00Condition condition)
        {
            BusinessEntityResult<List<BES4C00>> result = new BusinessEntityResult<List<BES4C00>>() { Target = new List<BES4C00>() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            if (komoku.Refuses(result, condition, "仕入順位表", "BCS4C00", condition.Key1, condition.Key2, condition.Key3))
            {
                return result;
            }
            Dictionary<Denku, bool> denkuTarget = new Dictionary<Denku, bool>()
            {
                { Denku._0掛, condition.IsKakeGai }, { Denku._1現金, condition.IsGenkin }, { Denku._2カード, condition.IsCard },
                { Denku._3その他, condition.IsOther }, { Denku._5内製, condition.IsNaisei }, { Denku._6契約, condition.IsKeiyaku },
            };
            List<Line> lines = new List<Line>();
            PelrinixShireMeisai.Read(condition.CalcDateFrom, condition.CalcDateTo, denkuTarget, condition.KmkFlg, (reader, denku, kamoku) =>
            {
                decimal kingaku = reader.GetDecimal(M + 37);
                decimal zeigaku = reader.GetDecimal(M + 38);
                lines.Add(new Line()
                {
                    Kamoku = kamoku,
                    Denku = denku,
                    Shirebi = TableGateway.FromDBInt(reader, 4),
                    ShiresakiCode = TableGateway.FromDBString(reader, 11),
                    ShiresakiMei1 = TableGateway.FromDBString(reader, N + 4),
                    ShiresakiMei2 = TableGateway.FromDBString(reader, N + 5),
                    TantosyaCode = TableGateway.FromDBString(reader, 19),
                    BumonCode = TableGateway.FromDBString(reader, 20),
                    Tekiyo = TableGateway.FromDBString(reader, 21),
                    Biko = TableGateway.FromDBString(reader, M + 49),
                    ProjectCode = TableGateway.FromDBString(reader, 22),
                    MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 2),
                    SyohinCode = TableGateway.FromDBString(reader, M + 4),
                    SyohinMei = TableGateway.FromDBString(reader, M + 5),
                    SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                    KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                    Color = TableGateway.FromDBString(reader, M + 8),
                    Size = TableGateway.FromDBString(reader, M + 9),
                    SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                    Suryo = reader.GetDecimal(M + 32),
                    Shire = condition.InKomiFlg == InKomiFlg.ZeiKomi ? kingaku + zeigaku : kingaku,
                    ZeiRitsu = kingaku == 0m ? 0m : Math.Round(zeigaku * 100m / kingaku, 0, MidpointRounding.AwayFromZero),
                });
            });
            if (condition.InShireFlg == InShireFlg.Shiharaisaki)
            {
                foreach (Line line in lines)
                {
                    string[] payee = komoku.Resolve(KomokuID.Shiharaisaki, RowOf(line));
                    line.ShiresakiCode = payee[0];
                    line.ShiresakiMei1 = payee[1];
                    line.ShiresakiMei2 = payee[2];
                }
            }
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, lines, RowOf), RowOf, condition.BumonGroupId, condition.BumonGroupCalc);
            Func<KomokuID, Line, string[]> KeyOf = (id, l) => komoku.Resolve(id, RowOf(l));

            List<BES4C00> rows = new List<BES4C00>();
            foreach (IGrouping<FlId, Line> kamoku in lines.GroupBy(l => l.Kamoku).OrderBy(g => g.Key))
            {
                foreach (IGrouping<Denku, Line> denku in kamoku.GroupBy(l => condition.IsDenkuGoto ? l.Denku : Denku._0掛).OrderBy(g => g.Key))
                {
                    Group group = new Group() { Kamoku = kamoku.Key, Denku = denku.Key };
                    foreach (IGrouping<string, Line> key1 in denku.OrderBy(l => KeyOf(condition.Key1, l)[0], StringComparer.Ordinal).GroupBy(l => KeyOf(condition.Key1, l)[0]))
                    {
                        group.Key1 = KeyOf(condition.Key1, key1.First());
                        group.Key2 = new string[3];
                        foreach (IGrouping<string, Line> key2 in key1.OrderBy(l => KeyOf(condition.Key2, l)[0], StringComparer.Ordinal).GroupBy(l => KeyOf(condition.Key2, l)[0]))
                        {
                            group.Key2 = KeyOf(condition.Key2, key2.First());
                            if (condition.Key2 != KomokuID.None)
                            {
                                rows.Add(group.Keys(new BES4C00() { DataKubun = BES4C00.DataKubunType.見出し, MaxSuryoKeta = -1 }));
                            }
                            rows.AddRange(Rank(condition, key2.ToList(), group, KeyOf));
                            if (condition.Key2 != KomokuID.None)
                            {
                                rows.Add(Sum(key2, BES4C00.DataKubunType.小計, group));
                            }
                        }
                        group.Key2 = new string[3];
                        if (condition.Key1 != KomokuID.None)
                        {
                            rows.Add(Sum(key1, BES4C00.DataKubunType.分類計, group));
                        }
                    }
                    group.Key1 = new string[3];
                    rows.Add(Sum(denku, BES4C00.DataKubunType.期間合計, group));
                }
            }
            result.Target = rows;
            return result;
        }

        /// <summary>
        /// キー２の組の明細をキー３で集計し、仕入の上位（下位）から順位を付けます。出す順位の数を超えたもの
        /// （0 以下を除く指定なら仕入が 0 以下のものも）は順位外の行にまとめます。
        /// </summary>
        private static List<BES4C00> Rank(BES4C00Condition condition, List<Line> lines, Group group, Func<KomokuID, Line, string[]> keyOf)
        {
            decimal total = lines.Sum(l => l.Shire);
            List<BES4C00> items = lines.GroupBy(l => keyOf(condition.Key3, l)[0]).Select(g =>
            {
                BES4C00 row = Sum(g, BES4C00.DataKubunType.一般, group);
                string[] k3 = keyOf(condition.Key3, g.First());
                row.Key3Code = k3[0];
                row.Key3Mei1 = k3[1];
                row.Key3Mei2 = k3[2];
                if (condition.Key3 == KomokuID.UQJSyohin)
                {
                    Line top = g.First();
                    row.MasterKubun = top.MasterKubun;
                    row.SyohinMei2 = top.SyohinMei2;
                    row.KikakuKataban = top.KikakuKataban;
                    row.Color = top.Color;
                    row.Size = top.Size;
                }
                return row;
            }).ToList();
            IEnumerable<BES4C00> ordered = condition.TargetRankType == BES4C00Condition.RankType.Kai
                ? items.OrderBy(r => r.Shire).ThenBy(r => r.Key3Code, StringComparer.Ordinal)
                : items.OrderByDescending(r => r.Shire).ThenBy(r => r.Key3Code, StringComparer.Ordinal);
            List<BES4C00> ranked = new List<BES4C00>();
            List<BES4C00> outside = new List<BES4C00>();
            foreach (BES4C00 row in ordered)
            {
                if (ranked.Count < condition.MaxRank && !(condition.IsExceptZeroOrUnderTarget && row.Shire <= 0m))
                {
                    ranked.Add(row);
                }
                else
                {
                    outside.Add(row);
                }
            }
            List<BES4C00> result = new List<BES4C00>();
            decimal ruikei = 0m;
            foreach (BES4C00 row in ranked)
            {
                row.Juni = result.Count + 1;
                ruikei += row.Shire;
                row.ShireRuikei = ruikei;
                row.KoseiRitsuShire = Ritsu(row.Shire, total);
                row.KoseiRitsuShireRuikei = Ritsu(ruikei, total);
                result.Add(row);
            }
            if (outside.Count > 0)
            {
                BES4C00 row = group.Keys(new BES4C00()
                {
                    DataKubun = BES4C00.DataKubunType.順位外,
                    Suryo = outside.Sum(r => r.Suryo),
                    SuryoKeta = outside.Max(r => r.SuryoKeta),
                    MaxSuryoKeta = outside.Max(r => r.MaxSuryoKeta),
                    Shire = outside.Sum(r => r.Shire),
                });
                row.ShireRuikei = ruikei + row.Shire;
                row.KoseiRitsuShire = Ritsu(row.Shire, total);
                row.KoseiRitsuShireRuikei = Ritsu(row.ShireRuikei, total);
                result.Add(row);
            }
            return result;
        }

        /// <summary>百分率（小数１桁）。分母が 0 なら 0 です。</summary>
        private static decimal Ritsu(decimal value, decimal total)
        {
            return total == 0m ? 0m : Math.Round(value * 100m / total, 1, MidpointRounding.AwayFromZero);
        }

        /// <summary>仕入の明細のコードと値（キー・出力範囲の項目を求めるもの）</summary>
        private static PelrinixKomokuRow RowOf(Line l)
        {
            return new PelrinixKomokuRow()
            {
                ShiresakiCode = l.ShiresakiCode, ShiresakiMei1 = l.ShiresakiMei1, ShiresakiMei2 = l.ShiresakiMei2, SyohinCode = l.SyohinCode, SyohinMei = l.SyohinMei,
                SyohinMei2 = l.SyohinMei2, KikakuKataban = l.KikakuKataban, Color = l.Color, Size = l.Size, BumonCode = l.BumonCode, TantosyaCode = l.TantosyaCode,
                Hizuke = l.Shirebi, ProjectCode = l.ProjectCode, Biko = l.Biko, Tekiyo = l.Tekiyo, ZeiRitsu = l.ZeiRitsu,
            };
        }

        private static BES4C00 Sum(IEnumerable<Line> lines, BES4C00.DataKubunType kubun, Group group)
        {
            List<Line> list = lines.ToList();
            int keta = list.Count == 0 ? 0 : list.Max(l => l.SuryoKeta);
            return group.Keys(new BES4C00()
            {
                DataKubun = kubun,
                Suryo = list.Sum(l => l.Suryo),
                SuryoKeta = keta,
                MaxSuryoKeta = keta,
                Shire = list.Sum(l => l.Shire),
            });
        }

        /// <summary>行が属する組（科目・伝区・キー１・キー２）です。</summary>
        private class Group
        {
            public FlId Kamoku;
            public Denku Denku;
            public string[] Key1 = new string[3];
            public string[] Key2 = new string[3];

            public BES4C00 Keys(BES4C00 row)
            {
                row.ShireKamoku = this.Kamoku;
                row.Key0Denku = this.Denku;
                row.Key1Code = this.Key1[0];
                row.Key1Mei1 = this.Key1[1];
                row.Key1Mei2 = this.Key1[2];
                row.Key2Code = this.Key2[0];
                row.Key2Mei1 = this.Key2[1];
                row.Key2Mei2 = this.Key2[2];
                return row;
            }
        }

        /// <summary>読んだ仕入の明細の１行です。</summary>
        private class Line
        {
            public FlId Kamoku;
            public Denku Denku;
            public int Shirebi;
            public string ShiresakiCode;
            public string ShiresakiMei1;
            public string ShiresakiMei2;
            public string TantosyaCode;
            public string BumonCode;
            public string Tekiyo;
            public string Biko;
            public string ProjectCode;
            public MasterType MasterKubun;
            public string SyohinCode;
            public string SyohinMei;
            public string SyohinMei2;
            public string KikakuKataban;
            public string Color;
            public string Size;
            public int SuryoKeta;
            public decimal Suryo;
            public decimal Shire;
            public decimal ZeiRitsu;
        }
    }
}
