/*
 * Converts between a list of unstructured remittance strings and a typed set of financial EDI
 * entries. The first string is a key such as "/ZEDI/" that names the format, and each later string
 * is "tag:value". Parse reads a list into objects and ToStringList writes one back. Both rely on
 * GetDataType and GetKeyInformation, so a key is recognized only if it matches the string
 * GetKeyInformation builds. Only PayerID entries survive the round trip; all other tags are
 * dropped.
 */
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.EBTool
{
    /// <summary>
    /// 振込の電文の非構造化送金情報（Ustrd の並び）に載せる金融EDI情報です。
    /// 先頭の Ustrd は形式を示すキー情報（"/" + 形式名 + "/"）、続く Ustrd は「項目名:値」です。
    /// </summary>
    public class BEFinancialEdiInformation
    {
        /// <summary>
        /// The tag name is compared case-sensitively in Parse and written unchanged by
        /// ToStringList.
        /// </summary>
        private const string PayerIdTag = "PayerID";

        /// <summary>形式</summary>
        public FinancialEdiInformationType DataType { get; set; }

        /// <summary>ZEDI の金融EDI情報</summary>
        public List<BEZediModel> ZediModelList { get; set; }

        /// <summary>キー情報（形式を示す先頭の Ustrd）の文字列</summary>
        public static string GetKeyInformation(FinancialEdiInformationType dataType)
        {
            // The enum converts to its member name, so ZEDI gives "/ZEDI/".
            return "/" + dataType + "/";
        }

        /// <summary>文字列が金融EDI情報のキー情報かどうか</summary>
        public static bool IsEdiKeyInformation(string text)
        {
            // Null gives false. Surrounding whitespace is trimmed first, so " /ZEDI/ " counts as a
            // key.
            return text != null && GetDataType(text.Trim()) != null;
        }

        /// <summary>
        /// Ustrd の並びから金融EDI情報を読みます。先頭がキー情報でなければ null です。
        /// </summary>
        public static BEFinancialEdiInformation Parse(List<string> ustrds)
        {
            // An empty or null list has no key, so there is nothing to read.
            if (ustrds == null || ustrds.Count == 0)
            {
                return null;
            }
            // Only the trimmed first string decides whether the list is EDI information at all.
            FinancialEdiInformationType? dataType = GetDataType(ustrds[0].Trim());
            if (dataType == null)
            {
                return null;
            }

            // The list starts empty, so a key with no PayerID lines still gives a non-null result
            // with zero models.
            var result = new BEFinancialEdiInformation { DataType = dataType.Value, ZediModelList = new List<BEZediModel>() };
            BEZediModel model = null;
            // Skips the key string, which has already been consumed.
            foreach (string ustrd in ustrds.Skip(1))
            {
                // Splits at the first colon only, so "PayerID:12:34" gives the tag "PayerID" and
                // the value "12:34".
                int colon = ustrd.IndexOf(':');
                if (colon < 0)
                {
                    // Strings without a colon are ignored rather than rejected.
                    continue;
                }
                string tag = ustrd.Substring(0, colon).Trim();
                string value = ustrd.Substring(colon + 1).Trim();
                // Tags other than PayerID are skipped, so ToStringList cannot reproduce them.
                if (tag == PayerIdTag)
                {
                    // 支払企業の識別番号ごとに１件
                    model = new BEZediModel { EDIInf = new BEZediModel.BEEDIInf { PayerID = value } };
                    // Each PayerID line adds its own model, so "PayerID:A" followed by "PayerID:B"
                    // gives two entries in that order.
                    result.ZediModelList.Add(model);
                }
            }
            return result;
        }

        /// <summary>Ustrd の並びにします（Parse の逆）。</summary>
        public List<string> ToStringList()
        {
            // The key always comes first so that Parse and IsEdiKeyInformation can recognize the
            // output.
            var result = new List<string> { GetKeyInformation(this.DataType) };
            // A null list is treated as empty, which yields just the key.
            foreach (BEZediModel model in this.ZediModelList ?? new List<BEZediModel>())
            {
                // Models without EDIInf are skipped, not written as empty lines.
                if (model.EDIInf != null)
                {
                    // A null PayerID concatenates as empty and yields "PayerID:", which Parse
                    // reads back as an empty string.
                    result.Add(PayerIdTag + ":" + model.EDIInf.PayerID);
                }
            }
            return result;
        }

        /// <summary>
        /// Returns null when the text is not a known key, which callers use as "not EDI
        /// information".
        /// </summary>
        private static FinancialEdiInformationType? GetDataType(string keyInformation)
        {
            // Only the formats listed in this array are recognized as keys.
            foreach (FinancialEdiInformationType dataType in new[] { FinancialEdiInformationType.ZEDI })
            {
                // Exact, case-sensitive match against the built key; callers trim the text
                // beforehand.
                if (keyInformation == GetKeyInformation(dataType))
                {
                    return dataType;
                }
            }
            return null;
        }
    }
}
