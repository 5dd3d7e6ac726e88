/*
 * Shapes the product-oriented layout of this report from a BES2300Condition and its SysInfo. Code
 * columns get widths from the configured digit counts. Columns and cells whose output flags are
 * off are reported as invisible. The spec/color/size and secondary-name items are placed after the
 * leading fixed columns. For three Key2 values, ColKey3 is sized for a customer name and code
 * instead of a product.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S2300
{
    internal class LayoutEditorS2300Syohin : PelrinixReportLayoutEditor
    {
        private readonly BES2300Condition m_Condition;

        public LayoutEditorS2300Syohin(BES2300Condition beCondition)
        {
            m_Condition = beCondition;
        }

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Only DenpyoNoKeta 桁数6 gives 6 digits; any other setting gives 8. Each code column is
            // one digit wider than it displays, so a BumonKeta of 4 gives width 5 and display 4.
            var denpyoKeta = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.桁数6 ? 6 : 8;

            editor.SetColumnDigits("ColDenpyoNo", denpyoKeta + 1, denpyoKeta);
            editor.SetColumnDigits("ColBumonCode", m_Condition.SysInfo.BumonKeta + 1, m_Condition.SysInfo.BumonKeta);
            editor.SetColumnDigits("ColTantosyaCode", m_Condition.SysInfo.TantosyaKeta + 1, m_Condition.SysInfo.TantosyaKeta);
            editor.SetColumnDigits("ColSokoCode", m_Condition.SysInfo.SokoKeta + 1, m_Condition.SysInfo.SokoKeta);
            editor.SetColumnDigits("ColLotNo", m_Condition.SysInfo.LotNoKeta + 1, m_Condition.SysInfo.LotNoKeta);

            // This starting value is replaced in both branches below.
            var num = m_Condition.SysInfo.SyukasakiKeta + 2;
            if (m_Condition.Key2 == KomokuID.K22330
                || (KomokuID) m_Condition.Key2 == KomokuID.K29453 // 得意先得意先商品別売上集計表　ver.11.0.1 機能強化　追加対応		
                || (KomokuID) m_Condition.Key2 == KomokuID.K31068) // 得意先別売上ランキング表	Ver12.0.3 機能強化　追加対応
            {
                // With SyukasakiKeta 6, num is 8. A TorihikisakiDisplayDigits of 20 then gives
                // display 28, and a TorihikisakiWidthDigits of 20 gives width 30. The early return
                // skips the product sizing.
                num = m_Condition.SysInfo.SyukasakiKeta + 2;
                editor.SetColumnDigits("ColKey3", m_Condition.TorihikisakiWidthDigits + num + 2, m_Condition.TorihikisakiDisplayDigits + num);
                return;
            }
            else
            {
                // The product code adds SyohinKeta plus 2 only when it is printed. For example,
                // SyohinKeta 10 gives num 12, and SyohinMeiDisplayDigits 30 then gives display 42.
                num = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
            }

            editor.SetColumnDigits("ColKey3", m_Condition.SyohinMeiWidthDigits + num + 2, m_Condition.SyohinMeiDisplayDigits + num);
        }

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // Adds no row sizing of its own.
            return base.SetRowDigits(editor);
        }

        /// <summary>
        /// Column names returned here are hidden; columns not listed stay as designed.
        /// </summary>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            var columnNames = new List<string>();
            if (!m_Condition.IsBmnTan)
            {
                columnNames.Add("ColBumonCode");
                columnNames.Add("ColTantosyaCode");
            }

            // The warehouse column is hidden whenever ZaikoKanri is On, whatever IsSoko holds.
            if (!m_Condition.IsSoko || m_Condition.SysInfo.ZaikoKanri == RevOnOffType.On)
            {
                columnNames.Add("ColSokoCode");
            }

            // LotOption Off hides the column regardless of IsLotNo, which the dialog does not
            // update in that case.
            if (m_Condition.SysInfo.LotOption == OnOffType.Off
                || !m_Condition.IsLotNo)
            {
                columnNames.Add("ColLotNo");
            }

            if (m_Condition.SysInfo.LotOption == OnOffType.Off
                || !m_Condition.IsLotYukoKigen)
            {
                columnNames.Add("ColLotLimit");
            }
            
            // A single flag hides both the irisu and the hakosu columns.
            if (!m_Condition.IsIriHako)
            {
                columnNames.Add("ColIrisu");
                columnNames.Add("ColHakosu");
            }

            if (!m_Condition.IsTani)
            {
                columnNames.Add("ColTani");
            }

            if (!m_Condition.IsKingaku)
            {
                columnNames.Add("ColKingaku");
            }

            if (!m_Condition.IsBiko)
            {
                columnNames.Add("ColBiko");
            }

            return columnNames;
        }

        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            var cellNames = new List<string>();

            // A Key1 of zero hides the first key's title cell.
            if (m_Condition.Key1 == 0)
            {
                cellNames.Add("Key1Title");
            }

            // The combined cell stays visible if any one of the three flags is set.
            if (!m_Condition.IsKikaku
                && !m_Condition.IsColor 
                && !m_Condition.IsSize)
            {
                cellNames.Add("Kikaku_Color_SizeCaption");
                cellNames.Add("Kikaku_Color_Size");
            }

            if (!m_Condition.IsSyohinMei2)
            {
                cellNames.Add("SyohinMei2");
            }

            return cellNames;
        }

        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            return new List<string>();
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // Total width of the five leading columns, used as the Left of items that start where
            // ColKey3 begins.
            var withoutKey3 = 0f;
            withoutKey3 += editor.GetColumnWidth("ColSyukabi");
            withoutKey3 += editor.GetColumnWidth("ColDenpyoNo");
            withoutKey3 += editor.GetColumnWidth("ColBumonCode");
            withoutKey3 += editor.GetColumnWidth("ColTantosyaCode");
            withoutKey3 += editor.GetColumnWidth("ColSokoCode");
            var strWithoutKey3 = withoutKey3.ToString();

            editor.GetHeaderItem("Kikaku_Color_SizeCaption").Left = strWithoutKey3;
            var bodyItem = editor.GetBodyItem("Kikaku_Color_Size");
            bodyItem.Left = strWithoutKey3;

            // Base width follows the same rule as ColKey3 in SetColumnDigits: customer code for
            // K22330, K29453 and K31068, product code when printed, otherwise the spec model number alone.
            var num2 = (m_Condition.Key2 == KomokuID.K22330 || (KomokuID) m_Condition.Key2 == KomokuID.K29453 || (KomokuID) m_Condition.Key2 == KomokuID.K31068) ? m_Condition.SysInfo.SyukasakiKeta + 2 + m_Condition.KikakuKatabanDisplayDigits : m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 + m_Condition.KikakuKatabanDisplayDigits : m_Condition.KikakuKatabanDisplayDigits;
            // Fixed digits are added to the base width. For example, KikakuKatabanDisplayDigits 20
            // with IsScd and SyohinKeta 10 gives num2 32, display 46 and width 48.
            bodyItem.DisplayDigits = num2 + 2 + 7 + 5;
            bodyItem.WidthDigits = num2 + 2 + 7 + 5 + 2;

            var syohinColumnNames = new List<string>
            {
                "ColKey3",
                "ColIrisu",
                "ColHakosu",
                "ColSuryo",
                "ColTani",
                "ColTanka",
                "ColKingaku",
                "ColBiko"
            };

            var item = editor.GetBodyItem("SyohinMei2");
            item.Left = strWithoutKey3;
            // SyohinMei2 spans every column from ColKey3 through ColBiko, summed from the widths
            // the editor reports.
            item.Width = syohinColumnNames.Sum(col => editor.GetColumnWidth(col)).ToString();
        }

        private OutputItem GetBodyItem(OutputDesignLayoutBuilder editor, string itemName, string rowType)
        {
            // First throws if no body item matches both the name and the row type.
            return editor.BodyItems.First(item => item.Name == itemName && item.RowType == rowType);
        }
    }
}
