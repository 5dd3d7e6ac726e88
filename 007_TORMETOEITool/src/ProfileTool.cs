/*
 * Maps a SpecificationVersion to its CustomizationID and ProfileID strings, and classifies a pair
 * of those strings as Invoice, SelfBilling or NotSupported. The forward mappings cover four
 * versions and throw TormetoArgumentException for anything else. The reverse match is looser: an
 * older customization must match exactly, while a newer one and every profile need only contain a
 * fragment. As a result, each pair produced by the forward mappings classifies back to its
 * process.
 */
using System;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// ProfileID、またはCustomizationIDのご協力メソッドを提供する。
    /// </summary>
    internal static class ProfileTool
    {
        /// <summary>
        /// 仕様の情報をCustomizationIDに置き換える
        /// </summary>
        /// <param name="source">変換対象となる情報</param>
        /// <returns>CustomizationIDの情報</returns>
        public static string GetCustomizationIDText(SpecificationVersion source)
        {
            // Each version has a fixed text; the ProfileID switch below must list the same
            // versions, or a version would map in one direction only.
            switch (source)
            {
                case SpecificationVersion.Invoice10:
                    return "urn:fdc:peppol:jp:billing:3.0";
                case SpecificationVersion.Invoice101:
                    return "urn:peppol:pint:billing-1@jp-1";
                case SpecificationVersion.SelfBilling09:
                    return "urn:fdc:peppol:jp:selfbilling:3.0";
                case SpecificationVersion.SelfBilling10:
                    return "urn:peppol:pint:selfbilling-1@jp-1";
                default:
                    // Any other value, including one outside the declared members, throws.
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
        }

        /// <summary>
        /// 仕様の情報をProfileIDに置き換える
        /// </summary>
        /// <param name="source">変換対象となる情報</param>
        /// <returns>ProfileIDの情報</returns>
        public static string GetProfileIDText(SpecificationVersion source)
        {
            switch (source)
            {
                case SpecificationVersion.Invoice10:
                    return "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0";
                case SpecificationVersion.Invoice101:
                    return "urn:peppol:bis:billing";
                case SpecificationVersion.SelfBilling09:
                    return "urn:fdc:peppol.eu:2017:poacc:selfbilling:01:1.0";
                case SpecificationVersion.SelfBilling10:
                    return "urn:peppol:bis:selfbilling";
                default:
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
        }

        /// <summary>
        /// CustomizationIDとProfileIDの値から、業務プロセスの種類を取得する。
        /// </summary>
        /// <param name="customizationID">CustomizationID</param>
        /// <param name="profileID">ProfileID</param>
        /// <returns>業務プロセスの種類</returns>
        public static BusinessProcessType GetBusinessProcessType(string customizationID, string profileID)
        {
            // どちらかがnullまたは空ならNotSupported
            if (string.IsNullOrEmpty(customizationID) || string.IsNullOrEmpty(profileID)) 
            {
                // Checked before any comparison, so ContainsText never receives null.
                return BusinessProcessType.NotSupported;
            }

            // Invoice10 output passes the exact-match branch. Invoice101 passes the second branch
            // because "urn:peppol:pint:billing-1@jp-1" contains ":billing-1@jp". The leading colon
            // keeps a self-billing customization from matching, since it has "f" before "billing".
            if ((EqualsText(customizationID, "urn:fdc:peppol:jp:billing:3.0") && ContainsText(profileID, "urn:fdc:peppol.eu:2017:poacc:billing:01:1.0")) ||
                (ContainsText(customizationID, ":billing-1@jp") && ContainsText(profileID, "urn:peppol:bis:billing")))
            {
                return BusinessProcessType.Invoice;
            }

            // Reached only after the invoice test fails. For example, SelfBilling10 gives
            // "urn:peppol:pint:selfbilling-1@jp-1", which contains ":selfbilling-1@jp".
            if ((EqualsText(customizationID, "urn:fdc:peppol:jp:selfbilling:3.0") && ContainsText(profileID, "urn:fdc:peppol.eu:2017:poacc:selfbilling:01:1.0")) ||
                (ContainsText(customizationID, ":selfbilling-1@jp") && ContainsText(profileID, "urn:peppol:bis:selfbilling")))
            {
                return BusinessProcessType.SelfBilling;
            }

            // Any other combination, including a recognised customization with a mismatched
            // profile, is unsupported.
            return BusinessProcessType.NotSupported;
        }

        /// <summary>
        /// 文字列が一致するか判定する
        /// </summary>
        /// <param name="target1">比較対象となる文字列</param>
        /// <param name="target2">比較対象となる文字列</param>
        /// <returns>一致する場合はtrue、そうでない場合はfalse</returns>
        private static bool EqualsText(string target1, string target2)
        {
            // Equality goes through StringTool with the default collation, whereas ContainsText
            // uses string.Contains.
            return StringTool.Equals(target1, target2, DatabaseCollationType.Default);
        }

        /// <summary>
        /// ある文字列が指定した文字列を含んでいるかを判定する
        /// </summary>
        /// <param name="target">対象となる文字列</param>
        /// <param name="value">含まれているかを判定する文字列</param>
        /// <returns>含む場合はtrue、そうでない場合はfalse</returns>
        private static bool ContainsText(string target, string value)
        {
            // string.Contains(string) is an ordinal, case-sensitive search.
            return target.Contains(value);
        }
    }
}
