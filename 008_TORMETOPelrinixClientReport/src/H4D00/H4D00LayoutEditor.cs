/*
 * Adjusts the H4D00 report layout from the report condition before output. SetColumnDigits sizes
 * the second key column from the code length in SysInfo plus the configured name width for the
 * chosen key item. It also sizes the twelve data columns from the amount unit and comma format.
 * GetInvisibleCellNames hides the first key title when no first key is chosen, and SetRowDigits
 * picks which of two row layouts is the default for tabular product-code output. Both condition
 * objects come in through the constructor and are only read afterwards.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4D00
{
    internal class H4D00LayoutEditor : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Supplies the key items, digit settings and SysInfo code lengths that every override
        /// reads.
        /// </summary>
        private readonly BEH4D00Condition m_Condition;

        /// <summary>
        /// Only its tabular flag is read, in SetRowDigits.
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;

        public H4D00LayoutEditor(BEH4D00Condition beCondition, OutputConditionEx outputCondition)
        {
            m_Condition = beCondition;
            m_OutputCondition = outputCondition;
        }

        protected override
        void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            #region 【２】

            int width = 0;
            // The ColKey2 width is the code length plus 2 plus the name width set for that item.
            // For example, a TokuisakiKeta of 6 and a TorihikisakiWidthDigits of 20 give 6 + 2 +
            // 20 = 28.
            switch (m_Condition.Key2)
            {
                case KomokuID.o_kanriKokyakuCD:
                    width = (m_Condition.SysInfo.TokuisakiKeta + 2);
                    editor.ColumnTypes["ColKey2"].WidthDigits = width + m_Condition.TorihikisakiWidthDigits;
                    break;

                case KomokuID.o_kanriSyohinCD:
                    // The product code length is counted only when IsScd is set; otherwise width
                    // stays 0 and the column holds just SyohinInfoWidthDigits.
                    if ( m_Condition.IsScd )
                        width = (m_Condition.SysInfo.SyohinKeta + 2);
		            editor.ColumnTypes["ColKey2"].WidthDigits = width + m_Condition.SyohinInfoWidthDigits;
		            break;

                case KomokuID.o_BumonCD:
                    // The o_BumonCD case adds one more digit than the other code items, so a
                    // BumonKeta of 4 gives 4 + 1 + 2 = 7 before BumonWidthDigits is added.
                    width = (m_Condition.SysInfo.BumonKeta + 1 + 2);
                    editor.ColumnTypes["ColKey2"].WidthDigits = width + m_Condition.BumonWidthDigits;
		            break;

		        case KomokuID.o_hyoujiBumonCd:
		        case KomokuID.o_Bumoncoudoucd:
		            width = (m_Condition.SysInfo.BumonKeta + 2);
		            editor.ColumnTypes["ColKey2"].WidthDigits = width + m_Condition.BumonWidthDigits;
		            break;

		        case KomokuID.o_TantoCD:
                case KomokuID.o_TantoseiriCD:
                    width = (m_Condition.SysInfo.TantosyaKeta + 2);
		            editor.ColumnTypes["ColKey2"].WidthDigits = width + m_Condition.TantosyaWidthDigits;
		            break;

		        case KomokuID.o_TokuisakiKubun1Cd:
		        case KomokuID.o_TokuisakiKubun2Cd:
		        case KomokuID.o_TokuisakiKubun3Cd:
		        case KomokuID.o_TokuisakiKubun4Cd:
                case KomokuID.o_TokuisakiKubun5Cd:
                    width = (m_Condition.SysInfo.TokuisakiKubunKeta + 2);
		            editor.ColumnTypes["ColKey2"].WidthDigits = width + m_Condition.TorihikisakiKubunWidthDigits;
		            break;

		        case KomokuID.o_SyohinKubun1Cd:
		        case KomokuID.o_SyohinKubun2Cd:
		        case KomokuID.o_SyohinKubun3Cd:
		        case KomokuID.o_SyohinKubun4Cd:
                case KomokuID.o_SyohinKubun5Cd:
                    width = (m_Condition.SysInfo.SyohinKubunKeta + 2);
		            editor.ColumnTypes["ColKey2"].WidthDigits = width + m_Condition.SyohinKubunWidthDigits;
		            break;

                case KomokuID.o_Tekiyo:
                    width = (m_Condition.SysInfo.TekiyoKeta + 2);
                    editor.ColumnTypes["ColKey2"].WidthDigits = width + m_Condition.TekiyoWidthDigits;
                    break;

                default:
                    // Key items without their own code length use a fixed 2 plus
                    // SonotaWidthDigits.
                    width = 2;
                    editor.ColumnTypes["ColKey2"].WidthDigits = width + m_Condition.SonotaWidthDigits;
                    break;
            }
            #endregion

            #region 【５】 【６】 【７】 【８】 【９】 【１０】 【１１】 【１２】 【１３】 【１４】 【１５】 【１６】

            // The Tax output unit always uses the base width 11. Otherwise the comma format picks
            // 11, 14 or 12 as the base width.
            if ( m_Condition.OutputTani == Tools.KingakuOutputTani.Tax )
            { // デフォルト表示
                width = 12 - 1;
            }
            else
            {
                switch (m_Condition.OutputKeta)
                {
                    case Tools.KingakuOutputKeta.Comma3Keta: width = 12 - 1; break;
                    case Tools.KingakuOutputKeta.Comma2Keta: width = 15 - 1; break;
                    case Tools.KingakuOutputKeta.Comma1Keta: width = 13 - 1; break;
                }
            }

            // Each data column receives width + 1 and width, so Comma2Keta passes 15 and 14 to all
            // twelve columns, ColData1 to ColData12.
            editor.SetColumnDigits("ColData1", width + 1, width);
            editor.SetColumnDigits("ColData2", width + 1, width);
            editor.SetColumnDigits("ColData3", width + 1, width);
            editor.SetColumnDigits("ColData4", width + 1, width);
            editor.SetColumnDigits("ColData5", width + 1, width);
            editor.SetColumnDigits("ColData6", width + 1, width);
            editor.SetColumnDigits("ColData7", width + 1, width);
            editor.SetColumnDigits("ColData8", width + 1, width);
            editor.SetColumnDigits("ColData9", width + 1, width);
            editor.SetColumnDigits("ColData10", width + 1, width);
            editor.SetColumnDigits("ColData11", width + 1, width);
            editor.SetColumnDigits("ColData12", width + 1, width);
            #endregion
        }

        protected override
        IEnumerable<string> GetInvisibleCellNames()
        {
            var invisibleCells = new List<string>();
            // Key1Title is the only cell this can hide, and only when no first key item is
            // selected; otherwise the returned list is empty.
            if ( m_Condition.Key1 == KomokuID.NoChecked )
                invisibleCells.Add("Key1Title");

            return invisibleCells;
        }

        protected override
        OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // Row defaults change only for a product-code second key in tabular output. In every
            // other case the editor is returned with its row types untouched.
            if (m_Condition.Key2 == KomokuID.o_kanriSyohinCD && m_OutputCondition.OtherOutputCondition.IsTabular )
            {
                // 商品別２明細時以外は、標準：規格型番を表示する
                if (m_Condition.IsSyohinMei2)
                {
		            // 商品別２明細時で１つでも項目がなければ、標準：規格型番を表示する
		            if ( m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize )
		            {
                        // Exactly one of the two row types ends up as the default.
                        // RowDefault_Syohin is chosen only when IsSyohinMei2 is on and at least
                        // one of IsKikaku, IsColor or IsSize is set; every other branch chooses
                        // RowDefault.
                        editor.RowTypes["RowDefault_Syohin"].Default = true;
                        editor.RowTypes["RowDefault"].Default         = false;
                    }
		            else
		            {
                        // 全て非表示の場合デフォルト
                        editor.RowTypes["RowDefault_Syohin"].Default = false;
                        editor.RowTypes["RowDefault"].Default         = true;
                    }
		        }
		        else
		        {
                    // 全て非表示の場合デフォルト
                    editor.RowTypes["RowDefault_Syohin"].Default = false;
                    editor.RowTypes["RowDefault"].Default         = true;
                }
		    }
		    // Returns the same editor it was given, so the caller keeps working on that instance.
		    return editor;
        }
    }
}
