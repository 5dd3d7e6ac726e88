/*
 * Holds the company's system settings: fiscal start and data-deletion dates, a code width per
 * master, era mode, voucher number width and stock control. It also keeps a dictionary of
 * company-specific item names keyed by item ID. GetName reads that dictionary and can pad to the
 * longest stored name. GetCodeLength maps an item ID to a code width by the prefix of its name and
 * returns 0 when no prefix matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// システム管理情報（会社の基本設定、コードの桁数、項目の名称）です。
    /// </summary>
    [Serializable]
    public partial class BESysInfo : BusinessEntityBase
    {
        /// <summary>
        /// The Names property returns this same instance, so entries added through it are exactly
        /// what GetName reads.
        /// </summary>
        private Dictionary<KomokuID, string> m_Names = new Dictionary<KomokuID, string>();

        /// <summary>会社名</summary>
        public string CompanyName { get; set; }

        /// <summary>期首年月日</summary>
        public IntDate YMDFrom { get; set; }

        /// <summary>データ削除日（これより前のデータは消されている）</summary>
        public IntDate DelYMD { get; set; }

        /// <summary>ランク分析の金額表示（税込・税抜）</summary>
        public TaxType RankKingakuHyoji { get; set; }

        /// <summary>得意先コードの桁数</summary>
        public int TokuisakiKeta { get; set; }

        /// <summary>仕入先コードの桁数</summary>
        public int ShireKeta { get; set; }

        /// <summary>商品コードの桁数</summary>
        public int SyohinKeta { get; set; }

        /// <summary>部門コードの桁数</summary>
        public int BumonKeta { get; set; }

        /// <summary>担当者コードの桁数</summary>
        public int TantosyaKeta { get; set; }

        /// <summary>倉庫コードの桁数</summary>
        public int SokoKeta { get; set; }

        /// <summary>直送先コードの桁数</summary>
        public int ChokusosakiKeta { get; set; }

        /// <summary>年号（会社の暦：0 西暦、1 和暦）</summary>
        public NengoMode Nengo { get; set; }

        /// <summary>入金種別「手形」の名称</summary>
        public string NyukinSyubetsuTegataMei { get; set; } = "受取手形";

        /// <summary>入金種別「電子記録債権」の名称</summary>
        public string NyukinSyubetsuDensaiMei { get; set; } = "電子記録債権";

        /// <summary>伝票番号の桁数</summary>
        public DenpyoNoKetaType DenpyoNoKeta { get; set; }

        /// <summary>在庫管理を使うか</summary>
        public RevOnOffType ZaikoKanri { get; set; }

        /// <summary>単位の名称（会社ごとの呼び名）</summary>
        public string TaniMei { get; set; }

        /// <summary>
        /// 項目の名称（会社ごとに設定された呼び名）
        /// </summary>
        public Dictionary<KomokuID, string> Names
        {
            get { return this.m_Names; }
        }

        /// <summary>項目の名称を返します（未設定なら空文字）。</summary>
        public string GetName(KomokuID id)
        {
            // Unpadded lookup; a missing or null entry yields an empty string, never null.
            return this.GetName(id, false);
        }

        /// <summary>
        /// 項目の名称を返します。
        /// </summary>
        /// <param name="id">項目ID</param>
        /// <param name="padding">true なら、設定された名称のうち最も長いものに揃えて右を空白で埋めます</param>
        /// <returns>名称（未設定なら空文字）</returns>
        public string GetName(KomokuID id, bool padding)
        {
            string name;
            // A missing key and a stored null both become empty, so PadRight below and the callers
            // never see null.
            if (!this.m_Names.TryGetValue(id, out name) || name == null)
            {
                name = string.Empty;
            }
            // When the dictionary is empty, padding is skipped and the empty string is returned as
            // is.
            if (padding && this.m_Names.Count > 0)
            {
                // The width is the longest non-null stored name across the whole dictionary; if
                // every value is null, DefaultIfEmpty gives 0. Example: stored lengths 2, 4 and 3
                // give a width of 4, so a 2-character name gets two trailing spaces.
                int width = this.m_Names.Values.Where(v => v != null).Select(v => v.Length).DefaultIfEmpty(0).Max();
                name = name.PadRight(width);
            }
            return name;
        }

        /// <summary>
        /// 項目のコードの桁数を返します。コードを持たない項目は 0 です。
        /// </summary>
        /// <param name="id">項目ID</param>
        public int GetCodeLength(KomokuID id)
        {
            // The checks run in order and the first matching prefix wins. Example: a name
            // beginning with Shohin fails the first four checks and returns SyohinKeta at the
            // fifth.
            string name = id.Name();
            if (name.StartsWith("Tokuisaki", StringComparison.Ordinal)) return this.TokuisakiKeta;
            if (name.StartsWith("Chokusosaki", StringComparison.Ordinal)) return this.ChokusosakiKeta;
            // Shipping destinations reuse the customer width through SyukasakiKeta.
            if (name.StartsWith("Syukasaki", StringComparison.Ordinal)) return this.SyukasakiKeta;
            // Names starting with Shire or Torihikisaki both use ShireKeta.
            if (name.StartsWith("Shire", StringComparison.Ordinal) || name.StartsWith("Torihikisaki", StringComparison.Ordinal)) return this.ShireKeta;
            if (name.StartsWith("Syohin", StringComparison.Ordinal) || name.StartsWith("Shohin", StringComparison.Ordinal)) return this.SyohinKeta;
            if (name.StartsWith("Bumon", StringComparison.Ordinal)) return this.BumonKeta;
            if (name.StartsWith("Tantosya", StringComparison.Ordinal)) return this.TantosyaKeta;
            if (name.StartsWith("Soko", StringComparison.Ordinal)) return this.SokoKeta;
            // Names that match no prefix are treated as items without a code and get 0.
            return 0;
        }
    }
}
