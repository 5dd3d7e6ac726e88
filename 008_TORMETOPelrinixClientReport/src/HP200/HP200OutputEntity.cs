/*
 * Wraps one BEHP200 record for printing. The constructor copies the record's values in, and the
 * class adds three mark strings, the row type the record is printed with and a list of extra row
 * types. The output document's SetRowType fills RowType and AnyRowTypes, and OnAfterRecordOutput
 * inserts a copy of the record for each entry in AnyRowTypes. All three bookmark members return an
 * empty string.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.HP200
{
    /// <summary>
    /// 出力用ビジネスエンティティです。
    /// </summary>
    public class HP200OutputEntity : BEHP200, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        public HP200OutputEntity(BEHP200 target)
        {
            // The new entity takes its values from target through CopyTo, so the BEHP200 data is
            // filled before any output property is set.
            target.CopyTo(this);
        }

        /// <summary>
        /// 実績管理記号
        /// </summary>
        public string JisekiKanriMark { get; set; }
        /// <summary>
        /// 比較１記号
        /// </summary>
        public string Hikaku1Mark { get; set; }
        /// <summary>
        /// 比較２記号
        /// </summary>
        public string Hikaku2Mark { get; set; }

        /// <summary>
        /// The list is readonly and has no setter, so callers clear and refill this same instance
        /// rather than replacing it.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        internal List<string> AnyRowTypes
        {
            get { return this.m_AnyRowTypes; }
        }
        #region IPelrinixBookMarkOutputEntity メンバ

        public string BookMarkCode
        {
            get { return string.Empty; }
        }

        public string BookMarkMei1
        {
            get { return string.Empty; }
        }

        public string BookMarkMei2
        {
            get { return string.Empty; }
        }
        #endregion

        #region IPelrinixOutputEntity メンバ

        /// <summary>
        /// Set per record by SetRowType, or directly on the inserted copies.
        /// </summary>
        public string RowType { get; set; }

        #endregion
    }
}
