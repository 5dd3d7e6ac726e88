/*
 * Reads sales slips in two passes. The header query builds one BEInputSYK per row and indexes it
 * by DojiId. The line query then attaches each detail row to its slip through that id, and Total
 * computes each slip's totals from the attached lines. FindSimple runs the same header query but
 * keeps only the slip number, date, customer code and name. ReadHeader hands the addressee columns
 * from 19 onward to BCH4500.ReadAtesaki, so the header query's layout must match
 * PelrinixSyukaLabelGateway.AtesakiColumnCount.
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
    /// 売上伝票（H4100 売上伝票入力の伝票：同時入力伝票 PelrinixDoji の売上・仕入売上）を読むビジネスコンポーネントです。
    /// 得意先の名称・住所・敬称は得意先マスター、直送先の名称・住所・敬称・先方担当者は直送先マスターから読みます。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCH4100 : ContextBoundObject
    {
        /// <summary>
        /// 条件に合う売上伝票を、見出し・明細・合計とともに読みます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEInputSYK>> Find(BEInputCondition condition)
        {
            PelrinixDojiGateway gateway = new PelrinixDojiGateway();
            List<BEInputSYK> list = new List<BEInputSYK>();
            Dictionary<int, BEInputSYK> byId = new Dictionary<int, BEInputSYK>();
            using (IDataReader reader = gateway.SelectSalesSlips(condition))
            {
                while (reader.Read())
                {
                    BEInputSYK slip = ReadHeader(reader);
                    list.Add(slip);
                    // If two header rows share a DojiId, the later one replaces the earlier in the
                    // index, so lines attach to the later slip while both stay in the list.
                    byId[slip.InputSYKH.DojiId] = slip;
                }
            }
            using (IDataReader reader = gateway.SelectSalesSlipLines(condition))
            {
                while (reader.Read())
                {
                    BEInputSYK slip;
                    // A line whose slip id was not returned by the header query is skipped rather
                    // than treated as an error.
                    if (!byId.TryGetValue(TableGateway.FromDBInt(reader, 0), out slip))
                    {
                        continue;
                    }
                    // Numeric columns go through ToDecimal so that a NULL quantity, price, amount
                    // or tax counts as 0.
                    slip.InputSYKM.Add(new BEInputSYKM()
                    {
                        Gyo = TableGateway.FromDBShort(reader, 1),
                        SyohinCode = TableGateway.FromDBString(reader, 2),
                        SyohinMei = TableGateway.FromDBString(reader, 3),
                        Suryo = ToDecimal(reader, 4),
                        Tani = TableGateway.FromDBString(reader, 5),
                        Tanka = ToDecimal(reader, 6),
                        Kingaku = ToDecimal(reader, 7),
                        Zeigaku = ToDecimal(reader, 8),
                        Biko = TableGateway.FromDBString(reader, 9),
                    });
                }
            }
            // Totals are computed only after every line is attached. A slip with no lines gets a
            // sales total of 0.
            foreach (BEInputSYK slip in list)
            {
                Total(slip);
            }
            return new BusinessEntityResult<List<BEInputSYK>>() { Target = list };
        }

        /// <summary>
        /// 条件に合う売上伝票の一覧（見出しだけ）を読みます。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEInputSearchResult>> FindSimple(BEInputCondition condition)
        {
            List<BEInputSearchResult> list = new List<BEInputSearchResult>();
            using (IDataReader reader = new PelrinixDojiGateway().SelectSalesSlips(condition))
            {
                while (reader.Read())
                {
                    // Column ordinals are the same as those ReadHeader uses for this query.
                    list.Add(new BEInputSearchResult()
                    {
                        DenpyoNo = TableGateway.FromDBInt(reader, 1),
                        DenpyoHizuke = new IntDate(TableGateway.FromDBInt(reader, 3)),
                        TokuisakiCode = TableGateway.FromDBString(reader, 4),
                        TokuisakiMei1 = TableGateway.FromDBString(reader, 5),
                    });
                }
            }
            return new BusinessEntityResult<List<BEInputSearchResult>>() { Target = list };
        }

        private static BEInputSYK ReadHeader(IDataReader reader)
        {
            int denku;
            BEInputSYK slip = new BEInputSYK();
            BEInputSYKH h = slip.InputSYKH;
            h.DojiId = TableGateway.FromDBInt(reader, 0);
            h.DenpyoNo = TableGateway.FromDBInt(reader, 1);
            // The slip type column is a string. Anything that does not parse as an integer falls
            // back to Kakeuriage, and a parsed number is cast without checking that the enum
            // defines it.
            h.Denku = int.TryParse(TableGateway.FromDBString(reader, 2), out denku) ? (Denku)denku : Denku.Kakeuriage;
            h.Uriagebi = new IntDate(TableGateway.FromDBInt(reader, 3));
            h.TokuisakiCode = TableGateway.FromDBString(reader, 4);
            h.TokuisakiMei1 = TableGateway.FromDBString(reader, 5);
            h.TokuisakiMei2 = TableGateway.FromDBString(reader, 6);
            h.YubinBango = TableGateway.FromDBString(reader, 7);
            h.Jyusyo1 = TableGateway.FromDBString(reader, 8);
            h.Jyusyo2 = TableGateway.FromDBString(reader, 9);
            h.TelNo = TableGateway.FromDBString(reader, 10);
            h.FAXNo = TableGateway.FromDBString(reader, 11);
            h.Tekiyo = TableGateway.FromDBString(reader, 12);
            h.ChokusosakiCode = TableGateway.FromDBString(reader, 13);
            // Column 14 is not read here.
            h.BumonCode = TableGateway.FromDBString(reader, 15);
            // The short value is cast without range checking; only Int and Out are acted on in
            // Total.
            h.SyohizeiTsuchi = (CalcTaxPelrinix)TableGateway.FromDBShort(reader, 16);
            h.NohinsyoYoshi = TableGateway.FromDBShort(reader, 17);
            h.SenpoTantosyaMei = TableGateway.FromDBString(reader, 18);
            // 得意先と直送先の宛名（敬称のない宛先は「様」）。伝票に先方担当者がなければ得意先マスターの先方担当者です
            BEH4500 t = new BEH4500(), c = new BEH4500();
            // The customer's addressee block starts at column 19, and the ship-to block follows it
            // after AtesakiColumnCount columns.
            BCH4500.ReadAtesaki(reader, 19, t);
            BCH4500.ReadAtesaki(reader, 19 + PelrinixSyukaLabelGateway.AtesakiColumnCount, c);
            h.Keisyo = t.Keisyo;
            h.Keisyo2 = t.Keisyo2;
            h.SenpoTantosyaMei = string.IsNullOrEmpty(h.SenpoTantosyaMei) ? t.SenpoTantosyaMei : h.SenpoTantosyaMei;
            // The ship-to block's postal code is stored in cms_mail, and its name, address, phone,
            // fax and honorific go into the matching cms fields.
            slip.ChokusosakiCMS = new BEChokusosakiCMS() { cms_mei1 = c.TokuisakiMei1, cms_mei2 = c.TokuisakiMei2, cms_ad1 = c.Jyusyo1, cms_ad2 = c.Jyusyo2,
                cms_mail = c.YubinBango, cms_tel = c.TelNo, cms_fax = c.FaxNo, cms_keisyo = c.Keisyo };
            slip.ChokusosakiFMS.fms_mei = c.SenpoTantosyaMei;
            return slip;
        }

        /// <summary>明細から合計を出します（内税なら税は金額に含まれ、内税の合計に、外税なら外税の合計に入ります）。</summary>
        private static void Total(BEInputSYK slip)
        {
            BEInputSYKT t = slip.InputSYKT;
            // The sales total is the sum of line amounts whatever the tax mode.
            t.UriageGokei = slip.InputSYKM.Sum(m => m.Kingaku);
            decimal zei = slip.InputSYKM.Sum(m => m.Zeigaku);
            // Any other tax mode leaves both tax totals at their existing values.
            if (slip.InputSYKH.SyohizeiTsuchi == CalcTaxPelrinix.Int)
            {
                t.UchiZeiGokei = zei;
            }
            else if (slip.InputSYKH.SyohizeiTsuchi == CalcTaxPelrinix.Out)
            {
                t.SotoZeiGokei = zei;
            }
        }

        private static decimal ToDecimal(IDataRecord reader, int index)
        {
            // Convert.ToDecimal accepts whatever numeric type the provider returns, and NULL
            // becomes 0.
            return reader.IsDBNull(index) ? 0m : Convert.ToDecimal(reader.GetValue(index));
        }
    }
}
