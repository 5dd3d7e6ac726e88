/*
 * Builds the ABC rank up/down list. Each customer or product is ranked twice by
 * PelrinixABCRanking.Rank, once for the target period and once for the comparison period, using
 * the rank conditions from ReadRanks and a grouping function. That function drops sales outside
 * the output ranges and records the key 1/key 2 code-and-name pairs in a dictionary. The
 * target-period results are then walked in their returned order and matched to the comparison
 * result by group and code. The ones that pass the direction and step-count filter become detail
 * rows, with a heading row inserted when key 2 is set.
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
    /// ＡＢＣランクアップダウン表（対象期間と比較期間のランクの変動）を計算するビジネスコンポーネントです。
    /// </summary>
    [SessionContext(SessionMode.FullAuto)]
    public class BCHP300 : ContextBoundObject
    {
        /// <summary>
        /// 対象期間と比較期間のそれぞれで、得意先（または商品）の売上に順位を付けて売上累計の構成比でランクに振り分け、
        /// 対象期間に売上のあるものについて、比較期間からのランクの変動（ランクの条件の並びで上がった段数が正）を求めます。
        /// 変動の向き（アップ・ダウン・両方）と段数（この段数以上）に合うものを、対象期間の順位の順に返します。
        /// 比較期間に売上のないものは、段数が 0 のときだけ出します。集計キー１・２を指定すれば、売上をその項目（得意先・商品の区分）の組に分け、
        /// 組ごとに順位とランクを付けます（キー２が変わるごとに見出しの行を入れます）。出力範囲はその項目が範囲に入る売上だけを集計します。
        /// 得意先・商品の台帳が持たない項目（事業所・営業・ステータス）は断ります。
        /// </summary>
        [TransactionSupport(TransactionMode.Supported)]
        public virtual BusinessEntityResult<List<BEHP300CL>> CalculateOutput(BEHP300Condition condition)
        {
            // result is handed to Refuses first, so when Refuses returns true the method returns
            // result as Refuses left it and none of the later steps run.
            BusinessEntityResult<List<BEHP300CL>> result = new BusinessEntityResult<List<BEHP300CL>>();
            PelrinixKomokuResolver komoku = new PelrinixKomokuResolver(PelrinixKomokuColumns.Tokuisaki | PelrinixKomokuColumns.Syohin);
            if (komoku.Refuses(result, condition, "ＡＢＣランクアップダウン表", "BCHP300", condition.Key1, condition.Key2))
            {
                return result;
            }
            // 売上（得意先と商品の組）の集計キーの組。範囲に入らない売上は null で除きます
            Dictionary<string, string[][]> keys = new Dictionary<string, string[][]>();
            // Passed to both Rank calls below, this returns the group code (key 1 code, a tab, key
            // 2 code), or null to drop the sale. As a side effect it stores the resolved key
            // arrays in keys, so keys is filled only by the ranking calls, and the loop below
            // reads it after them. A later call that yields the same code overwrites the entry.
            Func<string, string, string> group = (tokuisaki, syohin) =>
            {
                PelrinixKomokuRow row = new PelrinixKomokuRow() { TokuisakiCode = tokuisaki, SyohinCode = syohin };
                // The single-row list is run through ApplyRanges; an empty result means this
                // customer/product pair falls outside a range condition.
                if (komoku.ApplyRanges(condition, new[] { row }, r => r).Count == 0)
                {
                    return null;
                }
                // Resolve's array is read as code at index 0 and name at index 1, which become
                // Key1Code/Key1Mei and Key2Code/Key2Mei on the output rows.
                string[][] key = { komoku.Resolve(condition.Key1, row), komoku.Resolve(condition.Key2, row) };
                // The tab separator keeps code pairs apart: "1" with "23" gives "1\t23" and "12"
                // with "3" gives "12\t3", not the same string twice.
                string code = key[0][0] + "\t" + key[1][0];
                keys[code] = key;
                return code;
            };
            List<KeyValuePair<ABCRank, decimal>> ranks = PelrinixABCRanking.ReadRanks();
            // With no rank conditions no period can be graded, so the method stops with error
            // BCHP3002 before either ranking call.
            if (ranks.Count == 0)
            {
                result.Status = BusinessStatus.Error;
                result.SetErrorInfo("BCHP3002", "ＡＢＣランクの条件がありません。");
                return result;
            }

            bool bySyohin = condition.ABCType == ABCType.ShohinBetsu;
            List<PelrinixABCRanking.Ranked> taisyo = PelrinixABCRanking.Rank(condition.SysInfo, condition.ABCKikanTaisyo, bySyohin, ranks, group);
            // Keyed by group, tab and code, so the same code under different key groups is matched
            // separately; ToDictionary throws if Rank returns the same group and code twice.
            Dictionary<string, PelrinixABCRanking.Ranked> hikaku = PelrinixABCRanking.Rank(condition.SysInfo, condition.ABCKikanHikaku, bySyohin, ranks, group)
                .ToDictionary(r => r.Group + "\t" + r.Code);
            Dictionary<string, string[]> masters = PelrinixABCRanking.ReadMasters(bySyohin);

            List<BEHP300CL> rows = new List<BEHP300CL>();
            foreach (PelrinixABCRanking.Ranked row in taisyo)
            {
                PelrinixABCRanking.Ranked other;
                bool compared = hikaku.TryGetValue(row.Group + "\t" + row.Code, out other);
                // RankIndex is a position in the rank condition list, so change is positive when
                // the target period sits in an earlier condition. For example, comparison index 2
                // and target index 0 give +2 (up two steps). Without a comparison entry change
                // stays 0.
                int change = compared ? other.RankIndex - row.RankIndex : 0;
                bool match;
                // With RankRange 1 and change -2, Up fails (-2 >= 1 is false), while Down and the
                // default both-ways case pass. With RankRange 0, Up keeps every row whose change
                // is 0 or more.
                switch (condition.ABCUpDown)
                {
                    case UpDown.Up: match = change >= condition.RankRange; break;
                    case UpDown.Down: match = -change >= condition.RankRange; break;
                    default: match = Math.Abs(change) >= condition.RankRange; break;
                }
                // Rows missing from the comparison period have change 0, which passes every
                // direction when RankRange is 0; this check drops them for any other range.
                if (!match || (!compared && condition.RankRange != 0))
                {
                    continue;
                }
                // row.Group is read as a code the group function returned and stored; a group
                // value it never recorded makes this lookup throw KeyNotFoundException.
                string[][] key = keys[row.Group];
                // A heading goes in when key 2 is set and the key 1/key 2 codes differ from the
                // row added just before, heading or detail. If one group's rows are not
                // consecutive in taisyo, its heading appears again.
                if ((condition.Key2 != KomokuID.None && condition.Key2 != KomokuID.k000_None) && (rows.Count == 0 || rows[rows.Count - 1].Key1Code != key[0][0] || rows[rows.Count - 1].Key2Code != key[1][0]))
                {
                    rows.Add(new BEHP300CL() { DataKubun = BEHP300.DataKubunType.Key2Midashi, Key1Code = key[0][0], Key1Mei = key[0][1], Key2Code = key[1][0], Key2Mei = key[1][1] });
                }
                BEHP300CL line = new BEHP300CL()
                {
                    DataKubun = BEHP300.DataKubunType.Meisai,
                    Key1Code = key[0][0],
                    Key1Mei = key[0][1],
                    Key2Code = key[1][0],
                    Key2Mei = key[1][1],
                    Key3Code = row.Code,
                    TaisyoUriage = row.Uriage,
                    TaisyoJuni = row.Juni,
                    TaisyoRank = ABCTool.GetRankText(row.Rank),
                    HikakuUriage = compared ? other.Uriage : 0m,
                    HikakuJuni = compared ? other.Juni : 0,
                    HikakuRank = compared ? ABCTool.GetRankText(other.Rank) : null,
                    RankRange = (short)change,
                };
                // Target sales as a percentage of comparison sales, rounded to one decimal: 150000
                // against 120000 gives 125.0. A zero comparison, including no comparison entry,
                // gives 0 instead of dividing by zero.
                line.UriageHiritsu = line.HikakuUriage == 0m ? 0m : Math.Round(line.TaisyoUriage * 100m / line.HikakuUriage, 1, MidpointRounding.AwayFromZero);
                string[] master;
                // TryGetValue leaves master null when the code is not in masters, which marks the
                // row Off and skips the name columns below.
                line.JisekiKanri = masters.TryGetValue(row.Code, out master) ? RevOnOffType.On : RevOnOffType.Off;
                if (master != null)
                {
                    // Product arrays supply name, second name, spec/model, color and size at
                    // indexes 0 to 4; customer arrays are read only at 0 and 1.
                    line.Key3Mei1 = master[0];
                    line.Key3Mei2 = bySyohin ? null : master[1];
                    line.SyohinMei2 = bySyohin ? master[1] : null;
                    line.KikakuKataban = bySyohin ? master[2] : null;
                    line.Color = bySyohin ? master[3] : null;
                    line.Size = bySyohin ? master[4] : null;
                }
                rows.Add(line);
            }
            result.Target = rows;
            return result;
        }
    }
}
