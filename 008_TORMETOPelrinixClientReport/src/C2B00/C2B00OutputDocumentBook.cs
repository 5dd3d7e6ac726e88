using TORMETO.OutputTools;
using TORMETO.Pelrinix.Barcode;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.C2B00
{
    /// <summary>
    /// バーコードブック（商品の一覧）のドキュメントです。一行が一商品（BEC2B00Output）で、項目 Barcode にはバーコードにするコードを出します。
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

        /// <summary>項目 Barcode にコードを入れます。</summary>
        protected override void OnBeginItemCommon(DocumentContext context)
        {
            BEC2B00Output record = context.Record as BEC2B00Output;
            if (record != null && context.Item.Name == "Barcode")
            {
                context.Item.Value = record.TargetCode;
            }
        }
    }
}
