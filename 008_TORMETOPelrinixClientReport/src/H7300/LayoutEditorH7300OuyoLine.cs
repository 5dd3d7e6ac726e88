/*
 * Adjusts the H7300 layout's column digit counts, then positions and sizes its body items, from
 * the BEH7300Condition given to the constructor. SetColumnDigits sizes ColDenpyoNo and
 * ColTekiyoMei. AdjustItems reads column widths back through GetColumnWidth to place and size the
 * footer and payment items. The widths it sums are therefore whatever the builder holds when it
 * runs. Both methods branch on MeisaiSyoshiki: Tanpyo, Hyoye, or any other value.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Controls;
using TORMETO.Pelrinix.UIParts;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H7300 {
    /// <summary>
    /// [H7300]売上内容書(汎用罫線有)
    /// </summary>
    internal class LayoutEditorH7300OuyoLine : LayoutEditor {
        /// <summary>
        /// Set once in the constructor and read by both overrides.
        /// </summary>
        private readonly BEH7300Condition m_Condition;

        public LayoutEditorH7300OuyoLine(BEH7300Condition condition) {
            m_Condition = condition;
        }
        /// <summary>
        /// 列の桁数を調整する
        /// </summary>
        /// <param name="editor">ユーザー編集オブジェクト</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor) {
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo) {
                // Only for Tanpyo: an eight-digit DenpyoNoKeta gives base 8 and anything else
                // gives 6. The column gets one more digit than its base, e.g. 9 and 8.
                int columnBaseColumns = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Eight ? 8 : 6;
                editor.SetColumnDigits("ColDenpyoNo", columnBaseColumns + 1, columnBaseColumns);
            }

            // Applied for every MeisaiSyoshiki: 36 digits when IsZeiritsuUchiwake is set,
            // otherwise 30, each with one extra digit (37/36 or 31/30).
            editor.SetColumnDigits("ColTekiyoMei", (m_Condition.IsZeiritsuUchiwake ? 36 : 30) + 1, m_Condition.IsZeiritsuUchiwake ? 36 : 30);
        }

        /// <summary>
        /// 変更処理
        /// </summary>
        /// <param name="editor">ユーザー編集オブジェクト</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor) {
            float footerWidth = 0;
            string sFooterWidth = string.Empty;

            // 入金の調整
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Tanpyo) {
                footerWidth = 0;
                footerWidth += editor.GetColumnWidth("ColRaikan");
                footerWidth += editor.GetColumnWidth("ColHizuke");
                footerWidth += editor.GetColumnWidth("ColDenpyoNo");

                // float.Parse needs KessaiFeeCaption's Left to already be a plain number.
                // KessaikaisyaMei lands 405 units to the right of it, e.g. 300 becomes 705.
                editor.GetBodyItem("KessaikaisyaMei").Left = (float.Parse(editor.GetBodyItem("KessaiFeeCaption").Left) + 405f).ToString();
                editor.GetBodyItem("KessaikaisyaMei").Width = 1035f.ToString();
                editor.GetBodyItem("KessaiTekiyo").Width = 675f.ToString();

                sFooterWidth = footerWidth.ToString();
                float footerWidth2 = 0;
                footerWidth2 += editor.GetColumnWidth("ColTekiyoMei");
                footerWidth2 += editor.GetColumnWidth("ColUriage");
                footerWidth2 += editor.GetColumnWidth("ColSyohizei");
                footerWidth2 += editor.GetColumnWidth("ColNyukingaku");
                // NonyusakiCodeMei starts where the Raikan, Hizuke and DenpyoNo columns end and
                // spans the TekiyoMei, Uriage, Syohizei and Nyukingaku columns after them.
                var nNonyusakiCodeMei= editor.GetBodyItem("NonyusakiCodeMei");
                nNonyusakiCodeMei.Left = sFooterWidth;
                nNonyusakiCodeMei.Width = footerWidth2.ToString();
            } else {
                editor.GetBodyItem("KessaikaisyaMei").Left = 405f.ToString();
                editor.GetBodyItem("KessaikaisyaMei").Width = 1080f.ToString();
                // KessaiTekiyo is set to 675 only when at least one of these three flags is on;
                // otherwise it keeps its designed width.
                if (m_Condition.IsKikakuColorSize || m_Condition.IsBiko || m_Condition.IsNyukinTekiyo) {
                    editor.GetBodyItem("KessaiTekiyo").Width = 675f.ToString();
                }

                footerWidth = 0;
                footerWidth = 0;
                // Only the width changes in this branch: NonyusakiCodeMei keeps its designed Left
                // and spans the six listed columns.
                footerWidth += editor.GetColumnWidth("ColMei");
                footerWidth += editor.GetColumnWidth("ColSuryo");
                footerWidth += editor.GetColumnWidth("ColTani");
                footerWidth += editor.GetColumnWidth("ColTanka");
                footerWidth += editor.GetColumnWidth("ColUriage");
                footerWidth += editor.GetColumnWidth("ColNyukingaku");
                editor.GetBodyItem("NonyusakiCodeMei").Width = footerWidth.ToString();
            }

            // 摘要の調整
            if (m_Condition.MeisaiSyoshiki == MeisaiSyoshikiType.Hyoye) {
                float columnWidth = 0;
                columnWidth = 0;
                columnWidth += editor.GetColumnWidth("ColMei");
                columnWidth += editor.GetColumnWidth("ColSuryo");
                columnWidth += editor.GetColumnWidth("ColTani");
                columnWidth += editor.GetColumnWidth("ColTanka");

                // FindAll catches every body item named TekiyoMei, in any row. Each one gets the
                // combined width of the Mei, Suryo, Tani and Tanka columns.
                var ta= editor.BodyItems.FindAll(item => {
                    return item.Name == "TekiyoMei";
                });
                foreach (var tb in ta) {
                    tb.Width = columnWidth.ToString();
                }
            }

        }

    }
}
