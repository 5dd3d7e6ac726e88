/*
 * Defines a three-column table layout (a check column, a registration number column and a name
 * column) as a header row and a body row. Each part is built by asking TableElementFactory for
 * columns named by the private name constants. Both sequences yield the columns in the same order,
 * and GetColumnWidth maps each header column and its body counterpart to one shared width, so the
 * two rows match. Only BodyCellNameCollection is public, so other code can find body cells by
 * name.
 */
using System.Collections.Generic;
using TORMETO.BusinessComponent;
using TORMETO.Controls;
using TORMETO.BaseFramework;
using TORMETO.BusinessComponent.Utility;
using TORMETO.EITool.Client.ReceivedEInvoice;
using TORMETO.EITool.Client;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.EITool.Client.ImportTargetEInvoice.PsrImport;
using Newtonsoft.Json;
using TORMETO.BusinessEntity.EITool;
using TORMETO.EoTaxReform.BusinessEntity.KEISYO;
using TORMETO.EITool.Common.Const;
using TORMETO.EITool.Common.Const.Phase1;
using TORMETO.EITool.Client.ReceivedEInvoice.KeisyoAutoInput;
using TORMETO.EITool.Common;
using TORMETO.BusinessComponent.Config;
using TORMETO.EITool.Common.Const.Phase2;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// 対象テーブル設定
    /// </summary>
    static class ManageTargetTableDesigner
    {
        #region セル・カラム名定義

        /// <summary>
        /// ヘッダーのカラム名
        /// </summary>
        private static class HeaderColumnNameCollection
        {
            /// <summary>
            /// チェック
            /// </summary>
            public const string Check = "CheckHeaderColumn";

            /// <summary>
            /// 事業者登録番号
            /// </summary>
            public const string Number = "NumberHeaderColumn";

            /// <summary>
            /// 事業者名
            /// </summary>
            public const string Name = "NameHeaderColumn";
        }

        /// <summary>
        /// ヘッダーのセル名
        /// </summary>
        private static class HeaderCellNameCollection
        {
            /// <summary>
            /// チェック
            /// </summary>
            public const string Check = "CheckHeaderCell";

            /// <summary>
            /// 事業者登録番号
            /// </summary>
            public const string Number = "NumberHeaderCell";

            /// <summary>
            /// 事業者名
            /// </summary>
            public const string Name = "NameHeaderCell";
        }

        /// <summary>
        /// ボディのカラム名
        /// </summary>
        private static class BodyColumnNameCollection
        {
            /// <summary>
            /// チェック
            /// </summary>
            public const string Check = "CheckBodyColumn";

            /// <summary>
            /// 事業者登録番号
            /// </summary>
            public const string Number = "NumberBodyColumn";

            /// <summary>
            /// 事業者名
            /// </summary>
            public const string Name = "NameBodyColumn";
        }

        /// <summary>
        /// ボディのセル名
        /// </summary>
        public static class BodyCellNameCollection
        {
            /// <summary>
            /// チェック
            /// </summary>
            public const string Check = "CheckBodyCell";

            /// <summary>
            /// 事業者登録番号
            /// </summary>
            public const string Number = "NumberBodyCell";

            /// <summary>
            /// 事業者名
            /// </summary>
            public const string Name = "NameBodyCell";
        }

        #endregion

        #region ヘッダー設定

        /// <summary>
        /// ヘッダーのカラム
        /// </summary>
        /// <returns>ヘッダーのカラム</returns>
        public static IEnumerable<TormetoColumn> CreateHeaderColumns()
        {
            // This is an iterator, so the factory calls run lazily and again on every enumeration,
            // producing new column objects each time. The check column's header reads 削除, which
            // means delete.
            yield return TableElementFactory.CreateFixTextColumn(
                HeaderColumnNameCollection.Check, HeaderCellNameCollection.Check, "削除", GetColumnWidth(HeaderColumnNameCollection.Check));
            // The header text is fixed. The width comes from the same switch arm as
            // BodyColumnNameCollection.Number, so both are 17f.
            yield return TableElementFactory.CreateFixTextColumn(
                HeaderColumnNameCollection.Number, HeaderCellNameCollection.Number, "事業者登録番号", GetColumnWidth(HeaderColumnNameCollection.Number));
            yield return TableElementFactory.CreateFixTextColumn(
                HeaderColumnNameCollection.Name, HeaderCellNameCollection.Name, "事業者名", GetColumnWidth(HeaderColumnNameCollection.Name));
        }

        #endregion

        #region ボディ設定

        /// <summary>
        /// ボディのカラム
        /// </summary>
        /// <returns>ボディのカラム</returns>
        public static IEnumerable<TormetoColumn> CreateBodyColumns()
        {
            // The check column is the only boolean column in the body. Its width of 7f matches the
            // header's check column.
            yield return TableElementFactory.CreateBooleanColumn(
                BodyColumnNameCollection.Check, GetColumnWidth(BodyColumnNameCollection.Check), BodyCellNameCollection.Check, true
            );

            // Text is drawn at StringAlignment.Near, which is the left edge in left-to-right
            // layout.
            yield return TableElementFactory.CreateTextColumn(
                BodyColumnNameCollection.Number, GetColumnWidth(BodyColumnNameCollection.Number), BodyCellNameCollection.Number, System.Drawing.StringAlignment.Near
            );

            // The name column is the widest at 40f. Together the three body widths add up to 64f,
            // the same total as the header.
            yield return TableElementFactory.CreateTextColumn(
                BodyColumnNameCollection.Name, GetColumnWidth(BodyColumnNameCollection.Name), BodyCellNameCollection.Name, System.Drawing.StringAlignment.Near
            );
        }

        #endregion

        #region 列幅取得

        /// <summary>
        /// カラム幅を取得
        /// </summary>
        /// <param name="columnName">カラム名</param>
        /// <returns>カラム幅</returns>
        private static float GetColumnWidth(string columnName)
        {
            // Each header and body column name shares one case group with its counterpart, so
            // changing a width here changes it in both rows at once.
            switch (columnName)
            {
                case HeaderColumnNameCollection.Check:
                case BodyColumnNameCollection.Check:
                    // The check columns get 7f.
                    return 7f;
                case HeaderColumnNameCollection.Number:
                case BodyColumnNameCollection.Number:
                    return 17f;
                case HeaderColumnNameCollection.Name:
                case BodyColumnNameCollection.Name:
                    // The name columns get 40f.
                    return 40f;
                default:
                    // Every name that CreateHeaderColumns and CreateBodyColumns pass in has a case
                    // above, so these callers never reach this line. Any new column name needs its
                    // own case here, or the exception is thrown when that column is enumerated.
                    throw new TormetoArgumentException("想定外の引数が指定されています。");
            }
        }

        #endregion

    }

}
