/*
 * Base edit for the S6700 transfer request layouts, shared by the continuous and single-sheet
 * editors, which call it before setting their own heights. It narrows the layout horizontally by
 * multiplying the Left and Width of header and body items, and the width of every column, by 0.75.
 * The date and page header items are the exception: they keep their position and get letter
 * spacing instead. The condition entity is kept for subclasses, the default-font step is
 * overridden with an empty body, and no cells are hidden.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S6700
{
    /// <summary>
    /// S6700：振込依頼書　列組エディタ
    /// </summary>
    internal class LayoutEditorS6700 : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// 抽出条件エンティティ
        /// </summary>
        protected readonly BES6700Condition m_Condition;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition">抽出条件エンティティ</param>
        public LayoutEditorS6700(BES6700Condition beCondition)
        {
            // Stored once and read-only, so subclasses can read it but not replace it.
            m_Condition = beCondition;
        }

        /// <summary>
        /// デフォルトフォント
        /// </summary>
        /// <param name="builder"></param>
        protected override void SetDefaultFont(OutputDesignLayoutBuilder builder)
        {
        }

        /// <summary>
        /// 列組エディタの編集イベント
        /// </summary>
        /// <param name="builder">パターンを読み込んだエディタ</param>
        protected override void OnEdit(OutputDesignLayoutBuilder builder)
        {
            // ヘッダ行（共通部分）
            builder.HeaderItems.ForEach(headerItem =>
            {
                // 横位置
                float width = 0;
                if (headerItem.Name == "DateYY" || headerItem.Name == "DateMM" || headerItem.Name == "DateDD" ||
                    headerItem.Name == "SoPage" || headerItem.Name == "Page")
                {
                    // 項目間隔
                    headerItem.LetterSpacing = AdjustDesignValues.GetGatherInterval();
                }
                else
                {
                    // A Left or Width that does not parse as a float is left as its original text;
                    // for example, "100" becomes "75".
                    headerItem.Left = float.TryParse(headerItem.Left, out width) ? (width * 0.75f).ToString() : headerItem.Left;
                    headerItem.Width = float.TryParse(headerItem.Width, out width) ? (width * 0.75f).ToString() : headerItem.Width;
                }

            });
            // ボディ行（共通部分）
            builder.BodyItems.ForEach(bodyItem =>
            {
                // 横位置
                float width = 0;
                bodyItem.Left = float.TryParse(bodyItem.Left, out width) ? (width * 0.75f).ToString() : bodyItem.Left;
                bodyItem.Width = float.TryParse(bodyItem.Width, out width) ? (width * 0.75f).ToString() : bodyItem.Width;
            });
            //列
            builder.ColumnTypes.ForEach(column =>
            {
                // Column width is numeric, so it is scaled directly without parsing; for example,
                // 40 becomes 30.
                column.Width = column.Width * 0.75f;
            });
        }

        /// <summary>
        /// 非表示セル指定
        /// </summary>
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // A new empty list, so no cells are hidden; the continuous and single-sheet editors
            // pass this same list on.
            return new List<string>();
        }

    }
}
