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
        /// 入出荷を戻して求めます。倉庫コードがすべて 0 か空なら全倉庫の合計です。商品指定のときは指定の商品だけです。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESA300>> CalculateOutput(BESA300Condition condition)
        {
            bool allSoko = string.IsNullOrEmpty(condition.SokoCode) || condition.SokoCode.Trim('0').Length == 0;
            bool oneSyohin = condition.SelectMode == BESA300.SelectModeType.Syohin;
            int from = condition.CalcDateFrom.IsEmpty() ? 0 : (int)condition.CalcDateFrom;
            int to = condition.CalcDateTo.IsEmpty() ? int.MaxValue : (int)condition.CalcDateTo;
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
                    haraidashi.SyukasuKeta = haraidashi.SuryoKeta;
                    moves.Add(haraidashi);
                }
            }
            moves = moves.Where(row => (int)row.NyuSyukabi >= from && inRange(row.SokoCode, row.SyohinCode, row.LotNo)).ToList();

            Func<BESA300, string> key = row => row.SyohinCode + "\t" + (condition.IsLotBetsuSyukei ? row.LotNo ?? string.Empty : string.Empty);
            List<string> lots = stock.Concat(moves).Select(row => row.LotNo).Where(lotNo => !string.IsNullOrEmpty(lotNo)).Distinct().OrderBy(lotNo => lotNo, StringComparer.Ordinal).ToList();
            List<BESA300> rows = new List<BESA300>();
            foreach (string group in stock.Concat(moves).Select(key).Distinct().OrderBy(k => k, StringComparer.Ordinal))
            {
                List<BESA300> groupStock = stock.Where(row => key(row) == group).ToList();
                List<BESA300> period = moves.Where(row => key(row) == group && (int)row.NyuSyukabi <= to)
                    .OrderBy(row => (int)row.NyuSyukabi).ThenBy(row => row.DenpyoSyurui == BESA300.DenpyoSyuruiType.Syu ? 1 : 0).ThenBy(row => row.DenpyoNo).ToList();
                decimal after = moves.Where(row => key(row) == group && (int)row.NyuSyukabi > to).Sum(row => row.Nyukasu - row.Syukasu);
                decimal atTo = groupStock.Sum(row => row.Zaikosu) - after;
                decimal nyuka = period.Sum(row => row.Nyukasu);
                decimal syuka = period.Sum(row => row.Syukasu);
                BESA300 first = groupStock.Concat(moves.Where(row => key(row) == group)).First();
                int suryoKeta = groupStock.Concat(period).Select(row => row.SuryoKeta).DefaultIfEmpty(0).Max();
                string lotNo = condition.IsLotBetsuSyukei ? first.LotNo : string.Empty;
                BESA300 head = groupStock.FirstOrDefault() ?? first;
                Func<BESA300.DataKubunType, BESA300> make = kubun => new BESA300()
                {
                    DataKubun = kubun,
                    SokoCode = allSoko ? condition.SokoCode : head.SokoCode,
                    SokoMei = allSoko ? null : head.SokoMei,
                    SyohinCode = first.SyohinCode,
                    SyohinMei = head.SyohinMei,
                    SyohinMei2 = head.SyohinMei2,
                    KikakuKataban = head.KikakuKataban,
                    Color = head.Color,
                    Size = head.Size,
                    LocationNo = head.LocationNo,
                    Irisu = head.Irisu,
                    IrisuKeta = head.IrisuKeta,
                    Key1Code = first.SyohinCode,
                    Key1Mei1 = head.SyohinMei,
                    Key1Mei2 = head.SyohinMei2,
                    LotNo = lotNo,
                    LotId = string.IsNullOrEmpty(lotNo) ? 0 : lots.IndexOf(lotNo) + 1,
                    SuryoKeta = suryoKeta,
                    NyukasuKeta = -1,
                    SyukasuKeta = -1,
                };

                BESA300 kuriko = make(BESA300.DataKubunType.Kuriko);
                kuriko.DenpyoSyurui = BESA300.DenpyoSyuruiType.ZenKurikoshi;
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
                    detail.IsFirstMeisai = i == 0 || (int)period[i - 1].NyuSyukabi != (int)move.NyuSyukabi;
                    detail.IsDispZaikosu = i == period.Count - 1 || (int)period[i + 1].NyuSyukabi != (int)move.NyuSyukabi;
                    rows.Add(detail);
                }
                BESA300 goukei = make(BESA300.DataKubunType.Goukei);
                goukei.Nyukasu = nyuka;
                goukei.Syukasu = syuka;
                goukei.NyukasuKeta = suryoKeta;
                goukei.SyukasuKeta = suryoKeta;
                goukei.Zaikosu = atTo;
                rows.Add(goukei);
            }
            return new BusinessEntityResult<List<BESA300>>() { Target = rows };
        }
    }
}
