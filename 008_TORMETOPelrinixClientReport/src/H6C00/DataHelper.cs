/*
 * Turns one BEH6C00 report row into display pieces: the unit text, the amount with its tax marker,
 * a tax label and the spot-name line. GetKingakuText combines the others, calling GetKingaku for
 * the value and GetKingakuSuffix for the trailing marker. ReportController also calls GetSpotMei
 * when it builds display and output rows. Each method returns an empty or default value for a null
 * row instead of throwing. The row's DataKubun or MasterKubun decides which fields are read.
 */
using System;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H6C00
{
    internal static class DataHelper
    {
        private const string DISCOUNT_TANI = "％ﾚｽ";

        /// <summary>
        /// H6C00の摘要を編集して単位を取得する
        /// </summary>
        /// <param name="beH6C00"></param>
        /// <returns></returns>
        public static string GetTani(BEH6C00 beH6C00)
        {
            // Rows that match none of the branches below, such as a Biko row with zero Suryo,
            // return this empty string.
            string result = string.Empty;
            if (beH6C00 == null)
            {
                return result;
            }

            if (beH6C00.MasterKubun == MasterType.Syohin ||
                beH6C00.MasterKubun == MasterType.Text)
            {
                // Product and free-text rows show the unit stored on the row itself.
                result = beH6C00.Tani;
            }
            else if (beH6C00.MasterKubun == MasterType.Biko && beH6C00.Suryo != 0)
            {
                // A Biko row with a nonzero Suryo gets the fixed DISCOUNT_TANI text instead of a
                // stored unit.
                result = DISCOUNT_TANI;
            }
            return result;
        }

        /// <summary>
        /// 金額のサフィックスを編集する
        /// </summary>
        /// <param name="beH6C00"></param>
        /// <returns></returns>
        public static string GetKingakuSuffix(BEH6C00 beH6C00)
        {
            // The default is one space rather than empty, so a row without a marker still adds one
            // character after the amount in GetKingakuText.
            string result = " ";
            if (beH6C00 == null || beH6C00.DataKubun != BEH6C00.DataKubunType.MeisaiTekiyo)
            {
                return result;
            }

            // A taxed row gets "*" only when it is tax-inclusive, and a taxed but exclusive row
            // keeps the space. A zero rate gives "N".
            if (beH6C00.ZeiRitsu != 0)
            {
                if (beH6C00.ZeikomiKubun == TaxType.Komi)
                {
                    result = "*";
                }
            }
            else
            {
                result = "N";
            }

            return result;
        }

        /// <summary>
        /// 単位税込みの有無を編集する
        /// </summary>
        /// <param name="beH6C00"></param>
        /// <returns></returns>
        public static string GetShikibetsuMark(BEH6C00 beH6C00)
        {
            string result = string.Empty;
            if (beH6C00 == null || beH6C00.DataKubun != BEH6C00.DataKubunType.MeisaiTekiyo)
            {
                return result;
            }

            // These are the same branches as GetKingakuSuffix but yield a label: 税込 for
            // tax-inclusive, 非課税 for a zero rate, and empty otherwise.
            if (beH6C00.ZeiRitsu != 0)
            {
                if (beH6C00.ZeikomiKubun == TaxType.Komi)
                {
                    result = "税込";
                }
            }
            else
            {
                result = "非課税";
            }

            return result;
        }

        /// <summary>
        /// 金額を編集する
        /// </summary>
        /// <param name="beH6C00"></param>
        /// <returns></returns>
        public static string GetKingakuText(BEH6C00Condition condition, BEH6C00 beH6C00)
        {
            string result = string.Empty;
            if (condition == null || beH6C00 == null)
            {
                return result;
            }

            // Free-text master rows, and the comment and receipt-mark data kinds below, show no
            // amount at all, not even a zero.
            if (beH6C00.MasterKubun == MasterType.Text)
            {
                return result;
            }

            if (beH6C00.DataKubun == BEH6C00.DataKubunType.KeitaiZeiComment || beH6C00.DataKubun == BEH6C00.DataKubunType.GokeiReceiptMark)
            {
                return result;
            }

            var kingaku = GetKingaku(condition, beH6C00);
            var suffix = GetKingakuSuffix(beH6C00);

            // The value is formatted to the Digit._9_2 width with a sign, then the marker is
            // appended. For example, a tax-inclusive MeisaiTekiyo row ends with "*" and a
            // zero-rate one ends with "N".
            result = ClTool.GetDisplayString(kingaku, Digit._9_2, NumericEditType.NumericEditEnabledSign, false, false)
                + suffix;

            return result;
        }

        /// <summary>
        /// 金額を取得する
        /// </summary>
        /// <param name="beH6C00"></param>
        /// <returns></returns>
        public static decimal GetKingaku(BEH6C00Condition condition, BEH6C00 beH6C00)
        {
            decimal result = 0;
            if (condition == null || beH6C00 == null)
            {
                return result;
            }

            // The condition matters only for Gokei and JisshaTekiyo rows. Data kinds not listed
            // fall to default and give 0.
            switch (beH6C00.DataKubun)
            {
                case BEH6C00.DataKubunType.MeisaiTekiyo: result = beH6C00.Uriage; break;
                case BEH6C00.DataKubunType.Gokei:
                case BEH6C00.DataKubunType.JisshaTekiyo:
                    // Example: GokeiKinagaku 1000, SotoZeiGokei 100 and Hosei -2 give 1000 under
                    // Naizei and 1098 otherwise.
                    if (condition.OutputSyohizei == ZeiOutputType.Naizei)
                    {
                        result = beH6C00.GokeiKinagaku;
                    }
                    else
                    {
                        result = beH6C00.GokeiKinagaku + beH6C00.SotoZeiGokei + beH6C00.Hosei;
                    }
                    break;
                case BEH6C00.DataKubunType.Key1Gokei:
                case BEH6C00.DataKubunType.Key2Gokei:
                case BEH6C00.DataKubunType.KikanGoukei:
                    // Group and period totals always include external tax and adjustment, whatever
                    // OutputSyohizei is set to.
                    result = beH6C00.GokeiKinagaku + beH6C00.SotoZeiGokei + beH6C00.Hosei;
                    break;
                case BEH6C00.DataKubunType.SotoZei:
                case BEH6C00.DataKubunType.Hosei:
                    // External-tax and adjustment rows show only those two amounts added together.
                    result = beH6C00.SotoZeiGokei + beH6C00.Hosei;
                    break;
                default:
                    return result;
            }
            return result;
        }

        /// <summary>
        /// スポット名を取得する
        /// </summary>
        /// <param name="spotMei1"></param>
        /// <param name="spotMei2"></param>
        /// <returns></returns>
        public static string GetSpotMei(string spotMei1, string spotMei2)
        {
            var result = string.Empty;

            // The parts are joined with one space and right-trimmed. ("A", "") gives "A", ("",
            // "B") keeps the leading space as " B", and two empty parts give "", so no prefix is
            // added.
            var spotMei = string.Format("{0} {1}", spotMei1, spotMei2).TrimEnd();
            if (!PelrinixStringTool.IsNullOrEmpty(spotMei))
            {
                result = string.Format("スポ：{0}", spotMei);
            }
            return result;
        }
    }
}
