/*
 * Hides chosen header cells in the electronic invoice document as each header item begins. Two
 * cells showing the invoice currency are cancelled when the first header entity says the currency
 * is not needed. Two payee cells are cancelled when it says the payee is not needed. Cells are
 * matched by exact name against the constants in CellNameTool. Record-level row typing is
 * inherited from EIOutputDocumentBase.
 */
using System;
using System.Collections.Generic;

using TORMETO.OutputTools;
using System.Linq;
using TORMETO.EITool;

namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイス出力ドキュメントクラスです
    /// </summary>
    public class EIOutputDocument : EIOutputDocumentBase
    {
        #region Event Handlers

        /// <summary>
        /// 印刷項目の開始時に発生する処理
        /// </summary>
        /// <param name="context">コンテキスト情報</param>
        protected override void OnBeginItem(DocumentContext context)
        {
            // Base processing runs first, so the cancel decision below applies after it.
            base.OnBeginItem(context);

            if (context.Item.OutputClass == OutputClass.HEADER)
            {
                // Only the first entity in the header list decides visibility for every header
                // cell.
                var headerValue = context.Header as List<HeaderOutputEntity>;
                //通貨コード非表示判定
                if (NeedOutputInvoiceCurrency(context.Item.Name, headerValue[0]) || NeedOutputPayee(context.Item.Name, headerValue[0]))
                {
                    // Setting Cancel marks only this header item as skipped, and other items are
                    // unaffected.
                    context.Item.Cancel = true;
                }
            }
        }

        /// <summary>
        /// Returns true only when the cell is an invoice currency cell and the header says the
        /// currency is not needed, so true means hide.
        /// </summary>
        private bool NeedOutputInvoiceCurrency(string cellName, HeaderOutputEntity header)
        {
            return CellNameTool.IsInvoiceCurrencyCell(cellName) && !(header.NeedOutputCurrency);
        }

        /// <summary>
        /// For example, cellName Payee with NeedOutputPayee false returns true and the cell is
        /// cancelled, while InvoiceCurrency always returns false here.
        /// </summary>
        private bool NeedOutputPayee(string cellName, HeaderOutputEntity header)
        {
            return CellNameTool.IsPayeeCurrencyCell(cellName) && !(header.NeedOutputPayee);
        }
        #endregion

        #region CellName

        private static class CellNameTool
        {
            private const string InvoiceCurrencyCaption = "InvoiceCurrencyCaption";

            private const string InvoiceCurrency = "InvoiceCurrency";

            private const string PayeeCaption = "PayeeCaption";

            private const string Payee = "Payee";


            /// <summary>
            /// ヘッダーセルが適格請求書発行事業者の通貨コードに関与するセルかどうか
            /// </summary>
            /// <param name="cellName">対象のセル名</param>
            /// <returns>ヘッダーセルが適格請求書発行事業者の通貨コードに関与するセルの場合、true。それ以外はfalse。</returns>
            public static bool IsInvoiceCurrencyCell(string cellName)
            {
                // Enumerable.Contains on strings compares ordinally and case-sensitively, so
                // invoiceCurrency or a null name does not match.
                return new string[] { InvoiceCurrencyCaption, InvoiceCurrency }.Contains(cellName);
            }

            /// <summary>
            /// ヘッダーセルが請求先の通貨コードに関与するセルかどうか
            /// </summary>
            /// <param name="cellName">対象のセル名</param>
            /// <returns>ヘッダーセルが請求先の通貨コードに関与するセルの場合、true。それ以外はfalse。</returns>
            public static bool IsPayeeCurrencyCell(string cellName)
            {
                return new string[] { PayeeCaption, Payee }.Contains(cellName);
            }
        }

        #endregion
    }
}
