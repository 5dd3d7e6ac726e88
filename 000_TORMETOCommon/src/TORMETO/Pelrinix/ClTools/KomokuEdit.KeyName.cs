/*
 * Supplies naming and formatting helpers for report grids. It gives the settings column name for a
 * key item, and wraps names in full-width brackets after cutting them to width. It also places the
 * unmanaged-row label after the code column and shows tax-rate codes as numbers with an optional
 * percent sign. The column-name lookup names specific items one by one and covers two ranges of
 * numbered category items by arithmetic on the enum value.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    public static partial class KomokuEdit
    {
        /// <summary>
        /// キー項目の列の設定名（KomokuItem の名前：得意先は TokuisakiKey、仕入先は ShiresakiKey、商品は SyohinKey、S4C00 の別集計の項目はその列）を返します。
        /// </summary>
        public static string GetKeyName(KomokuID id)
        {
            switch (id)
            {
                case KomokuID.Tokuisaki:
                    return "TokuisakiKey";
                case KomokuID.Shiresaki:
                    return "ShiresakiKey";
                case KomokuID.Syohin:
                case KomokuID.SyohinCode: // SA200 の商品（SyohinCD）
                    return "SyohinKey";
                // S4C00 の別集計の項目（UQJ）の列
                case KomokuID.UQJShirebi: return "ShirebiKey";
                // The UQJ supplier item shares the ShiresakiKey column with the plain supplier
                // item.
                case KomokuID.UQJTorihikisaki: return "ShiresakiKey";
                case KomokuID.UQJSyohin: return "SyohinKey";
                case KomokuID.UQJBumonGroup: return "BumonGroupKey";
                case KomokuID.UQJSyuBumon: return "SyuBumonKey";
                case KomokuID.UQJSyuTantosya: return "SyuTantousyaKey";
                case KomokuID.UQJBiko: return "BikoKey";
                case KomokuID.UQJKikakuKataban: return "KikakuKey";
                case KomokuID.UQJColor: return "ColorKey";
                case KomokuID.UQJSaizu: return "SizeKey";
                case KomokuID.UQJTekiyo: return "TekiyomeiKey";
                default:
                    // The number comes from the offset from the range's first member plus one. A
                    // value two above UQJTorihikisakiKubun1 gives "ShireKubun3Key". Items outside
                    // both ranges fall back to their Name() text.
                    return id >= KomokuID.UQJTorihikisakiKubun1 && id <= KomokuID.UQJTorihikisakiKubun5 ? "ShireKubun" + (id - KomokuID.UQJTorihikisakiKubun1 + 1) + "Key"
                        : id >= KomokuID.UQJSyohinKubun1 && id <= KomokuID.UQJSyohinKubun5 ? "SyohinKubun" + (id - KomokuID.UQJSyohinKubun1 + 1) + "Key" : id.Name();
            }
        }

        /// <summary>
        /// 名称そのものをコードとする項目（要件名・規格など）を、表示桁数で切って括弧で囲みます。
        /// </summary>
        public static string EditKakkoMei(string mei, int digits)
        {
            // A null name is treated as empty, so the result is at least "（）". Trailing spaces
            // left by the cut are removed before the brackets are added.
            return "（" + GetDisplayDigitText(mei ?? string.Empty, digits).TrimEnd() + "）";
        }

        /// <summary>
        /// 管理外（マスターにない商品・得意先）の行の名称を、コードの桁数＋２の位置に「管  理  外」と編集します。
        /// </summary>
        public static string EditKanrigai(int codeKeta)
        {
            // The label starts after codeKeta plus two spaces, which is where a name follows a
            // padded code and two spaces. For example, codeKeta 6 puts 8 spaces first.
            return new string(' ', codeKeta + 2) + "管  理  外";
        }

        /// <summary>
        /// 税率のキーのコード（税率の数）を表示用の文字（例：10 → 10%）にします。空のコードは空文字です。
        /// </summary>
        /// <param name="code">税率のコード</param>
        /// <param name="sysInfo">システム管理情報</param>
        /// <param name="withPercent">true なら「%」を付けます</param>
        public static string AdjustZeiritsuText(string code, BESysInfo sysInfo, bool withPercent)
        {
            if (string.IsNullOrEmpty(code))
            {
                return string.Empty;
            }
            decimal rate;
            // A numeric code loses trailing zeros, so "8.00" gives "8" and "10" gives "10". Text
            // that does not parse as a decimal is kept as it is.
            string text = decimal.TryParse(code, out rate) ? rate.ToString("0.##") : code;
            return withPercent ? text + "%" : text;
        }

    }
}
