/*
 * Applies fixed body item positions and widths for the H7300 layout; the condition only decides
 * whether UriageMei2 is widened. AdjustItems sums column widths from the builder twice. The
 * six-column sum sizes NonyusakiCodeMei. The four-column sum sizes the TekiyoMei-style items and,
 * when the condition allows, UriageMei2.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H7300 {
    /// <summary>
    /// [H7300]売上内容書(汎用罫線有)
    /// </summary>
    internal class LayoutEditorH7300OuyoLine2 : LayoutEditor {

        private readonly BEH7300Condition m_Condition;

        public LayoutEditorH7300OuyoLine2(BEH7300Condition condition) {
            m_Condition = condition;
        }

        /// <summary>
        /// 変更処理
        /// </summary>
        /// <param name="editor">ユーザー編集オブジェクト</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor) {
            editor.GetBodyItem("KessaikaisyaMei").Left = 405f.ToString();
            editor.GetBodyItem("KessaikaisyaMei").Width = 1080f.ToString();

            float footerWidth = 0;
            footerWidth = 0;
            footerWidth += editor.GetColumnWidth("ColMei");
            footerWidth += editor.GetColumnWidth("ColSuryo");
            footerWidth += editor.GetColumnWidth("ColTani");
            footerWidth += editor.GetColumnWidth("ColTanka");
            footerWidth += editor.GetColumnWidth("ColUriage");
            footerWidth += editor.GetColumnWidth("ColNyukingaku");
            editor.GetBodyItem("NonyusakiCodeMei").Width = footerWidth.ToString();

            // ColMei through ColTanka, the same first four columns as the footer sum above.
            float tekiyoMeiWidth = 0;    // 摘要名の幅
            tekiyoMeiWidth = 0;
            tekiyoMeiWidth += editor.GetColumnWidth("ColMei");
            tekiyoMeiWidth += editor.GetColumnWidth("ColSuryo");
            tekiyoMeiWidth += editor.GetColumnWidth("ColTani");
            tekiyoMeiWidth += editor.GetColumnWidth("ColTanka");

            // Every body item with one of these three names, in any row, gets the four-column
            // width.
            var ts= editor.BodyItems.FindAll(item => {
                return item.Name == "TekiyoMei"
                || item.Name == "NyukinSyubetsu"
                || item.Name == "SashihikiNyukingakuCaptionAndKessaibi";
            });
            foreach (var t in ts) {
                t.Width = tekiyoMeiWidth.ToString();
            }

			// Find returns the first UriageMei2 in the RowMeisaiUriageTable row, or null. With
			// none in the design the method stops here, after every other adjustment has been
			// made.
			var n = editor.BodyItems.Find(item => {
                return item.RowType == "RowMeisaiUriageTable"
                    && item.Name == "UriageMei2";
            });
            if (null == n) {
                return;
            }

            // Widened only when SyohinMei2 is shown with more than 36 display digits, e.g. 40
            // widens it while 36 leaves the designed width.
            if (m_Condition.IsSyohinMei2 && m_Condition.SyohinMei2DisplayDigits > 36) {
                n.Width = tekiyoMeiWidth.ToString();
            }
        }
    }
}
