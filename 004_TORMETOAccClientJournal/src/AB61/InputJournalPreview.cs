/*
 * A user control that shows a read-only preview of the journal lines built from a received
 * journal, laid out in a TormetoTable that pulls each cell's value on demand. Initialize stores
 * the relational master and builds five columns from its company: debit amount, debit items,
 * summary, credit items and credit amount. The shape of those columns depends on the company's
 * department management mode. SetTargetValues expands the journal into rows, using a master
 * container from that same master, and records the trading date. It then sets the table's row
 * count, and the table asks for every visible cell through MainTable_DemandCellData, which
 * resolves IDs to codes and names through m_RelationalMaster. Initialize must therefore run before
 * SetTargetValues. The PreEnter and Leave handlers keep a cached status message and re-raise this
 * control's PreEnter so that listeners can read it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.BusinessEntity.Journal.ReceivedJournal;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.BaseFramework;
using TORMETO.Controls;

namespace TORMETO.Acc.Client.Journal.AB61
{
    /// <summary>入金伝票プレビュービュー</summary>
    public partial class InputJournalPreview : UserControlBase, IReceivedJournalControl, ISetTargetValue<BEReceivedJournal>, ISupportStatusMessage
    {
        /// <summary>
        /// 列幅
        /// </summary>
        private static class ColumnWidth
        {
            /// <summary>金額</summary>
            public const float Money = 19f;
            /// <summary>摘要</summary>
            public const float Summary = 15f;

            /// <summary>項目</summary>
            public static float Items(float codeWidth, float nameWidth)
            {
                // An item column is as wide as its code cell plus its text area; for example a
                // code width of 8 plus a text width of 33 gives 41 characters.
                return codeWidth + nameWidth;
            }
        }

        /// <summary>
        /// 列見出し
        /// </summary>
        private static class ColumnCaption
        {
            /// <summary>借方金額</summary>
            public const string DrMoney = "借方金額";
            /// <summary>貸方金額</summary>
            public const string CrMoney = "貸方金額";
            /// <summary>摘要</summary>
            public const string Summary = "摘　　　　　要";

            /// <summary>借方項目</summary>
            public static string DrItems(BEComp comp)
            {
                // Only NotManage gets the plain account/tax caption; every other mode takes the
                // shared header text that also mentions departments.
                if (comp.BuManageMode == BuManageMode.NotManage)
                    return "借方科目／税区分";
                else
                    return AccCommonTableDefine.HeaderString.DrKmkAndTaxAndBuText;
            }

            /// <summary>貸方項目</summary>
            public static string CrItems(BEComp comp)
            {
                if (comp.BuManageMode == BuManageMode.NotManage)
                    return "貸方科目／税区分";
                else
                    return AccCommonTableDefine.HeaderString.CrKmkAndTaxAndBuText;
            }
        }

        /// <summary>
        /// セル幅
        /// </summary>
        private static class CellWidth
        {
            /// <summary>マージン</summary>
            private const float Margin = 2f;

            #region 幅の固定設定

            /// <summary>金額</summary>
            public const float Money = 17f;

            /// <summary>課税区分</summary>
            public const float TaxType = 2f;

            /// <summary>税区分名称</summary>
            public const float TaxName = 15f;

            /// <summary>摘要</summary>
            public const float Summary = 15f;

            /// <summary>摘要テキスト(空白)</summary>
            public const float SummaryBlank = 4f;

            /// <summary>摘要テキスト</summary>
            public const float Number1 = 8f;

            /// <summary>摘要テキスト</summary>
            public const float Number2 = 3f;

            #endregion

            #region 動的に幅変更するセル

            /// <summary>
            /// コード
            /// </summary>
            public static float Code(BEComp comp)
            {
                // Takes the longest configured code length and adds the 2-character margin; the
                // department code length counts only when departments are managed. Example:
                // account 5, sub 4, cyu 6, sho 3 and department 7 give 7 + 2 = 9 when managed and
                // 6 + 2 = 8 under NotManage.
                return new[]
                    {
                        comp.KmkCodeLength,
                        comp.HojoCodeLength,
                        comp.CyuCodeLength,
                        comp.ShoCodeLength,
                        comp.BuManageMode ==  BuManageMode.NotManage ? 0 : comp.BuCodeLength
                    }.Max() + Margin;
            }

            /// <summary>
            /// 科目名称
            /// </summary>
            public static float KmkName
            {
                get
                {
                    const int HalfCount = 14;
                    const int FullCount = 14;

                    // Both counts are 14, so the account-name width is always 14 + 2 = 16.
                    return Math.Max(HalfCount, FullCount) + Margin;
                }
            }

            /// <summary>
            /// テキスト
            /// </summary>
            public static float Text(BEComp comp)
            {
                // Under NotManage this is max(0, 15 + 16) + 2 = 33. When departments are managed
                // it is max(40, 31) + 2 = 42, so the 40-character department name sets the width.
                // This goes through IsManageBu, so a mode value outside the three known ones
                // throws here, while Code and the captions treat any such value as managed.
                const int BuHalfCount = 40;
                // 科目名称の幅は半角の方に合わせる
                return Math.Max(IsManageBu(comp) ? BuHalfCount : 0, CellWidth.TaxName + CellWidth.KmkName) + Margin;
            }

            /// <summary>
            /// 部門か
            /// </summary>
            /// <param name="comp"></param>
            /// <returns></returns>
            private static bool IsManageBu(BEComp comp)
            {
                // Maps the company mode to a yes/no; AllKmk and PLKmk both count as managed, and
                // any other enum value raises an invalid-enum exception.
                switch (comp.BuManageMode)
                {
                    case BuManageMode.NotManage:
                        return false;
                    case BuManageMode.AllKmk:
                    case BuManageMode.PLKmk:
                        return true;
                    default:
                        throw AccExceptionFactory.CreateInvalidEnumException(nameof(BuManageMode));
                }
            }
            #endregion
        }

        /// <summary>
        /// セル高
        /// </summary>
        private static class CellHeight
        {
            /// <summary>1行</summary>
            public const float OneRow = 1f;
            /// <summary>2行</summary>
            public const float TwoRows = 2f;
            /// <summary>3行</summary>
            public const float ThreeRows = 3f;
            /// <summary>4行</summary>
            public const float FourRows = 4f;
        }

        /// <summary>
        /// セル名
        /// </summary>
        private static class CellName
        {
            /// <summary>借方金額</summary>
            public const string DrMoney = "DrMoney";
            /// <summary>借方課税区分</summary>
            public const string DrTaxType = "DrTaxType";
            /// <summary>借方税金額</summary>
            public const string DrTaxMoney = "DrTaxMoney";
            /// <summary>借方科目コード</summary>
            public const string DrKmkCode = "DrKmkCode";
            /// <summary>借方科目名称</summary>
            public const string DrKmkName = "DrKmkName";
            /// <summary>借方税区分名称</summary>
            public const string DrTaxName = "DrTaxName";
            /// <summary>借方補助コード</summary>
            public const string DrHojoCode = "DrHojoCode";
            /// <summary>借方補助名称</summary>
            public const string DrHojoName = "DrHojoName";
            /// <summary>借方相手コード</summary>
            public const string DrShoCode = "DrShoCode";
            /// <summary>借方相手名称</summary>
            public const string DrShoName = "DrShoName";
            /// <summary>借方部門コード</summary>
            public const string DrBuCode = "DrBuCode";
            /// <summary>借方部門名称</summary>
            public const string DrBuName = "DrBuName";

            /// <summary>貸方金額</summary>
            public const string CrMoney = "CrMoney";
            /// <summary>貸方課税区分</summary>
            public const string CrTaxType = "CrTaxType";
            /// <summary>貸方税金額</summary>
            public const string CrTaxMoney = "CrTaxMoney";
            /// <summary>貸方科目コード</summary>
            public const string CrKmkCode = "CrKmkCode";
            /// <summary>貸方科目名称</summary>
            public const string CrKmkName = "CrKmkName";
            /// <summary>貸方税区分名称</summary>
            public const string CrTaxName = "CrTaxName";
            /// <summary>貸方補助コード</summary>
            public const string CrHojoCode = "CrHojoCode";
            /// <summary>貸方補助名称</summary>
            public const string CrHojoName = "CrHojoName";
            /// <summary>貸方相手コード</summary>
            public const string CrShoCode = "CrShoCode";
            /// <summary>貸方相手名称</summary>
            public const string CrShoName = "CrShoName";
            /// <summary>貸方部門コード</summary>
            public const string CrBuCode = "CrBuCode";
            /// <summary>貸方部門名称</summary>
            public const string CrBuName = "CrBuName";

            /// <summary>摘要</summary>
            public const string Summary = "Summary";
            /// <summary>摘要テキスト(空欄)</summary>
            public const string SummaryBlank = "SummaryBlank";
            /// <summary>摘要テキスト(数字1)</summary>
            public const string Number1 = "Number1";
            /// <summary>摘要テキスト(数字2)</summary>
            public const string Number2 = "Number2";
        }

        /// <summary>
        /// 列名
        /// </summary>
        private static class ColumnName
        {
            /// <summary>借方金額</summary>
            public const string DrMoney = "DrMoney";
            /// <summary>借方科目・税区分・部門</summary>
            public const string DrItems = "DrItems";

            /// <summary>摘要</summary>
            public const string Summary = "Summary";

            /// <summary>貸方科目・税区分・部門</summary>
            public const string CrItems = "CrItems";
            /// <summary>貸方金額</summary>
            public const string CrMoney = "CrMoney";
        }

        /// <summary>標準書式リレーショナルマスタ</summary>
        private IRelationalMaster m_RelationalMaster;

        /// <summary>取引日</summary>
        private IntDate m_TradingDate;

        /// <summary>対象</summary>
        private List<BEInputSlipData> m_Targets;

        /// <summary>初期化</summary>
        public InputJournalPreview()
        {
            // The designer code creates MainTable here, so the handlers below can only be attached
            // after this call.
            InitializeComponent();

            // Lets the control capture the table's status message when it is entered and clear it
            // when it is left; see MainTable_PreEnter and MainTable_Leave.
            this.MainTable.PreEnter += new EventHandler(this.MainTable_PreEnter);
            this.MainTable.Leave += new EventHandler(this.MainTable_Leave);
        }

        #region ViewLogic共通メソッド
        /// <summary>初期化処理</summary>
        /// <param name="clientInfo">アプリケーション情報</param>
        /// <param name="relationalMaster">標準書式リレーショナルマスタ</param>
        /// <param name="sourceDetailType">インポート情報</param>
        public void Initialize(IClientProcess clientInfo, IRelationalMaster relationalMaster, SourceDetailType sourceDetailType)
        {
            // A null master is rejected before anything is stored, so a failed call leaves the
            // control unchanged.
            if (relationalMaster == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(relationalMaster));
            }

            // Stored before the view is built because every later lookup, SetTargetValues and
            // GetRowCell read this field.
            m_RelationalMaster = relationalMaster;
            // The column layout is fixed from this company's settings; later master refreshes do
            // not rebuild it.
            InitializeView(relationalMaster.Comp);
        }

        /// <summary>インポート情報切替</summary>
        /// <param name="sourceDetailType">インポート情報</param>
        public void ChangeSourceDetailType(SourceDetailType sourceDetailType)
        {
        }

        /// <summary>リレーショナルマスタ</summary>
        /// <param name="relationalMaster">標準書式リレーショナルマスタ</param>
        public void RefreshRelationalMaster(IRelationalMaster relationalMaster)
        {
            // Same null rule as Initialize.
            if (relationalMaster == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(relationalMaster));
            }

            // Only the lookup source changes; column widths and the row count stay as they were.
            m_RelationalMaster = relationalMaster;
            // Makes the table request every cell again, so codes and names re-resolve against the
            // new master.
            MainTable.RefreshCellValues();
        }

        /// <summary>値設定</summary>
        /// <param name="target">値</param>
        public void SetTargetValues(BEReceivedJournal target)
        {
            // Rejecting null here keeps the previous rows displayed when the call fails.
            if (target == null)
            {
                throw AccExceptionFactory.CreateArgumentNullException(nameof(target));
            }

            // The journal is expanded into input-slip rows and materialised into a list, so
            // DemandCellData can index rows directly and GetRowCell can pass the whole list on.
            m_Targets = target.CreateJournal(m_RelationalMaster.CreateMasterContainer()).ToList();
            // Kept for GetRowCell, which builds a slip header dated with it.
            m_TradingDate = target.TradingDate;

            // The row count is set before the refresh so that the table requests exactly one data
            // row per slip row; an empty journal gives zero rows.
            this.MainTable.DataRowCount = m_Targets.Count;
            this.MainTable.RefreshCellValues();
        }

        #endregion

        #region テーブルのセルや列の作成
        /// <summary>ビュー初期化</summary>
        /// <param name="comp">会社</param>
        private void InitializeView(BEComp comp)
        {
            // Clearing both header and body collections first means rebuilding the view never
            // duplicates columns.
            MainTable.HeadColumns.Clear();
            MainTable.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            MainTable.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TitleRowBackColor2;

            MainTable.BodyColumns.Clear();
            // These body defaults must be set before the columns are created, because
            // CreateTaxMoneyCell and CreateTaxTypeCell copy their background colours from them.
            MainTable.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            MainTable.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            MainTable.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            MainTable.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            // Each data row is 4 lines tall when departments are managed, the fourth line holding
            // the department, and 3 lines otherwise. This matches the rows the item and summary
            // columns fill.
            MainTable.BodyTextHeight = comp.BuManageMode != BuManageMode.NotManage ? 4f : 3f;

            // The list order is the left-to-right order on screen.
            var columns = new List<TableColumn>
            {
                CreateDrMoneyColumn(),
                CreateDrItemColumn(comp),
                CreateSummaryColumn(comp),
                CreateCrItemColumn(comp),
                CreateCrMoneyColumn()
            };
            // Header and body parts are added in the same order, so the header at each position
            // sits over its own body column.
            columns.ForEach(column =>
            {
                MainTable.HeadColumns.Add(column.Header);
                MainTable.BodyColumns.Add(column.Body);
            });
            // The table is rebuilt from the new columns and then sized to fit them; its
            // SizeChanged handler then resizes this control.
            MainTable.UpdateTable();
            MainTable.AdjustSize(true, true);
        }

        /// <summary>借方金額列作成</summary>
        private TableColumn CreateDrMoneyColumn()
        {
            // Header and body share the column name and the 19-character width.
            TormetoColumn header = new TormetoColumn(ColumnName.DrMoney, ColumnWidth.Money);
            // 見出しセル
            header.Cells.Add(CreateCaptionCell(ColumnCaption.DrMoney));

            TormetoColumn rows = new TormetoColumn(ColumnName.DrMoney, ColumnWidth.Money);
            // 行セル
            rows.Cells.Add(CreateMoneyCell(CellName.DrMoney, 0, 0, 0));
            rows.Cells.Add(CreateTaxTypeCell(CellName.DrTaxType, 0, 1, CellWidth.TaxType));
            rows.Cells.Add(CreateTaxMoneyCell(CellName.DrTaxMoney, CellWidth.TaxType, 1, CellWidth.Money));

            return new TableColumn(header, rows);
        }

        /// <summary>借方項目列作成</summary>
        /// <param name="comp"></param>
        private TableColumn CreateDrItemColumn(BEComp comp)
        {
            // Code and text widths both come from company settings, so the debit and credit item
            // columns always have the same width.
            float widthCode = CellWidth.Code(comp);
            float widthText = CellWidth.Text(comp);
            float columnWidth = ColumnWidth.Items(widthCode, widthText);

            TormetoColumn header = new TormetoColumn(ColumnName.DrItems, columnWidth);
            // 見出しセル
            header.Cells.Add(CreateCaptionCell(ColumnCaption.DrItems(comp)));

            TormetoColumn rows = new TormetoColumn(ColumnName.DrItems, columnWidth);
            // 行セル
            rows.Cells.Add(CreateCodeCell(CellName.DrKmkCode, 0, 0, widthCode));
            rows.Cells.Add(CreateNameCell(CellName.DrKmkName, widthCode, 0, CellWidth.KmkName));
            rows.Cells.Add(CreateTaxNameCell(CellName.DrTaxName, widthCode + CellWidth.KmkName, 0, widthText - CellWidth.KmkName));

            // The sub and partner lines (1 and 2) each use one code cell plus a name cell spanning
            // the whole text area.
            rows.Cells.Add(CreateCodeCell(CellName.DrHojoCode, 0, 1, widthCode));
            rows.Cells.Add(CreateNameCell(CellName.DrHojoName, widthCode, 1, widthText));

            rows.Cells.Add(CreateCodeCell(CellName.DrShoCode, 0, 2, widthCode));
            rows.Cells.Add(CreateNameCell(CellName.DrShoName, widthCode, 2, widthText));

            // The fourth line exists only when departments are managed, matching BodyTextHeight 4;
            // otherwise the row stops at three lines.
            if (comp.BuManageMode != BuManageMode.NotManage)
            {
                rows.Cells.Add(CreateCodeCell(CellName.DrBuCode, 0, 3, widthCode));
                rows.Cells.Add(CreateNameCell(CellName.DrBuName, widthCode, 3, widthText));
            }

            return new TableColumn(header, rows);
        }

        /// <summary>摘要列作成</summary>
        /// <param name="comp"></param>
        private TableColumn CreateSummaryColumn(BEComp comp)
        {
            // Both header and body of the summary column are resizable, unlike the other four
            // columns.
            TormetoColumn header = new TormetoColumn(ColumnName.Summary, ColumnWidth.Summary) { CanResize = true };
            // 見出しセル
            header.Cells.Add(CreateCaptionCell(ColumnCaption.Summary, true));

            // 摘要に配置する高さ
            float height = comp.BuManageMode != BuManageMode.NotManage ? CellHeight.ThreeRows : CellHeight.TwoRows;

            TormetoColumn rows = new TormetoColumn(ColumnName.Summary, ColumnWidth.Summary) { CanResize = true };
            // 行セル
            rows.Cells.Add(CreateSummaryCell(CellName.Summary, 0, 0, height));
            // The last line sits at y = height and holds a 4-character blank, Number1 at x 4 width
            // 8 and Number2 at x 12 width 3. Only Number2 is resizable, so it absorbs any widening
            // of the column.
            rows.Cells.Add(CreateNumberCell(CellName.SummaryBlank, 0, height, CellWidth.SummaryBlank));
            rows.Cells.Add(CreateNumberCell(CellName.Number1, CellWidth.SummaryBlank, height, CellWidth.Number1));
            rows.Cells.Add(CreateNumberCell(CellName.Number2, CellWidth.SummaryBlank + CellWidth.Number1, height, CellWidth.Number2, true));

            return new TableColumn(header, rows);
        }

        /// <summary>貸方項目列作成</summary>
        /// <param name="comp"></param>
        private TableColumn CreateCrItemColumn(BEComp comp)
        {
            // Mirrors the debit item column cell for cell, using the credit names.
            float widthText = CellWidth.Text(comp);
            float widthCode = CellWidth.Code(comp);
            float columnWidth = ColumnWidth.Items(widthCode, widthText);

            TormetoColumn header = new TormetoColumn(ColumnName.CrItems, columnWidth);
            // 見出しセル
            header.Cells.Add(CreateCaptionCell(ColumnCaption.CrItems(comp)));

            TormetoColumn rows = new TormetoColumn(ColumnName.CrItems, columnWidth);
            // 行セル
            rows.Cells.Add(CreateCodeCell(CellName.CrKmkCode, 0, 0, widthCode));
            rows.Cells.Add(CreateNameCell(CellName.CrKmkName, widthCode, 0, CellWidth.KmkName));
            rows.Cells.Add(CreateTaxNameCell(CellName.CrTaxName, widthCode + CellWidth.KmkName, 0, widthText - CellWidth.KmkName));

            rows.Cells.Add(CreateCodeCell(CellName.CrHojoCode, 0, 1, widthCode));
            rows.Cells.Add(CreateNameCell(CellName.CrHojoName, widthCode, 1, widthText));

            rows.Cells.Add(CreateCodeCell(CellName.CrShoCode, 0, 2, widthCode));
            rows.Cells.Add(CreateNameCell(CellName.CrShoName, widthCode, 2, widthText));

            if (comp.BuManageMode != BuManageMode.NotManage)
            {
                rows.Cells.Add(CreateCodeCell(CellName.CrBuCode, 0, 3, widthCode));
                rows.Cells.Add(CreateNameCell(CellName.CrBuName, widthCode, 3, widthText));
            }

            return new TableColumn(header, rows);
        }

        /// <summary>貸方金額列作成</summary>
        private TableColumn CreateCrMoneyColumn()
        {
            // Mirrors the debit amount column.
            TormetoColumn header = new TormetoColumn(ColumnName.CrMoney, ColumnWidth.Money);
            // 見出しセル
            header.Cells.Add(CreateCaptionCell(ColumnCaption.CrMoney));

            TormetoColumn rows = new TormetoColumn(ColumnName.CrMoney, ColumnWidth.Money);
            // 行セル
            rows.Cells.Add(CreateMoneyCell(CellName.CrMoney, 0, 0, 0));
            rows.Cells.Add(CreateTaxTypeCell(CellName.CrTaxType, 0, 1, CellWidth.TaxType));
            // The literal 2 equals CellWidth.TaxType, putting the tax amount right after the
            // 2-character mark, as in the debit column.
            rows.Cells.Add(CreateTaxMoneyCell(CellName.CrTaxMoney, 2, 1, CellWidth.Money));

            return new TableColumn(header, rows);
        }

        /// <summary>見出しセル作成</summary>
        /// <param name="caption">見出し文字列</param>
        /// <param name="canResize">列変更可能か</param>
        private TormetoCell CreateCaptionCell(string caption, bool canResize = false)
        {
            // Captions are static centred text; only the summary caption passes canResize true.
            return new TormetoCell(caption, CellType.StaticText)
            {
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Center
                },
                CanResize = canResize
            };
        }

        /// <summary>金額セル作成</summary>
        /// <param name="name">名称</param>
        /// <param name="x">開始位置(単位：文字)</param>
        /// <param name="y">開始位置(単位：行)</param>
        /// <param name="width">セルの幅(単位：文字)</param>
        /// <returns></returns>
        private TormetoCell CreateMoneyCell(string name, float x, float y, float width)
        {
            // A right-aligned numeric cell with comma grouping, limited to 11 digits, or 10 digits
            // when a minus sign is present. LockText is set to a fixed grouped mask.
            return new TormetoCell(name, CellType.Numeric, x, y)
            {
                // 文字幅と文字の高さ
                TextWidth = width,
                TextHeight = CellHeight.OneRow,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Far,
                    LockText = "**,***,***,***"
                },
                // 最大桁
                LimitLength = 11,
                // マイナスを含んだ最大桁
                MinusLimitLength = 10,
                // カンマ
                FormatComma = true
            };
        }

        /// <summary>税金額セル作成</summary>
        /// <param name="name">名称</param>
        /// <param name="x">開始位置(単位：文字)</param>
        /// <param name="y">開始位置(単位：行)</param>
        /// <param name="width">セルの幅(単位：文字)</param>
        /// <returns></returns>
        private TormetoCell CreateTaxMoneyCell(string name, float x, float y, float width)
        {
            // Reuses the amount cell and then overrides both its normal and alternate-row styles.
            // The foreground changes, while the background follows the table defaults so that
            // alternating row colours still line up.
            TormetoCell cell = CreateMoneyCell(name, x, y, width);
            cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor3, MainTable.BodyColumns.DefaultStyle.BackColor);
            cell.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor3, MainTable.BodyColumns.DefaultAltStyle.BackColor);
            return cell;
        }

        /// <summary>課税区分セル作成</summary>
        /// <param name="name">名称</param>
        /// <param name="x">開始位置(単位：文字)</param>
        /// <param name="y">開始位置(単位：行)</param>
        /// <param name="width">セルの幅(単位：文字)</param>
        private TormetoCell CreateTaxTypeCell(string name, float x, float y, float width)
        {
            // A single line of left-aligned text, coloured like the tax amount next to it.
            TormetoCell cell = new TormetoCell(name, CellType.Text, x, y)
            {
                // 文字幅と文字の高さ
                TextWidth = width,
                TextHeight = CellHeight.OneRow,
                CellStyle =
                {
                    LineAlignment = StringAlignment.Center,
                    Alignment = StringAlignment.Near
                },
            };
            // The background is read from the body defaults, so this must run after InitializeView
            // has set them.
            cell.Style = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor3, MainTable.BodyColumns.DefaultStyle.BackColor);
            cell.AltStyle = new TormetoColumnStyle(DefaultLabelStyle.TotalRowForeColor3, MainTable.BodyColumns.DefaultAltStyle.BackColor);
            return cell;
        }

        /// <summary>コードセル作成</summary>
        /// <param name="name">名称</param>
        /// <param name="x">開始位置(単位：文字)</param>
        /// <param name="y">開始位置(単位：行)</param>
        /// <param name="width">セルの幅(単位：文字)</param>
        /// <returns></returns>
        private TormetoCell CreateCodeCell(string name, float x, float y, float width)
        {
            // A left-aligned, vertically centred, single-line text cell with a 3D border on its
            // middle side.
            return new TormetoCell(name, CellType.Text, x, y)
            {
                // 文字幅と文字の高さ
                TextWidth = width,
                TextHeight = CellHeight.OneRow,
                CellStyle =
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Mid
                }
            };
        }

        /// <summary>名称セル作成</summary>
        /// <param name="name">名称</param>
        /// <param name="x">開始位置(単位：文字)</param>
        /// <param name="y">開始位置(単位：行)</param>
        /// <param name="width">セルの幅(単位：文字)</param>
        /// <returns></returns>
        private TormetoCell CreateNameCell(string name, float x, float y, float width)
        {
            // Built the same way as a code cell; kept separate so names and codes can diverge.
            return new TormetoCell(name, CellType.Text, x, y)
            {
                // 文字幅と文字の高さ
                TextWidth = width,
                TextHeight = CellHeight.OneRow,
                CellStyle =
                {
                    Alignment = StringAlignment.Near,
                    LineAlignment = StringAlignment.Center,
                    Border = BorderStyle.Fixed3D,
                    BorderSide = CellBorderSide.Mid
                }
            };
        }

        /// <summary>税区分名称セル作成</summary>
        /// <param name="name">名称</param>
        /// <param name="x">開始位置(単位：文字)</param>
        /// <param name="y">開始位置(単位：行)</param>
        /// <param name="width">セルの幅(単位：文字)</param>
        /// <returns></returns>
        private TormetoCell CreateTaxNameCell(string name, float x, float y, float width)
        {
            // A name cell that is right-aligned and drawn at 85% font size, so a tax-class name
            // fits in the space left after the account name.
            TormetoCell cell = CreateNameCell(name, x, y, width);
            cell.CellStyle.Alignment = StringAlignment.Far;
            cell.FontRate = 0.85f;
            return cell;
        }

        /// <summary>摘要セル作成</summary>
        /// <param name="name">名称</param>
        /// <param name="x">開始位置(単位：文字)</param>
        /// <param name="y">開始位置(単位：行)</param>
        /// <param name="height">セルの高さ(単位：行)</param>
        /// <returns></returns>
        private TormetoCell CreateSummaryCell(string name, float x, float y, float height)
        {
            // Multiline with wrapping, and shows a tooltip only when its text is truncated, so
            // long summaries stay readable in a short cell.
            return new TormetoCell(name, CellType.Text, x, y)
            {
                // 文字の高さ
                TextHeight = height,
                // 複数行を有効
                MultilineText = true,
                // 折り返し
                TextWrap = true,
                // 文字縦位置。行のスタイルで指定。
                // 枠
                CellStyle =
                {
                    Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Near,
                Border = BorderStyle.Fixed3D
                },
                // 大きさを変更可能
                CanResize = true,
                ToolTipVisible = true,
                ToolTipBehaviour = ToolTipBehaviour.TruncatedString
            };
        }

        /// <summary>数値セル作成</summary>
        /// <param name="name">名称</param>
        /// <param name="x">開始位置(単位：文字)</param>
        /// <param name="y">開始位置(単位：行)</param>
        /// <param name="width">横幅(単位：文字)</param>
        /// <param name="canResize">列サイズ変更可能か</param>
        /// <returns></returns>
        private TormetoCell CreateNumberCell(string name, float x, float y, float width, bool canResize = false)
        {
            // Anchored left and right so the cell can stretch horizontally; its width is resizable
            // only when canResize is true.
            return new TormetoCell(name, CellType.Text, x, y)
            {
                // 文字幅
                TextWidth = width,
                // 文字の高さ
                TextHeight = CellHeight.OneRow,
                // 枠
                CellStyle =
                {
                    Alignment = StringAlignment.Near,
                LineAlignment = StringAlignment.Center,
                Border = BorderStyle.Fixed3D,
                Anchor = CellAnchorStyles.Right | CellAnchorStyles.Left
                },
                // 列可変
                CanResize = canResize
            };
        }
        #endregion

        #region TormetoTable内のイベント
        /// <summary>コントロールサイズ変更</summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MainTable_SizeChanged(object sender, EventArgs e)
        {
            // 検索列の部品とビュー(列)
            this.Size = MainTable.Size;
        }

        /// <summary>セルデータ(表示データ)の要求</summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="args">イベント引数</param>
        private void MainTable_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // 行が多いか判定
            if (args.RowIndex >= m_Targets.Count)
            {
                // 引数に対する行番号が渡っているデータ件数以上の場合返す。
                return;
            }

            // args.Name selects which field of this row's slip is returned.
            BEInputSlipData target = m_Targets[args.RowIndex];
            switch (args.Name)
            {
                // A zero amount returns early, leaving the cell blank. The early return also skips
                // the row-cell assignment at the end of the method.
                case CellName.DrMoney:
                    if (target.DrMoney == decimal.Zero)
                    {
                        return;
                    }
                    args.NewValue = target.DrMoney;
                    break;
                // The tax-type mark and tax amount both depend on the tax amount. For example,
                // DrMoney 1000 with DrTaxMoney 0 shows 1000 with the mark and tax line blank.
                case CellName.DrTaxType:
                    if (target.DrTaxMoney == decimal.Zero)
                    {
                        return;
                    }
                    args.NewValue = GetTaxTypeMark(target.DrTaxCalcMode);
                    break;
                case CellName.DrTaxMoney:
                    if (target.DrTaxMoney == decimal.Zero)
                    {
                        return;
                    }
                    args.NewValue = target.DrTaxMoney;
                    break;
                case CellName.CrMoney:
                    if (target.CrMoney == decimal.Zero)
                    {
                        return;
                    }
                    args.NewValue = target.CrMoney;
                    break;
                case CellName.CrTaxType:
                    if (target.CrTaxMoney == decimal.Zero)
                    {
                        return;
                    }
                    args.NewValue = GetTaxTypeMark(target.CrTaxCalcMode);
                    break;
                case CellName.CrTaxMoney:
                    if (target.CrTaxMoney == decimal.Zero)
                    {
                        return;
                    }
                    args.NewValue = target.CrTaxMoney;
                    break;
                // Code and name cells resolve IDs through the master; a missing record gives an
                // empty string instead of failing.
                case CellName.DrKmkCode:
                    args.NewValue = GetKmkCode(target.DrKmkId);
                    break;
                case CellName.DrKmkName:
                    args.NewValue = GetKmkName(target.DrKmkId);
                    break;
                case CellName.DrTaxName:
                    args.NewValue = GetTaxName(target.DrTaxClassId);
                    break;
                case CellName.DrHojoCode:
                    args.NewValue = GetHojoCode(target.DrHojoId);
                    break;
                case CellName.DrHojoName:
                    args.NewValue = GetHojoName(target.DrHojoId);
                    break;
                // Partner codes and names are resolved through the same sub-account lookup, using
                // the Sho IDs.
                case CellName.DrShoCode:
                    args.NewValue = GetHojoCode(target.DrShoId);
                    break;
                case CellName.DrShoName:
                    args.NewValue = GetHojoName(target.DrShoId);
                    break;
                // Department cells are blanked for each account that DisplayBu excludes, even when
                // a department ID is present.
                case CellName.DrBuCode:
                    args.NewValue = DisplayBu(target.DrKmkId) ? GetBuCode(target.DrBuId) : string.Empty;
                    break;
                case CellName.DrBuName:
                    args.NewValue = DisplayBu(target.DrKmkId) ? GetBuName(target.DrBuId) : string.Empty;
                    break;
                case CellName.CrKmkCode:
                    args.NewValue = GetKmkCode(target.CrKmkId);
                    break;
                case CellName.CrKmkName:
                    args.NewValue = GetKmkName(target.CrKmkId);
                    break;
                case CellName.CrTaxName:
                    args.NewValue = GetTaxName(target.CrTaxClassId);
                    break;
                case CellName.CrHojoCode:
                    args.NewValue = GetHojoCode(target.CrHojoId);
                    break;
                case CellName.CrHojoName:
                    args.NewValue = GetHojoName(target.CrHojoId);
                    break;
                case CellName.CrShoCode:
                    args.NewValue = GetHojoCode(target.CrShoId);
                    break;
                case CellName.CrShoName:
                    args.NewValue = GetHojoName(target.CrShoId);
                    break;
                case CellName.CrBuCode:
                    args.NewValue = DisplayBu(target.CrKmkId) ? GetBuCode(target.CrBuId) : string.Empty;
                    break;
                case CellName.CrBuName:
                    args.NewValue = DisplayBu(target.CrKmkId) ? GetBuName(target.CrBuId) : string.Empty;
                    break;
                // Summary and number texts come straight from the slip row without lookup.
                case CellName.Summary:
                    args.NewValue = target.Summary;
                    break;
                case CellName.Number1:
                    args.NewValue = target.Number1;
                    break;
                case CellName.Number2:
                    args.NewValue = target.Number2;
                    break;
                // The blank cell gets no value; it only takes up space on the last line.
                case CellName.SummaryBlank:
                    break;
            }
            // Every cell that reaches here is given a row cell, but GetRowCell returns null for
            // all names except the two tax-name cells.
            args.RowCell = GetRowCell(args.Name, args.RowIndex);
        }

        /// <summary>行セル取得</summary>
        /// <param name="cellName">セル名</param>
        /// <param name="rowIndex">行番号</param>
        /// <returns></returns>
        private TormetoRowCell GetRowCell(string cellName, int rowIndex)
        {
            // Builds a slip from the stored trading date and the whole row list, plus a fresh
            // master container, on every call. JournalCommonTools receives the full slip together
            // with the row index.
            BEInputSlip slipData = new BEInputSlip { Header = new BEInputSlipHeader { Date = m_TradingDate }, DataList = m_Targets };
            IInputSlipRefMasterContainerReceivedJournal masterContainer = m_RelationalMaster.CreateMasterContainer();

            // Only the debit and credit tax-name cells get a special row cell.
            switch (cellName)
            {
                case CellName.DrTaxName:
                    return JournalCommonTools.CreateDrTaxRowCell<IInputSlipRefMasterContainerReceivedJournal>
                        (cellName, rowIndex, slipData, masterContainer);
                case CellName.CrTaxName:
                    return JournalCommonTools.CreateCrTaxRowCell<IInputSlipRefMasterContainerReceivedJournal>
                        (cellName, rowIndex, slipData, masterContainer);
                default:
                    return null;
            }
        }

        /// <summary>部門欄を表示するか</summary>
        private bool DisplayBu(int kmkId)
        {
            // NotManage falls through to false and AllKmk always shows departments. Under PLKmk
            // the cell is shown when the account is missing or is not a BS account for the
            // company's product type. Any other mode value also reaches the final false.
            switch (m_RelationalMaster.Comp.BuManageMode)
            {
                case BuManageMode.NotManage:
                    break;
                case BuManageMode.AllKmk:
                    return true;
                case BuManageMode.PLKmk:
                    BEKmk kmk = m_RelationalMaster.GetKmk(kmkId, false);
                    return kmk == null || !kmk.IsBS(m_RelationalMaster.Comp.ProductType);
            }
            return false;
        }

        /// <summary>課税区分の表示記号取得</summary>
        /// <param name="calcMode">区分種別</param>
        /// <returns></returns>
        private string GetTaxTypeMark(TaxCalcMode calcMode)
        {
            // Outer maps to "(", Inner to ">", and every other mode to an empty string.
            switch (calcMode)
            {
                case TaxCalcMode.Outer:
                    return "(";
                case TaxCalcMode.Inner:
                    return ">";
                default:
                    return string.Empty;
            }
        }

        /// <summary>科目コード取得</summary>
        /// <param name="id">科目ID</param>
        /// <returns>科目コード</returns>
        private string GetKmkCode(int id)
        {
            // The null-conditional and the fallback make a missing account show as an empty
            // string; the same pattern is used by each lookup below.
            return m_RelationalMaster.GetKmk(id, false)?.Code ?? string.Empty;
        }

        /// <summary>科目名称取得</summary>
        /// <param name="id">科目ID</param>
        /// <returns>科目名称</returns>
        private string GetKmkName(int id)
        {
            return m_RelationalMaster.GetKmk(id, false)?.Name ?? string.Empty;
        }

        /// <summary>税区分名称取得</summary>
        /// <param name="id">税区分ID</param>
        /// <returns>税区分名称</returns>
        private string GetTaxName(int id)
        {
            // Tax classes are looked up by ID alone, unlike the other lookups, which also pass
            // false.
            return m_RelationalMaster.GetTaxClass(id)?.Name ?? string.Empty;
        }

        /// <summary>補助コード取得</summary>
        /// <param name="hojoId">補助科目ID</param>
        /// <returns>補助科目コード</returns>
        private string GetHojoCode(int hojoId)
        {
            // Used for both sub-account and partner IDs.
            return m_RelationalMaster.GetHojo(hojoId, false)?.Code ?? string.Empty;
        }

        /// <summary>補助名称取得</summary>
        /// <param name="hojoId">補助科目ID</param>
        /// <returns>補助科目名称</returns>
        private string GetHojoName(int hojoId)
        {
            return m_RelationalMaster.GetHojo(hojoId, false)?.Name ?? string.Empty;
        }

        /// <summary>部門コード取得</summary>
        /// <param name="id">部門ID</param>
        /// <returns>部門科目コード</returns>
        private string GetBuCode(int id)
        {
            // Called only after DisplayBu has approved the account.
            return m_RelationalMaster.GetBu(id, false)?.Code ?? string.Empty;
        }

        /// <summary>部門名称取得</summary>
        /// <param name="id">部門ID</param>
        /// <returns>部門科目名称</returns>
        private string GetBuName(int id)
        {
            return m_RelationalMaster.GetBu(id, false)?.Name ?? string.Empty;
        }
        #endregion

        #region IErrorControl メンバ
        /// <summary>
        /// エラーメッセージを取得
        /// </summary>
        public string ErrorMessage
        {
            // The preview has no input, so it always reports no error.
            get { return string.Empty; }
        }

        /// <summary>
        /// エラー有無
        /// </summary>
        public bool HasError
        {
            // Always false for the same reason, and FocusError below does nothing.
            get { return false; }
        }

        /// <summary>エラー箇所にフォーカスを移動</summary>
        public void FocusError()
        {
        }
        #endregion

        #region ISupportStatusMessage メンバ

        /// <summary>PreEnter</summary>
        [Browsable(false)]
        public event EventHandler PreEnter;

        /// <summary>現在表示を要求されているセルの標準表示メッセージを取得</summary>
        /// <returns>標準表示メッセージ</returns>
        public string GetStandardMessage()
        {
            // Returns the message cached by the PreEnter and Leave handlers, not a live query of
            // the table.
            return m_StatusMessage;
        }
        /// <summary>
        /// Starts as a single space, and Leave resets it to the same value.
        /// </summary>
        private string m_StatusMessage = " ";

        /// <summary>PreEnterハンドラ</summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void MainTable_PreEnter(object sender, EventArgs e)
        {
            // ステータス文字列が更新された時点で0行目1列目と固定。
            this.m_StatusMessage = this.MainTable.GetStandardMessage();

            // This control's own PreEnter is re-raised with itself as sender, so listeners that
            // call GetStandardMessage get the value just cached.
            PreEnter?.Invoke(this, EventArgs.Empty);
        }
        /// <summary>Leaveハンドラ</summary>
        /// <param name="sender">イベントソース</param>
        /// <param name="e">イベント引数</param>
        private void MainTable_Leave(object sender, EventArgs e)
        {
            // Resetting to a single space clears the status text while focus is outside the table.
            this.m_StatusMessage = " ";

            // PreEnter is raised on leave as well, so listeners pick up the cleared message.
            PreEnter?.Invoke(this, EventArgs.Empty);
        }
        #endregion
    }
}
