/*
 * Adjusts the report layout to the current condition before output. It chooses which row type is
 * on by default and sets the width of the ColMei column, using the BEHP200Condition and tabular
 * flag given at construction. In tabular mode the row choice follows the same rules as
 * HP200OutputDocumentTable.SetRowType, so the default row matches the RowType each record will
 * carry. Otherwise product-based reports use RowDefault_Syohin and all others use RowDefault. The
 * base SetRowDigits is called only after these defaults are set.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.HP200
{
    #region LayoutEditorクラス

    /// <summary>
    /// 帳票イメージレイアウト変更のロジック
    /// </summary>
    internal class HP200LayoutEditor : PelrinixReportLayoutEditor
    {
        #region 宣言

        /// <summary>帳票の条件クラス</summary>
        private readonly BEHP200Condition m_Condition;
        /// <summary>
        /// table出力指定
        /// </summary>
        private readonly bool m_IsTabular;
        #endregion 宣言

        #region コンストラクタ
        /// <summary>
        /// 新しいインスタンスを初期化する。
        /// </summary>
        public HP200LayoutEditor(BEHP200Condition beCondition, bool isTabular)
        {
            // Both values are fixed for the editor's lifetime, so a changed condition needs a new
            // editor.
            this.m_Condition = beCondition;
            this.m_IsTabular = isTabular;
        }
        #endregion

        #region プロテクテッド メソッド

        /// <summary>
        /// 行出力指定
        /// </summary>
        protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
        {
            // All four tabular rows are switched off first, so every path of the switch below
            // leaves exactly one of them on. RowDefault_Syohin is not touched in this branch.
            if (m_IsTabular)
            {
                //省略可能な行はここで削る
                editor.RowTypes["RowDefault"].Default = false;
                editor.RowTypes["RowSyohinMei2"].Default = false;
                editor.RowTypes["RowKikakuKataban"].Default = false;
                editor.RowTypes["RowDefault_3Line"].Default = false;

                // Any ABCType other than BunsekiKubunMei, including unknown values, falls into the
                // first branch and uses RowDefault.
                switch (this.m_Condition.ABCType)
                {
                    case ABCType.TokuisakiMei:
                    default:
                        {
                            editor.RowTypes["RowDefault"].Default = true;
                            break;
                        }

                    case ABCType.BunsekiKubunMei:
                        {
                            // Product name 2 together with any of color, kikaku or size needs both
                            // extra lines, so the three-line row is chosen. For example,
                            // IsSyohinMei2 with only IsSize gives RowDefault_3Line.
                            if (this.m_Condition.IsSyohinMei2)
                            {
                                if (this.m_Condition.IsColor || this.m_Condition.IsKikaku || this.m_Condition.IsSize)
                                {
                                    editor.RowTypes["RowDefault_3Line"].Default = true;
                                    break;
                                }
                            }

                            // This is reached only when the check above did not break. Product
                            // name 2 on its own uses RowSyohinMei2.
                            if (this.m_Condition.IsSyohinMei2 && !this.m_Condition.IsColor
                                && !this.m_Condition.IsKikaku && !this.m_Condition.IsSize)
                            {
                                editor.RowTypes["RowSyohinMei2"].Default = true;
                                break;
                            }
                            // If product name 2 is off but at least one of color, kikaku or size
                            // is on, the spec row RowKikakuKataban is used.
                            if (!this.m_Condition.IsSyohinMei2)
                            {
                                if (this.m_Condition.IsColor || this.m_Condition.IsKikaku || this.m_Condition.IsSize)
                                {
                                    editor.RowTypes["RowKikakuKataban"].Default = true;
                                    break;
                                }
                            }

                            // No optional item is selected, so the plain row is used.
                            editor.RowTypes["RowDefault"].Default = true;

                            break;
                        }
                }
            }
            else
            {
                //商品別だとRowDefault_Sohinを使う
                if (this.m_Condition.ABCType == ABCType.BunsekiKubunMei)
                {
                    // Only these two rows are set here. The tabular rows keep whatever default the
                    // layout already had.
                    editor.RowTypes["RowDefault_Syohin"].Default = true;
                    editor.RowTypes["RowDefault"].Default = false;
                }
                else
                {
                    editor.RowTypes["RowDefault_Syohin"].Default = false;
                    editor.RowTypes["RowDefault"].Default = true;
                }
            }

            return base.SetRowDigits(editor);
        }

        /// <summary>
        /// 列出力指定
        /// </summary>
        protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
        {
            // keta adds 3 to the code digits, the same offset the output document adds when it
            // prints the code before the name.
            if (this.m_Condition.ABCType == ABCType.BunsekiKubunMei)
            {
                int keta = this.m_Condition.SysInfo.SyohinKeta + 2 + 1;
                // Example: SyohinKeta 13, SyohinInfoWidthDigits 40 and IsScd give 13 + 3 + 40 = 56
                // digits. Without IsScd the width is just 40.
                editor.ColumnTypes["ColMei"].WidthDigits = this.m_Condition.IsScd ?
                    (keta + this.m_Condition.SyohinInfoWidthDigits) : this.m_Condition.SyohinInfoWidthDigits;
            }
            else
            {
                // Customer reports always reserve room for the code. For example, TokuisakiKeta 6
                // and TorihikisakiWidthDigits 30 give 6 + 3 + 30 = 39.
                editor.ColumnTypes["ColMei"].WidthDigits = this.m_Condition.SysInfo.TokuisakiKeta + 2 + 1 + this.m_Condition.TorihikisakiWidthDigits;
            }
        }

        #endregion
    }

    #endregion LayoutEditorクラス
}
