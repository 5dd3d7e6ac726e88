/*
 * Builds the footer row of the slip table as six columns whose widths line up with the five header
 * columns. They are 31 blank, 19 debit total, 31 caption and 19 credit total, then 15 + 17 = 32
 * for the difference caption and amount under the 32-wide remark header. Execute lists them left
 * to right. Caption columns go through CreateFootColumn and CreateFootCell, and amount columns
 * through CreateFootMoneyColumn and CreateFootMoneyCell. RequiresBu is not read here, so the
 * footer is the same whether or not departments are managed.
 */
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using System.Drawing;
using System.Windows.Forms;

namespace TORMETO.Acc.Client.Journal.AI40
{
    //表示テーブルマネージャーの表示テーブルフッター処理
    internal partial class ViewDenpManager
    {
        /// <summary>
        /// テーブルのフット列を作成するクラス
        /// </summary>
        private class FootCreator : ColumnCollectionCreatorBase
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="view"></param>
            /// <param name="comp"></param>
            public FootCreator(TormetoView view, BEComp comp) : base(view, comp)
            {
            }

            /// <summary>
            /// フッター列を取得
            /// </summary>
            /// <returns></returns>
            public override TormetoColumnCollection Execute()
            {
                // The third slot is 31 wide, like CrMasterColumn, so the total caption sits under
                // the credit account column, between the two totals.
                return new TormetoColumnCollection(View)
                {
                    CreateBlankFootColumn(),
                    CreateDrTotalMoneyFootColumn(),
                    CreateTotalMoneyTitleFootColumn(),
                    CreateCrTotalMoneyFootColumn(),
                    CreateDiffMoneyTitleFootColumn(),
                    CreateDiffMoneyFootColumn(),
                };
            }
            #region --- 科目の列フッターを作成 ---
            /// <summary>
            /// 空欄のフット列を作成
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoColumn CreateBlankFootColumn()
            {
                // An empty caption over the first 31 units, so the debit total lines up under
                // DrMoneyColumn.
                return CreateFootColumn(@"BlankFootColumn", ColumnCreatorTool.GetMasterColumnWidth(15), GetMasterCaptionText(true));
            }
            /// <summary>
            /// 合計見出しのフット列を作成
            /// </summary>
            protected virtual TormetoColumn CreateTotalMoneyTitleFootColumn()
            {
                // Same width as the blank column, but with the total caption, because false is
                // passed to GetMasterCaptionText.
                return CreateFootColumn(@"TotalMoney", ColumnCreatorTool.GetMasterColumnWidth(15), GetMasterCaptionText(false));
            }
            /// <summary>
            ///  科目列フッターテキストを取得
            /// </summary>
            /// <param name="isBlank">空欄である場合はTrue</param>
            /// <returns></returns>
            protected virtual string GetMasterCaptionText(bool isBlank)
            {
                // true gives an empty caption and false gives the total caption.
                // CreateBlankFootColumn passes true and CreateTotalMoneyTitleFootColumn passes
                // false.
                if(isBlank == false)
                {
                    return "合\u3000\u3000計";
                }
                return "";
            }
            #endregion
            #region --- 借方金額の列フッターを作成 ---
            /// <summary>
            /// 借方金額のフット列を作成
            /// </summary>
            protected virtual TormetoColumn CreateDrTotalMoneyFootColumn()
            {
                // The cell is named DrTotal, separate from the column name DrTotalMoney. The width
                // of 19 matches the body and header money columns.
                return CreateFootMoneyColumn(@"DrTotalMoney","DrTotal",GetMoneyColumnWidth());
            }
            #endregion
            #region --- 貸方金額の列フッターを作成 ---
            /// <summary>
            /// 貸方金額のフット列を作成
            /// </summary>
            protected virtual TormetoColumn CreateCrTotalMoneyFootColumn()
            {
                // Same pattern as the debit total: the column is named CrTotalMoney and its single
                // money cell CrTotal.
                return CreateFootMoneyColumn(@"CrTotalMoney", "CrTotal", GetMoneyColumnWidth());
            }
            #endregion
            #region --- 金額用の列幅を取得 ---
            /// <summary>
            /// 金額用の列幅を取得
            /// </summary>
            protected virtual float GetMoneyColumnWidth()
            {
                // Kept equal to HeaderCreator.GetMoneyColumnWidth and to the 19 used in
                // BodyCreator. The classes do not share the value, so a change has to be made in
                // all three.
                return 19;
            }
            #endregion
            #region --- 差額の列フッター作成処理 ---
            /// <summary>
            /// 差額ヘッダーの列を作成
            /// </summary>
            protected virtual TormetoColumn CreateDiffMoneyTitleFootColumn()
            {
                // 15 plus the 17 of DiffMoney makes 32, the header remark width. This caption
                // column is the only footer column created with canResize true.
                return CreateFootColumn(@"DiffMoneyTitle", 15, "差\u3000\u3000額", true);
            }
            /// <summary>
            /// 差額のフット列を作成
            /// </summary>
            protected virtual TormetoColumn CreateDiffMoneyFootColumn()
            {
                // The width of 17 completes the 32 under the remark header. The cell is named
                // Diff.
                return CreateFootMoneyColumn(@"DiffMoney", "Diff", 17);
            }
            #endregion
            #region --- フッター列の作成処理 ---
            /// <summary>
            /// テキストのフッター列を作成
            /// </summary>
            /// <param name="columnName"></param>
            /// <param name="cellWidth"></param>
            /// <param name="captionText"></param>
            /// <param name="canResize"></param>
            /// <returns></returns>
            protected virtual TormetoColumn CreateFootColumn(string columnName, float cellWidth, string captionText, bool canResize = false)
            {
                // One HeaderString cell per column, with an empty cell name and the caption in
                // FixText.
                return new TormetoColumn(columnName, cellWidth)
                {
                    Cells = { CreateFootCell(captionText) },
                    CanResize=canResize
                };
            }
            #endregion

            #region --- 金額フッター列の作成処理 ---
            /// <summary>
            /// 金額フッター列を作成
            /// </summary>
            /// <param name="columnName"></param>
            /// <param name="cellName"></param>
            /// <param name="cellWidth"></param>
            /// <param name="canResize"></param>
            /// <returns></returns>
            protected virtual TormetoColumn CreateFootMoneyColumn(string columnName, string cellName, float cellWidth, bool canResize = false)
            {
                // Amount columns get TableRowForeColor and TableRowBackColor, while caption
                // columns keep the footer default style set in ViewDenpManager.Initialize.
                return new TormetoColumn(columnName, cellWidth)
                {
                    Style = new TormetoColumnStyle(DefaultLabelStyle.TableRowForeColor, DefaultLabelStyle.TableRowBackColor),
                    Cells = { CreateFootMoneyCell(cellName)},
                    CanResize=canResize
                };
            }
            #endregion
            #region --- 行セルの作成処理 ---
            /// <summary>
            /// テキストのフッターセルを作成
            /// </summary>
            /// <param name="captionText"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateFootCell(string captionText)
            {
                // Borderless and with no TextHeight, unlike HeaderCreator.CreateHeaderCell, which
                // uses a Fixed3D border and a height of 1.
                return new TormetoCell(string.Empty, CellType.HeaderString)
                {
                    CellStyle =
                    {
                        FixText = captionText, LineAlignment = StringAlignment.Center,
                        Alignment = StringAlignment.Center, Border = BorderStyle.None,
                    }
                };
            }
            /// <summary>
            /// 金額フッターセルを作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateFootMoneyCell(string cellName)
            {
                // A decimal money cell with the same 12 and 11 digit limits as the body amounts.
                // AllowMinus is set to true here, which the body money cells do not do, and the
                // IME is turned off.
                TormetoCell cell = new TormetoCell(cellName, CellType.Money, 0, 0)
                {
                    TableType = typeof(decimal), //データの型名="System.Decimal"
                    CellStyle =
                    {
                        Alignment = StringAlignment.Far,
                        LineAlignment = StringAlignment.Center,
                        Border = BorderStyle.None,
                    },
                    TextHeight = 1.0f,
                    LimitLength = 12,//（整数＋小数）の最大値：最大値12桁
                    MinusLimitLength = 11,//（整数＋小数）の最小値：税抜き金額にマイナスはつけられないので12桁目は不要
                    AllowMinus=true,
                    ImeMode = ImeMode.Off,
                };
                // LockText is a masked pattern with 12 digit places grouped in threes, matching
                // LimitLength.
                cell.CellStyle.LockText = "***,***,***,***";
                return cell;
            }
            #endregion
        }
    }
}
