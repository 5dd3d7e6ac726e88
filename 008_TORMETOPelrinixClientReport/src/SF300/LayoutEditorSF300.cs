/*
 * Sizes the SF300 report columns and header titles from the output condition. SetColumnDigits
 * makes the partner-warehouse column wide enough for both the warehouse digit count and a
 * caption's length, and widens the product column when the product code is printed. AdjustItems
 * then stretches the "SokoTitle" header over the printable width left over after the "TitleOther"
 * header.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.SF300
{
    class LayoutEditorSF300 : PelrinixReportLayoutEditor
    {
        #region インスタンス変数
        /// <summary>出力条件</summary>
        private readonly BESF300Condition m_Condition;
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beCondition"></param>
        public LayoutEditorSF300(BESF300Condition beCondition)
        {
            m_Condition = beCondition;
        }

        #region オーバーライド
        /// <summary>列の桁数を個別設定</summary>
        /// <param name="editor">印刷レイアウト</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            int sokoCodeLength;

            // When Key1 is the warehouse code, the warehouse name caption is measured; otherwise
            // the warehouse code caption is measured.
            if (m_Condition.Key1 == KomokuID.SoukoCode)
            {
                sokoCodeLength = StringTool.GetStringLength(
                    m_Condition.SysInfo.GetName(KomokuID.SoukoMei, false));
            }
            else
            {
                sokoCodeLength = StringTool.GetStringLength(
                    m_Condition.SysInfo.GetName(KomokuID.SoukoCode, false));
            }

            // 相手先倉庫欄の桁数
            int digit;
            // The larger of the two values is used. For example, with SokoKeta 6 and a caption
            // length of 8, digit becomes 8. On a tie both values are equal.
            if (m_Condition.SysInfo.SokoKeta > sokoCodeLength)
            {
                digit = m_Condition.SysInfo.SokoKeta;
            }
            else
            {
                digit = sokoCodeLength;
            }
            editor.SetColumnDigits("ColAiteSokoCode", digit, digit);


            // When the code is printed, the width is SyohinKeta + 2 + SyohinInfoWidthDigits. For
            // example, 13 + 2 + 20 gives 35 digits; otherwise it would be 20.
            if (m_Condition.IsScd)
            {
                editor.ColumnTypes["ColSyohin"].WidthDigits =
                    m_Condition.SysInfo.SyohinKeta + 2 +
                    m_Condition.SyohinInfoWidthDigits;
            }
            else
            {
                editor.ColumnTypes["ColSyohin"].WidthDigits =
                    m_Condition.SyohinInfoWidthDigits;
            }
        }

        /// <summary>
        /// No rows are adjusted here, so the base result is returned unchanged.
        /// </summary>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            //行の設定はなし
            return base.SetRowDigits(editor);
        }

        /// <summary>
        /// 印刷レイアウト実装用メソッドをオーバーライドしてください。
        /// 帳票の印刷レイアウトが同様の場合は、このメソッドのみを実装する。
        /// Table、Column及びそれぞれの幅設定が異なる場合は必要に応じてオーバーライド
        /// する。
        /// ※注意：特に必要が無い場合はオーバーライドしないでください。
        /// </summary>
        /// <param name="editor">印刷レイアウト</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // The column total is raised to the page minimum so the title always spans at least
            // the page's minimum width.
            float printAreaWidth = editor.GetAllColumnsWidth();
            float minWidth = editor.Page.MinWidth;
            if (printAreaWidth < minWidth)
            {
                printAreaWidth = minWidth;
            }
            OutputItem soko = editor.GetHeaderItem("SokoTitle");
            OutputItem others = editor.GetHeaderItem("TitleOther");

            // This width is replaced below.
            soko.Width = printAreaWidth.ToString();

            soko.WidthDigits = 0;
            // A "TitleOther" header with zero digits is sized by its Width string, parsed through
            // DesignRectangle.Parse. Otherwise its width is derived from its digits at the page's
            // base font size. In both cases that width is subtracted, so with a print width of 500
            // and an other-title width of 120, "SokoTitle" becomes 380.
            if (others.WidthDigits == 0)
            {
                soko.Width =
                    (printAreaWidth - DesignRectangle.Parse(
                        1f,
                        others.Width,                //文字列で指定
                        1f)).ToString();
            }
            else
            {
                soko.Width =
                    (printAreaWidth - editor.GetWidthFromDigits(
                        others.WidthDigits,          //桁数から算出
                        editor.Page.BaseFont.Size)).ToString();
            }
        }

        #endregion
    }
}
