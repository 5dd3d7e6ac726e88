using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H3200
{
    /// <summary>
    /// H3200OutputEntityk
    /// </summary>
    public class H3200OutputEntity
        : BEH3200, IPelrinixBookMarkOutputEntity
    {
        /// <summary>
        /// Extra line types printed with this row besides RowType, kept in the order they are
        /// added; the paging check and the row insertion both walk this list.
        /// </summary>
        readonly List<string> m_AnyRowTypes = new List<string>();

        /// <summary>
        /// BEH3200をコピーする形で生成
        /// </summary>
        /// <param name="target">対象</param>
        public H3200OutputEntity(BEH3200 target)
        {
            // Copies the base fields into this instance, so every row inserted later starts out as
            // a copy of the record it came from.
            target.CopyTo(this);
        }

        /// <summary>
        /// キー2タイトル
        /// </summary>
        public string Key2Title { get; set; }

        /// <summary>
        /// キー2合計見出し
        /// </summary>
        public string Key2TotalCaption { get; set; }

        /// <summary>
        /// キー1合計見出し
        /// </summary>
        public string Key1TotalCaption { get; set; }

        /// <summary>
        /// キー3コード
        /// </summary>
        public string Key3Code { get; set; }
                
        /// <summary>
        /// キー3名称1
        /// </summary>
        public string Key3Mei1 { get; set; }

        /// <summary>
        /// キー3名称2
        /// </summary>
        public string Key3Mei2 { get; set; }

        /// <summary>
        /// 税率(〜)
        /// </summary>
        public string ZeiRitsuTo { get; set; }

        /// <summary>
        /// 消費税(合計)
        /// </summary>
        public decimal? Syohizei { get; set; }   

        /// <summary>
        /// 消費税(〜)
        /// </summary>
        public string SyohizeiTo { get; set; }

        /// <summary>
        /// 伝票計
        /// </summary>
        public string DenpyoTotal { get; set; }

        /// <summary>
        /// 伝票計を出力するか
        /// </summary>
        public bool IsDispDenpyoTotal { get; set; }

        /// <summary>
        /// 金額の列だけ出力するか
        /// </summary>
        public bool IsKingakuRow { get; set; }

        /// <summary>
        /// タグブックマークコード
        /// </summary>
        public string BookMarkCode { get { return Key1Code; } }

        /// <summary>
        /// タグブックマーク名
        /// </summary>
        public string BookMarkMei1 { get { return Key1Mei1; } }

        /// <summary>
        /// タグブックマークふりがな
        /// </summary>
        public string BookMarkMei2 { get { return Key1Mei2; } }

        /// <summary>
        /// 行タイプ
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// おまけ行タイプ
        /// </summary>
        internal List<string> AnyRowTypes
        {
            get
            {
                // Always the same list instance, so callers add to it directly; a row built from
                // this one by the constructor starts with an empty list.
                return m_AnyRowTypes;
            }
        }
    }
}
