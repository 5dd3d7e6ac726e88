/*
 * Builds the column definitions for the item attribute table: two fixed-text header columns for
 * name and value, and two left-aligned text body columns. Both iterator methods take names from
 * the nested constant classes, pass them to TableElementFactory, and get each width from
 * GetColumnWidth by column name. Header and body columns of the same field therefore match in
 * width.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.EITool
{
    /// <summary>
    /// 属性の表示列の構成と書式を設定するクラスです。
    /// </summary>
    internal static class AttributesTableDesigner
    {
        #region 列定義

        /// <summary>
        /// Column creation is deferred until enumeration, so GetColumnWidth and any exception it
        /// throws run only then.
        /// </summary>
        public static IEnumerable<TormetoColumn> CreateHeaderColumns()
        {
            yield return TableElementFactory.CreateFixTextColumn(
                columnName: HeaderColumnNameCollection.Name,
                cellName: HeaderCellNameCollection.Name,
                headerText: HeaderColumnTextCollection.Name,
                width: GetColumnWidth(HeaderColumnNameCollection.Name));

            yield return TableElementFactory.CreateFixTextColumn(
                columnName: HeaderColumnNameCollection.Value,
                cellName: HeaderCellNameCollection.Value,
                headerText: HeaderColumnTextCollection.Value,
                width: GetColumnWidth(HeaderColumnNameCollection.Value));
        }

        /// <summary>
        /// Yields name then value, the same order as CreateHeaderColumns.
        /// </summary>
        public static IEnumerable<TormetoColumn> CreateBodyColumns()
        {
            yield return TableElementFactory.CreateTextColumn(
                columnName: BodyColumnNameCollection.Name,
                width: GetColumnWidth(BodyColumnNameCollection.Name),
                cellName: BodyCellNameCollection.Name,
                alignment: StringAlignment.Near);

            yield return TableElementFactory.CreateTextColumn(
                columnName: BodyColumnNameCollection.Value,
                width: GetColumnWidth(BodyColumnNameCollection.Value),
                cellName: BodyCellNameCollection.Value,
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
            /// These column names double as case labels in GetColumnWidth together with the body
            /// column names, so all four must differ for the switch to compile.
            /// </summary>
            public const string Name = "NameHeaderColumn";

            public const string Value = "ValueHeaderColumn";
        }

        /// <summary>
        /// カラム（見出し）のテキストを定義します。
        /// </summary>
        public static class HeaderColumnTextCollection
        {
            public const string Name = "属性項目";

            public const string Value = "属性内容";
        }

        /// <summary>
        /// セル（見出し）の名前を定義します。
        /// </summary>
        private static class HeaderCellNameCollection
        {
            public const string Name = "NameHeaderCell";

            public const string Value = "ValueHeaderCell";
        }

        #endregion
        #region Bodyセル定義

        /// <summary>
        /// カラム（Body）の名前を定義します。
        /// タグ内のMergeRangesのColumnNames属性に指定する場合や、ExecuteSearch内でカラムから1つの値を求めたい場合に使用します。
        /// </summary>
        private static class BodyColumnNameCollection
        {
            public const string Name = "NameBodyColumn";

            public const string Value = "ValueBodyColumn";
        }

        /// <summary>
        /// セル（Body）の名前を定義します。
        /// </summary>
        public static class BodyCellNameCollection
        {
            /// <summary>
            /// GetColumnWidth does not take cell names; passing one there throws.
            /// </summary>
            public const string Name = "NameBodyCell";

            public const string Value = "ValueBodyCell";
        }
        #endregion

        /// <summary>
        /// カラム幅（％）を取得します。
        /// キー：カラム名
        /// </summary>
        private static float GetColumnWidth(string columnName)
        {
            // All four columns get 34 percent, 68 in total; giving one field its own width means
            // moving its header and body labels into a separate case. Unknown names throw.
            switch (columnName)
            {
                case HeaderColumnNameCollection.Name:
                case BodyColumnNameCollection.Name:
                case HeaderColumnNameCollection.Value:
                case BodyColumnNameCollection.Value:
                    return 34;
                default:
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
        }
    }
}
