/*
 * Builds the purchase summary report rows from the purchase detail lines of combined-entry
 * vouchers. CalculateOutput first lets PelrinixKomokuResolver refuse unsupported keys, then loads
 * the supplier ledger into memory. It reads each detail line through PelrinixShireMeisai.Read into
 * a Line, swapping in the paying party when that mode is chosen. The lines are narrowed by output
 * ranges and the department group, then grouped by account, document class, Key1, Key2 and Key3,
 * with RowOf giving the resolver the codes it needs. Sum turns any group of lines into one row of
 * amounts and derived totals, so detail, subtotal and grand total rows share the same arithmetic.
 */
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
    /// 仕入集計表を計算するビジネスコンポーネントです。仕入の明細は同時入力伝票（PelrinixDoji・PelrinixDojiMeisai）の仕入の行
    /// （売上だけの行を除いたもの）です。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS4B00 : ContextBoundObject
    {
        /// <summary>
        /// M is the header column count, so M + k addresses the k-th detail column after the header
        /// columns in each reader row.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        /// <summary>
        /// N is the header plus detail column count, so N + k addresses columns that come after
        /// both; the supplier names are read from there.
        /// </summary>
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>仕入の明細の１行です。</summary>
        private class Line
        {
            /// <summary>
            /// Voucher id; Sum counts its distinct values for TorihikisakiKaisu, so several lines
            /// of one voucher count once.
            /// </summary>
            public int DojiId;
            public FlId Kamoku;
            public Denku Denku;
            public Ku Ku;
            public MasterType MasterKubun;
            public string ShiresakiCode, ShiresakiMei1, ShiresakiMei2, BumonCode, TantosyaCode, ProCode, Tekiyo, Biko, ShireNo2;
            public string SyohinCode, SyohinMei, SyohinMei2, KikakuKataban, Color, Size, LotNo;
            public int LotLimit, Shirebi;
            public int SuryoKeta, TankaKeta;
            public decimal Suryo, Kingaku, Zeigaku, ZeiRitsu;
            /// <summary>
            /// Six values in a fixed order: indexes 0 to 2 feed SyohinKomoku1 to 3 and indexes 3 to
            /// 5 feed ShireKomoku1 to 3 in Sum.
            /// </summary>
            public decimal[] Komoku;
        }

        /// <summary>
        /// 仕入日が期間内の仕入の明細を、科目と集計する伝区で絞り、科目ごと（、伝区毎なら伝区ごと）に、キー１・キー２の組ごとにキー３で集計します。
        /// 行はキー２の見出し、キー３の行（コードのないものは管理外）、キー２の計、キー１の計、期間の合計の順です。明細は区で分けます：
        /// 値引は訂正・値引、赤伝・返品は返品、雑（名称）は雑仕入、諸雑費は諸雑費、そのほかは商品の仕入（数量は入荷数）です。
        /// 仕入先の仕入は商品と雑仕入の和、純仕入高はそれに返品と訂正・値引を足したもの、取引合計は純仕入高と諸雑費の和、平均単価は
        /// 純仕入高÷純仕入数です。支払先で集計するときは、仕入先の支払先（仕入先の台帳の支払先コード。なければ仕入先）で集計します。
        /// キー・出力範囲・部門グループは明細とそのマスターから求め（税率は税額÷税抜金額の百分率）、仕入伝票が持たない項目（事業者区分）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BES4B00>> CalculateOutput(BES4B00Condition condition)
        {
            // Target starts as an empty list so that a refused request still returns an empty
            // result.
            BusinessEntityResult<List<BES4B00>> result = new BusinessEntityResult<List<BES4B00>>() { Target = new List<BES4B00>() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            // When Refuses reports true the method returns at once, before the ledger or any
            // detail line is read.
            if (komoku.Refuses(result, condition, "仕入集計表", "BCS4B00", condition.Key1, condition.Key2, condition.Key3))
            {
                return result;
            }
            // Maps each document class to whether the condition selects it; Read uses this map to
            // filter lines.
            Dictionary<Denku, bool> denkuTarget = new Dictionary<Denku, bool>()
            {
                { Denku.KakeKau, condition.IsKakeGai }, { Denku.Genkin, condition.IsGenkin }, { Denku.Card, condition.IsCard },
                { Denku.Sonota, condition.IsOther }, { Denku.Naisei, condition.IsNaisei }, { Denku.Keiyaku, condition.IsKeiyaku },
            };
            // 仕入先の台帳（名称と支払先）
            Dictionary<string, string[]> shiresaki = new Dictionary<string, string[]>();
            // The whole supplier ledger is read once instead of once per line; each entry holds
            // name 1, name 2 and the paying-party code at indexes 0, 1 and 2.
            using (IDataReader reader = new PelrinixMasterGateway(PelrinixShiresakiGateway.TableNameShiresaki, new[] { "ShiresakiCode", "ShiresakiMei1", "ShiresakiMei2", "ShiharaisakiCode" },
                new[] { "ShiresakiCode" }).Select())
            {
                while (reader.Read())
                {
                    // Indexer assignment means a repeated supplier code keeps the last row read
                    // instead of throwing.
                    shiresaki[TableGateway.FromDBString(reader, 0)] = new[] { TableGateway.FromDBString(reader, 1), TableGateway.FromDBString(reader, 2), TableGateway.FromDBString(reader, 3) };
                }
            }
            List<Line> lines = new List<Line>();
            // The callback runs once for each detail line that passes the date, document class and
            // account filters, with the reader positioned on that line.
            PelrinixShireMeisai.Read(condition.CalcDateFrom, condition.CalcDateTo, denkuTarget, condition.KmkFlg, (reader, denku, kamoku) =>
            {
                // ZeiRitsu is tax divided by the pre-tax amount as a whole percent, rounded away
                // from zero; for example 1000 and 100 give 10, and a zero pre-tax amount gives 0
                // without dividing.
                lines.Add(new Line()
                {
                    DojiId = TableGateway.FromDBInt(reader, 0),
                    Kamoku = kamoku,
                    Denku = denku,
                    Shirebi = TableGateway.FromDBInt(reader, 4),
                    ShireNo2 = TableGateway.FromDBString(reader, 8),
                    ShiresakiCode = TableGateway.FromDBString(reader, 11),
                    ShiresakiMei1 = TableGateway.FromDBString(reader, N + 4),
                    ShiresakiMei2 = TableGateway.FromDBString(reader, N + 5),
                    TantosyaCode = TableGateway.FromDBString(reader, 19),
                    BumonCode = TableGateway.FromDBString(reader, 20),
                    Tekiyo = TableGateway.FromDBString(reader, 21),
                    ProCode = TableGateway.FromDBString(reader, 22),
                    MasterKubun = (MasterType)TableGateway.FromDBShort(reader, M + 2),
                    Ku = (Ku)TableGateway.FromDBShort(reader, M + 3),
                    SyohinCode = TableGateway.FromDBString(reader, M + 4),
                    SyohinMei = TableGateway.FromDBString(reader, M + 5),
                    SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                    KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                    Color = TableGateway.FromDBString(reader, M + 8),
                    Size = TableGateway.FromDBString(reader, M + 9),
                    SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                    TankaKeta = TableGateway.FromDBShort(reader, M + 12),
                    LotNo = TableGateway.FromDBString(reader, M + 28),
                    LotLimit = TableGateway.FromDBInt(reader, M + 29),
                    Suryo = reader.GetDecimal(M + 32),
                    Kingaku = reader.GetDecimal(M + 37),
                    Zeigaku = reader.GetDecimal(M + 38),
                    ZeiRitsu = reader.GetDecimal(M + 37) == 0m ? 0m : Math.Round(reader.GetDecimal(M + 38) * 100m / reader.GetDecimal(M + 37), 0, MidpointRounding.AwayFromZero),
                    Biko = TableGateway.FromDBString(reader, M + 49),
                    Komoku = new[] { reader.GetDecimal(M + 39), reader.GetDecimal(M + 40), reader.GetDecimal(M + 41), reader.GetDecimal(M + 45), reader.GetDecimal(M + 46), reader.GetDecimal(M + 47) },
                });
                // The line just added is fetched back so that the paying-party swap can edit it in
                // place.
                Line line = lines[lines.Count - 1];
                string[] master;
                // The swap happens only in paying-party mode, when the supplier is in the ledger
                // and has a non-empty paying-party code; a null code is looked up as an empty
                // string because Dictionary rejects null keys. Otherwise the line keeps its own
                // supplier.
                if (condition.InShireFlg == InShireFlg.Shiharaisaki && shiresaki.TryGetValue(line.ShiresakiCode ?? string.Empty, out master) && !string.IsNullOrEmpty(master[2]))
                {
                    line.ShiresakiCode = master[2];
                    // Example: supplier S001 with paying party P100 becomes P100 with P100's
                    // ledger names; if P100 has no ledger row, TryGetValue leaves master null and
                    // both names become null.
                    shiresaki.TryGetValue(master[2], out master);
                    line.ShiresakiMei1 = master?[0];
                    line.ShiresakiMei2 = master?[1];
                }
            });

            // Output ranges are applied before the department group, and both see the supplier
            // after any paying-party swap.
            lines = komoku.ApplyBumonGroup(komoku.ApplyRanges(condition, lines, RowOf), RowOf, condition.BumonGroupId, condition.BumonGroupCalc);
            // Key lookups return an array that is read as code, name 1 and name 2 at indexes 0 to
            // 2.
            Func<KomokuID, Line, string[]> KeyOf = (id, l) => komoku.Resolve(id, RowOf(l));
            bool hasKey1 = condition.Key1 != KomokuID.None;
            bool hasKey2 = condition.Key2 != KomokuID.None;
            List<BES4B00> rows = new List<BES4B00>();
            // Accounts come out in ascending enum order, and each one is carried through to its
            // own period total.
            foreach (IGrouping<FlId, Line> kamoku in lines.GroupBy(l => l.Kamoku).OrderBy(g => g.Key))
            {
                // Without per-document-class output every line is grouped under KakeKau, which
                // gives one group per account.
                foreach (IGrouping<Denku, Line> denku in kamoku.GroupBy(l => condition.IsDenkuGoto ? l.Denku : Denku.KakeKau).OrderBy(g => g.Key))
                {
                    // Groups are formed on the code alone, so lines that share a code but have
                    // different names fall into one group and take their names from its first
                    // line; codes sort ordinally, not by culture.
                    foreach (IGrouping<string, Line> key1 in denku.GroupBy(l => KeyOf(condition.Key1, l)[0]).OrderBy(g => g.Key, StringComparer.Ordinal))
                    {
                        string[] k1 = KeyOf(condition.Key1, key1.First());
                        foreach (IGrouping<string, Line> key2 in key1.GroupBy(l => KeyOf(condition.Key2, l)[0]).OrderBy(g => g.Key, StringComparer.Ordinal))
                        {
                            string[] k2 = KeyOf(condition.Key2, key2.First());
                            // The Key2 heading row and the Key2 total are emitted only when Key2
                            // is set.
                            if (hasKey2)
                            {
                                rows.Add(Keys(new BES4B00() { DataKubun = BES4B00.DataKubunType.Key2, ShireKamoku = kamoku.Key, Key0Denku = denku.Key }, k1, k2));
                            }
                            // Groups with an empty or null Key3 code go last and the rest follow
                            // ordinal order; for example codes "B", "" and "A" come out as A, B,
                            // then the empty one.
                            foreach (IGrouping<string, Line> key3 in key2.GroupBy(l => KeyOf(condition.Key3, l)[0]).OrderBy(g => string.IsNullOrEmpty(g.Key) ? 1 : 0).ThenBy(g => g.Key, StringComparer.Ordinal))
                            {
                                // An empty code counts as outside management only when Key3 is
                                // set; with no Key3 the groups stay detail rows even when the code
                                // is empty.
                                bool kanrigai = condition.Key3 != KomokuID.None && string.IsNullOrEmpty(key3.Key);
                                BES4B00 row = Sum(key3, kanrigai ? BES4B00.DataKubunType.Kanrigai : BES4B00.DataKubunType.Detail, k1, k2, kamoku.Key, denku.Key);
                                string[] k3 = KeyOf(condition.Key3, key3.First());
                                row.KanrigaiFlag = kanrigai ? 1 : 0;
                                row.Key3Code = k3[0];
                                row.Key3Mei1 = k3[1];
                                row.Key3Mei2 = k3[2];
                                // Product and lot details come from the first line of the group;
                                // other lines in the group may differ and are not compared.
                                Line top = key3.First();
                                row.SuryoKeta = top.SuryoKeta;
                                if (condition.Key3 == KomokuID.Syohin)
                                {
                                    row.MasterKubun = top.MasterKubun;
                                    row.SyohinCode = top.SyohinCode;
                                    row.SyohinMei2 = top.SyohinMei2;
                                    row.KikakuKataban = top.KikakuKataban;
                                    row.Color = top.Color;
                                    row.Size = top.Size;
                                }
                                if (condition.Key3 == KomokuID.Lot || condition.Key3 == KomokuID.LOT_NO || condition.Key3 == KomokuID.LOT_YUKOKIGEN)
                                {
                                    // Lot expiry is filled in only for the three lot-type Key3
                                    // choices tested here.
                                    row.LotLimit = new IntDate(top.LotLimit);
                                }
                                rows.Add(row);
                            }
                            if (hasKey2)
                            {
                                rows.Add(Sum(key2, BES4B00.DataKubunType.Total, k1, k2, kamoku.Key, denku.Key));
                            }
                        }
                        if (hasKey1)
                        {
                            // Key1 totals pass an empty key array for Key2, so the total row
                            // carries no Key2 code.
                            rows.Add(Sum(key1, BES4B00.DataKubunType.Key1Total, k1, new string[3], kamoku.Key, denku.Key));
                        }
                    }
                    // The period total covers every line in the account and document class group,
                    // whatever their keys.
                    rows.Add(Sum(denku, BES4B00.DataKubunType.KikanTotal, new string[3], new string[3], kamoku.Key, denku.Key));
                }
            }
            result.Target = rows;
            return result;
        }

        /// <summary>仕入の明細が埋める列（キー・出力範囲の項目を求めるもの）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Bumon
            | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Lot | PelrinixKomokuColumns.LotLimit | PelrinixKomokuColumns.Hizuke | PelrinixKomokuColumns.DenpyoNo2
            | PelrinixKomokuColumns.Project | PelrinixKomokuColumns.Biko | PelrinixKomokuColumns.Tekiyo | PelrinixKomokuColumns.ZeiRitsu;

        /// <summary>仕入の明細のコードと値（キー・出力範囲の項目を求めるもの）</summary>
        private static PelrinixKomokuRow RowOf(Line l)
        {
            // Only the fields listed in Columns are carried over; the resolver derives keys and
            // range values from this row.
            return new PelrinixKomokuRow()
            {
                ShiresakiCode = l.ShiresakiCode, ShiresakiMei1 = l.ShiresakiMei1, ShiresakiMei2 = l.ShiresakiMei2, SyohinCode = l.SyohinCode, SyohinMei = l.SyohinMei,
                SyohinMei2 = l.SyohinMei2, KikakuKataban = l.KikakuKataban, Color = l.Color, Size = l.Size, BumonCode = l.BumonCode, TantosyaCode = l.TantosyaCode,
                LotNo = l.LotNo, LotLimit = l.LotLimit, Hizuke = l.Shirebi, DenpyoNo2 = l.ShireNo2, ProjectCode = l.ProCode, Biko = l.Biko, Tekiyo = l.Tekiyo,
                ZeiRitsu = l.ZeiRitsu,
            };
        }

        /// <summary>
        /// Copies the code, name 1 and name 2 of both keys onto the row and returns that same row
        /// so calls can be nested.
        /// </summary>
        private static BES4B00 Keys(BES4B00 row, string[] k1, string[] k2)
        {
            row.Key1Code = k1[0];
            row.Key1Mei1 = k1[1];
            row.Key1Mei2 = k1[2];
            row.Key2Code = k2[0];
            row.Key2Mei1 = k2[1];
            row.Key2Mei2 = k2[2];
            return row;
        }

        /// <summary>明細を区ごとの金額・数量に分けて合計します。</summary>
        private static BES4B00 Sum(IEnumerable<Line> lines, BES4B00.DataKubunType kubun, string[] k1, string[] k2, FlId kamoku, Denku denku)
        {
            // Materialised once because the lines are walked several times below.
            List<Line> list = lines.ToList();
            BES4B00 row = Keys(new BES4B00() { DataKubun = kubun, ShireKamoku = kamoku, Key0Denku = denku }, k1, k2);
            // Each line lands in exactly one bucket, tested in this order: discount kind first,
            // then red-slip or return kind, then the petty-charge and miscellaneous master types,
            // and otherwise product purchase. A discount line on a petty-charge item therefore
            // counts as a discount.
            foreach (Line l in list)
            {
                decimal komi = l.Kingaku + l.Zeigaku;
                if (l.Ku == Ku.Nebiki)
                {
                    row.TeiseiNebikiZeinuki += l.Kingaku;
                    row.TeiseiNebikiZeikomi += komi;
                }
                else if (l.Ku == Ku.Aka || l.Ku == Ku.Henpin)
                {
                    row.HenpinZeinuki += l.Kingaku;
                    row.HenpinZeikomi += komi;
                    // Return quantity is kept apart from received quantity; both are added into
                    // JunShiresu below.
                    row.Henpinsu += l.Suryo;
                }
                else if (l.MasterKubun == MasterType.PettyCharge)
                {
                    row.SyozapiZeinuki += l.Kingaku;
                    row.SyozapiZeikomi += komi;
                }
                else if (l.MasterKubun == MasterType.Zatsu)
                {
                    row.ZatsuShireZeinuki += l.Kingaku;
                    row.ZatsuShireZeikomi += komi;
                }
                else
                {
                    row.ShireSyohinZeinuki += l.Kingaku;
                    row.ShireSyohinZeikomi += komi;
                    row.Nyukasu += l.Suryo;
                }
                // Tax is summed over every line, whichever bucket the line fell into.
                row.SyohizeiTo += l.Zeigaku;
            }
            row.ShireShiresakiZeinuki = row.ShireSyohinZeinuki + row.ZatsuShireZeinuki;
            row.ShireShiresakiZeikomi = row.ShireSyohinZeikomi + row.ZatsuShireZeikomi;
            // Amounts are added as stored; no bucket has its sign flipped here.
            row.JunShiredakaZeinuki = row.ShireShiresakiZeinuki + row.HenpinZeinuki + row.TeiseiNebikiZeinuki;
            row.JunShiredakaZeikomi = row.ShireShiresakiZeikomi + row.HenpinZeikomi + row.TeiseiNebikiZeikomi;
            row.JunShiresu = row.Nyukasu + row.Henpinsu;
            row.TorihikiGokeiZeinuki = row.JunShiredakaZeinuki + row.SyozapiZeinuki;
            row.TorihikiGokeiZeikomi = row.JunShiredakaZeikomi + row.SyozapiZeikomi;
            // Counts distinct voucher ids, so three lines from one voucher count as one.
            row.TorihikisakiKaisu = list.Select(l => l.DojiId).Distinct().Count();
            row.MaxSuryoKeta = list.Count == 0 ? 0 : list.Max(l => l.SuryoKeta);
            row.MaxTankaKeta = list.Count == 0 ? 0 : list.Max(l => l.TankaKeta);
            // The average unit price is rounded away from zero to the largest unit-price digit
            // setting in the group; for example 10000 over 3 units with 2 digits gives 3333.33.
            // When there are no units the price is 0.
            row.HeikinTankaZeinuki = row.JunShiresu == 0m ? 0m : Math.Round(row.JunShiredakaZeinuki / row.JunShiresu, row.MaxTankaKeta, MidpointRounding.AwayFromZero);
            row.HeikinTankaZeikomi = row.JunShiresu == 0m ? 0m : Math.Round(row.JunShiredakaZeikomi / row.JunShiresu, row.MaxTankaKeta, MidpointRounding.AwayFromZero);
            // The item sums follow the Komoku index mapping set in Line.
            row.SyohinKomoku1 = list.Sum(l => l.Komoku[0]);
            row.SyohinKomoku2 = list.Sum(l => l.Komoku[1]);
            row.SyohinKomoku3 = list.Sum(l => l.Komoku[2]);
            row.ShireKomoku1 = list.Sum(l => l.Komoku[3]);
            row.ShireKomoku2 = list.Sum(l => l.Komoku[4]);
            row.ShireKomoku3 = list.Sum(l => l.Komoku[5]);
            return row;
        }
    }
}
