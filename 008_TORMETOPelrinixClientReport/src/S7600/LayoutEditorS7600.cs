/*
 * Supplies report captions, a bookmark label lookup, and a layout editor that fits the report
 * layout to a condition object. The editor's overrides widen the product-name and counterpart
 * columns when codes are printed, hide the columns whose flags are off, and hide no cells or rows.
 * For the Self detail type, OnEdit gives the spare page width to the remarks column and sizes two
 * body items to span a set of columns before calling the base edit.
 */
using System.Collections.Generic;
using System.Linq;

using TORMETO.OutputTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S7600
{
    internal static class Define
    {
        public const string ProgramID_ShireCho = "S760001";
        public const string Title_ShireCho = "仕入帳";
        public const string Title_KobaiCho = "購買帳";
        public const string Space = " ";
        public const string KakeKaiCaption = "掛  買";
        public const string GenkinCaption = "現  金";
        public const string CardCaption = "カード";
        public const string SonotaCaption = "その他";
        public const string DateTotalCaption = "【日        計】";
        public const string Key1TotalCaption = "【期 間  合 計】";
        public const string TotalCaption = "【合計】";
        public const string RaikanMark = "*";
        public const string HiKazei = "非課税";
        public const string MenZei = "免税";
        public const string HasuCyoseiZeigakuFlaMark = "*";

        public const string SyohizeiCyoseigaku = "消費税調整額";
        public const string NebikiTani = "％ﾚｽ";

        /// <summary>
        /// Any Denku value outside the four cases yields an empty string; the first two cases use
        /// unspaced literals rather than the spaced captions.
        /// </summary>
        public static string EditDenkuForBookmark(Denku denku)
        {
            var result = string.Empty;

            switch (denku)
            {
                case Denku.Kakekai:
                    result = "掛買";
                    break;
                case Denku.Genkin:
                    result = "現金";
                    break;
                case Denku.Card:
                    result = CardCaption;
                    break;
                case Denku.Other:
                    result = SonotaCaption;
                    break;
            }
            return result;
        }
    }

    internal class LayoutEditorS7600 : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Set once by the constructor and read by every override without a null check.
        /// </summary>
        private BES7600Condition m_Condition;

        public LayoutEditorS7600(BES7600Condition condition)
        {
            m_Condition = condition;
        }

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // 商品コード出力時は、商品コード桁数及び区切りの桁数（２桁）を加える。
            var invoiceKeta = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
            editor.SetColumnDigits("ColSyohinMei",
                m_Condition.SyohinMeiWidthDigits + invoiceKeta + 2,
                m_Condition.SyohinMeiWidthDigits + invoiceKeta);

            // 仕入先コード出力時は、仕入先コード桁数及び区切りの桁数（２桁）を加える。
            var shiresakiKeta = m_Condition.IsShiresakiCode ? m_Condition.SysInfo.ShireKeta + 2 : 0;
            // Both arguments are equal here; e.g. ShireKeta 6 and width 15 with codes on gives 24
            // and 24.
            editor.SetColumnDigits("ColTorihikisaki", 
                m_Condition.TorihikisakiWidthDigits + shiresakiKeta + 1,
                m_Condition.TorihikisakiWidthDigits + shiresakiKeta + 1);
        }

        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var skipColumns = new List<string>();
            // Irisu and Hakosu are hidden together; with both flags set the list stays empty.
            if (!m_Condition.IsIriHako)
            {
                skipColumns.Add("ColIrisu");
                skipColumns.Add("ColHakosu");
            }
            if (!m_Condition.IsZeiRitsu)
            {
                skipColumns.Add("ColZeiRitsu");
            }
            return skipColumns;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var skipCells = new List<string>();
            return skipCells;
        }

        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            return new List<string>();
        }

        protected override void OnEdit(OutputDesignLayoutBuilder editor)
        {
            if (m_Condition.DetailType == DetailType.Self) // 集計行である場合は、伸縮を行いません
            {
                // 列の幅をページ幅に合わせる。
                float widthAll = editor.Page.MinWidth - editor.GetAllColumnsWidth(); // 総横幅の調整量を取得
                // If the columns already reach MinWidth (widthAll ≤ 0), no width changes. Example:
                // MinWidth 700, columns 650, so ColBiko grows by 50.
                if (widthAll > 0)
                {
                    editor.ColumnTypes.Find("ColBiko").WidthDigits = 0; // 明細備考のみ伸縮します
                    editor.ColumnTypes.Find("ColBiko").Width += widthAll; // 明細備考のみ伸縮します
                }

                // 本体の商品名幅、規格型番幅も、調整を反映する。
                var columns = new List<string>() { "ColSyohinMei", "ColIrisu", "ColHakosu", "ColSuryo", "ColTani", "ColTanka", "Colkingaku", "ColZeiRitsu", "ColSyohizei", "ColBiko" };
                // The sums are taken after the ColBiko stretch, so both body items include the
                // added width.
                editor.GetBodyItem("SyohinMei2").Width = columns.Sum(col => editor.GetColumnWidth(col)).ToString();
                editor.GetBodyItem("KikakuKataban").Width = columns.Sum(col => editor.GetColumnWidth(col)).ToString();
            }

            // Runs after the width adjustments, for every detail type.
            base.OnEdit(editor);
        }
    }
}
