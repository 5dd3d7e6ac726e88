using System.Collections.Generic;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H5200
{
    /// <summary>
    /// 得意先元帳[明細]帳票 出力用エンティティ
    /// </summary>
    public class H5200OutputEntity : BEH5200, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// 得意先元帳[明細]帳票 出力用エンティティ 初期化処理
        /// </summary>
        /// <param name="target"></param>
        public H5200OutputEntity(BEH5200 target)
        {
            // Fills the inherited report fields from the source row by calling CopyTo on it. The
            // fields this class adds are left at their defaults and must be set by the caller.
            target.CopyTo(this);
        }

        /// <summary>
        /// 得意先先コードと名称
        /// </summary>
        public string TokuisakiCodeMei { get; set; }


        /// <summary>
        /// 得意先先略名(+ 様)
        /// </summary>
        public string TokuisakiMei2Blank { get; set; }

        /// <summary>
        /// 見出し項目　項目名
        /// </summary>
        public string Key2Title { get; set; }

        /// <summary>
        ///  見出し項目　小計、累計
        /// </summary>
        public string Key2Kei { get; set; }

        /// <summary>
        ///  グループ項目　累計、空白
        /// </summary>
        public string Key1Kei { get; set; }

        public string InsatuMark { get; set; }

        public string KaisyuHohoText {get; set; }

        public string ZeiRitsuTo { get; set; }

        public List<BEH5200> ZeiritsuUchiwakeList { get; set; }

        /// <summary>
        /// 行タイプ
        /// </summary>
        public string RowType { get; set; }

        #region IPelrinixBookMarkOutputEntity メンバー

        /// <summary>
        /// 得意先コード
        /// </summary>
        public string BookMarkCode
        {
            get
            {
                // The bookmark code is the group key 1 code, so every row in the same customer
                // group gets the same bookmark.
                return this.Key1Code;
            }
        }

        /// <summary>
        /// 得意先略名
        /// </summary>
        public string BookMarkMei1
        {
            get
            {
                // The bookmark name is the group key 1 first name, shown next to the code.
                return this.Key1Mei1;
            }
        }

        /// <summary>
        /// 空白
        /// </summary>
        public string BookMarkMei2
        {
            get
            {
                // Always empty, so the bookmark shows only the code and first name.
                return string.Empty;
            }
        }

        #endregion
    }
}
