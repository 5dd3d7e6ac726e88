/*
 * Supplies the period and rank logic for ABC comparison reports. Period titles are delegated to
 * EditTitleOther. A rank change is found by mapping each rank text back to its ABCRank number
 * through GetRankText, then comparing the two numbers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class ABCTool
    {
        /// <summary>
        /// 比較する期間の見出し（期間の名称と日付の範囲）を作ります。期間の指定がなければ空です。
        /// </summary>
        public static string EditKikanTitle(BESysInfo sysInfo, ABCKikan kikan)
        {
            // ABCKikan.Non yields an empty string instead of a title.
            return kikan == ABCKikan.Non ? string.Empty : EditTitleOther(sysInfo, kikan, true);
        }

        /// <summary>
        /// 行コピーの見出しに使う比較期間の見出し（空白を除いたもの）を作ります。
        /// </summary>
        public static string EditRowCopyKikanTitle(BESysInfo sysInfo, ABCKikan kikan)
        {
            // Removes only ASCII spaces. Full-width spaces stay.
            return EditKikanTitle(sysInfo, kikan).Replace(" ", string.Empty);
        }

        /// <summary>
        /// 保存された期間が選択肢にあって除く期間と違えばそれを、そうでなければ除く期間と違う最初の選択肢の期間を返します。
        /// </summary>
        /// <param name="items">期間の選択肢</param>
        /// <param name="kikan">保存された期間</param>
        /// <param name="exclude">選べない期間（対象期間など）</param>
        public static ABCKikan GetSelectABCKikan(List<ABCKikanItem> items, ABCKikan kikan, ABCKikan exclude)
        {
            // The saved period is kept only if it differs from exclude and appears in items.
            // Example: with items {A, B} and exclude A, kikan B returns B, while kikan A returns
            // the first non-A item, B.
            if (kikan != exclude && items.Any(i => i.ABCKikan == kikan))
            {
                return kikan;
            }
            ABCKikanItem other = items.FirstOrDefault(i => i.ABCKikan != exclude);
            // If items is empty or every item equals exclude, the saved period is returned
            // unchanged, even when it is the excluded one.
            return other == null ? kikan : other.ABCKikan;
        }

        /// <summary>
        /// 二つの期間が同じ期間の指定でなければ true を返します（「なし」はどれとも重なりません）。
        /// </summary>
        public static bool CheckKikanOverlap(ABCKikan kikan1, ABCKikan kikan2)
        {
            // Returns false only when both arguments are the same period other than Non.
            return kikan1 == ABCKikan.Non || kikan2 == ABCKikan.Non || kikan1 != kikan2;
        }

        /// <summary>
        /// 比較期間のランクから対象期間のランクへの上がり下がりを返します（上がれば正、下がれば負、同じか
        /// どちらかのランクがなければ 0）。ランクは A1 が最も上で、D が最も下です。
        /// </summary>
        /// <param name="hikakuRank">比較期間のランク（A1～D）</param>
        /// <param name="taisyoRank">対象期間のランク（A1～D）</param>
        public static int CalcUpDownRank(string hikakuRank, string taisyoRank)
        {
            int hikaku = RankOrder(hikakuRank);
            int taisyo = RankOrder(taisyoRank);
            // An empty or unrecognised rank on either side means no movement, not an error.
            if (hikaku < 0 || taisyo < 0)
            {
                return 0;
            }
            // The result is positive when the target's ABCRank number is smaller. For example, 3
            // and 1 give Math.Sign(2) = 1. The result is only ever -1, 0 or 1.
            return Math.Sign(hikaku - taisyo);
        }

        /// <summary>ランクの表示（A1、D など）を返します。</summary>
        public static string GetRankText(ABCRank rank)
        {
            // Removes every "Rank" in the member name. For example, a member named RankA1 would
            // give A1.
            return rank.ToString().Replace("Rank", string.Empty);
        }

        /// <summary>ランクの表示の順番（A1 が 1、D が最後。ランクでなければ -1）</summary>
        private static int RankOrder(string rankText)
        {
            if (string.IsNullOrEmpty(rankText))
            {
                return -1;
            }
            // Compares each ABCRank's text with the trimmed input, case-sensitively. MixRank is
            // skipped, so its text yields -1.
            foreach (ABCRank rank in Enum.GetValues(typeof(ABCRank)))
            {
                if (rank != ABCRank.MixRank && GetRankText(rank) == rankText.Trim())
                {
                    // Returns the enum's numeric value, which is the ordering that CalcUpDownRank
                    // compares.
                    return (int)rank;
                }
            }
            return -1;
        }
    }
}
