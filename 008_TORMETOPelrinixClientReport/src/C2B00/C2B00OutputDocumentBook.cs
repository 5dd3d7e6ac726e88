/*
 * Output document for a barcode book of products, one BEC2B00Output per row. It starts a new page
 * when the condition asks for a break per category and the category code changes. For each item it
 * fills in the barcode text or hides bar-module fields that are not black.
 */
using TORMETO.OutputTools;
using TORMETO.Pelrinix.Barcode;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.C2B00
{
    /// <summary>
    /// バーコードブック（商品の一覧）のドキュメントです。一行が一商品（BEC2B00Output）で、バーコードの項目にはバーコードにするコードのバーを出します。
    /// </summary>
    internal class C2B00OutputDocumentBook : PelrinixOutputDocumentBase
    {
        /// <summary>コンストラクタ。</summary>
        /// <param name="sysInfo">システム情報</param>
        public C2B00OutputDocumentBook(BESysInfo sysInfo)
        {
        }

        /// <summary>条件画面の条件</summary>
        public BarcodeCondition BarcodeCondition { get; set; }

        /// <summary>区分ごとに改ページする指定なら、分類区分のコードが次の行で変わるところで改ページします。</summary>
        protected override bool NeedToNextPage(DocumentContext context)
        {
            // A record that is not a BEC2B00Output becomes null and never triggers a break.
            BEC2B00Output record = context.Record as BEC2B00Output;
            BEC2B00Output next = context.PeekNextRecord() as BEC2B00Output;
            // The last record has no next BEC2B00Output, so it adds no break, and a null condition
            // also means no break. For example, BunruiCode 01 followed by 02 breaks, while 01
            // followed by 01 does not.
            return this.BarcodeCondition != null && this.BarcodeCondition.KubunPageBreak && record != null && next != null && next.BunruiCode != record.BunruiCode;
        }

        /// <summary>
        /// バーコードの項目（ColBarcodeBarText）にコードを入れ、バーのモジュール（ColBarcodeBar&lt;n&gt;）は黒でなければ出しません。
        /// </summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            BEC2B00Output record = context.Record as BEC2B00Output;
            int module;
            if (record != null && context.Item.Name == "ColBarcodeBarText")
            {
                context.Item.Value = record.TargetCode;
            }
            else if (record != null && context.Item.Name.StartsWith("ColBarcodeBar") && int.TryParse(context.Item.Name.Substring(13), out module))
            {
                // The modules are computed again for each bar item, from the record's code and
                // barcode type.
                bool[] modules = BarcodeTool.GetModules(record.TargetCode, record.BarcodeType);
                // An index past the end of the module array, or a false module, cancels the item,
                // so only true modules print.
                context.Item.Cancel = module >= modules.Length || !modules[module];
            }
        }
    }
}
