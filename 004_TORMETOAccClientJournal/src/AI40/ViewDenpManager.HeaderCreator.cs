/*
 * Builds the single header row of the slip table: five columns, each holding one centered caption
 * cell with a Fixed3D border. Execute lists them in the same order and with the same column names
 * as BodyCreator.Execute, so each caption sits over its body column. The widths are 31 for the
 * account columns (GetMasterColumnWidth(15)), 19 for the amounts and 32 for the remark, the same
 * total the footer's last two columns use. When RequiresBu is true, the account captions switch to
 * texts that include departments.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using System.Drawing;
using TORMETO.Acc.ClCommon;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.AI40
{
    internal partial class ViewDenpManager
    {
        /// <summary>
        /// テーブルのヘッダー列を作成するクラス
        /// </summary>
        private class HeaderCreator : ColumnCollectionCreatorBase
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="view"></param>
            /// <param name="comp"></param>
            public HeaderCreator(TormetoView view, BEComp comp) : base(view, comp)
            {
            }

            /// <summary>
            /// ヘッダー列の取得
            /// </summary>
            /// <returns></returns>
            public override TormetoColumnCollection Execute()
            {
                return new TormetoColumnCollection(View)
                {
                    CreateDrMasterHeaderColumn(),
                    CreateDrMoneyHeaderColumn(),
                    CreateCrMasterHeaderColumn(),
                    CreateCrMoneyHeaderColumn(),
                    CreateRemHeaderColumn(),
                };
            }
            #region --- 借方科目名 ---
            /// <summary>
            /// 借方科目名の列を作成
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoColumn CreateDrMasterHeaderColumn()
            {
                // Passing true selects the debit caption, which includes the department text when
                // RequiresBu is true.
                return CreateHeaderColumn(@"DrMasterColumn", ColumnCreatorTool.GetMasterColumnWidth(15), GetMasterCaptionText(true));
            }
            #endregion
            #region --- 貸方科目名 ---
            /// <summary>
            /// 貸方科目名の列を作成
            /// </summary>
            protected virtual TormetoColumn CreateCrMasterHeaderColumn()
            {
                return CreateHeaderColumn(@"CrMasterColumn", ColumnCreatorTool.GetMasterColumnWidth(15), GetMasterCaptionText(false));
            }
            /// <summary>
            /// 科目名の列ヘッダーテキストを取得
            /// </summary>
            /// <param name="isDr">借方科目である場合はTrue</param>
            /// <returns></returns>
            protected virtual string GetMasterCaptionText(bool isDr)
            {
                // Four outcomes: debit or credit, each with the department caption from
                // AccCommonTableDefine when RequiresBu is true, otherwise the account and tax
                // class text.
                if (isDr)
                {
                    if (this.RequiresBu)
                    {
                        return AccCommonTableDefine.HeaderString.DrKmkAndTaxAndBuText;
                    }
                    return "借方科目／税区分";
                }
                //貸方科目である場合
                if (this.RequiresBu)
                {
                    return AccCommonTableDefine.HeaderString.CrKmkAndTaxAndBuText;
                }
                return "貸方科目／税区分";
            }
            #endregion
            #region --- 借方金額 ---
            /// <summary>
            /// 借方金額の列を作成
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoColumn CreateDrMoneyHeaderColumn()
            {
                // Same column name and width as the body DrMoneyColumn.
                return CreateHeaderColumn(@"DrMoneyColumn", GetMoneyColumnWidth(), "借方金額");
            }
            #endregion
            #region --- 貸方金額 ---
            /// <summary>
            /// 貸方金額の列を作成
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoColumn CreateCrMoneyHeaderColumn()
            {
                return CreateHeaderColumn(@"CrMoneyColumn", GetMoneyColumnWidth(), "貸方金額");
            }
            #endregion
            #region --- 金額用の列 ---
            /// <summary>
            /// 金額用の列幅を取得
            /// </summary>
            /// <returns></returns>
            protected virtual float GetMoneyColumnWidth()
            {
                // Also 19 in FootCreator.GetMoneyColumnWidth and in BodyCreator's money columns,
                // so keep all three equal.
                return 19;
            }
            #endregion
            #region --- 摘要 ---
            /// <summary>
            /// 摘要の列を作成
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoColumn CreateRemHeaderColumn()
            {
                // The only header column created with canResize true, matching the resizable body
                // RemColumn. 32 is also the right edge that BodyCreator sizes Number2 to.
                return CreateHeaderColumn(@"RemColumn", 32, "摘\u3000\u3000\u3000\u3000\u3000要",true);
            }
            #endregion
            #region --- ヘッダー列の作成処理 ---
            /// <summary>
            /// ヘッダー列を作成
            /// </summary>
            /// <param name="columnName"></param>
            /// <param name="cellWidth"></param>
            /// <param name="captionText"></param>
            /// <param name="canResize"></param>
            /// <returns></returns>
            protected virtual TormetoColumn CreateHeaderColumn(string columnName, float cellWidth, string captionText, bool canResize = false)
            {
                // Each header column holds exactly one caption cell. canResize defaults to false.
                return new TormetoColumn(columnName, cellWidth)
                {
                    Cells = { CreateHeaderCell(captionText)},
                    CanResize=canResize
                };
            }

            /// <summary>
            /// ヘッダーセルを作成
            /// </summary>
            /// <param name="captionText"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateHeaderCell(string captionText)
            {
                // An empty cell name, with the caption supplied through FixText. It is one line
                // high, like the body name cells.
                return new TormetoCell(string.Empty, CellType.HeaderString)
                {
                    CellStyle =
                    {
                        FixText = captionText, LineAlignment = StringAlignment.Center,
                        Alignment = StringAlignment.Center, Border = BorderStyle.Fixed3D,
                    },
                    TextHeight = 1.0f
                };
            }
            #endregion
        }
    }
}
