/*
 * Adjusts the stock list report layout from a BESA400Condition and the table or Excel output
 * flags. It picks a three-line or standard default row, widens the ColKey3 column according to
 * sort order and key, and hides amount columns the user switched off. It also stretches the
 * Key1Title_KikakuColorSize header to fill the width left beside TitleOther. The flags it reads
 * are the same ones the item selection dialog writes.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA400
{
    /// <summary>
    /// 在庫リストのレイアウトを作成するクラスです。
    /// </summary>
    internal class LayoutEditorSA400 : PelrinixReportLayoutEditor
    {
        #region - Fields -
        /// <summary>現在の条件入力値</summary>
        private readonly BESA400Condition m_Condition;
        /// <summary>表形式か、明細形式化どうか</summary>
        private readonly bool m_IsTable;
        /// <summary>EXCEL出力かどうか</summary>
        private readonly bool m_IsExcel;
        #endregion

        #region - Ctor -
        /// <summary>在庫リストのレイアウトを作成するクラスのコンストラクタです。</summary>
        /// <param name="condition">現在の条件入力値</param>
        /// <param name="isTable">表形式か、明細形式か</param>
        /// <param name="isExcel">EXCEL出力か</param>
        public LayoutEditorSA400(BESA400Condition condition, bool isTable, bool isExcel)
        {
            // The condition is kept by reference, so later overrides read whatever values it holds
            // when they run.
            m_Condition = condition;
            m_IsExcel = isExcel;
            m_IsTable = isTable;
        }
        #endregion
        #region - Overrides -
        /// <summary>KEY1タイトル・KEY2タイトル行の桁数を設定</summary>
        /// <param name="editor">帳票エディタ</param>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            //KEY1（商品）とKey2（規格・色・サイズ）を第ニ印刷するか。
            bool isMulti = (m_Condition.SysInfo.ZaikoKanri == RevOnOffType.On || m_Condition.Order == BESA400Condition.SortOrder.ShiresakiBy)
                && m_Condition.Key3 == KomokuID.Syohin
                && m_Condition.IsSyohinMei2
                && (m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize);

            // Row types are only switched for non-Excel table output, and there exactly one of
            // RowDefault and RowDefault_3Line is made default. For Excel or detail output the row
            // defaults stay as the base layout set them.
            if (!m_IsExcel && m_IsTable)
            {
                if (isMulti)
                {
                    editor.RowTypes["RowDefault_3Line"].Default = true;
                    editor.RowTypes["RowDefault"].Default = false;
                }
                else
                {
                    editor.RowTypes["RowDefault"].Default = true;
                    editor.RowTypes["RowDefault_3Line"].Default = false;
                }
            }

            // The base row digit handling runs after the default row has been chosen.
            return base.SetRowDigits(editor);
        }

        /// <summary>列の桁数を設定する。</summary>
        /// <param name="editor">エディター</param>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            //商品別数の場合のと商品在庫の時の処理。
            if (m_Condition.Order == BESA400Condition.SortOrder.ShiresakiBy && m_Condition.Key3 == KomokuID.Syohin)
            {
                // With IsScd off, the code part adds nothing. For example, SyohinKeta 8 and
                // SyohinInfoWidthDigits 20 give a width of 30 digits, or 20 without the code.
                int size = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
                editor.ColumnTypes["ColKey3"].WidthDigits = size + m_Condition.SyohinInfoWidthDigits;
            }
            //商品区分別数の場合。
            else if (m_Condition.Order == BESA400Condition.SortOrder.ShiresakiBy
                     && (m_Condition.Key3 == KomokuID.Syohin1
                         || m_Condition.Key3 == KomokuID.Syohin2
                         || m_Condition.Key3 == KomokuID.Syohin3
                         || m_Condition.Key3 == KomokuID.Syohin4
                         || m_Condition.Key3 == KomokuID.Syohin5))
            {
                // For ShiresakiBy order with any of Syohin1 to Syohin5 as Key3, the width is the
                // kubun digits plus 2 plus SyohinKubunWidthDigits. Combinations not matched by
                // these branches leave ColKey3 unchanged.
                int size = m_Condition.SysInfo.SyohinKubunKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = size + m_Condition.SyohinKubunWidthDigits;
            }
            //倉庫別数の場合。
            else if (m_Condition.Order == BESA400Condition.SortOrder.SoukoBy)
            {
                // SoukoBy order uses the soko digits plus 2 plus SokoWidthDigits.
                int size = m_Condition.SysInfo.SokoKeta + 2;
                editor.ColumnTypes["ColKey3"].WidthDigits = size + m_Condition.SokoWidthDigits;
            }
        }

        /// <summary>表示しない列名を取得します。</summary>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // The result is empty when every flag is on. Item code and name columns are never
            // hidden here.
            var invisibleNames = new List<string>();

            if (!m_Condition.IsKariSyukaZansu)
            {
                invisibleNames.Add("ColKariSyukasu");
            }

            // HyokaTanka needs both InjiSyohinKomoku and its own flag, which mirrors the condition
            // the dialog passes for that item.
            if (!m_Condition.InjiSyohinKomoku || !m_Condition.IsHyokaTanka)
            {
                invisibleNames.Add("ColHyokaTanka");
            }

            if (!m_Condition.IsHachuZansu)
            {
                invisibleNames.Add("ColHachuZansu");
            }

            if (!m_Condition.IsJuchuZansu)
            {
                invisibleNames.Add("ColJuchuZansu");
            }

            if (!m_Condition.IsZaikoTsukisu)
            {
                invisibleNames.Add("ColZaikoTsukisu");
            }

            // LocationNo likewise needs both InjiLocationNo and IsLocationNo to stay visible.
            if (!m_Condition.InjiLocationNo || !m_Condition.IsLocationNo)
            {
                invisibleNames.Add("ColLocationNo");
            }

            return invisibleNames;
        }
        #endregion
        #region - Templates -
        /// <summary>必要なアイテムを調整します。</summary>
        /// <param name="editor">帳票エディタ</param>
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // Widths from this call are compared with Page.MinWidth and then handled as numbers
            // for the subtraction below.
            float allColumnsWidth = editor.GetAllColumnsWidth();

            OutputItem headerItem = editor.GetHeaderItem("Key1Title_KikakuColorSize");
            OutputItem headerOhterItem = editor.GetHeaderItem("TitleOther");

            //最小幅を確保する
            if (allColumnsWidth < editor.Page.MinWidth)
            {
                // The width is clamped up to the page minimum, so a narrow column set still gets a
                // header as wide as the page.
                allColumnsWidth = editor.Page.MinWidth;
            }

            // The header's digit width is zeroed before an explicit Width string is assigned. That
            // Width is the total width minus TitleOther's width, taken from its Width text when
            // TitleOther has no digits, and otherwise converted from its digits at the base font
            // size. For example, a total of 500 minus a TitleOther width of 120 leaves 380.
            headerItem.WidthDigits = 0;

            //最終幅ちょうどを取るのは無理なのでマージンを空けます
            headerItem.Width = headerOhterItem.WidthDigits == 0
                                   ? (allColumnsWidth - (DesignRectangle.Parse(1.0f, headerOhterItem.Width, 1.0f))).ToString()
                                   : (allColumnsWidth - editor.GetWidthFromDigits(headerOhterItem.WidthDigits, editor.Page.BaseFont.Size)).ToString();
        }
        #endregion
    }
}
