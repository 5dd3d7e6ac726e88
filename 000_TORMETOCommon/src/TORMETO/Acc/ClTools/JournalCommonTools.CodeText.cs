/*
 * Joins kmk, hojo and sho as "code name" parts separated by "／", skipping any that are null, and
 * appends the tax class name without its code when one is given; all nulls give an empty string.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// 科目・補助・小科目（と税区分）のコードと名称をつないだ表示名です。
    /// </summary>
    public static partial class JournalCommonTools
    {
        /// <summary>区切り</summary>
        private const string ConcatenateSeparator = "／";

        /// <summary>
        /// 科目・補助・小科目のコードと名称を「コード 名称」にして「／」でつなぎます（ないものは飛ばします）。税区分があれば名称を添えます。
        /// </summary>
        public static string CreateConcatenateCodeText<THojo>(BEKmk kmk, THojo hojo, THojo sho, BETaxClass taxClass = null)
            where THojo : class, IMasterCodeAndName
        {
            var parts = new List<string>();
            if (kmk != null)
            {
                parts.Add(kmk.Code + " " + kmk.Name);
            }
            // Hojo and sho share the type THojo, so both read Code and Name through
            // IMasterCodeAndName; the order stays hojo first, then sho.
            parts.AddRange(new[] { hojo, sho }.Where(item => item != null).Select(item => item.Code + " " + item.Name));
            if (taxClass != null)
            {
                parts.Add(taxClass.Name);
            }
            return string.Join(ConcatenateSeparator, parts);
        }
    }
}
