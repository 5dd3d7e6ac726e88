/*
 * Holds one H5500 output row: a copy of a BEH5500 record plus the display-only text that
 * ReportController fills in, the RowType used by rows that the output document inserts, and the
 * list of extra row types. The bookmark members read the Key1 code and name from the copied
 * record.
 */
using TORMETO.Pelrinix.BusinessEntity;
using System.Collections.Generic;
using Common = TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H5500
{
    /// <summary>
    /// Captions, Key2Title and RowType are declared here rather than on BEH5500, so they exist only
    /// on output copies built by ReportController and H5500OutputDocument.
    /// </summary>
    public class H5500OutputEntity : BEH5500, IPelrinixBookMarkOutputEntity, IPelrinixOutputEntity
    {
        #region フィールド
        /// <summary>
        /// Created once and exposed through a getter only, so callers fill or clear this same list
        /// and never replace it.
        /// </summary>
        private readonly List<string> m_AnyRowTypes = new List<string>();
        #endregion

        #region コンストラクタ
        /// <summary>
        /// BEH5500のクローンを生成してインスタンスを初期化する
        /// </summary>
        /// <param name="target">クローン元のエンティティを指定する</param>
        public H5500OutputEntity(BEH5500 target)
        {

            // Copies the source record's values into this new instance before the list is reset.
            target.CopyTo(this);
            // Ensures the copy starts with no extra row types; the rows H5500OutputDocument
            // inserts from a detail are built this way and so carry none of their own.
            AnyRowTypes.Clear();
        }
        #endregion

        #region プロパティ

        /// <summary>
        /// 得意先コードと名称が入る
        /// </summary>
        public string TokuisakiCodeMei1
        {
            get; set;
        }

        /// <summary>
        /// 得意先以外の場合は空白。科目などにはその他と同じ文字が入る
        /// </summary>
        public string Key2Title
        {
            // Filled by ReportController only for Key2 title rows in non-Excel output, as '■'
            // followed by the formatted Key2 code and name.
            get; set;
        }

        /// <summary>
        /// 得意先の場合は空白（計ははいらない）、科目の場合は 小計、課などの場合はキー２の表示文字（課小計など）
        /// </summary>
        public string Key2TotalCaption { get; set; }

        /// <summary>
        /// 科目、課、地域などの名称でKey1の値をそのまま出力するのでなく取得してきた文字を出力する
        /// </summary>
        public string Key1TotalCaption { get; set; }

        #endregion


        #region IPelrinixBookMarkOutputEntity メンバ

        /// <summary>
        /// IPelrinixBookMarkOutputEntity.BookMarkCode の説明
        /// </summary>
        public string BookMarkCode
        {
            // The bookmark code and first name both come from Key1, so bookmarks follow the Key1
            // grouping.
            get { return base.Key1Code; }
        }

        /// <summary>
        /// IPelrinixBookMarkOutputEntity.BookMarkMei1 の説明
        /// </summary>
        public string BookMarkMei1
        {
            get { return base.Key1Mei1; }
        }

        /// <summary>
        /// IPelrinixBookMarkOutputEntity.BookMarkMei2 の説明
        /// </summary>
        public string BookMarkMei2
        {
            // The second bookmark name is always null for this report.
            get { return null; }
        }

        #endregion



        /// <summary>
        /// 別計後合計の空行データ種類指定用文字列
        /// </summary>
        public string RowType { get; set; }

        /// <summary>
        /// データ区分１０の場合に追加で設定する記載データ(リストの場合と区部の場合で３つともなり２つともになる)
        /// </summary>
        internal List<string> AnyRowTypes { get { return m_AnyRowTypes; } }
    }
}
