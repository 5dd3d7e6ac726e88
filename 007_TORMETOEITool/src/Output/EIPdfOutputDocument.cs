/*
 * Customizes the generic OutputDocument rendering for the electronic invoice PDF. Before each
 * header item is drawn, it cancels the currency cells and the payee cells when the invoice header
 * says they are not needed. Before each body record is drawn, it switches the row type to the one
 * named by the record, so each kind of row can use its own height in the layout. Both hooks call
 * the base behaviour first and then adjust the context.
 */
using TORMETO.OutputTools;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.EITool.Output
{
    /// <summary>
    /// デジタルインボイスの印刷を行うクラスです。
    /// </summary>
    internal class EIPdfOutputDocument : OutputDocument
    {
        /// <summary>
        /// 帳票オブジェクトの印刷前に呼びされるイベントハンドラです。
        /// （Item要素の印刷直前に発生する）
        /// </summary>
        /// <param name="context">印刷コンテキスト</param>
        protected override void OnBeginItem(DocumentContext context)
        {
            // 基本の挙動
            base.OnBeginItem(context);
            // デジタルインボイスで独自に実装したい挙動 -------------------

            // ヘッダーエリアはの表示切替
            if (context.Item.OutputClass == OutputClass.Header)
            {
                // The cast relies on the header being set as a List<HeaderOutputEntity> with at
                // least one entry, which is what the controller's GetHeader supplies.
                List<HeaderOutputEntity> header = context.Header as List<HeaderOutputEntity>;

                // Each check is true only for its own cell names when that section is not wanted,
                // so setting Cancel hides just those cells and leaves every other header item
                // drawn.
                if (NeedOutputInvoiceCurrency(context.Item.Name, header[0])
                    || NeedOutputPayee(context.Item.Name, header[0]))
                {
                    // 先行して出力されるCellの表示を切り替える
                    context.Item.Cancel = true;
                }
            }
        }

        /// <summary>
        /// ボディレコード印刷前に発生するイベントです。
        /// （RowGroup要素、Row要素の印刷直前に発生する）
        /// </summary>
        /// <param name="context">印刷コンテキスト</param>
        protected override void OnBeginRecord(DocumentContext context)
        {
            // 基本の挙動
            base.OnBeginRecord(context);

            // 以下、自前の加工

            // 伝票毎に明細行の高さをIBodyOutputEntityで指定した値に
            // 明細行レコードに設定した行タイプによって、設定されている高さに変更する
            IBodyOutputEntity source = (IBodyOutputEntity)context.Record;
            // An empty or null RowType leaves whatever the base call set, so only records that
            // name a row type change the row's height.
            if (!string.IsNullOrEmpty(source.RowType))
            {
                context.RowType = source.RowType;
            }
        }

        /// <summary>
        /// 通過固有欄に出力CellがInvoiceCurrencyCaptionかつ不要であるか判定します。
        /// </summary>
        /// <param name="cellName">現在印刷しようとしているCell名</param>
        /// <param name="header">ヘッダー部の情報</param>
        /// <returns>true: 非表示 false: 表示</returns>
        private bool NeedOutputInvoiceCurrency(string cellName, HeaderOutputEntity header)
        {
            // True means hide: the cell is one of the two currency cells and the header reports
            // that no currency output is needed.
            return CellNameTool.IsInvoiceCurrencyCell(cellName)
                   && !header.NeedOutputCurrency;
        }

        /// <summary>
        /// 受取会社欄に出力CellがPayeeCaptionかつ不要であるか判定します。
        /// </summary>
        /// <param name="cellName">現在印刷しようとしているCell名</param>
        /// <param name="header">ヘッダー部の情報</param>
        /// <returns>true: 非表示 false: 表示</returns>
        private bool NeedOutputPayee(string cellName, HeaderOutputEntity header)
        {
            // Same rule for the payee caption and value cells, driven by NeedOutputPayee.
            return CellNameTool.IsPayeeCurrencyCell(cellName)
                   && !header.NeedOutputPayee;
        }

        /// <summary>
        /// このクラスの新しいインスタンスを初期化します。
        /// </summary>
        public EIPdfOutputDocument()
        {
        }

        /// <summary>
        /// Holds the layout cell names that the two header checks match against.
        /// </summary>
        private static class CellNameTool
        {
            private const string InvoiceCurrencyCaption = "InvoiceCurrencyCaption";
            private const string InvoiceCurrency = "InvoiceCurrency";
            private const string PayeeCaption = "PayeeCaption";
            private const string Payee = "Payee";

            /// <summary>
            /// CellNameが請求通貨のCellであるか判定します。
            /// </summary>
            /// <param name="cellName">Cell名</param>
            /// <returns>請求通貨のCellのときはtrue このCell以外のときはfalse</returns>
            public static bool IsInvoiceCurrencyCell(string cellName)
            {
                // The match is exact and case-sensitive, so a renamed cell in the layout would no
                // longer be hidden.
                return new[] { InvoiceCurrencyCaption, InvoiceCurrency }.Contains(cellName);
            }

            /// <summary>
            /// CellNameが受取会社のCellであるか判定します。
            /// </summary>
            /// <param name="cellName">Cell名</param>
            /// <returns>受取会社のCellのときはtrue このCell以外のときはfalse</returns>
            public static bool IsPayeeCurrencyCell(string cellName)
            {
                return new[] { PayeeCaption, Payee }.Contains(cellName);
            }
        }
    }
}
