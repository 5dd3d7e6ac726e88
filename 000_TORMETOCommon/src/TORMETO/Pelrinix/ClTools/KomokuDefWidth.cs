/*
 * Gives the starting width, in characters, of an inquiry screen column by looking its name up in a
 * table that the constructor builds once. Most known columns have fixed widths, the code column
 * takes the company's product code length from the system info, and any other name falls back to
 * 10.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.ClTools
{
    /// <summary>
    /// 照会画面の列の初期の幅（文字数）です。金額の列は「-ZZZ,ZZZ,ZZZ,ZZ9」、コードの列は会社のコードの桁数に合わせます。
    /// </summary>
    public class KomokuDefWidth
    {
        /// <summary>金額の列の幅（符号と桁区切りを含む１５文字）</summary>
        private const float KingakuWidth = 15f;

        /// <summary>名前のない列の幅</summary>
        private const float DefaultWidth = 10f;

        /// <summary>
        /// Maps a column name to its width. It is filled only in the constructor, and its keys use
        /// the default case-sensitive string comparison.
        /// </summary>
        private readonly Dictionary<string, float> m_Widths;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="sysInfo">システム管理情報（コードの桁数）</param>
        public KomokuDefWidth(BESysInfo sysInfo)
        {
            // sysInfo must not be null, because SyohinKeta is read from it while the table is
            // built.
            this.m_Widths = new Dictionary<string, float>()
            {
                { "Gokei", KingakuWidth },
                { "Data", KingakuWidth },
                { "KurikoshiZandaka", KingakuWidth },
                { "Denku", 4f },
                { "DenpyoNo", 8f },
                { "Tani", 4f },
                { "IrisuKotei", 8f },
                { "IsOutput", 4f },
                { "Uriagebi", 10f },
                { "Tekiyomei", 30f },
                { "HitsuyoShizaiCode", sysInfo.SyohinKeta },
            };
        }

        /// <summary>
        /// 列の初期の幅を返します。
        /// </summary>
        /// <param name="key">列の名前</param>
        public float GetDefaultWidth(string key)
        {
            float width;
            // The null check comes first because TryGetValue throws on a null key. For example,
            // "Denku" gives 4 and an unknown name gives 10.
            return key != null && this.m_Widths.TryGetValue(key, out width) ? width : DefaultWidth;
        }
    }
}
