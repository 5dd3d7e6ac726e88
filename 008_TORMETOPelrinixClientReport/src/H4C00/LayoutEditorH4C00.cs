/*
 * Adjusts the printed layout of the report to the condition chosen for it. It widens the third key
 * column to fit code plus name. It hides columns according to the item flags and the gross-profit
 * permission. It picks a three-line row when tabular product output needs room for product
 * details. The hiding rules mirror the rules the item selection dialog applies to its items, so
 * the two must change together.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H4C00
{
    //-------------------------------------
    // レポート・レイアウト・エディタクラス
    //-------------------------------------
    class LayoutEditorH4C00: PelrinixReportLayoutEditor
    {
        /// <summary>
        /// Read by every override, so the layout follows the flags as they stand when the base
        /// class calls these methods.
        /// </summary>
        private BEH4C00Condition m_Condition;
        /// <summary>
        /// Only SetRowDigits reads it, for the tabular flag.
        /// </summary>
        private readonly OutputConditionEx m_OutputCondition;

        public LayoutEditorH4C00(BEH4C00Condition condition, OutputConditionEx outputCondition)
        {
            this.m_Condition = condition;
            this.m_OutputCondition = outputCondition;
        }

        // 列の文字数を設定
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            var digits = 0;

            // Width is the code length from system info plus a fixed margin plus the name width
            // for that key kind; e.g. customers with TokuisakiKeta 6 and TorihikisakiWidthDigits
            // 20 give 6 + 2 + 1 = 9, so ColKey3 is 29 digits wide.
            switch (this.m_Condition.Key3)
            {
                case KomokuID.Tokuisaki:
                    // The second plus is unary, so this is the code length plus 3.
                    digits = this.m_Condition.SysInfo.TokuisakiKeta + +2 + 1;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.TorihikisakiWidthDigits;
                    break;
                case KomokuID.Syohin:
                    // With the product code not printed, only 1 digit of margin is kept ahead of
                    // the product info width.
                    if (this.m_Condition.IsScd)
                    {
                        digits = this.m_Condition.SysInfo.SyohinKeta + +2 + 1;
                    }
                    else
                    {
                        digits = 1;
                    }
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.SyohinInfoWidthDigits;
                    break;
                case KomokuID.Bumon:
                    // A single department adds 1 + 2 + 1 = 4 beyond the code length, one more than
                    // the multi-select and range cases below.
                    digits = this.m_Condition.SysInfo.BumonKeta + +1 + 2 + 1;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.BumonWidthDigits;
                    break;
                case KomokuID.BumonMulti:
                case KomokuID.BumonHani:
                    digits = this.m_Condition.SysInfo.BumonKeta + +2 + 1;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.BumonWidthDigits;
                    break;
                case KomokuID.Tantosya:
                case KomokuID.TantosyaHani:
                    digits = this.m_Condition.SysInfo.TantosyaKeta + +2 + 1;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.TantosyaWidthDigits;
                    break;
                case KomokuID.TokuisakiKbn:
                case KomokuID.TokuisakiKbn2:
                case KomokuID.TokuisakiKbn3:
                case KomokuID.TokuisakiKbn4:
                case KomokuID.TokuisakiKbn5:
                    digits = this.m_Condition.SysInfo.TokuisakiKubunKeta + +2 + 1;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.TorihikisakiKubunWidthDigits;
                    break;
                case KomokuID.SyohinKbn:
                case KomokuID.SyohinKbn2:
                case KomokuID.SyohinKbn3:
                case KomokuID.SyohinKbn4:
                case KomokuID.SyohinKbn5:
                    digits = this.m_Condition.SysInfo.SyohinKubunKeta + +2 + 1;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.SyohinKubunWidthDigits;
                    break;
                // Memo and spec-model keys take no code length from system info, so a fixed 3
                // digits precede their name width.
                case KomokuID.Tekiyo:
                    digits = 3;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.TekiyoWidthDigits;
                    break;
                case KomokuID.TekiyoBunrui:
                    digits = this.m_Condition.SysInfo.TekiyoKeta + 2 + 1;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.TekiyoWidthDigits;
                    break;
                case KomokuID.Key3KikakuKataban:
                    digits = 3;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.Key3KikakuKatabanWidthDigits;
                    break;
                case KomokuID.Chokusosaki:
                    digits = this.m_Condition.SysInfo.ChokusosakiKeta + 2 + 1;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.ChokusosakiWidthDigits;
                    break;
                // Project uses a fixed 19 digits in place of a code length from system info.
                case KomokuID.Project:
                    digits = 19;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.ProjectWidthDigits;
                    break;
                // Any other key kind gets 3 plus SonotaWidthDigits.
                default:
                    digits = 3;
                    editor.ColumnTypes["ColKey3"].WidthDigits = digits + this.m_Condition.SonotaWidthDigits;
                    break;
            }
        }

        // 印刷しない項目を追加
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            List<string> result = new List<string>();

            bool isArariekiUser = this.m_Condition.SysInfo.IsArariekiUser;

            // Quantity prints only when the condition both allows it through InjiTypeSyohin and
            // has it checked.
            if (!this.m_Condition.InjiTypeSyohin || !this.m_Condition.IsSuryo)
                result.Add("ColSuryo");
            // Each amount column is hidden together with its ratio column, so a ratio never prints
            // without its amount.
            if (!this.m_Condition.IsUriageRuikei)
            {
                result.Add("ColUriageRuikei");
                result.Add("ColKoseiRitsuUriageRuikei");
            }
            // Without gross-profit permission the profit columns are hidden even if the flags
            // stored in the condition are true.
            if (!isArariekiUser || !this.m_Condition.IsArarieki)
            {
                result.Add("ColArarieki");
                result.Add("ColKoseiRitsuArarieki");
            }
            if (!isArariekiUser || !this.m_Condition.IsArariRuikei)
            {
                result.Add("ColArariRuikei");
                result.Add("ColKoseiRitsuArariRuikei");
            }

            return result;
        }

        // 印刷しないセルを追加
        protected override IEnumerable<string> GetInvisibleCellNames()
        {
            // No cells are hidden for this report; the empty list leaves the base layout as it is.
            return new List<string>();
        }

        // 印刷しない行を追加
        protected override IEnumerable<string> GetInvisibleRowNames()
        {
            // No rows are hidden by name; row choice is handled in SetRowDigits.
            return new List<string>();
        }

        // 項目を調整
        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
        }

        /// <summary>
        /// 行のサイズ調整を行います。
        /// </summary>
        /// <param name="editor">帳票エディタ</param>
        /// <returns>帳票エディタ</returns>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // 表形式で出力の場合
            if (this.m_Condition.Key3 == KomokuID.Syohin && this.m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                // Three lines are used only when name 2 and at least one of spec, color or size
                // are printed; name 2 alone keeps the single default row.
                if (this.m_Condition.IsSyohinMei2 && (this.m_Condition.IsKikaku || this.m_Condition.IsColor || this.m_Condition.IsSize))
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

            // Outside tabular product output the row defaults from the base layout are left
            // untouched, and the same editor is returned.
            return editor;
        }
    }
}
