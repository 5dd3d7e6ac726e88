/*
 * One row of the displayed line table: a flag for whether it opens a detail, the shown column
 * values, and its tab-separated copy text.
 */
namespace TORMETO.EITool
{
    /// <summary>
    /// 電子インボイス表示の明細表の1行（明細、日付見出し、空行、値引き・追加請求）です。
    /// </summary>
    internal interface ILine
    {
        /// <summary>請求書の明細行か（詳細を開ける行か）</summary>
        bool IsInvoiceLine { get; }

        string ProductName { get; }

        object Quantity { get; }

        object NetPrice { get; }

        object BeforeAdjustmentMoney { get; }

        object AdjustmentMoney { get; }

        object NetAmount { get; }

        string TaxRate { get; }

        /// <summary>コピーするときの1行（タブ区切り）</summary>
        string CopyData { get; }
    }
}
