/*
 * Describes a two-column grid whose columns match the ContentName and Element properties of the
 * IVariousInfo entities. Header and body columns come from iterators in matching order, each 30
 * wide, and the body cells are near-aligned text cells.
 */
using System.Collections.Generic;
using System.Drawing;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.EITool
{
    internal static class VariousInfoTableDesigner
    {
        public static IEnumerable<TormetoColumn> CreateHeaderColumns()
        {
            // Each name passed here must be one that GetColumnWidth knows, or column creation
            // throws.
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.ContentName, HeaderCellNameCollection.ContentName, HeaderColumnTextCollection.ContentName, GetColumnWidth(HeaderColumnNameCollection.ContentName));
            yield return TableElementFactory.CreateFixTextColumn(HeaderColumnNameCollection.Element, HeaderCellNameCollection.Element, HeaderColumnTextCollection.Element, GetColumnWidth(HeaderColumnNameCollection.Element));
        }
        
        public static IEnumerable<TormetoColumn> CreateBodyColumns()
        {
            yield return TableElementFactory.CreateTextColumn(BodyColumnNameCollection.ContentName, GetColumnWidth(BodyColumnNameCollection.ContentName), BodyCellNameCollection.ContentName, StringAlignment.Near);
            // Element also gets a text cell, since the entities already format amounts and dates
            // into a single string.
            yield return TableElementFactory.CreateTextColumn(BodyColumnNameCollection.Element, GetColumnWidth(BodyColumnNameCollection.Element), BodyCellNameCollection.Element, StringAlignment.Near);
        }
        private static float GetColumnWidth(string columnName)
        {
            // All four names share a width of 30, and any other name throws. The constants must
            // stay distinct to remain valid case labels.
            switch (columnName)
            {
                case HeaderColumnNameCollection.ContentName:
                case BodyColumnNameCollection.ContentName:
                case HeaderColumnNameCollection.Element:
                case BodyColumnNameCollection.Element:
                    {
                        return 30;
                    }
                default:
                    {
                        throw new TormetoArgumentException("想定外の引数が指定されています。");
                    }
            }
        }
        /// <summary>
        /// Captions for the two header cells.
        /// </summary>
        public static class HeaderColumnTextCollection
        {
            public const string ContentName = "支払条件等";

            public const string Element = "金額、日付等";
        }

        private static class HeaderColumnNameCollection
        {
            public const string ContentName = "ContentNameHeaderColumn";

            public const string Element = "ElementHeaderColumn";
        }

        private static class HeaderCellNameCollection
        {
            public const string ContentName = "ContentNameHeaderCell";

            public const string Element = "ElementHeaderCell";
        }

        /// <summary>
        /// Public so code outside this class can address each body cell by name.
        /// </summary>
        public static class BodyCellNameCollection
        {
            public const string ContentName = "ContentNameBodyCell";

            public const string Element = "ElementBodyCell";
        }

        private static class BodyColumnNameCollection
        {
            public const string ContentName = "ContentNameBodyColumn";

            public const string Element = "ElementBodyColumn";
        }
    }
}
