/*
 * Builds the body columns of the slip table: debit name, debit amount, credit name, credit amount
 * and remark. Each column is a TormetoColumn whose cells sit at (x, y) offsets, where y is the
 * line inside the row. Execute is the single entry point: it calls the column builders in display
 * order, and they call the cell factories, most of them virtual so a subclass can replace one
 * cell. RequiresBu from the base class decides the row height, and a height of 4 or more adds a
 * department line, a blank money cell and one more remark line. Widths are picked so cells fill
 * their column, e.g. name 16 plus tax class 15 gives the 31-wide master column.
 */
using TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using System.Windows.Forms;
using System.Drawing;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.Client.Journal.AI40
{
	//表示テーブルマネージャーの表示テーブルボディ処理
    internal partial class ViewDenpManager
    {
        /// <summary>
        /// テーブルのボディ列を作成するクラス
        /// </summary>
        private class BodyCreator : ColumnCollectionCreatorBase
        {
            /// <summary>
            /// コンストラクタ
            /// </summary>
            /// <param name="view"></param>
            /// <param name="comp"></param>
            public BodyCreator(TormetoView view, BEComp comp) : base(view, comp)
            {
            }

            #region --- 基本 ---
            /// <summary>
            /// テーブルの行幅を取得
            /// </summary>
            /// <returns></returns>
            public virtual float GetRowHeight()
            {
                // Uses the same BuManageMode test as ViewDenpManager.GetRowHeight, which sets the
                // table's BodyTextHeight. Keep the two in step so the layout built here matches
                // the height the table is given.
                if (!this.RequiresBu)
                {
                    return CellHeight.ThreeRows;
                }
                return CellHeight.FourRows;
            }
            /// <summary>
            /// ボディ列を取得
            /// </summary>
            /// <returns></returns>
            public override TormetoColumnCollection Execute() {
                // The initializer order is the left-to-right column order. It uses the same order
                // and column names as HeaderCreator.Execute: DrMasterColumn, DrMoneyColumn,
                // CrMasterColumn, CrMoneyColumn, RemColumn.
                return new TormetoColumnCollection(View)
                {
                    CreateDrMasterBodyColumn(),
                    CreateDrMoneyBodyColumn(),
                    CreateCrMasterBodyColumn(),
                    CreateCrMoneyBodyColumn(),
                    CreateRemBodyColumn(),
                };
            }
            #endregion
            #region --- 借方科目名 ---
            /// <summary>
            /// 借方科目名の列を作成
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoColumn CreateDrMasterBodyColumn()
            {
                // The width is GetMasterColumnWidth(15) = 14 + 2 + 15 = 31. The account name cell
                // takes the first 16 and the tax class cell the remaining 15.
                TormetoColumn column = new TormetoColumn(@"DrMasterColumn", ColumnCreatorTool.GetMasterColumnWidth(15));

                TormetoCell kmkNameCell = CreateKmkNameCell(@"DrKmkName", 0, 0);
                column.Cells.Add(kmkNameCell);//科目名セル
                // The tax class cell starts at x = kmkNameCell.TextWidth, which is 16, so it must
                // be created after the name cell. Changing the name cell width moves this cell and
                // can push it past the 31-wide column.
                column.Cells.Add(CreateTaxClassNameCell(@"DrTaxClassName", kmkNameCell.TextWidth, 0));//税区分名

                //次行
                column.Cells.Add(CreateHojoNameCell(@"DrHojoName", 0, 1));//補助科目名
                column.Cells.Add(CreateShoNameCell(@"DrShoName", 0, 2));//諸口文字
                //行サイズが大きい時
                if (this.GetRowHeight() >= 4)
                {	//部門名
                    column.Cells.Add(CreateBuNameCell(@"DrBuName", 0, 3));//部門名
                }

                // Three cells are always present, plus the department cell in the taller layout.
                return column;
            }
            #endregion
            #region --- 貸方科目名 ---
            /// <summary>
            /// 貸方科目名の列を作成
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoColumn CreateCrMasterBodyColumn()
            {
                //科目名
                TormetoColumn column = new TormetoColumn(@"CrMasterColumn", ColumnCreatorTool.GetMasterColumnWidth(15));

                // Same layout as CreateDrMasterBodyColumn, with Cr-prefixed cell names. Keep the
                // two builders in step so the debit and credit sides line up.
                TormetoCell kmkNameCell = CreateKmkNameCell(@"CrKmkName", 0, 0);
                column.Cells.Add(kmkNameCell);//科目名セル
                // As on the debit side, the tax class cell starts at the 16 units read back from
                // the name cell and fills up to 31.
                column.Cells.Add(CreateTaxClassNameCell(@"CrTaxClassName", kmkNameCell.TextWidth, 0));//税区分名

                //次行
                column.Cells.Add(CreateHojoNameCell(@"CrHojoName", 0, 1));//補助科目名
                column.Cells.Add(CreateShoNameCell(@"CrShoName", 0, 2));//諸口文字
                //行サイズが大きい時
                if (this.GetRowHeight() >= 4)
                {	//部門名
                    column.Cells.Add(CreateBuNameCell(@"CrBuName", 0, 3));//部門名
                }

                return column;
            }
            #endregion
            #region --- 借方金額 ---
            /// <summary>
            /// 借方金額の列を作成
            /// </summary>
            protected virtual TormetoColumn CreateDrMoneyBodyColumn()
            {
                // 19 equals the money column width in HeaderCreator and FootCreator. The tax money
                // cell at x 2 with width 17 ends exactly at 19.
                float width = 19;
                // Read once into a local. It is compared with 4 below to decide whether the line-3
                // blank cell is added.
                float rowHeight = this.GetRowHeight();
                TormetoColumn column = new TormetoColumn(@"DrMoneyColumn", width);

                // 金額
                column.Cells.Add(CreateMoneyCell(@"DrMoney", 0, 0));
                // 消費税表示区分
                column.Cells.Add(CreateTaxCalcModeMarkCell(@"DrTaxCalcModeMark"));
                // 消費税金額
                column.Cells.Add(CreateTaxMoneyCell(@"DrTaxMoney", 2, 1));

                // 行幅が大きいとき
                if (rowHeight >= 4)
                {
                    // 空白
                    column.Cells.Add(CreateBlankCell(@"DrMoneyBlank", 0, 3, width));
                }

                return column;
            }
            #endregion
            #region --- 貸方金額 ---
            /// <summary>
            /// 貸方金額の列を作成
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoColumn CreateCrMoneyBodyColumn()
            {
                float width = 19;
                float rowHeight = this.GetRowHeight();
                TormetoColumn column = new TormetoColumn(@"CrMoneyColumn", width);

                // 金額
                column.Cells.Add(CreateMoneyCell(@"CrMoney", 0, 0));
                // 消費税表示区分
                column.Cells.Add(CreateTaxCalcModeMarkCell(@"CrTaxCalcModeMark"));
                // 消費税金額
                column.Cells.Add(CreateTaxMoneyCell(@"CrTaxMoney", 2, 1));

                // 行幅が大きいとき
                if (rowHeight >= 4)
                {
                    // 空白
                    column.Cells.Add(CreateBlankCell(@"CrMoneyBlank", 0, 3, width));
                }

                return column;
            }
            #endregion

            #region --- 摘要列 ---
            /// <summary>
            /// 摘要の列を作成
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoColumn CreateRemBodyColumn()
            {
                // The width comes from CellWidths.Rem, while the header RemColumn is 32 wide.
                // Number2 below is sized as 32 minus its x so it reaches that 32 edge.
                TormetoColumn column = new TormetoColumn(@"RemColumn",CellWidths.Rem);
                float rowHeight = this.GetRowHeight()-1;//摘要の行数 : 行幅-1
                // This column, the header RemColumn and the Number2 cell are the resizable parts
                // of the remark area.
                column.CanResize = true;//列のリサイズを有効に

                //摘要セル
                column.Cells.Add(CreateRemCell());

                // x builds up from left to right: Label at 0, InTran at 0 + 3.3 - 0.1 = 3.2,
                // Number1 at 3.2 + 3.2 = 6.4 and Number2 at 6.4 + 8 = 14.4, where Number1's width
                // of 8 ends.
                float pointX=0.0f;//加算されたセル配置座標
                float pointY;

                //表示ラベル
                pointY = rowHeight;
                column.Cells.Add(CreateLabelCell(pointX, pointY));

                //伝票メモフラグ
                pointX = pointX + 3.3F - 0.1f;
                // The x steps are literals and do not read the widths set in the cell factories,
                // so changing a cell width means changing these steps as well.
                column.Cells.Add(CreateInTranCell("InTran",  pointX, pointY));

                //番号セル1
                pointX = pointX + 3.2F ;
                column.Cells.Add(CreateNumber1Cell(pointX, pointY));

                //番号セル2
                pointX = pointX + 8.0F;
                // Number2 gets x = 14.4, and CreateNumber2Cell sets its width to 32 - 14.4 = 17.6.
                column.Cells.Add(CreateNumber2Cell(pointX, pointY));

                // The remark cell comes first, followed by the four cells on the last line in
                // left-to-right order.
                return column;
            }
            #endregion
            #region --- 空白のセル ---
            /// <summary>
            /// セルマネージャーに空白のセルを作成
            /// </summary>
            /// <param name="cellName">セル名</param>
            /// <param name="xPoint">横にずらす座標</param>
            /// <param name="yPoint">縦にずらす座標</param>
            /// <param name="width">セルの幅</param>
            /// <param name="isBorder">セルに罫線を設定するか</param>
            protected virtual TormetoCell CreateBlankCell(string cellName, float xPoint, float yPoint, float width, bool isBorder = false)
            {
                // Used for the line-3 padding of both money columns with width 19, so it covers
                // the whole column. Those callers leave isBorder at its default of false and so
                // get no border.
                TormetoCell cell = new TormetoCell(cellName, CellType.FixString)
                {
                    TextLocation = new PointF(xPoint, yPoint),	//セルの表示位置
                    TextHeight = 1.0f,  //(1)複数行で描画する場合の、行高比率
                    //(2) 可視領域内の判定に必ず用いられます。
                    //行高比率は行高+行間隔の比であり、表示される文字とは一致しません。
                    //例：行高比率1.5は文字サイズを1.5倍にする事ではなく、行間隔を1.5倍にする事です。
                    //(3)行高比率の計算には見出し行の行高が加算された物が使われるので、
                    //単純に比で算出した座標とセルの配置場所は一致しません。
                };
                //(1)テーブルに描画する文字列から、どれだけの幅を必要とするかを比。既存列の幅より数値が大きくても拡大はできません。
                //(2)セルの表示位置を計算するときに設定値が用いられます。
                //実際の文字列の長さでは無いので、フォントを拡大・縮小しても表示位置の調整はなされません。
                //(3)値を設定しない場合には可視領域内の矩形外で描画され、実質的に不可視セルになります。
                cell.TextWidth = width;
                // When true, it adds the same right-side single border that CreateNameCell gives
                // the name cells.
                if (isBorder)
                {
                    cell.CellStyle.Border = BorderStyle.FixedSingle;//線の種類
                    cell.CellStyle.BorderSide = CellBorderSide.Right;//右線のみ
                }
                cell.ToolTipVisible = true;//ツールチップを表示するか
                return cell;
            }
            #endregion
            #region --- 科目名・補助科目名・部門名～オーバーライド可能なセルの作成 ---
            #region --- 科目名のセルを作成 ---
            /// <summary>
            /// ヘッダー科目名の列に科目名のセルを作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <param name="xPoint"></param>
            /// <param name="yPoint"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateKmkNameCell(string cellName, float xPoint, float yPoint) {
                // GetMasterColumnWidth() with no extra gives 14 + 2 = 16. The master column
                // builders read this back as TextWidth to place the tax class cell. It sets
                // horizontal centering and AlignmentEx Top on top of the defaults from
                // CreateNameCell.
                TormetoCell cell = this.CreateNameCell(cellName, xPoint, yPoint, ColumnCreatorTool.GetMasterColumnWidth());
                cell.CellStyle.Alignment = StringAlignment.Center;//中央
                cell.CellStyle.AlignmentEx = StringAlignmentEx.Top;//上
                return cell;
            }
            #endregion
            #region --- 税区分名のセルを作成 ---
            /// <summary>
            /// ヘッダー科目名の列に消費税区分名を作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <param name="xPoint"></param>
            /// <param name="yPoint"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateTaxClassNameCell(string cellName, float xPoint, float yPoint) {
                // A width of 15 fills the rest of the 31-wide master column after the 16-wide
                // account name. The text is right-aligned and drawn at a FontRate of 0.85.
                TormetoCell cell = this.CreateNameCell(cellName, xPoint, yPoint, 15);
                cell.CellStyle.Alignment = StringAlignment.Far;
                cell.FontRate = 0.85f;
                return cell;
            }
            /// <summary>
            /// ヘッダー科目名の列に消費税区分コードを作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <param name="xPoint"></param>
            /// <param name="yPoint"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateTaxClassCodeCell(string cellName, float xPoint, float yPoint) {
                // Built from the tax class name cell so the position, width, border and right
                // alignment stay the same, then FontRate is set to 0.
                TormetoCell cell = this.CreateTaxClassNameCell(cellName, xPoint, yPoint);
                cell.FontRate = 0.0f;
                return cell;
            }
            #endregion
            #region --- 補助科目名のセルを作成 ---
            /// <summary>
            /// ヘッダー科目名の列に補助科目名のセルを作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <param name="xPoint"></param>
            /// <param name="yPoint"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateHojoNameCell(string cellName, float xPoint, float yPoint)
            {
                // The width is GetMasterColumnWidth(15) = 31, the full master column, because the
                // sub-account has a line of its own.
                return CreateNameCell(cellName, xPoint, yPoint, ColumnCreatorTool.GetMasterColumnWidth(15));
            }
            #endregion
            #region --- 諸口表示のセルを作成 ---
            /// <summary>
            /// ヘッダー科目名の列に諸口名のセルを作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <param name="xPoint"></param>
            /// <param name="yPoint"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateShoNameCell(string cellName, float xPoint, float yPoint) {
                return CreateNameCell(cellName, xPoint, yPoint, ColumnCreatorTool.GetMasterColumnWidth(15));
            }
            #endregion
            #region --- 部門名のセルを作成 ---
            /// <summary>
            /// ヘッダー科目名の列に部門名のセルを作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <param name="xPoint"></param>
            /// <param name="yPoint"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateBuNameCell(string cellName, float xPoint, float yPoint) {
                // Uses CellOnly tooltip behaviour, as the remark and Number2 cells do. The other
                // name cells do not set ToolTipBehaviour.
                TormetoCell cell = CreateNameCell(cellName, xPoint, yPoint, ColumnCreatorTool.GetMasterColumnWidth(15));
                cell.ToolTipBehaviour = ToolTipBehaviour.CellOnly;
                return cell;
            }
            #endregion
            #region --- 科目名・補助科目名・部門名のテンプレート ---
            /// <summary>
            /// ヘッダー科目名の列にのセルを作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <param name="xPoint"></param>
            /// <param name="yPoint"></param>
            /// <param name="width"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateNameCell(string cellName, float xPoint, float yPoint, float width) {
                // Shared template for the name cells: left-aligned, vertically centered, one line
                // high, with a single right border separating them from the next column. Callers
                // change the alignment or FontRate after it returns, so these values are defaults.
                TormetoCell cell = new TormetoCell(cellName, CellType.FixString)
                {
                    CellStyle =
                    {
                        Alignment = StringAlignment.Near,
                        LineAlignment = StringAlignment.Center,
                        Border = BorderStyle.FixedSingle,
                        BorderSide = CellBorderSide.Right,
                    },
                    TextHeight = 1.0f,
                    TextLocation = new PointF(xPoint, yPoint)
                };
                cell.TextWidth = width;
                cell.ToolTipVisible = true;
                return cell;
            }
            #endregion
            #endregion
            #region --- 金額部分のセル作成 ---
            /// <summary>
            /// 消費税表示区分を表示するセルを作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateTaxCalcModeMarkCell(string cellName) {
                // The constructor gets 0.0 and 1.0 in the slots where CreateLabelCell and
                // CreateInTranCell pass x and y. TextWidth 2 ends where the tax money cell starts
                // at x 2. The back colours are read from the body's current default and alternate
                // styles, so ViewDenpManager.Initialize must set those styles before
                // CreateBodyCollection runs.
                return new TormetoCell(cellName, CellType.FixString,0.0f,1.0f) {
                    CellStyle =
                    {
                        Alignment = StringAlignment.Near,
                        LineAlignment = StringAlignment.Far,
                    },
                    TextWidth = 2.0f,
                    TextHeight = 1.0f,
                    Style = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor3, View.BodyColumns.DefaultStyle.BackColor),
                    AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor3, View.BodyColumns.DefaultAltStyle.BackColor),
                    ToolTipVisible = true
                };
            }
            /// <summary>
            /// 消費税金額を表示するセルを作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <param name="xPoint"></param>
            /// <param name="yPoint"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateTaxMoneyCell(string cellName, float xPoint, float yPoint)
            {
                // Starts from the shared money settings and narrows to 17, placed at x 2 so it
                // ends at the 19-wide column edge. It uses the same colours as the tax calc mark
                // cell on the same line.
                TormetoCell cell = this.CreateMoneyBaseCell(cellName);
                cell.TextWidth = 17.0f;
                cell.TextLocation = new PointF(xPoint, yPoint);
                cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor3, View.BodyColumns.DefaultStyle.BackColor);
                cell.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor3, View.BodyColumns.DefaultAltStyle.BackColor);
                return cell;
            }
            /// <summary>
            /// 金額セルを作成
            /// </summary>
            /// <param name="cellName"></param>
            /// <param name="xPoint"></param>
            /// <param name="yPoint"></param>
            /// <returns></returns>
            protected virtual TormetoCell CreateMoneyCell(string cellName, float xPoint, float yPoint)
            {
                // Keeps the base money settings and adds only the position, which both money
                // columns set to (0, 0).
                TormetoCell cell = this.CreateMoneyBaseCell(cellName);
                cell.TextLocation = new PointF(xPoint, yPoint);
                return cell;
            }
            /// <summary>
            /// 金額系セルの基本設定
            /// </summary>
            /// <param name="cellName"></param>
            /// <returns></returns>
            private TormetoCell CreateMoneyBaseCell(string cellName)
            {
                // Common base for the amount cells: Money type, right and bottom aligned, with
                // comma formatting. It is private and not virtual, so subclasses change amount
                // cells by overriding CreateMoneyCell or CreateTaxMoneyCell.
                return new TormetoCell(cellName, CellType.Money)
                {
                    CellStyle =
                    {
                        Alignment = StringAlignment.Far,
                        LineAlignment = StringAlignment.Far,
                    },
                    TextHeight = 1.0f,
                    LimitLength = 12,//（整数＋小数）の最大値：最大値12桁
                    MinusLimitLength = 11,//（整数＋小数）の最小値：税抜き金額にマイナスはつけられないので12桁目は不要
                    FormatComma = true,
                    ToolTipVisible = true
                };
            }
            #endregion
            #region --- 摘要列のセルを作成 ---
            /// <summary>
            /// 表示ラベルの列を作成
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoCell CreateLabelCell(float xPoint, float yPoint)
            {
                // An image cell on the remark column's last line at the given x, fixed in size and
                // without a tooltip. It receives x 0 and the y = row height - 1 computed by
                // CreateRemBodyColumn.
                TormetoCell cell = new TormetoCell(@"Label", CellType.Image, xPoint,yPoint)
                {
                    CellStyle =
                    {
                        Alignment = StringAlignment.Center,
                        LineAlignment = StringAlignment.Center,
                        Border = BorderStyle.FixedSingle,
                        BorderSide = CellBorderSide.Right
                    }
                };
                cell.CanResize = false;//セルサイズを変更できないようにする。
                //セルの配置場所と表示幅を設定してから配置する。
                //配置場所はテーブルのセル配置座標系なので
                //タテはボディセル領域の上部を起点、ヨコはボディ列領域の左端が起点になる。
                cell.TextLocation = new PointF(xPoint, yPoint);
                cell.TextWidth = 4;
                //(1)テーブルに描画する文字列から、どれだけの幅を必要とするかを比。既存列の幅より数値が大きくても拡大はできません。
                //(2)セルの表示位置を計算するときに設定値が用いられます。
                //実際の文字列の長さでは無いので、フォントを拡大・縮小しても表示位置の調整はなされません。
                //(3)値を設定しない場合には可視領域内の矩形外で描画され、実質的に不可視セルになります。
                cell.TextHeight = 1.0f;
                //(1)複数行で描画する場合の、行高比率
                //(2)可視領域内の判定に必ず用いられます。
                //行高比率は行高+行間隔の比であり、表示される文字とは一致しません。
                //例：行高比率1.5は文字サイズを1.5倍にする事ではなく、行間隔を1.5倍にする事です。
                //(3)行高比率の計算には見出し行の行高が加算された物が使われるので、
                //単純に比で算出した座標とセルの配置場所は一致しません。
                cell.ToolTipVisible = false;//ツールチップを表示しない
                return cell;
            }
            /// <summary>
            /// 伝票メモフラグ
            /// </summary>
            /// <param name="cellName"></param>
            /// <param name="pointX">横にずらす座標</param>
            /// <param name="pointY">縦にずらす座標</param>
            /// <returns></returns>
            private TormetoCell CreateInTranCell(string cellName, float pointX, float pointY)
            {
                // An image cell like the label cell, but private, so subclasses cannot replace it.
                // Unlike the label cell it sets neither CanResize nor ToolTipVisible, and its
                // position is given only through the constructor.
                TormetoCell cell = new TormetoCell(cellName, CellType.Image,pointX,pointY)
                {
                    CellStyle =
                    {
                        Border = BorderStyle.FixedSingle,
                        BorderSide = CellBorderSide.Right,
                    },
                    TextHeight = 1.0f //(1)複数行で描画する場合の、行高比率
                    //(2) 可視領域内の判定に必ず用いられます。
                    //行高比率は行高+行間隔の比であり、表示される文字とは一致しません。
                    //例：行高比率1.5は文字サイズを1.5倍にする事ではなく、行間隔を1.5倍にする事です。
                    //(3)行高比率の計算には見出し行の行高が加算された物が使われるので、
                    //単純に比で算出した座標とセルの配置場所は一致しません。
                };
                //(1)テーブルに描画する文字列から、どれだけの幅を必要とするかを比。既存列の幅より数値が大きくても拡大はできません。
                //(2)セルの表示位置を計算するときに設定値が用いられます。
                //実際の文字列の長さでは無いので、フォントを拡大・縮小しても表示位置の調整はなされません。
                //(3)値を設定しない場合には可視領域内の矩形外で描画され、実質的に不可視セルになります。
                cell.TextWidth = 4;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                cell.CellStyle.Alignment = StringAlignment.Center;

                return cell;
            }
            /// <summary>
            /// 摘要
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoCell CreateRemCell()
            {
                TormetoCell cell = new TormetoCell(@"Rem", CellType.FixString);
                cell.CellStyle.Alignment = StringAlignment.Near;
                cell.CellStyle.LineAlignment = StringAlignment.Center;
                cell.CanResize = true;
                cell.ToolTipVisible = true;
                cell.ToolTipBehaviour = ToolTipBehaviour.CellOnly;
                // This must stay equal to the y that CreateRemBodyColumn uses for the label row.
                // For example, a height of 4 gives 3 remark lines above the label row at y 3.
                cell.TextHeight = this.GetRowHeight()-1;//摘要の行数 : 行幅-1
                //摘要が複数行の場合は折返しを行う
                if (cell.TextHeight > 1.0f)
                {
                    // Wrapping is switched on only when more than one line is available. A
                    // single-line remark keeps the default wrapping.
                    cell.TextWrap = true; //折返しを行う
                    cell.TextWrapLength = 0;
                }
                return cell;
            }
            /// <summary>
            /// 番号セル1
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoCell CreateNumber1Cell(float xPoint, float yPoint)
            {
                // A fixed 8 units wide with borders on both sides and not resizable. Placed at
                // 6.4, it ends at 14.4, which is where CreateRemBodyColumn starts Number2.
                TormetoCell cell = new TormetoCell(@"Number1", CellType.FixString)
                {
                    CellStyle =
                    {
                        Alignment = StringAlignment.Near,
                        LineAlignment = StringAlignment.Center,
                        Border = BorderStyle.FixedSingle,
                        BorderSide = CellBorderSide.Left | CellBorderSide.Right,
                    }
                };
                cell.CanResize = false;//セルサイズを変更できないようにする。
                //セルの配置場所と表示幅を設定してから配置する。
                //配置場所はテーブルのセル配置座標系なので
                //タテはボディセル領域の上部を起点、ヨコはボディ列領域の左端が起点になる。
                cell.TextLocation = new PointF(xPoint, yPoint);
                cell.TextHeight = 1.0f;
                //(1)複数行で描画する場合の、行高比率
                //(2)可視領域内の判定に必ず用いられます。
                //行高比率は行高+行間隔の比であり、表示される文字とは一致しません。
                //例：行高比率1.5は文字サイズを1.5倍にする事ではなく、行間隔を1.5倍にする事です。
                //(3)行高比率の計算には見出し行の行高が加算された物が使われるので、
                //単純に比で算出した座標とセルの配置場所は一致しません。
                cell.TextWidth = 8;
                //(1)テーブルに描画する文字列から、どれだけの幅を必要とするかを比。既存列の幅より数値が大きくても拡大はできません。
                //(2)セルの表示位置を計算するときに設定値が用いられます。
                //実際の文字列の長さでは無いので、フォントを拡大・縮小しても表示位置の調整はなされません。
                //(3)値を設定しない場合には可視領域内の矩形外で描画され、実質的に不可視セルになります。
                cell.ToolTipVisible = true;
                return cell;
            }
            /// <summary>
            /// 番号セル2
            /// </summary>
            /// <returns></returns>
            protected virtual TormetoCell CreateNumber2Cell(float xPoint, float yPoint)
            {
                // Fills the rest of the 32-wide remark area: the width is 32 - xPoint, which is
                // 17.6 for the x of 14.4 that CreateRemBodyColumn passes. It is the only remark
                // cell that is resizable and anchored on both sides.
                TormetoCell cell = new TormetoCell(@"Number2", CellType.FixString)
                {
                    CellStyle =
                    {
                        Alignment = StringAlignment.Near,
                        LineAlignment = StringAlignment.Center,
                        Border = BorderStyle.FixedSingle,
                        BorderSide = CellBorderSide.Left | CellBorderSide.Right,
                        Anchor = CellAnchorStyles.Left | CellAnchorStyles.Right//サイズ変更時には両方動かす
                    }
                };
                cell.CanResize = true;//セルサイズを変更できるようにする。
                //セルの配置場所と表示幅を設定してから配置する。
                //配置場所はテーブルのセル配置座標系なので
                //タテはボディセル領域の上部を起点、ヨコはボディ列領域の左端が起点になる。
                cell.TextLocation = new PointF(xPoint, yPoint);
                cell.TextHeight = 1.0f;
                //(1)複数行で描画する場合の、行高比率
                //(2)可視領域内の判定に必ず用いられます。
                //行高比率は行高+行間隔の比であり、表示される文字とは一致しません。
                //例：行高比率1.5は文字サイズを1.5倍にする事ではなく、行間隔を1.5倍にする事です。
                //(3)行高比率の計算には見出し行の行高が加算された物が使われるので、
                //単純に比で算出した座標とセルの配置場所は一致しません。
                cell.TextWidth = 32.0f - xPoint;
                //(1)テーブルに描画する文字列から、どれだけの幅を必要とするかを比。既存列の幅より数値が大きくても拡大はできません。
                //(2)セルの表示位置を計算するときに設定値が用いられます。
                //実際の文字列の長さでは無いので、フォントを拡大・縮小しても表示位置の調整はなされません。
                //(3)値を設定しない場合には可視領域内の矩形外で描画され、実質的に不可視セルになります。
                cell.ToolTipVisible = true;//ツールチップを表示する
                cell.ToolTipBehaviour = ToolTipBehaviour.CellOnly;//セル幅が画面外に出ていたらツールチップを表示する。最後の列なので画面外でなければ表示しない。
                return cell;
            }
            #endregion
        }
    }
}
