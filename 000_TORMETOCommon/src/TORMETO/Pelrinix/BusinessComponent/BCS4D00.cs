/*
 * Builds the purchase matrix report, in which the Key3 values become numbered columns and each row
 * holds per-column quantity and tax-included and tax-excluded purchase. CalculateOutput reads the
 * detail lines, optionally replaces the supplier with its paying party, and filters by codes,
 * output ranges and the department group. It then numbers the Key3 columns from the filtered lines
 * and groups by account, document class, Key1 and Key2. Sum builds each row by looking up every
 * Key3 code in the column map built earlier. KeyOf answers the account key itself and sends every
 * other key to the resolver.
 */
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
    /// 仕入行列表を計算するビジネスコンポーネントです。仕入の明細は同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の仕入の行
    /// （売上だけの行を除いたもの）です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS4D00 : ContextBoundObject
    {
        /// <summary>
        /// M and N shift indexes past the header columns, and past the header plus detail columns.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 仕入日が期間内の仕入の明細を科目と集計する伝区で絞り、キー３の値ごとに列を作って（コード順に 1 から番号を付けます）、
        /// 科目ごと（、伝区毎なら伝区ごと）に、キー１・キー２の組ごとに列ごとの数量・仕入（税込・税抜）を集計します。
        /// キー２を持たない明細は管理外の行に、キー１の計（キー１があるとき）と期間の合計を付けて返します。
        /// 支払先で集計するときは、仕入先の台帳の支払先（なければ仕入先）を取引先にします。キー・出力範囲・部門グループは明細（集計科目は仕入の科目）と
        /// そのマスターから求めます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BES4D00CL> CalculateOutput(BES4D00Condition condition)
        {
            // This empty result is returned only when Refuses reports true; the normal path builds
            // a new result.
            BusinessEntityResult<BES4D00CL> refused = new BusinessEntityResult<BES4D00CL>() { Target = new BES4D00CL() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // True only for the account key, which this component resolves itself instead of
            // through the resolver.
            Func<KomokuID, bool> own = id => id == KomokuID.ShukeiKamoku;
            if (komoku.Refuses(refused, condition, "仕入行列表", "BCS4D00", own, condition.Key1, condition.Key2, condition.Key3))
            {
                return refused;
            }
            Dictionary<Denku, bool> denkuTarget = new Dictionary<Denku, bool>()
            {
                { Denku.KakeKai, condition.IsKakekai }, { Denku.Genkin, condition.IsGenkin }, { Denku.Card, condition.IsCard },
                { Denku.Sonota, condition.IsSonota }, { Denku.Naisei, condition.IsNaisei }, { Denku.Keiyaku, condition.IsKeiyaku },
            };
            List<Line> lines = new List<Line>();
            PelrinixShireMeisai.Read(condition.CalcDateFrom, condition.CalcDateTo, denkuTarget, condition.KmkFlg, (reader, denku, kamoku) =>
            {
                // Zeikomi is the amount plus tax, so 1000 and 100 give 1100 against a Zeinuki of
                // 1000.
                decimal kingaku = reader.GetDecimal(M + 37);
                lines.Add(new Line()
                {
                    Kamoku = kamoku,
                    Denku = denku,
                    ShiresakiCode = TableGateway.FromDBString(reader, 11),
                    ShiresakiMei1 = TableGateway.FromDBString(reader, N + 4),
                    ShiresakiMei2 = TableGateway.FromDBString(reader, N + 5),
                    TantosyaCode = TableGateway.FromDBString(reader, 19),
                    BumonCode = TableGateway.FromDBString(reader, 20),
                    Tekiyo = TableGateway.FromDBString(reader, 21),
                    Biko = TableGateway.FromDBString(reader, M + 49),
                    MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 2),
                    SyohinCode = TableGateway.FromDBString(reader, M + 4),
                    SyohinMei = TableGateway.FromDBString(reader, M + 5),
                    SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                    KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                    Color = TableGateway.FromDBString(reader, M + 8),
                    Size = TableGateway.FromDBString(reader, M + 9),
                    SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                    Suryo = reader.GetDecimal(M + 32),
                    Zeinuki = kingaku,
                    Zeikomi = kingaku + reader.GetDecimal(M + 38),
                });
            });

            // The swap happens before filtering and key resolution, so both work on the paying
            // party.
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
            // For the account key the code is the enum's integer value as text and name 1 comes
            // from KomokuEdit.EditKamoku, with no name 2.
            Func<KomokuID, Line, string[]> KeyOf = (id, l) => own(id) ? new[] { ((int)l.Kamoku).ToString(), KomokuEdit.EditKamoku(l.Kamoku), null }
                : komoku.Resolve(id, RowOf(l));
            // The code filter for the account key runs first, then the output ranges, then the
            // department group; the column map is built only afterwards, so it matches the lines
            // that Sum sees.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, PelrinixHaniFilter.ApplyCodes(condition, lines, own, (id, l) => KeyOf(id, l)[0]), RowOf),
                RowOf, condition.BumonGroupId, condition.BumonGroupCalc);
            BES4D00CL result = new BES4D00CL();
            Dictionary<string, int> retsu = new Dictionary<string, int>();
            // Null Key3 codes map to an empty string because Dictionary rejects null keys. Ordinal
            // order puts the empty code first, so codes "B", null and "A" become column 1 (empty),
            // column 2 (A) and column 3 (B).
            foreach (IGrouping<string, Line> column in lines.GroupBy(l => KeyOf(condition.Key3, l)[0] ?? string.Empty).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                string[] k3 = KeyOf(condition.Key3, column.First());
                // The column number and RestuNo are both the count plus one taken before the add,
                // so they match.
                retsu.Add(column.Key, result.Columns.Count + 1);
                result.Columns.Add(new BES4D00Column() { RestuNo = result.Columns.Count + 1, Condition = k3[0], DisplayName1 = k3[0], DisplayName2 = k3[1] ?? string.Empty });
            }

            // Quantity rows are produced only when quantity is requested and Key2 or Key3 passes
            // CheckSyohin.
            bool hasSuryo = condition.IsSuryo && (condition.CheckSyohin(condition.Key2) || condition.CheckSyohin(condition.Key3));
            bool hasKey1 = condition.Key1 != KomokuID.Nothing;
            foreach (IGrouping<FlId, Line> kamoku in lines.GroupBy(l => l.Kamoku).OrderBy(g => g.Key))
            {
                foreach (IGrouping<Denku, Line> denku in kamoku.GroupBy(l => condition.IsDenkuGoto ? l.Denku : Denku.KakeKai).OrderBy(g => g.Key))
                {
                    // Without Key1 every line gets a null key, which forms a single group.
                    foreach (IGrouping<string, Line> key1 in denku.GroupBy(l => hasKey1 ? KeyOf(condition.Key1, l)[0] : null).OrderBy(g => g.Key, StringComparer.Ordinal))
                    {
                        string[] k1 = hasKey1 ? KeyOf(condition.Key1, key1.First()) : new string[3];
                        // Key2 groups with empty codes come last and become outside-management
                        // rows.
                        foreach (IGrouping<string, Line> key2 in key1.GroupBy(l => KeyOf(condition.Key2, l)[0]).OrderBy(g => string.IsNullOrEmpty(g.Key) ? 1 : 0).ThenBy(g => g.Key, StringComparer.Ordinal))
                        {
                            string[] k2 = KeyOf(condition.Key2, key2.First());
                            BES4D00 row = Sum(key2, string.IsNullOrEmpty(key2.Key) ? BES4D00.DataKubunType.KanriGai : BES4D00.DataKubunType.Meisai,
                                kamoku.Key, denku.Key, k1, k2, condition, retsu, hasSuryo, KeyOf);
                            // When Key2 passes CheckSyohin, the product details come from the
                            // first line of the group.
                            if (condition.CheckSyohin(condition.Key2))
                            {
                                Line top = key2.First();
                                row.MasterKubun = top.MasterKubun;
                                row.SyohinMei2 = top.SyohinMei2;
                                row.KikakuKataban = top.KikakuKataban;
                                row.Color = top.Color;
                                row.Size = top.Size;
                            }
                            result.EntityData.Add(row);
                        }
                        if (hasKey1)
                        {
                            result.EntityData.Add(Sum(key1, BES4D00.DataKubunType.Key1Total, kamoku.Key, denku.Key, k1, new string[3], condition, retsu, hasSuryo, KeyOf));
                        }
                    }
                    // The period total for the account and document class carries no Key1 or Key2.
                    result.EntityData.Add(Sum(denku, BES4D00.DataKubunType.Total, kamoku.Key, denku.Key, new string[3], new string[3], condition, retsu, hasSuryo, KeyOf));
                }
            }
            return new BusinessEntityResult<BES4D00CL>() { Target = result };
        }

        /// <summary>明細を列ごとに集計した１行を作ります。</summary>
        private static BES4D00 Sum(IEnumerable<Line> lines, BES4D00.DataKubunType kubun, FlId kamoku, Denku denku, string[] k1, string[] k2,
            BES4D00Condition condition, Dictionary<string, int> retsu, bool hasSuryo, Func<KomokuID, Line, string[]> keyOf)
        {
            // Materialised because it is walked twice.
            List<Line> list = lines.ToList();
            BES4D00 row = new BES4D00()
            {
                DataKubun = kubun,
                ShireKamoku = kamoku,
                Key0Denku = denku,
                Key1Code = k1[0],
                Key1Mei1 = k1[1],
                Key2Code = k2[0],
                Key2Mei1 = k2[1],
                Key2Mei2 = k2[2],
                MaxSuryoKeta = list.Count == 0 ? 0 : list.Max(l => l.SuryoKeta),
                HasSuryoGyo = hasSuryo,
                HasShireGyo = condition.IsShire,
            };
            // Only columns that have lines in this group get an entry, in column number order.
            // Every code is found in retsu because the map was built from the same filtered lines;
            // a code absent from retsu would throw KeyNotFoundException.
            foreach (IGrouping<string, Line> column in list.GroupBy(l => keyOf(condition.Key3, l)[0] ?? string.Empty).OrderBy(g => retsu[g.Key]))
            {
                row.AllData.Add(new BES4D00Data()
                {
                    RetsuNo = retsu[column.Key],
                    Suryo = column.Sum(l => l.Suryo),
                    KingakuZeikomi = column.Sum(l => l.Zeikomi),
                    KingakuZeinuki = column.Sum(l => l.Zeinuki),
                });
            }
            return row;
        }

        /// <summary>仕入の明細が埋める列（キー・出力範囲の項目を求めるもの）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon
            | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Tekiyo | PelrinixKomokuColumns.Biko;

        /// <summary>仕入の明細のコードと値（キー・出力範囲の項目を求めるもの）</summary>
        private static PelrinixKomokuRow RowOf(Line l)
        {
            // Only the fields listed in Columns are carried over for the resolver.
            return new PelrinixKomokuRow()
            {
                ShiresakiCode = l.ShiresakiCode, ShiresakiMei1 = l.ShiresakiMei1, ShiresakiMei2 = l.ShiresakiMei2, SyohinCode = l.SyohinCode, SyohinMei = l.SyohinMei,
                SyohinMei2 = l.SyohinMei2, KikakuKataban = l.KikakuKataban, Color = l.Color, Size = l.Size, BumonCode = l.BumonCode, TantosyaCode = l.TantosyaCode,
                Tekiyo = l.Tekiyo, Biko = l.Biko,
            };
        }

        /// <summary>読んだ仕入の明細の１行です。</summary>
        private class Line
        {
            public FlId Kamoku;
            public Denku Denku;
            public string ShiresakiCode;
            public string ShiresakiMei1;
            public string ShiresakiMei2;
            public string TantosyaCode;
            public string BumonCode;
            public string Tekiyo;
            public string Biko;
            public MasterType MasterKubun;
            public string SyohinCode;
            public string SyohinMei;
            public string SyohinMei2;
            public string KikakuKataban;
            public string Color;
            public string Size;
            public int SuryoKeta;
            public decimal Suryo;
            /// <summary>
            /// Zeinuki is the amount as read; Zeikomi adds the tax to it.
            /// </summary>
            public decimal Zeinuki;
            public decimal Zeikomi;
        }
    }
}
