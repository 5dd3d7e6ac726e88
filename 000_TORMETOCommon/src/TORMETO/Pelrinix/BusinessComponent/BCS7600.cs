/*
 * Reads the purchase detail lines for the date range through PelrinixShireMeisai.Read, turning
 * each into a BES7600 detail line plus a PelrinixKomokuRow used for key and range resolution.
 * Lines that pass the output ranges are handed to Ledger.AddLine with their resolved Key1 pair,
 * and Ledger.Fill then fills the BES7600CL target from that list. The nested Ledger supplies the
 * purchase-specific parts that Ledger7600 asks for: the date of a line, the party copied onto a
 * grouped row, and the purchase amounts per tax class.
 */
using System;
using System.Collections.Generic;
using System.Data;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.DataAccess;

namespace TORMETO.Pelrinix.BusinessComponent
{
    /// <summary>
    /// 仕入帳・購買帳（S7600）：期間の仕入の明細（同時入力伝票の仕入）を、伝区・キー１ごとに
    /// 品名ごと・伝票ごと・日ごとの帳票の行にまとめます。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCS7600 : ContextBoundObject
    {
        /// <summary>
        /// M and N are column offsets into the rows read for each purchase line: columns are
        /// addressed as M + k and N + k.
        /// </summary>
        private const int M = PelrinixDojiGateway.HeaderColumnCount;
        private const int N = PelrinixDojiGateway.HeaderColumnCount + PelrinixDojiGateway.MeisaiColumnCount;

        /// <summary>
        /// 仕入帳の行を計算します。キー１・出力範囲の項目は明細（仕入先・商品・担当者・部門・倉庫）とそのマスター（仕入先区分、商品区分の大分類・小分類）から求め、
        /// 求められない項目は断ります（なし・処分・項目の設定なしは全体で一つのまとまりです）。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<BES7600CL> CalculateOutput(BES7600Condition condition)
        {
            // The target is created up front, so a refused call still returns a BES7600CL.
            BusinessEntityResult<BES7600CL> result = new BusinessEntityResult<BES7600CL>() { Target = new BES7600CL() };
            // The resolver knows supplier, item, staff, department and warehouse columns. Refuses
            // rejects a Key1 or range item not derivable from these, and the call then returns
            // without the Ok status set below.
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Shiresaki | PelrinixKomokuColumns.Syohin
                | PelrinixKomokuColumns.Tantosya | PelrinixKomokuColumns.Bumon | PelrinixKomokuColumns.Soko);
            if (komoku.Refuses(result, condition, "仕入帳", "BCS7600", condition.Key1))
            {
                return result;
            }
            List<Tuple<BES7600, PelrinixKomokuRow>> read = new List<Tuple<BES7600, PelrinixKomokuRow>>();
            // All six listed slip kinds are set true, so each of them is read.
            Dictionary<Denku, bool> denkuTarget = new Dictionary<Denku, bool>()
            {
                { Denku.KakeKau, true }, { Denku.Genkin, true }, { Denku.Card, true }, { Denku.Sonota, true },
                { Denku.Naisei, true }, { Denku.Keiyaku, true },
            };
            List<BES7600> lines = new List<BES7600>();
            // The callback runs once per line read and only collects; range filtering and grouping
            // happen after the read has finished.
            PelrinixShireMeisai.Read(condition.CalcDateFrom, condition.CalcDateTo, denkuTarget, KmkFlg.勘定科目別, (reader, denku, kamoku) =>
            {
                MasterType master = (MasterType)TableGateway.FromDBShort(reader, M + 2);
                BES7600 line = new BES7600()
                {
                    DataKubun = BES7600.DataKubunType.Syousai,
                    denku = denku,
                    HeaderId = TableGateway.FromDBInt(reader, 0),
                    Shirebi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                    Seisanbi = new IntDate(TableGateway.FromDBInt(reader, 4)),
                    DenpyoNo = TableGateway.FromDBInt(reader, 6),
                    ShiresakiCode = TableGateway.FromDBString(reader, 11),
                    TantosyaCode = TableGateway.FromDBString(reader, 19) ?? string.Empty,
                    BumonCode = TableGateway.FromDBString(reader, 20) ?? string.Empty,
                    // 一般の商品は、仕入帳では品名の行です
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
                    Irisu = reader.GetDecimal(M + 30),
                    Hakosu = reader.GetDecimal(M + 31),
                    Suryo = reader.GetDecimal(M + 32),
                    Tani = TableGateway.FromDBString(reader, M + 33),
                    Tanka = reader.GetDecimal(M + 36),
                    kingaku = reader.GetDecimal(M + 37),
                    SotoZeigaku2 = reader.GetDecimal(M + 38),
                    Biko = TableGateway.FromDBString(reader, M + 49),
                    ShiresakiMei1 = TableGateway.FromDBString(reader, N + 4),
                    ShiresakiMei2 = TableGateway.FromDBString(reader, N + 5),
                };
                // The item row copies the line's codes and names and adds the warehouse code (M +
                // 10), which only this row carries, for warehouse keys and ranges.
                read.Add(Tuple.Create(line, new PelrinixKomokuRow()
                {
                    ShiresakiCode = line.ShiresakiCode, ShiresakiMei1 = line.ShiresakiMei1, ShiresakiMei2 = line.ShiresakiMei2, SyohinCode = line.SyohinCode,
                    SyohinMei = line.SyohinMei, SyohinMei2 = line.SyohinMei2, KikakuKataban = line.KikakuKataban, Color = line.Color, Size = line.Size,
                    TantosyaCode = line.TantosyaCode, BumonCode = line.BumonCode, SokoCode = TableGateway.FromDBString(reader, M + 10) ?? string.Empty,
                }));
            });
            // Only lines within the output ranges reach the ledger, each with its Key1 pair
            // resolved from its own item row.
            foreach (var line in komoku.ApplyRanges(condition, read, l => l.Item2))
            {
                Ledger.AddLine(lines, line.Item1, komoku.Resolve(condition.Key1, line.Item2));
            }

            // Fill receives the complete list of collected lines.
            new Ledger().Fill(result.Target, condition, lines);
            result.Status = BusinessStatus.Ok;
            return result;
        }

        /// <summary>仕入帳の行の組み立て：日付は仕入日、取引先は仕入先、税の区分ごとの金額は仕入額です。</summary>
        private class Ledger : Ledger7600<BES7600, BES7600Gokei>
        {
            /// <summary>
            /// Lines are dated by their purchase date, taken as an integer.
            /// </summary>
            protected override int DateOf(BES7600 line)
            {
                return (int)line.Shirebi;
            }

            protected override void SetParty(List<BES7600> lines, BES7600 to)
            {
                // Party fields come from the first line of the list, so the list must not be
                // empty; the purchase date, settlement date and supplier are all copied from that
                // line.
                BES7600 from = lines[0];
                to.Shirebi = from.Shirebi;
                to.Seisanbi = from.Seisanbi;
                to.ShiresakiCode = from.ShiresakiCode;
                to.ShiresakiMei1 = from.ShiresakiMei1;
                to.ShiresakiMei2 = from.ShiresakiMei2;
            }

            protected override void SetGokeiAmounts(BES7600Gokei row, decimal menzei, decimal sotozei, decimal uchizei, decimal hikazei)
            {
                // Each of the four amounts goes to the purchase column of the same tax class.
                row.MenZeiShire = menzei;
                row.SotoZeiShire = sotozei;
                row.UchiZeiShire = uchizei;
                row.HiKazeiShire = hikazei;
            }
        }
    }
}
