/*
 * Adjusts the SAB00 report's design-time layout from the business condition: it sizes the ColKey3
 * column, picks the default row type for tabular non-Excel output, hides columns that do not
 * apply, and caps the width of every Key2Title item. Most decisions depend on the same test,
 * namely whether ZaikoKanri is ON or Order is SloOnjitu, together with whether Key3 or Key1 is
 * Ritate. The three values passed to the constructor are read-only and are only read by the
 * overridden hooks that the base editor calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SAB00
{
    /// <summary>
    /// 出力レイアウトのデザイン時に表示される帳票の見た目を調整します
    /// </summary>
    internal class LayoutEditorSAB00 : PelrinixReportLayoutEditor
    {
        public LayoutEditorSAB00(BESAB00Condition beCondition, OutputConditionEx outputCondition, bool isExcel)
        {
            this.m_Condition = beCondition;
            this.m_OutputCondition = outputCondition;
            this.m_IsExcel = isExcel;
        }

        readonly BESAB00Condition m_Condition;
        readonly OutputConditionEx m_OutputCondition;
        readonly bool m_IsExcel;

        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // First case: ZaikoKanri ON or Order SloOnjitu, with Key3 Ritate; the key column then
            // takes the other width plus 2.
            if 
                (
                    this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.ON
                    ||
                    this.m_Condition.Order              == OrderType.SloOnjitu
                )
            {
                if (this.m_Condition.Key3 == TaxStateType.Ritate)
                {
                    editor.ColumnTypes["ColKey3"].WidthDigits = this.m_Condition.SonotaWidthDigits + 2;
                    return;
                }
            }
            // else
            if 
                (
                    this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.ON
                    ||
                    this.m_Condition.Order              == OrderType.SloOnjitu
                )
            {
                // With the product code shown, the code digits and 2 are added to the info width;
                // for example, SyohinKeta 13 and SyohinInfoWidthDigits 30 give 45, and without the
                // code the result is 30.
                editor.ColumnTypes["ColKey3"].WidthDigits 
                    = this.m_Condition.IsScd
                        ? this.m_Condition.SysInfo.SyohinKeta + 2 + this.m_Condition.SyohinInfoWidthDigits
                         : this.m_Condition.SyohinInfoWidthDigits;
                return;
            }
            // else
            editor.ColumnTypes["ColKey3"].WidthDigits = this.m_Condition.SysInfo.SokoKeta + 2 + this.m_Condition.SokoWidthDigits;
        }

        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // Row defaults change only for tabular output that is not Excel; in every other case,
            // the editor's defaults pass straight to the base.
            if (!this.m_IsExcel && this.m_OutputCondition.OtherOutputCondition.IsTabular)
            {
                if 
                    (
                        this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.ON
                        ||
                        this.m_Condition.Order              == OrderType.SloOnjitu
                    )
                {
                    if (this.m_Condition.Key3 == TaxStateType.Ritate)
                    {
                        editor.RowTypes["RowDefault_3Line"].Default = false;
                        editor.RowTypes["RowDefault"].Default       = true;
                    }
                    else
                    {
                        // Three lines are needed only when SyohinMei2 and at least one of Kikaku,
                        // Color or Size are selected together; SyohinMei2 alone keeps the single
                        // default row.
                        if (this.m_Condition.IsSyohinMei2
                            && (this.m_Condition.IsKikaku || this.m_Condition.IsColor || this.m_Condition.IsSize))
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
            }
            // The base call runs after the defaults have been chosen and returns the editor it
            // builds.
            return base.SetRowDigits(editor);
        }

        /// <summary>出力対象外（親の判定では表示する）の列を取得します。</summary>
        /// <returns></returns>
        protected override IEnumerable<string> GetInvisibleColumnNames()
        {
            // An empty list leaves the base decision on visibility unchanged.
            var list = new List<string>();

            if
                (
                    this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.OFF
                    &&
                    this.m_Condition.Order              == OrderType.SloOnjitu
                )
            {
                // ColLocationNo is hidden only for ZaikoKanri OFF with Order SloOnjitu and
                // location-based calculation.
                if (this.m_Condition.CalcType == SokoCalcType.ByLocation)
                {
                    list.Add("ColLocationNo");
                }
            }
            // Any one of three cases hides the lot column: LotOption OFF; ZaikoKanri OFF with
            // SloJitu and Key1 not Ritate; or SloOnjitu with Key3 not Ritate.
            if
                (
                    this.m_Condition.SysInfo.LotOption == OnOffType.OFF
                    ||
                    (
                        this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.OFF
                        &&
                        this.m_Condition.Order              == OrderType.SloJitu
                        &&
                        this.m_Condition.Key1               != TaxStateType.Ritate
                    )
                    ||
                    (
                        this.m_Condition.Order              == OrderType.SloOnjitu
                        &&
                        this.m_Condition.Key3               != TaxStateType.Ritate
                    )
                )
            {
                list.Add("ColLotYukoKigen");
            }


            return list;
        }

        protected override void AdjustItems(OutputDesignLayoutBuilder editor)
        {
            // The base adjustments run first, so the column widths summed below are the ones the
            // base has already set.
            base.AdjustItems(editor);

            // Every item named Key2Title gets the same width, since all of them are set from one
            // sum.
            var key2Titles = editor.BodyItems.FindAll(item => item.Name == "Key2Title");
            var colList = new List<string>()
            {
                "ColKey3", "ColSuryo", "ColTani", "ColTanka", "ColKingaku", "ColYukoKikanTo", "ColLotYukoKigen", "ColLocationNo",
            };

            key2Titles.ForEach(key2Title =>
            {
                // 連続する列の合計出力幅が出力可能範囲内に収まっていない場合、
                //出力設計が崩れます。一応上限を273としていますが、
                //この上限は連続した列グループ中の列を100%満たした場合に
                //算出された幅における最小値です。
                key2Title.WidthDigits = Math.Min(colList.Sum(col => editor.GetColumnWidthDigits(col)), 273);
            });
        }
    }
}
