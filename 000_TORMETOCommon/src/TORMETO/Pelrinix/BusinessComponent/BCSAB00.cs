/*
 * Builds the expired-stock list by reading the gateway's expired rows into private Zaiko records.
 * Each record is given three key codes whose meaning depends on whether warehouse order or product
 * order applies, and the records are then filtered by the output ranges. Grouping runs by key 1,
 * then key 2, then product plus key 3. The keys must be set before grouping, because the group
 * loops and Sum read them. Category names for key 2 come from a second read of the Ems master,
 * done only when a product category is the key 2 item.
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
    /// 期限切れ在庫一覧表のビジネスコンポーネントです。在庫（PelrinixZaiko）のうち、商品の有効期間終了日が基準日以前のもの
    /// （条件によりロットの有効期限が基準日以前のものも）を、並びのキーごとに明細・見出し・計の行にします。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCSAB00 : ContextBoundObject
    {
        /// <summary>在庫の１件（倉庫・商品・ロット）</summary>
        private class Zaiko
        {
            public string SokoCode, SokoMei, SyohinCode, SyohinMei, SyohinMei2, KikakuKataban, Color, Size, LotNo, Tani, LocationNo;
            public int LotYukoKigen, YukoKikanTo;
            public decimal Suryo, Tanka, Kingaku;
            public short SuryoKeta, TankaKeta;
            /// <summary>
            /// The five product category codes are read from reader columns 17 to 21. KubunNo's
            /// 1-based number selects one of them.
            /// </summary>
            public string[] Kubun = new string[5];
            /// <summary>キー１～３のコードと名前</summary>
            public string Key1Code, Key1Mei, Key2Code, Key2Mei, Key3Code, Key3Mei;
        }

        /// <summary>
        /// 期限切れの在庫の行を計算します。キー１のまとまりごとに、（キー２があれば見出し、）明細、（キー２の計、）キー１の計の順に並べます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BESAB00>> CalculateOutput(BESAB00Condition condition)
        {
            BESysInfo sysInfo = condition.SysInfo;
            // A missing SysInfo counts as the lot option and stock management both off.
            bool lotOption = sysInfo != null && sysInfo.LotOption == OnOffType.On;
            bool zaikoKanri = sysInfo != null && sysInfo.ZaikoKanri == RevOnOffType.On;
            // Warehouse order is forced whenever stock management is on, whatever Order says.
            bool sokoOrder = zaikoKanri || condition.Order != KomokuID.SyohinKey;
            // Only one key-1 group per warehouse is made when stock management is off and CalcType
            // asks for the own warehouse. Otherwise key 1 is empty and all warehouses share one
            // group.
            bool sokoBetsu = !zaikoKanri && condition.CalcType == SokoCalcType.MySoko;

            List<Zaiko> list = new List<Zaiko>();
            // Lot-expiry rows are requested only when the lot option is on and the condition asks
            // for them.
            using (IDataReader reader = new PelrinixZaikoGateway().SelectKigenGire(
                (int)condition.CalcDateTo, lotOption && condition.WithLotYukoKigenGire, condition.WithoutKinshiMaster))
            {
                while (reader.Read())
                {
                    Zaiko z = new Zaiko()
                    {
                        SokoCode = TableGateway.FromDBString(reader, 0),
                        SokoMei = TableGateway.FromDBString(reader, 1),
                        SyohinCode = TableGateway.FromDBString(reader, 2),
                        SyohinMei = TableGateway.FromDBString(reader, 3),
                        SyohinMei2 = TableGateway.FromDBString(reader, 4),
                        KikakuKataban = TableGateway.FromDBString(reader, 5),
                        Color = TableGateway.FromDBString(reader, 6),
                        Size = TableGateway.FromDBString(reader, 7),
                        LotNo = TableGateway.FromDBString(reader, 8),
                        LotYukoKigen = TableGateway.FromDBInt(reader, 9),
                        YukoKikanTo = TableGateway.FromDBInt(reader, 10),
                        Tani = TableGateway.FromDBString(reader, 11),
                        Suryo = ToDecimal(reader, 12),
                        SuryoKeta = TableGateway.FromDBShort(reader, 13),
                        Tanka = ToDecimal(reader, 14),
                        TankaKeta = TableGateway.FromDBShort(reader, 15),
                        LocationNo = TableGateway.FromDBString(reader, 16),
                    };
                    for (int i = 0; i < 5; i++)
                    {
                        z.Kubun[i] = TableGateway.FromDBString(reader, 17 + i);
                    }
                    z.Kingaku = Math.Round(z.Suryo * z.Tanka, 0, MidpointRounding.AwayFromZero);
                    // With the lot option off, lot numbers are blanked, so a Lot range compares
                    // against an empty code.
                    if (!lotOption)
                    {
                        z.LotNo = string.Empty;
                    }
                    list.Add(z);
                }
            }

            int key2KubunNo = KubunNo(condition.Key2);
            Dictionary<string, string> kubunMei = new Dictionary<string, string>();
            // The category name table is loaded only when warehouse order uses a product category
            // as key 2.
            if (sokoOrder && key2KubunNo > 0)
            {
                using (IDataReader reader = PelrinixMasterGateway.Ems().Select())
                {
                    while (reader.Read())
                    {
                        // Names are keyed by Ems id and code joined by a tab, matching the lookup
                        // built below.
                        kubunMei[TableGateway.FromDBShort(reader, 0) + "\t" + TableGateway.FromDBString(reader, 1)] = TableGateway.FromDBString(reader, 2);
                    }
                }
            }

            bool hasKey2;
            foreach (Zaiko z in list)
            {
                // Warehouse order uses key 1 = warehouse (or empty), key 2 = product, category or
                // nothing, and key 3 = lot or product. Product order uses key 1 = product, key 2 =
                // lot or empty, and key 3 = warehouse.
                if (sokoOrder)
                {
                    z.Key1Code = sokoBetsu ? z.SokoCode : string.Empty;
                    z.Key1Mei = sokoBetsu ? z.SokoMei : string.Empty;
                    if (condition.Key2 == KomokuID.SyohinCD)
                    {
                        z.Key2Code = z.SyohinCode;
                        z.Key2Mei = z.SyohinMei;
                    }
                    else if (key2KubunNo > 0)
                    {
                        z.Key2Code = z.Kubun[key2KubunNo - 1];
                        string mei;
                        // The Ems id is offset from SyohinKubun1 by the category number; for
                        // example, category 3 looks up SyohinKubun1 + 2. A code with no master
                        // entry gets an empty name.
                        kubunMei.TryGetValue((short)(EmsId.SyohinKubun1 + key2KubunNo - 1) + "\t" + z.Key2Code, out mei);
                        z.Key2Mei = mei ?? string.Empty;
                    }
                    else
                    {
                        z.Key2Code = string.Empty;
                        z.Key2Mei = string.Empty;
                    }
                    bool lotKey = lotOption && condition.Key3 == KomokuID.Lot;
                    z.Key3Code = lotKey ? z.LotNo : z.SyohinCode;
                    z.Key3Mei = lotKey ? string.Empty : z.SyohinMei;
                }
                else
                {
                    bool lotKey = lotOption && condition.Key1 == KomokuID.Lot;
                    z.Key1Code = z.SyohinCode;
                    z.Key1Mei = z.SyohinMei;
                    z.Key2Code = lotKey ? z.LotNo : string.Empty;
                    z.Key2Mei = string.Empty;
                    z.Key3Code = z.SokoCode;
                    z.Key3Mei = z.SokoMei;
                }
            }
            // hasKey2 decides whether key-2 header and total rows are written. Its rule mirrors
            // the branch above.
            hasKey2 = sokoOrder ? condition.Key2 != KomokuID.None : lotOption && condition.Key1 == KomokuID.Lot;

            // Ranges test the raw product, warehouse and lot codes, not the assigned keys.
            list = list.Where(z => InRange(condition, z)).ToList();

            List<BESAB00> rows = new List<BESAB00>();
            // Key-1 groups are ordered ordinally by code; with an empty key 1 there is one group.
            foreach (var group1 in list.GroupBy(z => z.Key1Code).OrderBy(g => g.Key, StringComparer.Ordinal))
            {
                List<BESAB00> key1Rows = new List<BESAB00>();
                foreach (var group2 in group1.GroupBy(z => z.Key2Code).OrderBy(g => g.Key, StringComparer.Ordinal))
                {
                    Zaiko first2 = group2.First();
                    List<BESAB00> key2Rows = new List<BESAB00>();
                    // 明細は同じ商品・キー３の在庫（ロット・倉庫）を合わせます。
                    foreach (var group3 in group2.GroupBy(z => z.SyohinCode + "\t" + z.Key3Code)
                        .OrderBy(g => g.First().Key3Code, StringComparer.Ordinal).ThenBy(g => g.First().SyohinCode, StringComparer.Ordinal))
                    {
                        Zaiko z = group3.First();
                        // first2 supplies the key-1 and key-2 codes, which are the same across the
                        // whole key-2 group.
                        BESAB00 row = Sum(group3.ToList(), BESAB00.DataKubunType.Data, first2);
                        row.Key3Code = z.Key3Code;
                        row.Key3Mei = z.Key3Mei;
                        row.SyohinMei2 = z.SyohinMei2;
                        row.KikakuKataban = z.KikakuKataban;
                        row.Color = z.Color;
                        row.Size = z.Size;
                        row.Tani = z.Tani;
                        row.LocationNo = z.LocationNo;
                        row.TankaKeta = group3.Max(x => x.TankaKeta);
                        // The unit price becomes the weighted average, rounded to the largest
                        // price digits. For example, 2 at 100 plus 3 at 110 gives 530 / 5 = 106. A
                        // zero total quantity keeps the first row's price instead of dividing by
                        // zero.
                        row.Tanka = row.Suryo == 0m ? z.Tanka : Math.Round(row.Kingaku / row.Suryo, row.TankaKeta, MidpointRounding.AwayFromZero);
                        row.YukoKikanTo = (IntDate)z.YukoKikanTo;
                        // Lot expiries of 0 are ignored, so the earliest real expiry is shown, or
                        // 0 when no row has one.
                        int lotKigen = group3.Where(x => x.LotYukoKigen > 0).Select(x => x.LotYukoKigen).DefaultIfEmpty(0).Min();
                        row.LotYukoKigen = (IntDate)lotKigen;
                        key2Rows.Add(row);
                    }
                    if (hasKey2)
                    {
                        // The header is summed over an empty list, so its quantity and amount are
                        // 0 and its digits are 0.
                        key1Rows.Add(Sum(new List<Zaiko>(), BESAB00.DataKubunType.Key2, first2));
                        key1Rows.AddRange(key2Rows);
                        key1Rows.Add(Sum(group2.ToList(), BESAB00.DataKubunType.Key2Kei, first2));
                    }
                    else
                    {
                        key1Rows.AddRange(key2Rows);
                    }
                }
                rows.AddRange(key1Rows);
                // The key-1 total takes key 1 from the first row. Its key 2 is cleared because the
                // group can span several key-2 values.
                BESAB00 total = Sum(group1.ToList(), BESAB00.DataKubunType.Key1Kei, group1.First());
                total.Key2Code = string.Empty;
                total.Key2Mei1 = string.Empty;
                rows.Add(total);
            }
            return new BusinessEntityResult<List<BESAB00>>() { Target = rows };
        }

        /// <summary>在庫の数量と金額を合わせた行を作ります（キー１・キー２は key の在庫のもの）。</summary>
        private static BESAB00 Sum(List<Zaiko> list, BESAB00.DataKubunType kubun, Zaiko key)
        {
            // Key 1 and key 2 come from key, not from list, so an empty list still yields a
            // labelled row.
            return new BESAB00()
            {
                DataKubun = kubun,
                Key1Code = key.Key1Code,
                Key1Mei = key.Key1Mei,
                Key2Code = key.Key2Code,
                Key2Mei1 = key.Key2Mei,
                Suryo = list.Sum(z => z.Suryo),
                Kingaku = list.Sum(z => z.Kingaku),
                SuryoKeta = list.Select(z => z.SuryoKeta).DefaultIfEmpty((short)0).Max(),
            };
        }

        /// <summary>出力範囲（商品・倉庫・ロットNo）に入る在庫なら true。</summary>
        private static bool InRange(BESAB00Condition condition, Zaiko z)
        {
            // The five range slots are checked in turn. Items other than product, warehouse and
            // lot are skipped by continue, and an empty from or to leaves that bound open.
            KomokuID[] ids = { condition.Hani1, condition.Hani2, condition.Hani3, condition.Hani4, condition.Hani5 };
            string[] froms = { condition.Hani1From, condition.Hani2From, condition.Hani3From, condition.Hani4From, condition.Hani5From };
            string[] tos = { condition.Hani1To, condition.Hani2To, condition.Hani3To, condition.Hani4To, condition.Hani5To };
            for (int i = 0; i < ids.Length; i++)
            {
                string code;
                switch (ids[i])
                {
                    case KomokuID.SyohinCD: code = z.SyohinCode; break;
                    case KomokuID.Soko: code = z.SokoCode; break;
                    case KomokuID.Lot: code = z.LotNo; break;
                    default: continue;
                }
                // Codes compare ordinally, so "10" sorts before "9".
                if (!string.IsNullOrEmpty(froms[i]) && string.CompareOrdinal(code, froms[i]) < 0)
                {
                    return false;
                }
                if (!string.IsNullOrEmpty(tos[i]) && string.CompareOrdinal(code, tos[i]) > 0)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>商品区分の項目なら区分の番号（1～5）、それ以外は 0。</summary>
        private static int KubunNo(KomokuID komoku)
        {
            switch (komoku)
            {
                case KomokuID.SyohinKubun1CD: return 1;
                case KomokuID.SyohinKubun2CD: return 2;
                case KomokuID.SyohinKubun3CD: return 3;
                case KomokuID.SyohinKubun4CD: return 4;
                case KomokuID.SyohinKubun5CD: return 5;
                default: return 0;
            }
        }

        private static decimal ToDecimal(IDataRecord reader, int index)
        {
            // NULL becomes 0, and Convert.ToDecimal accepts any numeric column type the reader
            // returns.
            return reader.IsDBNull(index) ? 0m : Convert.ToDecimal(reader.GetValue(index));
        }
    }
}
