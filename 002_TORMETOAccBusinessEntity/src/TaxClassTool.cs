/*
 * Maps tax class IDs to revised classes according to an end date, and tests tax class codes
 * against fixed sets. Both converters look up the class in the supplied dictionary and return its
 * own Id when its code falls outside the convertible set. Otherwise they follow RevisedId links
 * once for each rate date that endDate has reached.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public static class TaxClassTool
    {
        /// <summary>
        ///  終了日付情報を用いて 5% 課税区分IDを変換する
        /// </summary>
        /// <remarks>
        /// [受け入れシステム無関係]
        /// </remarks>
        public static Int32 ConvertTaxClassIdFrom5Percent(Int32 taxClassId, IntDate endDate, Dictionary<Int32, BETaxClass> taxClassDict)
        {
            // Throws KeyNotFoundException when taxClassId, or any RevisedId followed below, is
            // missing from taxClassDict.
            BETaxClass targetTaxClass = taxClassDict[taxClassId];
            // Only K0, M0, N0 and codes ending in 3 are converted; ｹ3 is excluded and comes back
            // unchanged.
            if (!(new String[] { "K0", "M0", "N0" }.Contains(targetTaxClass.Code) ||
                 targetTaxClass.Code.EndsWith("3")) ||
                 Object.Equals(targetTaxClass.Code, "ｹ3") == true)
            {
                return targetTaxClass.Id;
            }

            BETaxClass converedTaxClass;
            // Each date reached adds one hop: an endDate on or after both Applied8PercentDate and
            // Applied10PercentDate follows RevisedId twice, while one before Applied8PercentDate
            // keeps the original class.
            if (BETaxClass.Applied8PercentDate <= endDate)
            {
                converedTaxClass = taxClassDict[targetTaxClass.RevisedId];
                if (BETaxClass.Applied10PercentDate <= endDate)
                {
                    converedTaxClass = taxClassDict[converedTaxClass.RevisedId];
                }
            }
            else
            {
                converedTaxClass = targetTaxClass;
            }
            return converedTaxClass.Id;
        }

        /// <summary>
        /// 終了日付情報を用いて 8% 課税区分IDを変換する
        /// </summary>
        /// <remarks>
        /// [受け入れシステム無関係]
        /// </remarks>
        public static Int32 ConvertTaxClassIdFrom8Percent(Int32 taxClassId, IntDate endDate, Dictionary<Int32, BETaxClass> taxClassDict)
        {
            BETaxClass targetTaxClass = taxClassDict[taxClassId];
            // Only codes ending in 4 are converted, with at most one hop, taken when endDate is on
            // or after Applied10PercentDate.
            if (!(targetTaxClass.Code.EndsWith("4")))
            {
                return targetTaxClass.Id;
            }

            BETaxClass converedTaxClass;
             if (BETaxClass.Applied10PercentDate <= endDate)
            {
                converedTaxClass = taxClassDict[targetTaxClass.RevisedId];
            }
            else
            {
                converedTaxClass = targetTaxClass;
            }
            return converedTaxClass.Id;
        }

        /// <summary>
        ///  特定課税仕入の課税区分か判定
        /// </summary>
        /// <remarks>
        /// [受け入れシステム無関係]
        /// </remarks>
        public static bool Is特定課税仕入(this BETaxClass taxClass)
        {
            // Extension method; a null class gives false, and only the six codes listed give true.
            if (taxClass == null)
            {
                return false;
            }
            else if (taxClass.Code == "ｺ4" ||
                     taxClass.Code == "ｻ4" ||
                     taxClass.Code == "ｽ4" ||
                     taxClass.Code == "ｾ4" ||
                     taxClass.Code == "ﾀ4" ||
                     taxClass.Code == "ﾁ4")
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        ///  控除対象外課税仕入の課税区分か判定
        /// </summary>
        /// <remarks>
        /// [受け入れシステム無関係]
        /// </remarks>
        public static bool Is控除対象外課税仕入(BETaxClass taxClass)
        {
            // Not an extension method, unlike Is特定課税仕入; null gives false and only the two codes
            // listed give true.
            if (taxClass == null)
            {
                return false;
            }
            else if (taxClass.Code == "ﾃ4" ||
                     taxClass.Code == "ﾄ4")
            {
                return true;
            }
            else
            {
                return false;
            }
        }
    }
}
