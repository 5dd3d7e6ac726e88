using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
    /// <summary>
    /// Printable row of the supplier payables ledger; inherits the ledger fields from BES5200 and
    /// adds display-only fields, and exposes bookmark values through IPelrinixBookMarkOutputEntity.
    /// </summary>
    public class S5200OutputEntity : BES5200, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// 買掛金台帳出力クラス
        /// </summary>
        /// <param name="target">BES5200</param>
        public S5200OutputEntity(BES5200 target)
        {
            // Copies the ledger data from target into this instance, so target must not be null.
            target.CopyTo(this);
        }

        /// <summary>
        /// 仕入先コード名称
        /// </summary>
        public string ShiharaisakiCodeMei { get; set; }

        /// <summary>
        /// キー2タイトル
        /// </summary>
        public string Key2Title { get; set; }
        
        /// <summary>
        /// キー2の合計フラグ
        /// </summary>
        public string Key2Kei { get; set; }
        
        /// <summary>
        /// キー1の合計フラグ
        /// </summary>
        public string Key1Kei { get; set; }
        
        /// <summary>
        /// 仕入先名2ブランク
        /// </summary>
        public string ShiharaisakiMei2Blank { get; set; }
        
        /// <summary>
        /// 「印」マーク
        /// </summary>
        public string InsatuMark { get; set; }
        
        /// <summary>
        /// 支払方法文言
        /// </summary>
        public string ShiharaiHohoText { get; set; }
        
        /// <summary>
        /// 税率文言
        /// </summary>
        public string ZeiRitsuTo { get; set; }
        
        /// <summary>
        /// 今回仕入高内訳
        /// </summary>
        public List<BES5200> ZeiritsuUchiwakeList { get; set; }
        
        /// <summary>
        /// 行区別
        /// </summary>
        public string RowType { get; set; }

        public string BookMarkCode
        {
            // The bookmark code is always the key 1 code of the row.
            get { return Key1Code; }
        }

        public string BookMarkMei1
        {
            // The first bookmark name is always the key 1 name.
            get { return Key1Mei1; }
        }

        public string BookMarkMei2
        {
            // No second bookmark name is ever supplied; the value is always an empty string.
            get { return string.Empty; }
        }
    }
}
