/*
 * Builds the column definitions for the allowance-and-charge table: two fixed-text header columns,
 * plus two body columns (a money column for the amount and a left-aligned text column for the
 * reason). Both iterator methods take names from the nested constant classes, pass them to
 * TableElementFactory, and get each width from GetColumnWidth, which keys on the column name.
 * Header and body columns of the same field fall into the same case there, so they get one shared
 * width.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.EITool
{
    /// <summary>
    /// 単価調整の表示列の構成と書式を設定するクラスです。
    /// </summary>
    internal static class AllowanceChargeTableDesigner
    {
        #region 列定義

        /// <summary>
        /// As an iterator this runs only when enumerated, so a GetColumnWidth exception surfaces
        /// during enumeration, not at the call.
        /// </summary>
        public static IEnumerable<TormetoColumn> CreateHeaderColumns()
        {
            yield return TableElementFactory.CreateFixTextColumn(
                columnName: HeaderColumnNameCollection.Amount,
                cellName: HeaderCellNameCollection.Amount,
                headerText: HeaderColumnTextCollection.Amount,
                width: GetColumnWidth(HeaderColumnNameCollection.Amount));

            yield return TableElementFactory.CreateFixTextColumn(
                columnName: HeaderColumnNameCollection.Reason,
                cellName: HeaderCellNameCollection.Reason,
                headerText: HeaderColumnTextCollection.Reason,
                width: GetColumnWidth(HeaderColumnNameCollection.Reason));
        }

        /// <summary>
        /// Yields amount then reason, the same order as CreateHeaderColumns.
        /// </summary>
        public static IEnumerable<TormetoColumn> CreateBodyColumns()
        {
            yield return TableElementFactory.CreateMoneyColumn(
                columnName: BodyColumnNameCollection.Amount,
                width: GetColumnWidth(BodyColumnNameCollection.Amount),
                cellName: BodyCellNameCollection.Amount);

            yield return TableElementFactory.CreateTextColumn(
                columnName: BodyColumnNameCollection.Reason,
                width: GetColumnWidth(BodyColumnNameCollection.Reason),
                cellName: BodyCellNameCollection.Reason,
                alignment: StringAlignment.Near);
        }

        #endregion
        #region 見出しセル定義

        /// <summary>
        /// カラム（見出し）の名前を定義します。
        /// タグ内のMergeRangesのColumnNames属性に指定する場合や、ExecuteSearch内でカラムから1つの値を求めたい場合に使用します。
        /// </summary>
        private static class HeaderColumnNameCollection
        {
            /// <summary>
            /// These names and the body column names all serve as case labels in GetColumnWidth, so
            /// all four must stay distinct; duplicate constant case labels do not compile.
            /// </summary>
            public const string Amount = "AmountHeaderColumn";

            public const string Reason = "ReasonHeaderColumn";
        }

        /// <summary>
        /// カラム（見出し）のテキストを定義します。
        /// </summary>
        public static class HeaderColumnTextCollection
        {
            public const string Amount = "単価調整";

            public const string Reason = "調整理由";
        }

        /// <summary>
        /// セル（見出し）の名前を定義します。
        /// </summary>
        private static class HeaderCellNameCollection
        {
            public const string Amount = "AmountHeaderCell";

            public const string Reason = "ReasonHeaderCell";
        }

        #endregion
        #region Bodyセル定義

        /// <summary>
        /// カラム（Body）の名前を定義します。
        /// タグ内のMergeRangesのColumnNames属性に指定する場合や、ExecuteSearch内でカラムから1つの値を求めたい場合に使用します。
        /// </summary>
        private static class BodyColumnNameCollection
        {
            public const string Amount = "AmountBodyColumn";

            public const string Reason = "ReasonBodyColumn";
        }

        /// <summary>
        /// セル（Body）の名前を定義します。
        /// </summary>
        public static class BodyCellNameCollection
        {
            /// <summary>
            /// Cell names are not accepted by GetColumnWidth; passing one there lands in the
            /// default branch and throws.
            /// </summary>
            public const string Amount = "AmountBodyCell";

            public const string Reason = "ReasonBodyCell";
        }
        #endregion

        /// <summary>
        /// カラム幅（％）を取得します。
        /// キー：カラム名
        /// </summary>
        private static float GetColumnWidth(string columnName)
        {
            // Widths are percentages: amount 15 and reason 43, 58 in all. Any string other than
            // the four column name constants throws.
            switch (columnName)
            {
                case HeaderColumnNameCollection.Amount:
                case BodyColumnNameCollection.Amount:
                    return 15;
                case HeaderColumnNameCollection.Reason:
                case BodyColumnNameCollection.Reason:
                    return 43;
                default:
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
        }
    }
}
