/*
 * Holds the result lists for the C4300 report view. The constructor sets ReportResult, C4300Result
 * and DisplayEntity to new empty lists, so none of them is null when first read.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.C4300
{
    /// <summary>
    /// ＹＶＦＲ－７３Ｂ（ＹＶＦＲ－７３Ａ／ＹＶＦＲ－１２３（実績））/ POファイル作成
    /// </summary>
    class ViewDocument : PelrinixReportViewDocumentBase<List<BEC4300>>
    {
        public ViewDocument()
            : base()
        {
            // The setters are public, so callers can replace these lists later. After
            // construction, each property holds its own separate list.
            ReportResult = new List<BEC4300>();
            C4300Result = new List<BEC4300>();
            DisplayEntity = new List<BEC4300>();
        }

        /// <summary>
        /// レポート結果処理結果
        /// </summary>
        public List<BEC4300> ReportResult { get; set; }

        /// <summary>
        /// 商品別取引価格表作成処理結果
        /// </summary>
        public List<BEC4300> C4300Result { get; set; }
    }
}
