/*
 * Finds the position and size for a label's barcode by loading a layout row's design and taking
 * its item named Barcode. The barcode row's own design is tried first, then the kind-0 design row
 * with the same layout number among the rows given to the constructor.
 */
using System.Collections.Generic;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Barcode
{
    /// <summary>
    /// ラベル様式の行（RAY）から、ラベルの中の出力項目を作ります。
    /// </summary>
    public class FWLayoutBarcode
    {
        private readonly List<BERAY> m_Rows;

        /// <summary>コンストラクタ。</summary>
        /// <param name="rows">様式の行（区分 0 の設計と区分 2 のバーコード）</param>
        /// <param name="sysInfo">システム情報</param>
        /// <param name="isOutputFF">様式の出力（設計の確認）なら true</param>
        public FWLayoutBarcode(List<BERAY> rows, BESysInfo sysInfo, bool isOutputFF)
        {
            m_Rows = rows;
        }

        /// <summary>
        /// バーコードの行の設計書から、項目 Barcode（バーを置く位置と大きさ）を返します。なければ同じ様式の区分 0 の設計から探します。
        /// </summary>
        public OutputItem CreateObjectItem(BERAY barcodeRow)
        {
            OutputItem item = FindBarcodeItem(barcodeRow);
            if (item == null)
            {
                // The fallback needs that kind-0 row among the constructor's rows; without it, the
                // result is null.
                BERAY layoutRow = m_Rows.Find(row => row.ray_flid == 0 && row.ray_rayno == barcodeRow.ray_rayno);
                item = layoutRow == null ? null : FindBarcodeItem(layoutRow);
            }
            return item;
        }

        private static OutputItem FindBarcodeItem(BERAY row)
        {
            // The design is loaded with an empty caller ID; a design with no Barcode item gives
            // null.
            OutputDesignLayout layout = PelrinixOutputControllerBase.GetDesign(string.Empty, row.DesignName);
            return layout.BodyItems.Find(body => body.Name == "Barcode");
        }
    }
}
