/*
 * Sets the SA200 report layout before output, using the BESA200Condition, OutputConditionEx and
 * Excel flag captured once in the constructor. SetColumnDigits sizes the ColKey3 column from
 * SysInfo.ZaikoKanri, Order, Key3 and IsScd. SetRowDigits picks RowDefault_3Line or RowDefault for
 * non-Excel tabular output. GetInvisibleColumnNames lists columns whose condition flags are off.
 * AdjustItems stretches the Key1Title_KikakuColorSize header item to fill whatever page width
 * TitleOther leaves.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA200
{
    internal class LayoutEditorSA200 : PelrinixReportLayoutEditor
    {
        #region Consts

        /// <summary>
        /// Read by the column, row and visibility overrides. Its SysInfo.ZaikoKanri and Order
        /// together decide which ColKey3 width and row type apply.
        /// </summary>
        private readonly BESA200Condition m_Condition;
        /// <summary>
        /// Only OtherOutputCondition.IsTabular is read from it, in SetRowDigits.
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;
        /// <summary>
        /// When true, SetRowDigits leaves both row-type defaults as they are.
        /// </summary>
        private readonly bool m_IsExcel;

        #endregion

        #region Constructors

        public LayoutEditorSA200(BESA200Condition condition, 
                                OutputConditionEx outputCondition, bool isExcel)
        {
            m_Condition = condition;
            m_OutputCondition = outputCondition;
            m_IsExcel = isExcel;
        }

        #endregion

        /// <summary>
        /// Sets ColKey3.WidthDigits from the first case that matches. A Lot key under ZaikoKanri
        /// Off or Shohin order gets SonotaWidthDigits + 2. Otherwise, ZaikoKanri On with Soko order
        /// gets SokoKeta + 2 + SokoWidthDigits. A Key3 of SyohinKubun1-5 gets SyohinKubunKeta + 2 +
        /// SyohinKubunWidthDigits. Anything else gets SyohinInfoWidthDigits, with SyohinKeta + 2
        /// added when IsScd.
        /// </summary>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {

            /***** ＳＡ２００は例外処理がある *****/
            // ***  在庫管理無しか商品順の場合
            if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off || m_Condition.Order == BESA200Condition.OrderType.Shohin)
            {
                // 作成条件がロット
                if (m_Condition.Key3 == KomokuID.Lot)
                {
                    editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.SonotaWidthDigits + 2;
                    // This return is needed: without it a Lot key would fall through to the last
                    // else and be overwritten with the SyohinInfo width.
                    return;
                }
            }

            // ***  在庫管理有りで倉庫順の場合
            if (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.On && m_Condition.Order == BESA200Condition.OrderType.Soko)
            {
                // Example: SokoKeta 4 and SokoWidthDigits 20 give a width of 4 + 2 + 20 = 26
                // digits.
                editor.ColumnTypes["ColKey3"].WidthDigits =
                     m_Condition.SysInfo.SokoKeta + 2 + m_Condition.SokoWidthDigits;
            }
            else if (IsKey3SyohinKubun())
            {
                // Example: SyohinKubunKeta 3 and SyohinKubunWidthDigits 10 give 15 digits.
                editor.ColumnTypes["ColKey3"].WidthDigits =
                    m_Condition.SysInfo.SyohinKubunKeta + 2 +
                    m_Condition.SyohinKubunWidthDigits;
            }
            // ***  商品の場合
            else
            {
                //*** sYmD100共通ロジックと一致させる
                if (m_Condition.IsScd)
                {
                    editor.ColumnTypes["ColKey3"].WidthDigits =
                        m_Condition.SysInfo.SyohinKeta + 2 + m_Condition.SyohinInfoWidthDigits;
                }
                else
                {
                    // Without IsScd only the item width counts; neither SyohinKeta nor the 2 is
                    // added.
                    editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.SyohinInfoWidthDigits;
                }
            }
        }

        /// <summary>
        /// True for any of the five SyohinKubun key IDs, compared one by one.
        /// </summary>
        private bool IsKey3SyohinKubun()
        {
            return m_Condition.Key3 == KomokuID.SyohinKubun1 ||
                   m_Condition.Key3 == KomokuID.SyohinKubun2 ||
                   m_Condition.Key3 == KomokuID.SyohinKubun3 ||
                   m_Condition.Key3 == KomokuID.SyohinKubun4 ||
                   m_Condition.Key3 == KomokuID.SyohinKubun5;
        }



        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // True only for ZaikoKanri Off or Shohin order with Key3 Syohin. The step below then
            // also requires IsSyohinMei2 and at least one of IsKikaku, IsColor or IsSize.
            bool isKey2KikakuColorSize = (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Off || m_Condition.Order == BESA200Condition.OrderType.Shohin) &&
                                        m_Condition.Key3 == KomokuID.Syohin;

            if (isKey2KikakuColorSize)
            {
                isKey2KikakuColorSize = m_Condition.IsSyohinMei2 &&
                                        (m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize);
            }

            // Excel output and non-tabular output keep the layout's existing defaults. Only
            // tabular print output switches between the two row types.
            if (m_IsExcel == false)
            {
                if (m_OutputCondition.OtherOutputCondition.IsTabular) //＜＜表形式ならば
                {
                    if (isKey2KikakuColorSize)
                    {
                        // Both flags are always set, so exactly one of the pair ends up as the
                        // default.
                        editor.RowTypes["RowDefault_3Line"].Default = true;
                        editor.RowTypes["RowDefault"].Default = false;
                    }
                    else
                    {
                        editor.RowTypes["RowDefault_3Line"].Default = false;
                        editor.RowTypes["RowDefault"].Default = true;
                    }
                }
            }
            // The base processing runs after the defaults are chosen, for every output kind.
            return base.SetRowDigits(editor);
        }

        /// <summary>
        /// Each column whose display flag is off is added to the list. ColZaikoTanka and
        /// ColLocationNo also depend on their Inji flag, so either flag being false hides them.
        /// With every flag on, the list is empty.
        /// </summary>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var invisibleColumnNames = new List<string>();

            if (!m_Condition.IsKariSyukaZansu)
            {
                invisibleColumnNames.Add("ColKariSyukasu");
            }

            if (!m_Condition.InjiZaikoTanka || !m_Condition.IsZaikoTanka)
            {
                invisibleColumnNames.Add("ColZaikoTanka");
            }

            if (!m_Condition.IsZaikoKingaku)
            {
                invisibleColumnNames.Add("ColZaikoKingaku");
            }

            if (!m_Condition.IsHachuZansu)
            {
                invisibleColumnNames.Add("ColHachuZansu");
            }

            if (!m_Condition.IsJuchuZansu)
            {
                invisibleColumnNames.Add("ColJuchuZansu");
            }

            if (!m_Condition.IsZaikoTsukisu)
            {
                invisibleColumnNames.Add("ColZaikoTsukisu");
            }

            if (!m_Condition.InjiLocationNo || !m_Condition.IsLocationNo)
            {
                invisibleColumnNames.Add("ColLocationNo");
            }

            return invisibleColumnNames;
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // The total width of all columns, raised to the page MinWidth when narrower, is the
            // space shared by the two header items.
            var width = editor.GetAllColumnsWidth();
            var block = editor.GetHeaderItem("Key1Title_KikakuColorSize");
            var temp = editor.GetHeaderItem("TitleOther");

            if (width < editor.Page.MinWidth)
            {
                width = editor.Page.MinWidth;
            }

            // WidthDigits is cleared before Width is given directly below.
            block.WidthDigits = 0;

            // TitleOther's width comes from its Width text when it has no digit count. Otherwise
            // it is converted from WidthDigits at the page base font size. The block gets whatever
            // remains.
            if (temp.WidthDigits == 0)
            {
                block.Width = (width - DesignRectangle.Parse(1, temp.Width, 1)).ToString();
            }
            else
            {
                block.Width = (width - editor.GetWidthFromDigits(temp.WidthDigits, editor.Page.BaseFont.Size)).ToString();
            }

        }
    }
}
