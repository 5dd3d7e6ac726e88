/*
 * Builds the sales ledger for a period. The key-item resolver first decides whether Key1 and the
 * output ranges can be served; if not, it returns a warning. Otherwise each sales detail record
 * becomes a BEH7600 line, paired with a PelrinixKomokuRow that carries the customer, billing
 * party, staff and section codes. Only after every record is read are the pairs filtered by the
 * condition's ranges, given their resolved Key1, and added to the list. The nested Ledger, built
 * on Ledger7600, then turns that list into the report. It supplies the date, the party fields, and
 * the per-tax-category amounts.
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
    /// 売上帳（H7600）：期間の売上の明細（同時入力伝票の売上）を、伝区・キー１ごとに
    /// 品名ごと・伝票ごと・日ごとの帳票の行にまとめます（仕入帳 S7600 と同じ組み立て：<see cref="Ledger7600{TLine, TGokei}"/>）。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH7600 : ContextBoundObject
    {
        /// <summary>
        /// Reader columns below M are header columns. M plus an offset addresses the detail
        /// columns, and N plus an offset addresses the columns that follow both, such as the
        /// customer names.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 売上帳の行を計算します。キー１・出力範囲の項目は明細（得意先・請求先・担当者・部門）とそのマスター（得意先・請求先の主部門、得意先の主担当者）から求め、
        /// 求められない項目（品名集計科目・品名集計範囲）は、売上帳の画面と印刷が読む警告で断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BEH7600CL> CalculateOutput(BEH7600Condition condition)
        {
            BusinessEntityResult<BEH7600CL> result = new BusinessEntityResult<BEH7600CL>() { Target = new BEH7600CL() };
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Seikyusaki
                | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Bumon);
            // When Refuses returns true, the warning text has already been put into result. The
            // method returns with an empty BEH7600CL and Status Warning.
            if (komoku.Refuses(result, condition, "売上帳", "BCH7600", condition.Key1))
            {
                result.Status = BusinessStatus.Warning;
                return result;
            }
            // Lines are held with their key-item rows so that range filtering and key resolution
            // can run over the whole set after the read ends.
            List<Tuple<BEH7600, PelrinixKomokuRow>> read = new List<Tuple<BEH7600, PelrinixKomokuRow>>();
            bool[] denkuTarget = new bool[] { true, true, true, true, true, true, true };
            List<BEH7600> lines = new List<BEH7600>();
            // The callback runs once per detail record and receives that record's denku, which is
            // copied onto the line.
            PelrinixUriageMeisai.Read(condition.CalcDateFrom, condition.CalcDateTo, 0, 0, denkuTarget, (reader, denku) =>
            {
                MasterType master = (MasterType)TableGateway.FromDBShort(reader, M + 1);
                decimal suryo = reader.GetDecimal(M + 18);
                // The same kingaku feeds kingaku, JunUriage and the gross profit below, so these
                // three start out consistent.
                decimal kingaku = reader.GetDecimal(M + 23);
                BEH7600 line = new BEH7600()
                {
                    DataKubun = BEH7600.DataKubunType.Syousai,
                    denku = denku,
                    HeaderId = TableGateway.FromDBInt(reader, 0),
                    Uriagebi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                    Seikyubi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                    DenpyoNo = TableGateway.FromDBInt(reader, 5),
                    TokuisakiCode = TableGateway.FromDBString(reader, 9),
                    TantosyaCode = TableGateway.FromDBString(reader, 15) ?? string.Empty,
                    BumonCode = TableGateway.FromDBString(reader, 16) ?? string.Empty,
                    // 一般の商品は、売上帳では品名（通常）の行です
                    MasterKubun = master == MasterType.Shohin ? MasterType.Hinmei : master,
                    Ku = (Ku)TableGateway.FromDBShort(reader, M + 3),
                    SyohinCode = TableGateway.FromDBString(reader, M + 4),
                    SyohinMei = TableGateway.FromDBString(reader, M + 5),
                    SyohinMei2 = TableGateway.FromDBString(reader, M + 6),
                    KikakuKataban = TableGateway.FromDBString(reader, M + 7),
                    Color = TableGateway.FromDBString(reader, M + 8),
                    Size = TableGateway.FromDBString(reader, M + 9),
                    SuryoKeta = TableGateway.FromDBShort(reader, M + 11),
                    TankaKeta = TableGateway.FromDBShort(reader, M + 12),
                    Irisu = reader.GetDecimal(M + 16),
                    Hakosu = reader.GetDecimal(M + 17),
                    Suryo = suryo,
                    Tani = TableGateway.FromDBString(reader, M + 19),
                    Tanka = reader.GetDecimal(M + 22),
                    kingaku = kingaku,
                    SotoZeigaku2 = reader.GetDecimal(M + 24),
                    JunUriage = kingaku,
                    // 粗利益：金額から原価（原単価×数量）を引いた額
                    Ararieki = kingaku - reader.GetDecimal(M + 25) * suryo,
                    Biko = TableGateway.FromDBString(reader, M + 48),
                    TokuisakiMei1 = TableGateway.FromDBString(reader, N + 0),
                    TokuisakiMei2 = TableGateway.FromDBString(reader, N + 1),
                };
                // The billing-party code (header column 10) goes only into the key-item row and is
                // not kept on the line.
                read.Add(Tuple.Create(line, new PelrinixKomokuRow()
                {
                    TokuisakiCode = line.TokuisakiCode, TokuisakiMei1 = line.TokuisakiMei1, TokuisakiMei2 = line.TokuisakiMei2,
                    SeikyusakiCode = TableGateway.FromDBString(reader, 10), TantosyaCode = line.TantosyaCode, BumonCode = line.BumonCode,
                }));
            });
            // ApplyRanges reads each pair's key-item row through the selector. Resolve then picks
            // the Key1 code for the lines that pass, and AddLine adds them with it.
            foreach (var line in komoku.ApplyRanges(condition, read, l => l.Item2))
            {
                Ledger.AddLine(lines, line.Item1, komoku.Resolve(condition.Key1, line.Item2));
            }

            // Fill runs once, after every line has been added, and writes into the same BEH7600CL
            // that the result returns.
            new Ledger().Fill(result.Target, condition, lines);
            result.Status = BusinessStatus.Ok;
            return result;
        }

        /// <summary>売上帳の行の組み立て：日付は売上日、取引先は得意先、税の区分ごとの金額は売上額、計の行は純売上と粗利益も足します。</summary>
        private class Ledger : Ledger7600<BEH7600, BEH7600Gokei>
        {
            protected override int DateOf(BEH7600 line)
            {
                return (int)line.Uriagebi;
            }

            /// <summary>
            /// Copies the first line's dates and customer onto the summary row and adds up net
            /// sales and gross profit over the group. lines must not be empty, because lines[0] is
            /// read.
            /// </summary>
            protected override void SetParty(List<BEH7600> lines, BEH7600 to)
            {
                BEH7600 from = lines[0];
                to.Uriagebi = from.Uriagebi;
                to.Seikyubi = from.Seikyubi;
                to.TokuisakiCode = from.TokuisakiCode;
                to.TokuisakiMei1 = from.TokuisakiMei1;
                to.TokuisakiMei2 = from.TokuisakiMei2;
                to.JunUriage = lines.Sum(l => l.JunUriage);
                to.Ararieki = lines.Sum(l => l.Ararieki);
            }

            /// <summary>
            /// Maps the four tax-category totals from the base class onto the row's sales fields.
            /// </summary>
            protected override void SetGokeiAmounts(BEH7600Gokei row, decimal menzei, decimal sotozei, decimal uchizei, decimal hikazei)
            {
                row.MenZeiUriage = menzei;
                row.SotoZeiUriage = sotozei;
                row.UchiZeiUriage = uchizei;
                row.HiKazeiUriage = hikazei;
            }
        }
    }
}
