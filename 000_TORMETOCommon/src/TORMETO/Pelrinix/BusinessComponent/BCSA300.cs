/*
 * Builds stock ledger rows. It reads current stock, shipment lines and material-issue lines (each
 * issue voucher also yields one product-completion receipt), and filters them by warehouse,
 * product, lot and output range. It groups them by product, optionally also by warehouse and lot.
 * For each group, stock at the end of the period is worked out by undoing the movements dated
 * after the period from current stock. Opening stock is then found by undoing the movements inside
 * the period. The group emits a Kuriko row, one Meisai row per movement with a running balance,
 * and a Goukei row. RowOf supplies the codes that PelrinixKomokuResolver needs for keys and
 * ranges.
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
    /// 在庫受払の照会（在庫受払帳）の行を作るビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSA300 : ContextBoundObject
    {
        /// <summary>
        /// 商品（ロット別ならロットも）ごとに、期間の初めの繰越在庫、期間内の入出荷の伝票行（出荷、製品の完成、資材の払出。日付・伝票Noの順で、
        /// 行の後の在庫数はその日の最後の行に出します）、期間の合計を返します。在庫数は今の在庫（PelrinixZaiko）から期間の後と期間内の
        /// 入出荷を戻して求めます。倉庫コードがすべて 0 か空なら全倉庫の合計（別が倉庫なら倉庫ごと）です。商品指定のときは指定の商品だけです。
        /// 毎（Key1）の項目（倉庫・商品とその規格・型番・色・サイズ）のコードの順に並べ、出力範囲（「キー１」は毎の項目）に入る在庫・入出荷だけを集めます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA300>> CalculateOutput(BESA300Condition condition)
        {
            BusinessEntityResult<List<BESA300>> result = new BusinessEntityResult<List<BESA300>>() { Target = new List<BESA300>() };
            // The ranges are applied from a copy of the condition. Any range set to the Key1
            // placeholder is replaced by the actual Key1. For example, if Hani2 is Key1 and Key1
            // is SokoCode, the copy's Hani2 becomes SokoCode.
            BESA300Condition ranges = condition.Clone();
            Func<KomokuID, KomokuID> hani = id => id == KomokuID.Key1 ? condition.Key1 : id;
            ranges.Hani1 = hani(ranges.Hani1);
            ranges.Hani2 = hani(ranges.Hani2);
            ranges.Hani3 = hani(ranges.Hani3);
            ranges.Hani4 = hani(ranges.Hani4);
            ranges.Hani5 = hani(ranges.Hani5);
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(Columns);
            if (komoku.Refuses(result, ranges, "在庫受払帳", "BCSA300", condition.Key1))
            {
                return result;
            }
            // A code made only of zeros, such as "000", also means all warehouses.
            bool allSoko = string.IsNullOrEmpty(condition.SokoCode) || condition.SokoCode.Trim('0').Length == 0;
            bool oneSyohin = condition.SelectMode == BESA300.SelectModeType.Syohin;
            int from = condition.CalcDateFrom.IsEmpty() ? 0 : (int)condition.CalcDateFrom;
            // An empty end date becomes int.MaxValue, so no movement counts as after the period.
            int to = condition.CalcDateTo.IsEmpty() ? int.MaxValue : (int)condition.CalcDateTo;
            // A missing lot compares as "". So once LotNoFrom is set, rows without a lot always
            // fall below it and are excluded.
            Func<string, string, string, bool> inRange = (soko, syohin, lotNo) =>
                (allSoko || soko == condition.SokoCode)
                && (!oneSyohin || syohin == condition.SyohinCode)
                && (string.IsNullOrEmpty(condition.LotNoFrom) || string.CompareOrdinal(lotNo ?? string.Empty, condition.LotNoFrom) >= 0)
                && (string.IsNullOrEmpty(condition.LotNoTo) || string.CompareOrdinal(lotNo ?? string.Empty, condition.LotNoTo) <= 0);

            List<BESA300> stock = new List<BESA300>();
            using (IDataReader reader = new PelrinixZaikoGateway().SelectWithSokoMei())
            {
                while (reader.Read())
                {
                    BESA300 row = new BESA300()
                    {
                        SokoCode = TableGateway.FromDBString(reader, 0),
                        SyohinCode = TableGateway.FromDBString(reader, 1),
                        LotNo = TableGateway.FromDBString(reader, 2),
                        SyohinMei = TableGateway.FromDBString(reader, 4),
                        SyohinMei2 = TableGateway.FromDBString(reader, 5),
                        KikakuKataban = TableGateway.FromDBString(reader, 6),
                        Color = TableGateway.FromDBString(reader, 7),
                        Size = TableGateway.FromDBString(reader, 8),
                        Zaikosu = reader.GetDecimal(10),
                        SuryoKeta = TableGateway.FromDBShort(reader, 11),
                        TankaKeta = TableGateway.FromDBShort(reader, 13),
                        LocationNo = TableGateway.FromDBString(reader, 14),
                        Irisu = reader.IsDBNull(15) ? 0m : reader.GetDecimal(15),
                        IrisuKeta = TableGateway.FromDBShort(reader, 16),
                        SokoMei = TableGateway.FromDBString(reader, 20),
                    };
                    if (inRange(row.SokoCode, row.SyohinCode, row.LotNo))
                    {
                        stock.Add(row);
                    }
                }
            }

            List<BESA300> moves = new List<BESA300>();
            // Only shipments from the start date on are requested. Each shipment line gives an
            // outgoing quantity, and its incoming digit count is set to -1.
            using (IDataReader reader = new PelrinixSyukaGateway().SelectForList(from, 0, 0, 0, new KeyValuePair<string, string[]>[0]))
            {
                while (reader.Read())
                {
                    BESA300 row = new BESA300()
                    {
                        DenpyoSyurui = BESA300.DenpyoSyuruiType.Syu,
                        HeaderId = TableGateway.FromDBInt(reader, 0),
                        DenpyoNo = TableGateway.FromDBInt(reader, 2),
                        NyuSyukabi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        NyuSyukasakiCode = TableGateway.FromDBString(reader, 4),
                        SokoCode = TableGateway.FromDBString(reader, 7),
                        SyohinCode = TableGateway.FromDBString(reader, 9),
                        LotNo = TableGateway.FromDBString(reader, 15),
                        Syukasu = reader.GetDecimal(19),
                        SuryoKeta = TableGateway.FromDBShort(reader, 20),
                        NyukasuKeta = -1,
                        NyuSyukasakiMei1 = TableGateway.FromDBString(reader, 27),
                        NyuSyukasakiMei2 = TableGateway.FromDBString(reader, 28),
                    };
                    row.SyukasuKeta = row.SuryoKeta;
                    moves.Add(row);
                }
            }
            HashSet<int> completed = new HashSet<int>();
            using (IDataReader reader = new PelrinixHaraidashiGateway().SelectForList(0, 0, new KeyValuePair<string, string[]>[0]))
            {
                while (reader.Read())
                {
                    int headerId = TableGateway.FromDBInt(reader, 0);
                    // The reader returns one line per issued material. The first line of each
                    // voucher also adds the finished-product receipt, dated from column 3, while
                    // each issue is dated from column 11.
                    if (completed.Add(headerId))
                    {
                        // 製品の完成（入荷）は伝票に１つ
                        BESA300 kansei = new BESA300()
                        {
                            DenpyoSyurui = BESA300.DenpyoSyuruiType.Sir,
                            DenpyoShikibetu = 1,
                            HeaderId = headerId,
                            DenpyoNo = TableGateway.FromDBInt(reader, 2),
                            NyuSyukabi = new IntDate(TableGateway.FromDBInt(reader, 3)),
                            SyohinCode = TableGateway.FromDBString(reader, 4),
                            LotNo = TableGateway.FromDBString(reader, 6),
                            SokoCode = TableGateway.FromDBString(reader, 8),
                            Nyukasu = reader.GetDecimal(9),
                            SuryoKeta = TableGateway.FromDBShort(reader, 10),
                            SyukasuKeta = -1,
                        };
                        kansei.NyukasuKeta = kansei.SuryoKeta;
                        moves.Add(kansei);
                    }
                    // 資材の払出
                    BESA300 haraidashi = new BESA300()
                    {
                        DenpyoSyurui = BESA300.DenpyoSyuruiType.Syu,
                        DenpyoShikibetu = 1,
                        HeaderId = headerId,
                        SeihinHeaderId = headerId,
                        DenpyoNo = TableGateway.FromDBInt(reader, 2),
                        NyuSyukabi = new IntDate(TableGateway.FromDBInt(reader, 11)),
                        NyuSyukasakiCode = TableGateway.FromDBString(reader, 4),
                        NyuSyukasakiMei1 = TableGateway.FromDBString(reader, 5),
                        SeihinSokoCode = TableGateway.FromDBString(reader, 8),
                        SyohinCode = TableGateway.FromDBString(reader, 12),
                        LotNo = TableGateway.FromDBString(reader, 14),
                        SokoCode = TableGateway.FromDBString(reader, 16),
                        Syukasu = reader.GetDecimal(17),
                        SuryoKeta = TableGateway.FromDBShort(reader, 18),
                        NyukasuKeta = -1,
                    };
                    // Only the outgoing digit count is set. The incoming side stays -1, as in
                    // shipments.
                    haraidashi.SyukasuKeta = haraidashi.SuryoKeta;
                    moves.Add(haraidashi);
                }
            }
            // Only the lower date bound is applied here. Movements after the end date are kept so
            // that current stock can be rolled back to the end of the period.
            moves = moves.Where(row => (int)row.NyuSyukabi >= from && inRange(row.SokoCode, row.SyohinCode, row.LotNo)).ToList();
            stock = komoku.ApplyRanges(ranges, stock, RowOf);
            moves = komoku.ApplyRanges(ranges, moves, RowOf);

            // Warehouses are kept apart only when all warehouses are read and warehouse is Key1 or
            // Key2. With a single warehouse selected, only that warehouse is read anyway.
            bool sokoBetsu = allSoko && (condition.Key2 == KomokuID.SokoCode || condition.Key1 == KomokuID.SokoCode);
            // For example, warehouse S1, product A01 and lot L1 give "S1\tA01\tL1" when warehouses
            // and lots are split, and "A01\t" when neither is.
            Func<BESA300, string> key = row => (sokoBetsu ? row.SokoCode + "\t" : string.Empty) + row.SyohinCode + "\t"
                + (condition.IsLotBetsuSyukei ? row.LotNo ?? string.Empty : string.Empty);
            Func<BESA300, string[]> key1 = row => condition.Key1 == KomokuID.None ? new[] { row.SyohinCode, row.SyohinMei, row.SyohinMei2 } : komoku.Resolve(condition.Key1, RowOf(row));
            List<string> lots = stock.Concat(moves).Select(row => row.LotNo).Where(lotNo => !string.IsNullOrEmpty(lotNo)).Distinct().OrderBy(lotNo => lotNo, StringComparer.Ordinal).ToList();
            List<BESA300> rows = new List<BESA300>();
            // Groups are ordered by their key1 code and then by their own key, both using ordinal
            // comparison.
            foreach (string group in stock.Concat(moves).GroupBy(key).OrderBy(g => key1(g.First())[0] ?? string.Empty, StringComparer.Ordinal)
                .ThenBy(g => g.Key, StringComparer.Ordinal).Select(g => g.Key))
            {
                List<BESA300> groupStock = stock.Where(row => key(row) == group).ToList();
                // Within a day, receipts come before issues, and then vouchers are ordered by
                // number. The running balance therefore follows this order.
                List<BESA300> period = moves.Where(row => key(row) == group && (int)row.NyuSyukabi <= to)
                    .OrderBy(row => (int)row.NyuSyukabi).ThenBy(row => row.DenpyoSyurui == BESA300.DenpyoSyuruiType.Syu ? 1 : 0).ThenBy(row => row.DenpyoNo).ToList();
                decimal after = moves.Where(row => key(row) == group && (int)row.NyuSyukabi > to).Sum(row => row.Nyukasu - row.Syukasu);
                // Stock at the end of the period: current stock minus the net movement after it.
                // For example, 100 − (+30) = 70.
                decimal atTo = groupStock.Sum(row => row.Zaikosu) - after;
                decimal nyuka = period.Sum(row => row.Nyukasu);
                decimal syuka = period.Sum(row => row.Syukasu);
                // Never empty, because every group key comes from at least one stock or movement
                // row.
                BESA300 first = groupStock.Concat(moves.Where(row => key(row) == group)).First();
                int suryoKeta = groupStock.Concat(period).Select(row => row.SuryoKeta).DefaultIfEmpty(0).Max();
                string lotNo = condition.IsLotBetsuSyukei ? first.LotNo : string.Empty;
                // Names are taken from a stock row where one exists, because the movement rows
                // built above carry no product or warehouse names.
                BESA300 head = groupStock.FirstOrDefault() ?? first;
                string[] k1 = key1(head);
                Func<BESA300.DataKubunType, BESA300> make = kubun => new BESA300()
                {
                    DataKubun = kubun,
                    SokoCode = allSoko && !sokoBetsu ? condition.SokoCode : head.SokoCode,
                    SokoMei = allSoko && !sokoBetsu ? null : head.SokoMei,
                    SyohinCode = first.SyohinCode,
                    SyohinMei = head.SyohinMei,
                    SyohinMei2 = head.SyohinMei2,
                    KikakuKataban = head.KikakuKataban,
                    Color = head.Color,
                    Size = head.Size,
                    LocationNo = head.LocationNo,
                    Irisu = head.Irisu,
                    IrisuKeta = head.IrisuKeta,
                    Key1Code = k1[0],
                    Key1Mei1 = k1[1],
                    Key1Mei2 = k1[2],
                    LotNo = lotNo,
                    LotId = string.IsNullOrEmpty(lotNo) ? 0 : lots.IndexOf(lotNo) + 1,
                    SuryoKeta = suryoKeta,
                    NyukasuKeta = -1,
                    SyukasuKeta = -1,
                };

                BESA300 kuriko = make(BESA300.DataKubunType.Kuriko);
                kuriko.DenpyoSyurui = BESA300.DenpyoSyuruiType.ZenKurikoshi;
                // Opening stock, for example 70 − received 40 + shipped 25 = 55. Adding each
                // movement in the loop then ends exactly at the end-of-period stock.
                kuriko.Zaikosu = atTo - nyuka + syuka;
                rows.Add(kuriko);
                decimal zaikosu = kuriko.Zaikosu;
                for (int i = 0; i < period.Count; i++)
                {
                    BESA300 detail = make(BESA300.DataKubunType.Meisai);
                    BESA300 move = period[i];
                    detail.DenpyoSyurui = move.DenpyoSyurui;
                    detail.DenpyoShikibetu = move.DenpyoShikibetu;
                    detail.DenpyoNo = move.DenpyoNo;
                    detail.HeaderId = move.HeaderId;
                    detail.SeihinHeaderId = move.SeihinHeaderId;
                    detail.SeihinSokoCode = move.SeihinSokoCode;
                    detail.NyuSyukabi = move.NyuSyukabi;
                    detail.NyuSyukasakiCode = move.NyuSyukasakiCode;
                    detail.NyuSyukasakiMei1 = move.NyuSyukasakiMei1;
                    detail.NyuSyukasakiMei2 = move.NyuSyukasakiMei2;
                    detail.Nyukasu = move.Nyukasu;
                    detail.NyukasuKeta = move.NyukasuKeta;
                    detail.Syukasu = move.Syukasu;
                    detail.SyukasuKeta = move.SyukasuKeta;
                    zaikosu += move.Nyukasu - move.Syukasu;
                    detail.Zaikosu = zaikosu;
                    // For example, movement dates d1, d1, d2 give first-row flags true, false,
                    // true and balance-shown flags false, true, true. The balance therefore
                    // appears once per day, on that day's last row.
                    detail.IsFirstMeisai = i == 0 || (int)period[i - 1].NyuSyukabi != (int)move.NyuSyukabi;
                    detail.IsDispZaikosu = i == period.Count - 1 || (int)period[i + 1].NyuSyukabi != (int)move.NyuSyukabi;
                    rows.Add(detail);
                }
                // The total row carries the period's received and shipped quantities and the
                // end-of-period stock. BCSA100 and BCSA200 read these totals.
                BESA300 goukei = make(BESA300.DataKubunType.Goukei);
                goukei.Nyukasu = nyuka;
                goukei.Syukasu = syuka;
                goukei.NyukasuKeta = suryoKeta;
                goukei.SyukasuKeta = suryoKeta;
                goukei.Zaikosu = atTo;
                rows.Add(goukei);
            }
            result.Target = rows;
            return result;
        }

        /// <summary>在庫・入出荷の明細が埋める列（キー・出力範囲の項目を求めるもの）</summary>
        private const PelrinixKomokuColumns Columns = PelrinixKomokuColumns.Syohin | PelrinixKomokuColumns.Soko | PelrinixKomokuColumns.Lot;

        /// <summary>在庫・入出荷の行のコードと値（キー・出力範囲の項目を求めるもの）</summary>
        private static PelrinixKomokuRow RowOf(BESA300 row)
        {
            // Carries only the codes and names that PelrinixKomokuResolver reads for keys and
            // ranges.
            return new PelrinixKomokuRow()
            {
                SokoCode = row.SokoCode, SyohinCode = row.SyohinCode, SyohinMei = row.SyohinMei, SyohinMei2 = row.SyohinMei2,
                KikakuKataban = row.KikakuKataban, Color = row.Color, Size = row.Size, LotNo = row.LotNo,
            };
        }
    }
}
