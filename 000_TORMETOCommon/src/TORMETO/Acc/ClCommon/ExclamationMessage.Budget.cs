/*
 * Builds the warning that lists accounts whose budget differs from their heading account.
 */
using System.Collections.Generic;
using System.Text;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClCommon
{
    public static partial class ExclamationMessage
    {
        /// <summary>
        /// 見出科目と違う金額が入っている科目の注意です（科目コード（科目コードの桁数で右寄せ）と科目名を一行ずつ並べます）。
        /// </summary>
        public static string GetMismatchKmk(List<BEKmk> mismatchKmkList, short kmkCodeLength)
        {
            // After the header a blank line follows, and then one account per line. An empty list
            // gives just the header and one line break.
            var message = new StringBuilder("次の科目は、見出科目と予算額が一致していません。");
            message.AppendLine();
            foreach (BEKmk kmk in mismatchKmkList)
            {
                message.AppendLine();
                // PadLeft right-aligns without truncating: code "12" with length 4 becomes "  12",
                // while a longer code is written in full.
                message.Append(kmk.Code.PadLeft(kmkCodeLength)).Append(' ').Append(kmk.Name);
            }
            return message.ToString();
        }
    }
}
