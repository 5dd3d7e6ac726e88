/*
 * Adjusts the report layout to the output options in a BEH4G00Condition. The base editor calls
 * these overrides. They size the product or customer column from code and name digits, hide
 * optional columns whose options are off, and pick the two-line or three-line detail row for
 * tabular product output. Key3 selects the branch in each method.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
    internal class LayoutEditorH4G00 : PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Only read here; nothing writes back to the condition.
        /// </summary>
        private BEH4G00Condition m_Condition;
        private readonly OutputConditionEx m_OutputCondition;

        public LayoutEditorH4G00(
            BEH4G00Condition condition,
            OutputConditionEx outputCondition)
        {
            this.m_Condition = condition;
            this.m_OutputCondition = outputCondition;
        }

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // Example for the product branch: SyohinKeta 8 with the code on gives 8 + 2 = 10 code
            // digits, and a name width of 30 makes 40. With the code off, only the name width
            // counts. The customer branch always includes its code digits.
            int colDigits;

            // 列-商品欄ワーク桁数
            if (m_Condition.Key3 == KomokuID.SyohinKey)
            {
                // コードID
                int codeDigits = m_Condition.IsScd ? (m_Condition.SysInfo.SyohinKeta + 2) : 0;
                // 名称
                colDigits = codeDigits + m_Condition.SyohinInfoWidthDigits;

                editor.ColumnTypes["ColSyohin"].WidthDigits = colDigits;
            }
            // 列-得意先欄ワーク桁数
            else
            {
                // コードID
                int codeDigits = m_Condition.SysInfo.TokuisakiKeta + 2;
                // 名称
                colDigits = codeDigits + m_Condition.TorihikisakiWidthDigits;

                editor.ColumnTypes["ColTokuisaki"].WidthDigits = colDigits;
            }
        }

        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            List<string> targetList = new List<string>();

            // Only TokuisakiKey and SyohinKey hide anything; any other Key3 returns an empty list.
            switch (m_Condition.Key3)
            {
                case KomokuID.TokuisakiKey:
                    // The address option controls two columns, postal code and address, together.
                    if (!m_Condition.IsJusyo)
                    {
                        targetList.Add("ColYubinBango");
                        targetList.Add("ColJyusyo");
                    }
                    if (!m_Condition.IsTel)
                    {
                        targetList.Add("ColTel_Fax");
                    }
                    if (!m_Condition.IsSeikyusakiCode)
                    {
                        targetList.Add("ColSeikyusaki");
                    }
                    break;
                // Other product options are not hidden here; they change only the column width and
                // the row type.
                case KomokuID.SyohinKey:
                    if (!m_Condition.IsSyuShiresakiCode)
                    {
                        targetList.Add("ColSyuShiresaki");
                    }
                    break;
            }

            return targetList;
        }
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            return new List<string>();
        }
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            return new List<string>();
        }
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // 帳票の横幅調整は不要
        }

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // 罫線明細大項目数
            // 商品欄：3行・・・商品名2+規格or色or寸法(タイトル行は＋１になるので注意)
            // 商品欄：2行・・・
            //  商品名2 
            //  又は
            //  品名+(規格or色or寸法)(ケチが１行になる為に２行になる) 
            //  又は
            //  商品コード＋ (規格or色or寸法)(商品名がなくて品名が強制で設定されるため)
            if (m_Condition.Key3 == KomokuID.SyohinKey)
            {
                // The row choice applies only to tabular product output. Otherwise the layout's
                // row defaults stay as they are.
                if (m_OutputCondition.OtherOutputCondition.IsTabular)
                {
                    // Three lines are needed for product name 2 together with at least one of
                    // spec, colour or size. Both defaults are always set as a pair, so exactly one
                    // of them is the default.
                    if (m_Condition.IsSyohinMei2
                        && (m_Condition.IsKikaku || m_Condition.IsColor || m_Condition.IsSize))
                    {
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

            return base.SetRowDigits(editor);
        }
    }
}
