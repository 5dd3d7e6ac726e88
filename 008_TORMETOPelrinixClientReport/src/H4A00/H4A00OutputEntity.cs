/*
 * Wraps a BEH4A00 record as a report output entity. The constructor hands the new instance to
 * target.CopyTo. The bookmark members read back the Key1 code and names. Extra settable values
 * (Key3 code and names, tax fields, row type, total captions) are not filled by the constructor
 * and are left for report code to set.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4A00
{
    /// <summary>
    /// H4A00印字を良く使っているため、帳票出力用 Entity にすると使い勝手が良い。
    /// </summary>
    public class H4A00OutputEntity : BEH4A00, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        /// <summary>
        /// target must not be null. None of the added properties below are set here, so they start
        /// as null, or 0 for SyohizeiTo.
        /// </summary>
        public H4A00OutputEntity(BEH4A00 target)
        {
            target.CopyTo(this);
        }

        #region " IPelrinixBookMarkOutputEntity メンバ "
        /// <summary>
        /// The three bookmark members are read-only and return the current Key1 values on each
        /// read, so a later change to those values also changes the bookmark.
        /// </summary>
        public string BookMarkCode
        {
            get { return Key1Code; }
        }
        public string BookMarkMei1
        {
            get { return Key1Mei1; }
        }

        public string BookMarkMei2
        {
            get { return Key1Mei2; }
        }

        #endregion

        /// <summary>
        /// H4100 向け
        /// </summary>
        public string Key2TotalCaption
        {
            get; set;
        }

        /// <summary>
        /// H4100 向け
        /// </summary>
        public string Key1TotalCaption
        {
            get; set;
        }

        /// <summary>
        /// 計算書、得意先元帳用
        /// </summary>
        public string Key3Code {get; set;}

        /// <summary>
        /// 計算書、得意先元帳用
        /// </summary>
        public string Key3Mei1 { get; set; }

        /// <summary>
        /// 計算書、得意先元帳用
        /// </summary>
        public string Key3Mei2 { get; set; }

        /// <summary>
        /// 計算書用
        /// </summary>
        public string ZeiRitsuTo { get; set; }

        /// <summary>
        /// 計算書用
        /// </summary>
        public decimal SyohizeiTo { get; set; }

        /// <summary>
        /// 計算書用
        /// </summary>
        public string SyohizeiHikazei { get; set; }

        /// <summary>
        /// 計算書用
        /// </summary>
        public string DenpyoTotal { get; set; }

        /// <summary>
        /// 元帳用
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// The list is created once and never replaced. It starts empty, and code in the same
        /// assembly adds to it through AnyRowTypes.
        /// </summary>
        readonly List<string> m_AnyRowTypes = new List<string>();
        internal List<string> AnyRowTypes { get { return m_AnyRowTypes; } }
    }
}
