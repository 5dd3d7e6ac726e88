/*
 * Writes each DataTable of a GraphCondition into one Excel workbook as a styled table, builds a
 * chart over that table, and places the tables side by side on the same starting row. The
 * constructor fixes the start cell, the column widths, and the cell and chart styles. For each
 * table, OutputGraph sets column widths from GetColumnWidthList, writes headers from
 * GetColumnNames (which uses ToHeaderText for the balance columns), writes the data rows, and
 * sizes the chart with GetGraphWidth and GetGraphHeight. A single cursor cell walks across and
 * down the sheet and ends on the table's last cell, so each chart's range runs from the table's
 * top-left cell to its bottom-right cell. Labels, widths and chart sizes are chosen from
 * GraphCondition.DataKind and GraphKind.
 */
using TORMETO.OutputTools.WrapOffice;
using System;
using System.Collections.Generic;
using System.Data;

namespace TORMETO.Acc.UIParts.ExcelGraph
{
    /// <summary>
    /// OfficeのGraph機能による、Excelシート出力を行う
    /// </summary>
    public class OutputExcelGraph
    {
        /// <summary>
        /// グラフ出力条件
        /// </summary>
        private GraphCondition GraphCondition { get; set; }
        /// <summary>
        /// Excelシートへの出力設定
        /// </summary>
        private ExcelOutputSetting ExcelOutputSetting { get; set; }
        /// <summary>
        /// グラフ出力スタイル
        /// </summary>
        private GraphStyle GraphStyle { get; set; }
        /// <summary>
        /// ヘッダーのスタイル
        /// </summary>
        private CellStyle CellStyleHeader { get; set; }
        /// <summary>
        /// データのスタイル
        /// </summary>
        private CellStyle CellStyleRowData { get; set; }
        /// <summary>
        /// 初期化する
        /// </summary>
        /// <param name="condition">グラフ出力条件</param>
        public OutputExcelGraph(GraphCondition condition)
        {
            // The condition is kept for the object's lifetime and read by every helper, so its
            // DataKind, GraphKind, SelectedKmk and OutputDate decide labels, widths and chart
            // size.
            GraphCondition = condition;
            // Output starts at cell (0,0). GetColumnWidthList later reads these widths back
            // through ExcelOutputSetting.ColumnWidth.
            ExcelOutputSetting = new ExcelOutputSetting(new Cell(0, 0), CreateDefalutColumnWidth());
            // Header style, which is also applied over the data style on the Kmk cells of
            // DataMining rows.
            CellStyleHeader = new CellStyle() { BackColor = ColorType.LtBlue, ForeColor = ColorType.White, HAlignType = HAlignType.Center };
            // Every data cell gets the numeric format first, whatever the column's type.
            CellStyleRowData = new CellStyle() { FormatType = FormatType.Numeric };
            // The same GraphStyle object is passed to every Graph call, so all charts share the
            // axis font size of 16.
            GraphStyle = new GraphStyle() { AxisFontSize = 16 };
        }
        /// <summary>
        /// デフォルトの列の幅を作成する
        /// </summary>
        /// <returns></returns>
        private ExcelColumnWidth CreateDefalutColumnWidth()
        {
            // Widths are in the units SetColWidth takes. GetGraphWidth multiplies their sum by
            // 6.15 to get the chart width, so changing a value here also widens the chart for the
            // kinds that use that sum.
            return new ExcelColumnWidth()
            {
                Kmk = 30,
                HojoKmk = 28,
                KoumokuKmk = 28,
                KmkAndBu = 45,
                ComparisonKmk = 19,
                DataMiningKmk = 14,
                Zan = 30,
                Mothly = 12,
                Bu = 15,
                BuOrBuGroup = 42,
                Rem = 15,
                Period = 15,
                DataMining = 15,
                Default = 15
            };
        }

        /// <summary>
        /// グラフ印刷を行う
        /// </summary>
        public void OutputGraph()
        {
            //Excelシートへの出力開始セル
            var StartCell = ExcelOutputSetting.StartCell;
            //グラフ印刷開始セル
            var graphPrintStartCell = new Cell(StartCell.Row, StartCell.Col);

            // The workbook is created inside using, so WrapExcel is disposed after Show, and also
            // if a write throws part way.
            using (var excel = new WrapExcel())
            {
                //グラフシートの作成
                excel.Create(true);
                //出力はDataTableすべてについて
                foreach (DataTable dt in GraphCondition.DataTables)
                {
                    //列の幅を設定
                    var columnWidthList = GetColumnWidthList(dt.Columns, GraphCondition.DataKind);
                    // One width per column is applied left to right from the cursor. The cursor
                    // column is then reset so the headers start at the table's left edge.
                    for (int i = 0; i < columnWidthList.Count; i++)
                    {
                        excel.SetColWidth(graphPrintStartCell.Col, columnWidthList[i]);
                        graphPrintStartCell.Col++;
                    }
                    graphPrintStartCell.Col = StartCell.Col;

                    //DataTableからヘッダーを組み立てる
                    var headerList = GetColumnNames(dt.Columns, GraphCondition.DataKind);

                    //ヘッダーの出力
                    for (int i = 0; i < headerList.Count; i++)
                    {
                        // The header style is applied even when the label is empty. The DataMining
                        // Kmk header cell, which gets an empty string from GetColumnNames,
                        // therefore still gets the header colours but no value.
                        excel.SetCellStyle(graphPrintStartCell, CellStyleHeader);
                        if (!string.IsNullOrEmpty(headerList[i]))
                            excel.SetCellValue(graphPrintStartCell, headerList[i], true);
                        graphPrintStartCell.Col++;
                    }
                    // The header takes exactly one row, so data starts directly below it. The
                    // chart range later includes this row.
                    graphPrintStartCell.Row++;

                    //出力対象データ件数ループ
                    for (int iRow = 0; iRow < dt.Rows.Count; iRow++)
                    {
                        //横位置をを戻る
                        graphPrintStartCell.Col = StartCell.Col;
                        //行セット
                        var row = dt.Rows[iRow];
                        //出力対象カラム件数ループ
                        for (int iCol = 0; iCol < dt.Columns.Count; iCol++)
                        {
                            //列の型が文字列かどうか
                            var textAlign = dt.Columns[iCol].DataType == typeof(string) ? true : false;
                            //値の設定
                            excel.SetCellValue(graphPrintStartCell, row[iCol].ToString(), textAlign);

                            //データの書式を設定
                            excel.SetCellStyle(graphPrintStartCell, CellStyleRowData);
                            //勘定項目データマイニングの場合、科目列はヘッダーの書式に
                            if (GraphCondition.DataKind == DataKind.DataMining && dt.Columns[iCol].ColumnName == "Kmk")
                            {
                                // This runs after the data style is set, so for DataMining the Kmk
                                // cells end up styled as headers. Swapping the two SetCellStyle
                                // calls would lose that look.
                                excel.SetCellStyle(graphPrintStartCell, CellStyleHeader);
                            }

                            //列のカーソル移動
                            graphPrintStartCell.Col++;
                        }
                        //行のカーソル移動
                        graphPrintStartCell.Row++;
                    }

                    //最終セルの位置に戻す
                    graphPrintStartCell.Col -= 1;
                    // After the loops, the cursor sits one column right of and one row below the
                    // last written cell. Stepping back one in each direction makes it the table's
                    // bottom-right cell, the end of the chart range. With no data rows, it lands
                    // on the last header cell.
                    graphPrintStartCell.Row -= 1;

                    //グラフ横幅を取得
                    var graphWidth = GetGraphWidth(columnWidthList, dt.Rows.Count);
                    //グラフの高さを取得
                    var graphHeight = GetGraphHeight(dt.Rows.Count);

                    //勘定項目データマイニングの場合は表題にテーブル名を付加
                    if (GraphCondition.DataKind == DataKind.DataMining)
                    {
                        // For DataMining, the table name is added to the title, e.g. title T and
                        // table name A give "T( A )". The chart covers StartCell to the cursor,
                        // and is placed at point (0,0) with the computed width and height.
                        excel.Graph(
                            StartCell,
                            graphPrintStartCell,
                            GraphCondition.GraphType,
                            string.Format("{0}( {1} )", GraphCondition.Title, dt.TableName),
                            GraphCondition.HName,
                            GraphCondition.VName,
                            GraphCondition.PlotByRows,
                            GraphCondition.IsGraphSheet,
                            null,
                            GraphStyle,
                            new System.Drawing.Point(0, 0),
                            new System.Drawing.Size(graphWidth, graphHeight));
                    }
                    else
                    {
                        // Every other kind uses GraphCondition.Title unchanged for every table's
                        // chart. The other arguments match the DataMining call.
                        excel.Graph(
                            StartCell,
                            graphPrintStartCell,
                            GraphCondition.GraphType,
                            GraphCondition.Title,
                            GraphCondition.HName,
                            GraphCondition.VName,
                            GraphCondition.PlotByRows,
                            GraphCondition.IsGraphSheet,
                            null,
                            GraphStyle,
                            new System.Drawing.Point(0, 0),
                            new System.Drawing.Size(graphWidth, graphHeight));
                    }

                    //次のデータを出力する開始位置を計算
                    StartCell = new Cell(StartCell.Row, graphPrintStartCell.Col + 2);
                    // The next table starts on the same row, two columns right of this table's
                    // last column, leaving one empty column between them; e.g. a table in columns
                    // 0–4 puts the next one at column 6. A new Cell is made so moving the cursor
                    // does not shift StartCell.
                    graphPrintStartCell = new Cell(StartCell.Row, StartCell.Col);
                }
                // Show runs once, after every table and chart has been written.
                excel.Show();
            }

        }

        /// <summary>
        /// 各テーブルのヘッダーを取得する
        /// </summary>
        /// <param name="dataColumnCollection"></param>
        /// <param name="dataKind"></param>
        /// <returns></returns>
        private List<string> GetColumnNames(DataColumnCollection dataColumnCollection, DataKind dataKind)
        {
            // Builds exactly one label per column, in column order. OutputGraph relies on this so
            // the headers line up with the data cells and the widths from GetColumnWidthList.
            var list = new List<string>();
            foreach (DataColumn column in dataColumnCollection)
            {
                //勘定コードに関する場合
                if (column.ColumnName == "Kmk")
                {
                    // The Kmk label depends only on the kind. Any kind not listed falls back to
                    // the raw column name.
                    switch (dataKind)
                    {
                        case DataKind.DailyTrialBalance:
                        case DataKind.TotalBalance:
                        case DataKind.TableAccordingToBu:
                        case DataKind.RemCalc:
                        case DataKind.RemList:
                        case DataKind.MonthlyChange:
                        case DataKind.MonthlyChangeBu:
                        case DataKind.ComparisonFinancialStatements:
                        case DataKind.ComparisonFinancialStatementsBu:
                            list.Add("勘定科目");
                            break;
                        case DataKind.HojoBalanceTable:
                            list.Add("補助科目");
                            break;
                        case DataKind.BuBalanceTable:
                            // BuBalanceTable uses the horizontal axis name from the condition as
                            // the Kmk header.
                            list.Add(GraphCondition.HName);
                            break;
                        case DataKind.HojoBalanceMonthlyChangeList:
                            // Adds the selected account's code and name, e.g. code 100 and name X
                            // give "補助科目名 (100 X)". This reads SelectedKmk directly.
                            list.Add(string.Format("{0} ({1} {2})", "補助科目名", GraphCondition.SelectedKmk.Code, GraphCondition.SelectedKmk.Name));
                            break;
                        case DataKind.DataMining:
                            // An empty label, which OutputGraph skips when writing values, so the
                            // cell keeps only the header style.
                            list.Add(string.Empty);
                            break;
                        default:
                            list.Add(column.ColumnName);
                            break;
                    }
                    // continue keeps the Kmk column out of the balance-name checks below, so the
                    // result stays at one label per column.
                    continue;
                }

                // The fixed names Zenzan, Cr, Dr and Zan get Japanese labels through ToHeaderText
                // for every kind. They are checked before the Caption rule, so they take
                // precedence even for TableAccordingToBu and RemList.
                if (column.ColumnName == "Zenzan")
                {
                    list.Add(ToHeaderText("前残"));
                }
                else if (column.ColumnName == "Cr")
                {
                    list.Add(ToHeaderText("貸方金額"));
                }
                else if (column.ColumnName == "Dr")
                {
                    list.Add(ToHeaderText("借方金額"));
                }
                else if (column.ColumnName == "Zan")
                {
                    list.Add(ToHeaderText("残高"));
                }
                else if (dataKind == DataKind.TableAccordingToBu
                    || dataKind == DataKind.RemList)
                {
                    // Only these two kinds use the DataColumn Caption for other columns.
                    list.Add(column.Caption);
                }
                else
                {
                    // Every other column of every other kind shows its ColumnName as is.
                    list.Add(column.ColumnName);
                }
            }
            return list;
        }

        /// <summary>
        /// 列の幅のリストを取得する
        /// </summary>
        /// <param name="dataColumnCollection"></param>
        /// <param name="dataKind"></param>
        /// <returns></returns>
        private List<short> GetColumnWidthList(DataColumnCollection dataColumnCollection, DataKind dataKind)
        {
            // Returns one width per column in column order, the same count as GetColumnNames. The
            // Kmk column gets the kind's label width and every other column its value width; e.g.
            // MonthlyChange with Kmk plus 12 month columns gives 28, then twelve 12s.
            var colWidthList = new List<short>();
            foreach (DataColumn column in dataColumnCollection)
            {
                // The kind is the same for every column, so this switch only chooses which pair of
                // widths applies. Column names decide which width of the pair is used.
                switch (dataKind)
                {
                    case DataKind.DailyTrialBalance:
                    case DataKind.HojoBalanceTable:
                    case DataKind.TotalBalance:
                    case DataKind.RemCalc:
                        colWidthList.Add(column.ColumnName == "Kmk"
                            ? ExcelOutputSetting.ColumnWidth.Kmk
                            : ExcelOutputSetting.ColumnWidth.Zan);
                        break;

                    // BuBalanceTable's Kmk column uses BuOrBuGroup (42), the widest label width
                    // apart from KmkAndBu.
                    case DataKind.BuBalanceTable:
                        colWidthList.Add(column.ColumnName == "Kmk"
                            ? ExcelOutputSetting.ColumnWidth.BuOrBuGroup
                            : ExcelOutputSetting.ColumnWidth.Zan);
                        break;

                    //補助科目月次推移表
                    case DataKind.HojoBalanceMonthlyChangeList:
                        colWidthList.Add(column.ColumnName == "Kmk"
                            ? ExcelOutputSetting.ColumnWidth.HojoKmk
                            : ExcelOutputSetting.ColumnWidth.Mothly);
                        break;

                    case DataKind.TableAccordingToBu:
                        colWidthList.Add(column.ColumnName == "Kmk"
                            ? ExcelOutputSetting.ColumnWidth.KoumokuKmk
                            : ExcelOutputSetting.ColumnWidth.Bu);
                        break;

                    case DataKind.RemList:
                        colWidthList.Add(column.ColumnName == "Kmk"
                            ? ExcelOutputSetting.ColumnWidth.KoumokuKmk
                            : ExcelOutputSetting.ColumnWidth.Rem);
                        break;

                    //勘定科目(備考)別月次推移表
                    case DataKind.MonthlyChange:
                        colWidthList.Add(column.ColumnName == "Kmk"
                            ? ExcelOutputSetting.ColumnWidth.KoumokuKmk
                            : ExcelOutputSetting.ColumnWidth.Mothly);
                        break;

                    //部門別月次推移表
                    case DataKind.MonthlyChangeBu:
                        colWidthList.Add(column.ColumnName == "Kmk"
                            ? ExcelOutputSetting.ColumnWidth.KmkAndBu
                            : ExcelOutputSetting.ColumnWidth.Mothly);
                        break;

                    //財務諸表比較表
                    case DataKind.ComparisonFinancialStatements:
                        colWidthList.Add(column.ColumnName == "Kmk"
                            ? ExcelOutputSetting.ColumnWidth.ComparisonKmk
                            : ExcelOutputSetting.ColumnWidth.Period);
                        break;

                    //部門別財務諸表比較表
                    case DataKind.ComparisonFinancialStatementsBu:
                        colWidthList.Add(column.ColumnName == "Kmk"
                            ? ExcelOutputSetting.ColumnWidth.KmkAndBu
                            : ExcelOutputSetting.ColumnWidth.Period);
                        break;

                    //勘定項目データマイニング
                    case DataKind.DataMining:
                        colWidthList.Add(column.ColumnName == "Kmk"
                            ? ExcelOutputSetting.ColumnWidth.DataMiningKmk
                            : ExcelOutputSetting.ColumnWidth.DataMining);
                        break;

                    // Kinds not listed, and every column including Kmk, get Default (15).
                    default:
                        colWidthList.Add(ExcelOutputSetting.ColumnWidth.Default);
                        break;
                }
            }
            return colWidthList;
        }

        /// <summary>
        /// ヘッダーのテキストを取得する
        /// </summary>
        /// <param name="caption"></param>
        /// <returns></returns>
        private string ToHeaderText(string caption)
        {
            // DailyTrialBalance appends the month and day of OutputDate in the form "前残(M月D日現在)".
            // Month and day stay 1 when OutputDate is null.
            if (GraphCondition.DataKind == DataKind.DailyTrialBalance)
            {
                var month = 1;
                var day = 1;
                if (GraphCondition.OutputDate != null)
                {
                    month = GraphCondition.OutputDate.Month;
                    day = GraphCondition.OutputDate.Day;
                }
                return string.Format("{0}({1}月{2}日現在)", caption, month, day);
            }
            // HojoBalanceTable and BuBalanceTable append the selected code and name in
            // parentheses. With SelectedKmk null, both are empty, giving e.g. "残高( )".
            if (GraphCondition.DataKind == DataKind.HojoBalanceTable || GraphCondition.DataKind == DataKind.BuBalanceTable)
            {
                var code = string.Empty;
                var name = string.Empty;
                if (GraphCondition.SelectedKmk != null)
                {
                    code = GraphCondition.SelectedKmk.Code;
                    name = GraphCondition.SelectedKmk.Name;
                }
                return string.Format("{0}({1} {2})", caption, code, name);
            }
            // Other kinds return the caption unchanged.
            return caption;
        }

        /// <summary>
        /// グラフ領域の横幅の値を取得する
        /// </summary>
        /// <param name="colWidthList"></param>
        /// <param name="dataRowCount"></param>
        /// <returns></returns>
        private int GetGraphWidth(List<short> colWidthList, int dataRowCount)
        {
            // w stays 0 for kinds not in the switch (DataMining among them), and for Pie, Doughnut
            // and Bar with TableAccordingToBu or RemList.
            int w = 0;

            var colWidth = 0;
            // Sums every column width into an int, which is the width of the whole table in column
            // units.
            colWidthList.ForEach(col => colWidth += col);

            // Truncates toward zero; e.g. MonthlyChange with 28 + 12×12 = 172 gives 1057.8, then
            // 1057.
            var cellW = (int)(colWidth * 6.15);

            switch (GraphCondition.DataKind)
            {
                //財務諸表比較表
                //部門別財務諸表比較表
                case DataKind.DailyTrialBalance:
                case DataKind.HojoBalanceTable:
                case DataKind.BuBalanceTable:
                case DataKind.TotalBalance:
                case DataKind.RemCalc:
                case DataKind.ComparisonFinancialStatements:
                case DataKind.ComparisonFinancialStatementsBu:
                    //円・ドーナツの時
                    if (GraphCondition.GraphKind == GraphKind.Pie || GraphCondition.GraphKind == GraphKind.Doughnut) 
                    {
                        // rows/3 is integer division. Example: DailyTrialBalance with five Kmk/Zan
                        // columns of 30 gives cellW 922. Ten rows give 30×3 + 922 = 1012, capped
                        // to 900.
                        w = 30 * (dataRowCount / 3) + cellW;
                        if (w > 900)
                            w = 900;
                    }
                    //横棒の場合
                    else if (GraphCondition.GraphKind == GraphKind.Bar)
                    {
                        // Horizontal bars get a fixed 780, whatever the row count or column
                        // widths.
                        w = 780;
                    }
                    else
                    {
                        // Same example: 10 rows give 150 + 922 = 1072, under the cap. 20 rows give
                        // 1222, capped to 1100.
                        w = 15 * dataRowCount + cellW;
                        if (w > 1100)
                            w = 1100;
                    }
                    break;
                case DataKind.TableAccordingToBu:
                case DataKind.RemList:
                    if (GraphCondition.GraphKind == GraphKind.Pie || GraphCondition.GraphKind == GraphKind.Doughnut)
                    {
                        w = 0;
                    }
                    else if (GraphCondition.GraphKind == GraphKind.Bar)
                    {
                        w = 0;
                    }
                    else
                    {
                        // Ignores column widths and uses 36 per row, kept between 540 and 1000;
                        // e.g. 10 rows give 360, raised to 540. 30 rows give 1080, capped to 1000.
                        w = 36 * dataRowCount;
                        if (w < 540)
                            w = 540;
                        if (w > 1000)
                            w = 1000;
                    }
                    break;
                //補助科目月次推移表
                //勘定科目(備考)別月次推移表
                //部門別月次推移表
                case DataKind.HojoBalanceMonthlyChangeList:
                case DataKind.MonthlyChange:
                case DataKind.MonthlyChangeBu:
                    // Monthly kinds use the table width with a floor of 540 and no cap; e.g. the
                    // MonthlyChange example keeps 1057.
                    w = cellW;
                    if (w < 540)
                        w = 540;
                    break;

                default:
                    break;
            }
            return w;
        }

        /// <summary>
        /// グラフ領域の高さの値を取得する
        /// </summary>
        /// <param name="dataRowCount"></param>
        /// <returns></returns>
        private int GetGraphHeight(int dataRowCount)
        {
            // Height depends only on GraphKind, not DataKind. Unlisted graph kinds give 0.
            var h = 0;
            switch (GraphCondition.GraphKind)
            {
                //円・ドーナツ
                case GraphKind.Pie:
                case GraphKind.Doughnut:
                    // Ten extra rows of 15 each, kept between 300 and 900; e.g. 10 rows give 300,
                    // 40 rows give 750, and 60 rows give 1050, capped to 900.
                    h = 15 * (dataRowCount + 10);
                    if (h < 300)
                        h = 300;
                    else if (h > 900)
                        h = 900;
                    break;
                //横棒
                case GraphKind.Bar:
                    // 20 per row plus ten, kept between 350 and 1200; e.g. 10 rows give 400, and
                    // 60 rows give 1400, capped to 1200.
                    h = 20 * (dataRowCount + 10);
                    if (h < 350)
                        h = 350;
                    else if (h > 1200)
                        h = 1200;
                    break;
                //面・縦棒・折れ線
                case GraphKind.Area:
                case GraphKind.Column:
                case GraphKind.Line:
                    // Only an upper cap applies: 0 rows give 200, 15 rows reach 500, and larger
                    // counts stay at 500.
                    h = 20 * (dataRowCount + 10);
                    if (h > 500)
                        h = 500;
                    break;
                default:
                    break;
            }
            return h;
        }
    }
    /// <summary>
    /// Excelへの通常のデータ出力に使用する設定
    /// </summary>
    internal class ExcelOutputSetting
    {
        /// <summary>
        /// 出力開始セル
        /// </summary>
        public Cell StartCell { get; private set; }
        /// <summary>
        /// デフォルトの列の横幅
        /// </summary>
        public ExcelColumnWidth ColumnWidth { get; private set; }
        /// <summary>
        /// 初期化する
        /// </summary>
        /// <param name="startCell"></param>
        /// <param name="columnWidth"></param>
        public ExcelOutputSetting(Cell startCell, ExcelColumnWidth columnWidth)
        {
            // Set only here. The private setters keep both values fixed for the object's lifetime.
            StartCell = startCell;
            // ExcelColumnWidth is a struct, so each read of ColumnWidth yields a copy. Widths can
            // only be changed by passing a different value to this constructor.
            ColumnWidth = columnWidth;
        }
    }
    /// <summary>
    /// Excel列出力時の横幅
    /// </summary>
    internal struct ExcelColumnWidth
    {
        /// <summary>
        /// 科目コード列の横幅
        /// </summary>
        public short Kmk { get; set; }
        /// <summary>
        /// 補助科目コードの横幅
        /// </summary>
        public short HojoKmk { get; set; }
        /// <summary>
        /// 項目名の列
        /// </summary>
        public short KoumokuKmk { get; set; }
        /// <summary>
        /// 科目と部門の列
        /// </summary>
        public short KmkAndBu { get; set; }
        /// <summary>
        /// 比較科目の横幅
        /// </summary>
        public short ComparisonKmk { get; set; }
        /// <summary>
        /// 勘定項目データマイニングの科目列の横幅
        /// </summary>
        public short DataMiningKmk { get; set; }
        /// <summary>
        /// 残高列の横幅
        /// </summary>
        public short Zan { get; set; }
        /// <summary>
        /// 月次推移の列
        /// </summary>
        public short Mothly { get; set; }
        /// <summary>
        /// 部門の列
        /// </summary>
        public short Bu { get; set; }
        /// <summary>
        /// 部門の列
        /// </summary>
        public short BuOrBuGroup { get; set; }
        /// <summary>
        /// 備考列の横幅
        /// </summary>
        public short Rem { get; set; }
        /// <summary>
        /// 期別の列の横幅
        /// </summary>
        public short Period { get; set; }
        /// <summary>
        /// データマイニングの横幅
        /// </summary>
        public short DataMining { get; set; }
        /// <summary>
        /// デフォルトの横幅
        /// </summary>
        public short Default { get; set; }
    }
}
