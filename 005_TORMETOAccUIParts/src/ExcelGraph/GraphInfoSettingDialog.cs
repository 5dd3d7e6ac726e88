/*
 * Dialog that collects chart settings for an Excel table-plus-graph output and turns them, with
 * the rows the user picks in a grid, into a new GraphCondition. The constructor validates the
 * caller's condition and keeps it as the source of defaults and of pass-through fields. It fills
 * the kind, output-way and money-kind combo boxes and binds the condition's first DataTable to the
 * grid; the grid is hidden for DataMining data. Changing the chart kind refills the type combo
 * from the fixed GraphInfo table and enables or disables the axis name boxes. On OK, the row
 * selection is checked and RetrieveGraphCondition builds a fresh condition and a new DataTable
 * from the visible grid columns and selected rows; the result is exposed through Condition.
 * UpdateGraphCondition lets the caller push new data into the held condition while the dialog is
 * open.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.UITools;
using TORMETO.OutputTools.WrapOffice;
using TORMETO.Controls;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.UIParts.ExcelGraph
{
    /// <summary>
	/// 表＋グラフ画面の設定ダイアログフォームです。
	/// </summary>
    public class GraphInfoSettingDialog : TormetoDialog
    {
        #region フィールド
        /// <summary>
        /// Condition handed to the constructor and held for the dialog's lifetime. It supplies the
        /// initial control values and the DataKind that drives every layout and column decision.
        /// RetrieveGraphCondition copies its OutputDate, PlotByRows, RemAttributeName, SelectedKmk
        /// and, for DataMining, its DataTables. UpdateGraphCondition overwrites some of its fields.
        /// </summary>
        private readonly GraphCondition m_GraphConditionClient;

        /// <summary>
        /// Every chart type the type combo can offer, grouped by kind: 6 area, 6 bar, 7 column, 7
        /// line, 6 pie and 2 doughnut entries. InitializeComboBoxGraphType filters this array by
        /// kind and keeps array order, so the order here is the order shown in the drop-down.
        /// </summary>
        private readonly GraphInfo[] m_GraphInfo = new GraphInfo[]
        {
            new GraphInfo(GraphKind.Area, "面", GraphType.Area, "面"),
            new GraphInfo(GraphKind.Area, "面", GraphType.Area_3D, "3-D 面"),
            new GraphInfo(GraphKind.Area, "面", GraphType.StackedArea, "積み上げ面"),
            new GraphInfo(GraphKind.Area, "面", GraphType.StackedArea_3D, "3-D 積み上げ面"),
            new GraphInfo(GraphKind.Area, "面", GraphType.StackedAreaFull, "100% 積み上げ面"),
            new GraphInfo(GraphKind.Area, "面", GraphType.StackedAreaFull_3D, "3-D 100% 積み上げ面"),

            new GraphInfo(GraphKind.Bar, "横棒", GraphType.Bar, "集合横棒"),
            new GraphInfo(GraphKind.Bar, "横棒", GraphType.Bar_3DEffect, "3-D 集合横棒"),
            new GraphInfo(GraphKind.Bar, "横棒", GraphType.StackedBar, "積み上げ横棒"),
            new GraphInfo(GraphKind.Bar, "横棒", GraphType.StackedBar_3DEffect, "3-D 積み上げ横棒"),
            new GraphInfo(GraphKind.Bar, "横棒", GraphType.StackedBarFull, "100% 積み上げ横棒"),
            new GraphInfo(GraphKind.Bar, "横棒", GraphType.StackedBarFull_3DEffect, "3-D 100% 積み上げ横棒"),

            new GraphInfo(GraphKind.Column, "縦棒", GraphType.XlColumn , "集合縦棒"),
            new GraphInfo(GraphKind.Column, "縦棒", GraphType.Column_3D, "3-D 集合縦棒"),
            new GraphInfo(GraphKind.Column, "縦棒", GraphType.StackedColumn, "積み上げ縦棒"),
            new GraphInfo(GraphKind.Column, "縦棒", GraphType.StackedColumn_3D, "3-D 積み上げ縦棒"),
            new GraphInfo(GraphKind.Column, "縦棒", GraphType.StackedColumnFull, "100% 積み上げ縦棒"),
            new GraphInfo(GraphKind.Column, "縦棒", GraphType.StackedColumnFull_3D, "3-D 100% 積み上げ縦棒"),
            new GraphInfo(GraphKind.Column, "縦棒", GraphType.Column_3DEffect, "3-D 縦棒"),

            new GraphInfo(GraphKind.Line, "折れ線", GraphType.Line, "折れ線"),
            new GraphInfo(GraphKind.Line, "折れ線", GraphType.LineWithMarkers, "データ マーカー付き折れ線"),
            new GraphInfo(GraphKind.Line, "折れ線", GraphType.StackedLine, "積み上げ折れ線"),
            new GraphInfo(GraphKind.Line, "折れ線", GraphType.StackedLine_withMarker, "データ マーカー付き積み上げ折れ線"),
            new GraphInfo(GraphKind.Line, "折れ線", GraphType.StackedLineFull, "100% 積み上げ折れ線"),
            new GraphInfo(GraphKind.Line, "折れ線", GraphType.StackedLineFull_withMarker, "データ マーカー付き 100% 積み上げ折れ線"),
            new GraphInfo(GraphKind.Line, "折れ線", GraphType.Line_3DEffect, "3-D 折れ線"),

            new GraphInfo(GraphKind.Pie, "円", GraphType.Pie, "円"),
            new GraphInfo(GraphKind.Pie, "円", GraphType.PieExploded, "分割円"),
            new GraphInfo(GraphKind.Pie, "円", GraphType.PieOfPie, "補助円グラフ付き円"),
            new GraphInfo(GraphKind.Pie, "円", GraphType.BarOfPie, "補助縦棒グラフ付き円"),
            new GraphInfo(GraphKind.Pie, "円", GraphType.Pie_3D, "3-D 円"),
            new GraphInfo(GraphKind.Pie, "円", GraphType.ExplodedPie3D, "分割 3-D 円"),

            new GraphInfo(GraphKind.Doughnut, "ドーナツ", GraphType.Doughnut, "ドーナツ"),
            new GraphInfo(GraphKind.Doughnut, "ドーナツ", GraphType.DoughnutExploded, "分割ドーナツ"),
        };
        #endregion

        #region Condition プロパティ
        /// <summary>
        /// Result of the dialog. It stays unset until the OK button passes ValidateInputData, and
        /// then holds the condition built by RetrieveGraphCondition, so callers should read it only
        /// after an OK close.
        /// </summary>
        public GraphCondition Condition
        {
            get;
            private set;
        }
        #endregion

        #region コンストラクタ
        /// <summary>
        /// Steps run in a fixed order. Controls must exist (InitializeComponent) and the held
        /// condition must be assigned before the Initialize* methods, which read it. The layout is
        /// shrunk before SetGraphCondition fills the text boxes and grid.
        /// </summary>
        public GraphInfoSettingDialog(GraphCondition condition)
        {
            InitializeComponent();
            // The incoming condition must pass Validate(false), otherwise construction fails with
            // TormetoArgumentException and the dialog is not usable.
            if (!condition.Validate(false))
            {
                throw new TormetoArgumentException();
            }
            m_GraphConditionClient = condition;

            // Selecting the stored kind here raises the kind combo's SelectedIndexChanged handler,
            // which fills the type combo before the stored type is selected.
            InitializeComboBoxGraphKind();
            InitializeComboBoxOutputWay();

            // Must follow the assignment of m_GraphConditionClient because it reads
            // MoneyKindEnable.
            InitializeComboBoxMoneyKind();
            UpdateControlsLayout();
            SetGraphCondition();
        }
        #endregion

        #region フィールド
        /// <summary>
        /// グリッドの列幅です。
        /// </summary>
        private struct DGVColWidth
        {
            /// <summary>
            /// コード
            /// </summary>
            public const int Code = 80;

            /// <summary>
            /// 勘定科目
            /// </summary>
            public const int Kmk = 120;

            /// <summary>
            /// 勘定科目（部門付き）
            /// </summary>
            public const int KmkAndBu = 200;
            /// <summary>
            /// 残高、前残、借方、貸方
            /// </summary>
            public const int ZanType = 120;

            /// <summary>
            /// 月
            /// </summary>
            public const int Monthly = 100;

            /// <summary>
            /// 期
            /// </summary>
            public const int Period = 100;

            /// <summary>
            /// 部門別一覧表の列幅
            /// </summary>
            public const int Bu = 120;

            /// <summary>
            /// 補助集計表の列幅
            /// </summary>
            public const int Rem = 100;

            /// <summary>
            /// デフォルトの列幅
            /// </summary>
            public const int Default = 120;
        }

        private struct ExceptionMessage
        {
            /// <summary>
            /// タイトルは必ず入力してください。って表示したい時に使います。
            /// </summary>
            public const string NullTitle = "タイトルを入力してください。";

            /// <summary>
            /// 横軸名称は必ず入力してください。
            /// </summary>
            public const string NullHName = "横軸名称を入力してください。";

            /// <summary>
            /// 縦軸名称は必ず入力してください。
            /// </summary>
            public const string NullVName = "縦軸名称を入力してください。";

            /// <summary>
            /// グラフ出力の対象データが選択されていません。
            /// </summary>
            public const string NullSelectedRows = "グラフ出力の対象となるデータが選択されていません。";
        }

        private enum OutputWay
        {
            /// <summary>
            /// 表とグラフを出力
            /// </summary>
            ListAndGraph,
            /// <summary>
            /// グラフのみ出力
            /// </summary>
            Graph,
        }
        #endregion

        /// <summary>
        /// OKボタンを実行します。
        /// </summary>
        protected override void ClickOkButton()
        {
            // 入力チェック
            if (!ValidateInputData())
            {
                // Setting DialogResult to None keeps the form open, so the user can correct the
                // selection; base.ClickOkButton is skipped.
                DialogResult = DialogResult.None;
                return;
            }

            // コンディション取得
            Condition = RetrieveGraphCondition();
            // The built condition is checked with Validate(true). A failure here throws instead of
            // showing a message, so the form does not reach the base OK handling.
            if (!Condition.Validate(true))
            {
                throw new TormetoArgumentException();
            }

            // ベースのOKボタンを押す。
            base.ClickOkButton();
        }

        /// <summary>
        /// 取消ボタンを実行します。
        /// </summary>
        protected override void ClickCancelButton()
        {
            base.ClickCancelButton();
            // Close is called after the base cancel handling so the dialog is dismissed.
            Close();
        }

        /// <summary>
        /// 個別画面の出力制御を行う
        /// </summary>
        private void UpdateControlsLayout()
        {
            // DataMining data has no row selection, so the data label and grid are hidden and the
            // form is shrunk by their heights plus 18, which equals LabelData's top margin. With
            // the designer minimum of 453, a 20-high label and a 182-high grid, this gives 453 -
            // 20 - 182 - 18 = 233. The fixed border then stops the user from resizing it back.
            if (m_GraphConditionClient.DataKind == DataKind.DataMining)
            {
                // 対象データ欄を表示しないため、その分画面を縮める
                this.DataGridViewMain.Visible = false;
                this.LabelData.Visible = false;
                this.MinimumSize = new Size(this.MinimumSize.Width, this.MinimumSize.Height - LabelData.Height - DataGridViewMain.Height - 18);
                this.Size = this.MinimumSize;
                this.FormBorderStyle = FormBorderStyle.FixedSingle;
            }
        }

        /// <summary>
        /// Refreshes the dialog with new data from the caller. The incoming condition must pass
        /// Validate(false) or TormetoArgumentException is thrown. Only the fields tied to the held
        /// condition's DataKind are copied; chart kind, type and axis names on screen are left as
        /// they are. The data tables are then replaced and the grid is rebound.
        /// </summary>
        public void UpdateGraphCondition(GraphCondition condition)
        {
            if (!condition.Validate(false))
            {
                throw new TormetoArgumentException();
            }
            if (m_GraphConditionClient.DataKind == DataKind.DataMining)
            {
                // Each DataKind copies just the field that varies for it. For example,
                // DailyTrialBalance takes the new OutputDate and keeps everything else.
                m_GraphConditionClient.RemAttributeName = condition.RemAttributeName;
            }
            if (m_GraphConditionClient.DataKind == DataKind.DailyTrialBalance)
            {
                m_GraphConditionClient.OutputDate = condition.OutputDate;
            }
            if (m_GraphConditionClient.DataKind == DataKind.HojoBalanceMonthlyChangeList ||
                m_GraphConditionClient.DataKind == DataKind.HojoBalanceTable ||
                m_GraphConditionClient.DataKind == DataKind.BuBalanceTable)
            {
                m_GraphConditionClient.SelectedKmk = condition.SelectedKmk;
            }
            if (m_GraphConditionClient.DataKind == DataKind.RemCalc)
            {
                // For RemCalc the title is shown and stored trimmed, so condition.Title must not
                // be null.
                LabeledTextBoxTitle.Text = condition.Title.Trim();
                m_GraphConditionClient.Title = condition.Title.Trim();
            }
            // Clear before AddRange so the held list is replaced rather than appended to.
            m_GraphConditionClient.DataTables.Clear();
            m_GraphConditionClient.DataTables.AddRange(condition.DataTables);
            // The grid is styled from the incoming condition, so its DataKind and HName decide
            // headers and widths.
            UpdateDataGridView(condition);
        }

        /// <summary>
        /// 入力値をチェックします。
        /// </summary>
        private bool ValidateInputData()
        {
            // Only the grid selection is checked: the title and axis names may be empty. For
            // DataMining there is no grid, so it always passes.
            var msg = string.Empty;

            if (m_GraphConditionClient.DataKind != DataKind.DataMining)
            {
                // 選択された行が無い場合
                if (DataGridViewMain.SelectedRows == null || DataGridViewMain.SelectedRows.Count <= 0)
                {
                    msg = ExceptionMessage.NullSelectedRows;
                }
            }
            // エラーメッセージがあれば
            if (msg.Length > 0)
            {
                // The warning uses the dialog's own caption, and false is returned so
                // ClickOkButton keeps the form open.
                TormetoMessageBox.Show(this, msg, Text, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return false;
            }
            return true;
        }

        /// <summary>
        /// 種類コンボボックスで選択が変更されたら更に形式コンボボックスを初期化する
        /// </summary>
        private void ComboBoxGraphKind_SelectedIndexChanged(object sender, EventArgs e)
        {
            // This handler is wired in InitializeComponent, so it also runs when the constructor
            // sets the kind selection. A null or non-GraphInfo item is ignored.
            var selectedInfo = ((TormetoLabeledComboBox)sender).SelectedItem as GraphInfo;
            if (null == selectedInfo)
            {
                return;
            }
            // 円またはドーナツの場合、名称欄が使用不可
            if (selectedInfo.GraphKind == GraphKind.Pie || selectedInfo.GraphKind == GraphKind.Doughnut)
            {
                LabeledTextBoxHAxisName.Enabled = false;
                LabeledTextBoxVAxisName.Enabled = false;
            }
            else
            {
                LabeledTextBoxHAxisName.Enabled = true;
                LabeledTextBoxVAxisName.Enabled = true;
            }
            // Rebinding the type combo replaces its items with the types of the new kind, so a
            // type chosen for the previous kind is dropped.
            InitializeComboBoxGraphType(selectedInfo.GraphKind);
        }

        /// <summary>
        /// Fills the kind combo with one entry per GraphKind. Type names are empty here because
        /// only KindName is displayed and only GraphKind is used from these entries.
        /// </summary>
        private void InitializeComboBoxGraphKind()
        {
            var list = new List<GraphInfo>()
            {
                new GraphInfo(GraphKind.Area, "面", GraphType.Area, string.Empty),
                new GraphInfo(GraphKind.Bar, "横棒", GraphType.Bar, string.Empty),
                new GraphInfo(GraphKind.Column, "縦棒", GraphType.XlColumn, string.Empty),
                new GraphInfo(GraphKind.Line, "折れ線", GraphType.Line, string.Empty),
                new GraphInfo(GraphKind.Pie, "円", GraphType.Pie, string.Empty),
                new GraphInfo(GraphKind.Doughnut, "ドーナツ", GraphType.Doughnut, string.Empty),
            };
            LabeledComboBoxGraphKind.DataSource = list;
            LabeledComboBoxGraphKind.DisplayMember = "KindName";
            // Find returns null when the stored kind is not in the list, leaving the combo without
            // that selection.
            LabeledComboBoxGraphKind.SelectedItem = list.Find(item => item.GraphKind == m_GraphConditionClient.GraphKind);
            // The loop only finds a match once the type combo holds the selected kind's types,
            // which the kind combo's SelectedIndexChanged handler fills. Each GraphType appears
            // once in m_GraphInfo, so at most one item matches; if none does, the type selection
            // is left as the binding set it.
            if (LabeledComboBoxGraphType.Items != null)
            {
                foreach (GraphInfo info in LabeledComboBoxGraphType.Items)
                {
                    if (info.GraphType == m_GraphConditionClient.GraphType)
                    {
                        LabeledComboBoxGraphType.SelectedItem = info;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the type list for one kind by scanning m_GraphInfo in order. For example,
        /// GraphKind.Pie yields the 6 entries from Pie through ExplodedPie3D.
        /// </summary>
        private void InitializeComboBoxGraphType(GraphKind graphKind)
        {
            var sourceList = new List<GraphInfo>();
            for (int i = 0; i < m_GraphInfo.Length; i++)
            {
                var item = m_GraphInfo[i];
                if (item.GraphKind == graphKind)
                {
                    sourceList.Add(item);
                }
            }
            LabeledComboBoxGraphType.DataSource = sourceList;
            LabeledComboBoxGraphType.DisplayMember = "TypeName";
        }

        private void InitializeComboBoxMoneyKind()
        {
            // When money kinds are not enabled, the combo gets no items, its SelectedItem stays
            // null, and RetrieveGraphCondition then records MoneyType.Undefined.
            LabeledComboBoxMoneyKind.Enabled = m_GraphConditionClient.MoneyKindEnable;
            if (!m_GraphConditionClient.MoneyKindEnable)
            {
                return;
            }
            // The pairs bind to the combo: Key is the displayed label and Value is the MoneyType
            // read back by RetrieveGraphCondition and mapped to a grid column by GetColumnName.
            var keyValue = new KeyValuePair<string, MoneyType>[]
            {
                new KeyValuePair<string,MoneyType>("残高金額", MoneyType.Zan),
                new KeyValuePair<string,MoneyType>("前残", MoneyType.Zenzan),
                new KeyValuePair<string,MoneyType>("借方金額", MoneyType.Dr),
                new KeyValuePair<string,MoneyType>("貸方金額", MoneyType.Cr),
            };

            LabeledComboBoxMoneyKind.DataSource = keyValue;
            LabeledComboBoxMoneyKind.DisplayMember = "Key";
        }

        private void InitializeComboBoxOutputWay()
        {
            // Only OutputWay.Graph makes RetrieveGraphCondition set IsGraphSheet to true; the
            // table-and-graph choice and an empty selection both give false.
            var keyValue = new KeyValuePair<string, OutputWay>[]
            {
                new KeyValuePair<string, OutputWay>("表とグラフを出力する", OutputWay.ListAndGraph),
                new KeyValuePair<string, OutputWay>("グラフのみ出力する", OutputWay.Graph),
            };
            LabeledComboBoxOutputWay.DataSource = keyValue;
            LabeledComboBoxOutputWay.DisplayMember = "Key";
        }

        private void SetGraphCondition()
        {
            // Title, HName and VName of the held condition must be non-null because each is
            // trimmed.
            LabeledTextBoxTitle.Text = m_GraphConditionClient.Title.Trim();
            LabeledTextBoxHAxisName.Text = m_GraphConditionClient.HName.Trim();
            LabeledTextBoxVAxisName.Text = m_GraphConditionClient.VName.Trim();
            UpdateDataGridView(m_GraphConditionClient);
        }

        /// <summary>
        /// Binds the condition's first DataTable to the grid and sets each column's header, width,
        /// number format and alignment by column name. It does nothing for DataMining or when the
        /// condition fails Validate(true), leaving the grid as it was. Tables after the first are
        /// not shown.
        /// </summary>
        private void UpdateDataGridView(GraphCondition condition)
        {
            if (condition.DataKind == DataKind.DataMining)
            {
                return;
            }
            if (!condition.Validate(true))
            {
                return;
            }
            DataGridViewMain.DataSource = condition.DataTables[0];
            DataGridViewMain.ColumnHeadersDefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            // Header visual styles are turned off so the custom header fore and back colours set
            // below take effect.
            DataGridViewMain.EnableHeadersVisualStyles = false;
            DataGridViewMain.ColumnHeadersDefaultCellStyle.ForeColor = DefaultLabelStyle.ReportTitleForeColor;
            DataGridViewMain.ColumnHeadersDefaultCellStyle.BackColor = DefaultLabelStyle.ReportTitleBackColor;
            DataGridViewMain.ColumnHeadersDefaultCellStyle.Padding = new Padding(2);
            // Position of the current grid column, used to read the caption of the same-index
            // column in the bound DataTable.
            int cnt = 0;
            foreach (DataGridViewColumn column in DataGridViewMain.Columns)
            {
                // Disabling sorting keeps grid rows in table order, so row Index matches the order
                // RetrieveGraphCondition sorts selected rows by.
                column.SortMode = DataGridViewColumnSortMode.NotSortable;
                // Every column except Code and Kmk, including hidden ones, is formatted as "n0",
                // for example 1234567.8 shows as 1,234,568.
                if (column.Name != "Code" && column.Name != "Kmk")
                {
                    column.DefaultCellStyle.Format = "n0";
                }
                if (column.Name == "Code")
                {
                    column.Width = DGVColWidth.Code;
                    column.HeaderText = "コード";
                }
                else if (column.Name == "Kmk")
                {
                    column.Width = DGVColWidth.Kmk;
                    // Kinds not listed below leave the Kmk header as the grid's default text.
                    switch (condition.DataKind)
                    {
                        case DataKind.DailyTrialBalance:
                        case DataKind.TotalBalance:
                        case DataKind.TableAccordingToBu:
                        case DataKind.RemCalc:
                        case DataKind.RemList:
                        case DataKind.MonthlyChange:
                        case DataKind.ComparisonFinancialStatements:
                            column.HeaderText = "勘定科目";
                            break;

                        case DataKind.MonthlyChangeBu:
                        case DataKind.ComparisonFinancialStatementsBu:
                            // Department variants get the wider 200 width because
                            // RetrieveGraphCondition later builds a label that includes the
                            // department.
                            column.Width = DGVColWidth.KmkAndBu;
                            column.HeaderText = "勘定科目";
                            break;

                        case DataKind.HojoBalanceTable:
                        case DataKind.HojoBalanceMonthlyChangeList:
                            column.HeaderText = "補助科目";
                            break;
                        case DataKind.BuBalanceTable:
                            column.Width = DGVColWidth.Bu;
                            // For BuBalanceTable the Kmk header uses the condition's horizontal
                            // axis name.
                            column.HeaderText = condition.HName;
                            break;
                    }
                }
                else if (column.Name == "Zan")
                {
                    // Balance, previous-balance, debit and credit columns share one width and are
                    // right-aligned as amounts.
                    column.Width = DGVColWidth.ZanType;
                    column.HeaderText = "残高";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (column.Name == "Cr")
                {
                    column.Width = DGVColWidth.ZanType;
                    column.HeaderText = "貸方金額";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (column.Name == "Dr")
                {
                    column.Width = DGVColWidth.ZanType;
                    column.HeaderText = "借方金額";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (column.Name == "Zenzan")
                {
                    column.Width = DGVColWidth.ZanType;
                    column.HeaderText = "前残";
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                else if (column.Name == "KmkCode" || column.Name == "KmkName" || column.Name == "BuName")
                {
                    // 非表示になる
                    column.Visible = false;
                }
                else
                {
                    // 補助明細一覧の場合、常に列は100幅で出力する
                    switch (condition.DataKind)
                    {
                        case DataKind.HojoBalanceMonthlyChangeList:
                            column.Width = DGVColWidth.Monthly;
                            break;
                        // These kinds take the header from the bound table's column caption at the
                        // same position, since the column name is not what should be shown.
                        case DataKind.TableAccordingToBu:
                            column.Width = DGVColWidth.Bu;
                            column.HeaderText = condition.DataTables[0].Columns[cnt].Caption;
                            break;
                        case DataKind.RemList:
                            column.Width = DGVColWidth.Rem;
                            column.HeaderText = condition.DataTables[0].Columns[cnt].Caption;
                            break;
                        case DataKind.MonthlyChange:
                        case DataKind.MonthlyChangeBu:
                            column.Width = DGVColWidth.Monthly;
                            break;
                        case DataKind.ComparisonFinancialStatements:
                        case DataKind.ComparisonFinancialStatementsBu:
                            column.Width = DGVColWidth.Monthly;
                            break;
                        default:
                            column.Width = DGVColWidth.Default;
                            break;
                    }
                    column.DefaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleRight;
                }
                // Incremented for every column, hidden or not, so it stays aligned with the
                // DataTable's column index.
                cnt++;
            }
        }

        /// <summary>
        /// Builds a new condition from the current controls and the held condition, then attaches
        /// its data. DataMining reuses the held tables. Other kinds get a new table built from the
        /// visible grid columns and the selected rows. Both the kind and type combos are expected
        /// to have a GraphInfo selected.
        /// </summary>
        private GraphCondition RetrieveGraphCondition()
        {
            // Title and axis names are trimmed. MoneyType is Undefined when the money combo has no
            // selection. IsGraphSheet is true only for the graph-only output way.
            var condition = new GraphCondition(m_GraphConditionClient.DataKind)
            {
                OutputDate = m_GraphConditionClient.OutputDate,
                GraphKind = ((GraphInfo)LabeledComboBoxGraphKind.SelectedItem).GraphKind,
                GraphType = ((GraphInfo)LabeledComboBoxGraphType.SelectedItem).GraphType,
                HName = LabeledTextBoxHAxisName.Text.Trim(),
                IsGraphSheet = LabeledComboBoxOutputWay.SelectedItem != null && ((KeyValuePair<string, OutputWay>)LabeledComboBoxOutputWay.SelectedItem).Value == OutputWay.Graph,
                MoneyType = LabeledComboBoxMoneyKind.SelectedItem == null ? MoneyType.Undefined : ((KeyValuePair<string, MoneyType>)LabeledComboBoxMoneyKind.SelectedItem).Value,
                PlotByRows = m_GraphConditionClient.PlotByRows,
                RemAttributeName = m_GraphConditionClient.RemAttributeName,
                SelectedKmk = m_GraphConditionClient.SelectedKmk,
                Title = LabeledTextBoxTitle.Text.Trim(),
                VName = LabeledTextBoxVAxisName.Text.Trim(),
            };

            // データ入力
            if (condition.DataKind == DataKind.DataMining)
            {
                condition.DataTables.Clear();
                // ToArray takes a snapshot of the held list, so the two conditions do not share
                // the list; the DataTable objects themselves are the same.
                condition.DataTables.AddRange(m_GraphConditionClient.DataTables.ToArray());
            }
            else
            {
                // The new table is named after the trimmed title, and its columns follow grid
                // column order.
                var table = new DataTable(condition.Title);
                foreach (DataGridViewColumn column in DataGridViewMain.Columns)
                {
                    // Code and the hidden name columns are not output as their own columns; their
                    // values are folded into the Kmk label instead.
                    if (column.Name == "Code" || column.Name == "KmkCode" || column.Name == "KmkName" || column.Name == "BuName")
                    {
                        // 出力しないのでスキップ
                    }
                    else if (column.Name == "Kmk")
                    {
                        // Kmk becomes a string column holding the composed code-and-name label
                        // built below.
                        table.Columns.Add(column.Name, typeof(string));
                    }
                    else if (condition.DataKind == DataKind.DailyTrialBalance || condition.DataKind == DataKind.RemCalc ||
                        condition.DataKind == DataKind.TotalBalance || condition.DataKind == DataKind.HojoBalanceTable ||
                        condition.DataKind == DataKind.BuBalanceTable)
                    {
                        // 残高一覧、補助集計はコンボボックスで選択されている型のカラムを作る
                        var type = ((KeyValuePair<string, MoneyType>)LabeledComboBoxMoneyKind.SelectedItem).Value;
                        // For example MoneyType.Dr gives "Dr", so only the grid's Dr column is
                        // added and Zan, Zenzan and Cr are skipped.
                        var typeStr = GetColumnName(type);
                        if (column.Name == typeStr)
                        {
                            table.Columns.Add(column.Name, typeof(decimal));
                        }
                    }
                    else if (condition.DataKind == DataKind.TableAccordingToBu || condition.DataKind == DataKind.RemList)
                    {
                        // The caption is carried over from the grid header, which
                        // UpdateDataGridView took from the source table's caption.
                        var col = new DataColumn()
                        {
                            Caption = column.HeaderText,
                            ColumnName = column.Name,
                            DataType = typeof(decimal),
                        };
                        table.Columns.Add(col);
                    }
                    else
                    {
                        // All remaining kinds output every other column as a decimal amount.
                        table.Columns.Add(column.Name, typeof(decimal));
                    }
                }

                var selectedRow = new DataGridViewRow[DataGridViewMain.SelectedRows.Count];
                DataGridViewMain.SelectedRows.CopyTo(selectedRow, 0);
                // SelectedRows is not guaranteed to be in grid order, so rows are sorted by Index.
                // Selecting rows 5 then 2 outputs row 2 first, then row 5.
                Array.Sort(selectedRow, (item1, item2) => item1.Index.CompareTo(item2.Index));
                foreach (var row in selectedRow)
                {
                    DataRow newRow = table.NewRow();
                    table.Rows.Add(newRow);

                    foreach (DataColumn column in table.Columns)
                    {
                        if (column.ColumnName == "Kmk")
                        {
                            // For department variants with a non-empty BuName, the label also
                            // carries the department. KmkCode 111, KmkName Cash, Code 01 and
                            // BuName Sales give "111  Cash(01  Sales)". Here the Code cell holds
                            // the department code.
                            if (condition.DataKind == DataKind.MonthlyChangeBu || condition.DataKind == DataKind.ComparisonFinancialStatementsBu)
                            {
                                if (!string.IsNullOrEmpty(row.Cells["BuName"].Value.ToString()))
                                {
                                    var kmkCode = row.Cells["KmkCode"].Value;
                                    var kmkName = row.Cells["KmkName"].Value;
                                    var buCode = row.Cells["Code"].Value;
                                    var buName = row.Cells["BuName"].Value;
                                    newRow[column] = string.Format("{0}  {1}({2}  {3})", kmkCode, kmkName, buCode, buName).Trim();
                                    continue;
                                }
                            }
                            var code = row.Cells["Code"].Value;
                            var name = row.Cells["Kmk"].Value;
                            // Otherwise the label is "Code  Kmk" trimmed, so an empty code with
                            // name Cash gives "Cash".
                            newRow[column] = string.Format("{0}  {1}", code, name).Trim();
                        }
                        else
                        {
                            // Amount columns copy the cell value from the grid column of the same
                            // name.
                            newRow[column] = row.Cells[column.ColumnName].Value;
                        }
                    }
                }
                // The built table replaces whatever tables the new condition started with.
                condition.DataTables.Clear();
                condition.DataTables.Add(table);
            }

            return condition;
        }

        /// <summary>
        /// Maps a money type to the grid column that holds it. Any other value, such as Undefined,
        /// returns an empty string, which matches no column, so no amount column is added.
        /// </summary>
        private string GetColumnName(MoneyType moneyType)
        {
            switch (moneyType)
            {
                case MoneyType.Zan:
                    return "Zan";
                case MoneyType.Zenzan:
                    return "Zenzan";
                case MoneyType.Dr:
                    return "Dr";
                case MoneyType.Cr:
                    return "Cr";
            }
            return string.Empty;
        }

        /// <summary>
        /// Builds a condition from the current inputs and sends it to OutputExcelGraph.
        /// ValidateInputData is not run first, only Validate(true), which throws
        /// TormetoArgumentException on failure.
        /// </summary>
        private void OutputExcelGraph()
        {
            var condition = RetrieveGraphCondition();
            if (!condition.Validate(true))
            {
                throw new TormetoArgumentException();
            }
            var client = new OutputExcelGraph(condition);
            client.OutputGraph();
        }

        #region Windows フォーム デザイナで生成されたコード 

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases designer-created components only on explicit disposal, then lets the base
            // form dispose the rest.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region フィールド
        private System.ComponentModel.IContainer components = null;
        private TormetoLabeledComboBox LabeledComboBoxGraphKind;
        private TormetoLabeledComboBox LabeledComboBoxGraphType;
        private TormetoLabeledComboBox LabeledComboBoxMoneyKind;
        private TormetoLabeledTextBox LabeledTextBoxTitle;
        private TormetoLabeledTextBox LabeledTextBoxHAxisName;
        private TormetoLabeledTextBox LabeledTextBoxVAxisName;
        private TormetoLabel LabelData;
        private DataGridView DataGridViewMain;
        private TormetoLabeledComboBox LabeledComboBoxOutputWay;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoPanel tormetoPanel1;
        #endregion

		/// <summary>
		/// Designer layout. The flow panel order (kind, type, output way, title, horizontal and
		/// vertical axis names, money kind) sets the visual order. LabelData's top margin of 18 is
		/// what UpdateControlsLayout subtracts. The grid is read-only with full-row selection so
		/// SelectedRows gives whole rows. The kind combo's SelectedIndexChanged is wired here,
		/// before the constructor fills it.
		/// </summary>
		void InitializeComponent()
		{
            this.LabeledComboBoxGraphKind = new TormetoLabeledComboBox();
            this.LabeledComboBoxGraphType = new TormetoLabeledComboBox();
            this.LabeledComboBoxMoneyKind = new TormetoLabeledComboBox();
            this.LabeledTextBoxTitle = new TormetoLabeledTextBox();
            this.LabeledTextBoxHAxisName = new TormetoLabeledTextBox();
            this.LabeledTextBoxVAxisName = new TormetoLabeledTextBox();
            this.LabelData = new TormetoLabel();
            this.DataGridViewMain = new DataGridView();
            this.LabeledComboBoxOutputWay = new TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel1 = new TormetoFlowLayoutPanel();
            this.tormetoPanel1 = new TormetoPanel();
            ((ISupportInitialize)(this.DataGridViewMain)).BeginInit();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(470, 382);
            this.ButtonOK.TabIndex = 9;
            this.ButtonOK.Text = "実行(F5)";
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(548, 382);
            this.ButtonCancel.TabIndex = 10;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new Point(548, 382);
            // 
            // LabeledComboBoxGraphKind
            // 
            this.LabeledComboBoxGraphKind.AutoTextSize = false;
            this.LabeledComboBoxGraphKind.ClientProcess = null;
            this.LabeledComboBoxGraphKind.DropDownWidth = 264;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledComboBoxGraphKind, true);
            this.LabeledComboBoxGraphKind.ImeMode = ImeMode.Disable;
            this.LabeledComboBoxGraphKind.LabelText = "種類(&K)";
            this.LabeledComboBoxGraphKind.Location = new Point(3, 3);
            this.LabeledComboBoxGraphKind.Margin = new Padding(3, 3, 3, 0);
            this.LabeledComboBoxGraphKind.MaxTextLength = 44;
            this.LabeledComboBoxGraphKind.Name = "LabeledComboBoxGraphKind";
            this.LabeledComboBoxGraphKind.SelectedIndex = -1;
            this.LabeledComboBoxGraphKind.SelectedItem = null;
            this.LabeledComboBoxGraphKind.SelectedText = "";
            this.LabeledComboBoxGraphKind.SelectedValue = null;
            this.LabeledComboBoxGraphKind.Size = new Size(440, 20);
            this.LabeledComboBoxGraphKind.TabIndex = 0;
            this.LabeledComboBoxGraphKind.SelectedIndexChanged += new EventHandler(this.ComboBoxGraphKind_SelectedIndexChanged);
            // 
            // LabeledComboBoxGraphType
            // 
            this.LabeledComboBoxGraphType.AutoTextSize = false;
            this.LabeledComboBoxGraphType.ClientProcess = null;
            this.LabeledComboBoxGraphType.DropDownWidth = 264;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledComboBoxGraphType, true);
            this.LabeledComboBoxGraphType.ImeMode = ImeMode.Disable;
            this.LabeledComboBoxGraphType.LabelText = "形式(&P)";
            this.LabeledComboBoxGraphType.Location = new Point(3, 22);
            this.LabeledComboBoxGraphType.Margin = new Padding(3, 0, 3, 0);
            this.LabeledComboBoxGraphType.MaxTextLength = 44;
            this.LabeledComboBoxGraphType.Name = "LabeledComboBoxGraphType";
            this.LabeledComboBoxGraphType.SelectedIndex = -1;
            this.LabeledComboBoxGraphType.SelectedItem = null;
            this.LabeledComboBoxGraphType.SelectedText = "";
            this.LabeledComboBoxGraphType.SelectedValue = null;
            this.LabeledComboBoxGraphType.Size = new Size(440, 20);
            this.LabeledComboBoxGraphType.TabIndex = 1;
            // 
            // LabeledComboBoxMoneyKind
            // 
            this.LabeledComboBoxMoneyKind.AutoTextSize = false;
            this.LabeledComboBoxMoneyKind.ClientProcess = null;
            this.LabeledComboBoxMoneyKind.DropDownWidth = 264;
            this.LabeledComboBoxMoneyKind.ImeMode = ImeMode.Disable;
            this.LabeledComboBoxMoneyKind.LabelText = "金額種類(&M)";
            this.LabeledComboBoxMoneyKind.Location = new Point(3, 117);
            this.LabeledComboBoxMoneyKind.Margin = new Padding(3, 0, 3, 0);
            this.LabeledComboBoxMoneyKind.MaxTextLength = 44;
            this.LabeledComboBoxMoneyKind.Name = "LabeledComboBoxMoneyKind";
            this.LabeledComboBoxMoneyKind.SelectedIndex = -1;
            this.LabeledComboBoxMoneyKind.SelectedItem = null;
            this.LabeledComboBoxMoneyKind.SelectedText = "";
            this.LabeledComboBoxMoneyKind.SelectedValue = null;
            this.LabeledComboBoxMoneyKind.Size = new Size(440, 20);
            this.LabeledComboBoxMoneyKind.TabIndex = 6;
            // 
            // LabeledTextBoxTitle
            // 
            this.LabeledTextBoxTitle.AutoTextSize = false;
            this.LabeledTextBoxTitle.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledTextBoxTitle, true);
            this.LabeledTextBoxTitle.ImeMode = ImeMode.Hiragana;
            this.LabeledTextBoxTitle.LabelText = "タイトル(&T)";
            this.LabeledTextBoxTitle.LimitLength = 40;
            this.LabeledTextBoxTitle.Location = new Point(3, 60);
            this.LabeledTextBoxTitle.Margin = new Padding(3, 0, 3, 0);
            this.LabeledTextBoxTitle.MaxLength = 40;
            this.LabeledTextBoxTitle.MaxTextLength = 40;
            this.LabeledTextBoxTitle.Name = "LabeledTextBoxTitle";
            this.LabeledTextBoxTitle.Size = new Size(440, 20);
            this.LabeledTextBoxTitle.TabIndex = 3;
            // 
            // LabeledTextBoxHAxisName
            // 
            this.LabeledTextBoxHAxisName.AutoTextSize = false;
            this.LabeledTextBoxHAxisName.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledTextBoxHAxisName, true);
            this.LabeledTextBoxHAxisName.ImeMode = ImeMode.Hiragana;
            this.LabeledTextBoxHAxisName.LabelText = "横軸名称(&H)";
            this.LabeledTextBoxHAxisName.LimitLength = 30;
            this.LabeledTextBoxHAxisName.Location = new Point(3, 79);
            this.LabeledTextBoxHAxisName.Margin = new Padding(3, 0, 3, 0);
            this.LabeledTextBoxHAxisName.MaxLength = 30;
            this.LabeledTextBoxHAxisName.MaxTextLength = 30;
            this.LabeledTextBoxHAxisName.Name = "LabeledTextBoxHAxisName";
            this.LabeledTextBoxHAxisName.Size = new Size(440, 20);
            this.LabeledTextBoxHAxisName.TabIndex = 4;
            // 
            // LabeledTextBoxVAxisName
            // 
            this.LabeledTextBoxVAxisName.AutoTextSize = false;
            this.LabeledTextBoxVAxisName.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledTextBoxVAxisName, true);
            this.LabeledTextBoxVAxisName.ImeMode = ImeMode.Hiragana;
            this.LabeledTextBoxVAxisName.LabelText = "縦軸名称(&V)";
            this.LabeledTextBoxVAxisName.LimitLength = 30;
            this.LabeledTextBoxVAxisName.Location = new Point(3, 98);
            this.LabeledTextBoxVAxisName.Margin = new Padding(3, 0, 3, 0);
            this.LabeledTextBoxVAxisName.MaxLength = 30;
            this.LabeledTextBoxVAxisName.MaxTextLength = 30;
            this.LabeledTextBoxVAxisName.Name = "LabeledTextBoxVAxisName";
            this.LabeledTextBoxVAxisName.Size = new Size(440, 20);
            this.LabeledTextBoxVAxisName.TabIndex = 5;
            // 
            // LabelData
            // 
            this.LabelData.Location = new Point(12, 164);
            this.LabelData.Margin = new Padding(3, 18, 3, 1);
            this.LabelData.Name = "LabelData";
            this.LabelData.Size = new Size(120, 20);
            this.LabelData.TabIndex = 7;
            this.LabelData.Text = "対象データ(&D):";
            // 
            // DataGridViewMain
            // 
            this.DataGridViewMain.AllowUserToAddRows = false;
            this.DataGridViewMain.AllowUserToDeleteRows = false;
            this.DataGridViewMain.AllowUserToResizeRows = false;
            this.DataGridViewMain.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom)
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            this.DataGridViewMain.BackgroundColor = SystemColors.Window;
            this.DataGridViewMain.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.DataGridViewMain.ImeMode = ImeMode.Disable;
            this.DataGridViewMain.Location = new Point(15, 185);
            this.DataGridViewMain.Margin = new Padding(3, 0, 3, 3);
            this.DataGridViewMain.Name = "DataGridViewMain";
            this.DataGridViewMain.ReadOnly = true;
            this.DataGridViewMain.RowHeadersVisible = false;
            this.DataGridViewMain.RowHeadersWidth = 4;
            this.DataGridViewMain.RowTemplate.Height = 21;
            this.DataGridViewMain.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.DataGridViewMain.Size = new Size(602, 182);
            this.DataGridViewMain.StandardTab = true;
            this.DataGridViewMain.TabIndex = 8;
            // 
            // LabeledComboBoxOutputWay
            // 
            this.LabeledComboBoxOutputWay.AutoTextSize = false;
            this.LabeledComboBoxOutputWay.ClientProcess = null;
            this.LabeledComboBoxOutputWay.DropDownWidth = 264;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.LabeledComboBoxOutputWay, true);
            this.LabeledComboBoxOutputWay.ImeMode = ImeMode.Disable;
            this.LabeledComboBoxOutputWay.LabelText = "出力方法(&G)";
            this.LabeledComboBoxOutputWay.Location = new Point(3, 41);
            this.LabeledComboBoxOutputWay.Margin = new Padding(3, 0, 3, 0);
            this.LabeledComboBoxOutputWay.MaxTextLength = 44;
            this.LabeledComboBoxOutputWay.Name = "LabeledComboBoxOutputWay";
            this.LabeledComboBoxOutputWay.SelectedIndex = -1;
            this.LabeledComboBoxOutputWay.SelectedItem = null;
            this.LabeledComboBoxOutputWay.SelectedText = "";
            this.LabeledComboBoxOutputWay.SelectedValue = null;
            this.LabeledComboBoxOutputWay.Size = new Size(440, 20);
            this.LabeledComboBoxOutputWay.TabIndex = 2;
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxGraphKind);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxGraphType);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxOutputWay);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledTextBoxTitle);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledTextBoxHAxisName);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledTextBoxVAxisName);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxMoneyKind);
            this.tormetoFlowLayoutPanel1.Location = new Point(12, 12);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new Size(446, 137);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.tormetoPanel1.Controls.Add(this.LabelData);
            this.tormetoPanel1.Controls.Add(this.DataGridViewMain);
            this.tormetoPanel1.Dock = DockStyle.Fill;
            this.tormetoPanel1.Location = new Point(0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Size = new Size(632, 416);
            this.tormetoPanel1.TabIndex = 0;
            // 
            // GraphInfoSettingDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(632, 416);
            this.Controls.Add(this.tormetoPanel1);
            this.FormBorderStyle = FormBorderStyle.Sizable;
            this.HelpVisible = false;
            this.MinimumSize = new Size(480, 453);
            this.Name = "GraphInfoSettingDialog";
            this.OkText = "実行";
            this.SizeGripStyle = SizeGripStyle.Show;
            this.StatusBarVisible = false;
            this.Text = "グラフ情報の設定";
            this.Controls.SetChildIndex(this.tormetoPanel1, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            ((ISupportInitialize)(this.DataGridViewMain)).EndInit();
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
		}
		#endregion

    }
}
