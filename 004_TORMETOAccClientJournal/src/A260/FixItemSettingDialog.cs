/*
 * Edits one journal fixed item in a one-row TormetoTable. The item covers a project, and on each
 * of the debit and credit sides an account, sub-account, middle class, small class, tax class and
 * department. The dialog works on a clone of FixItem and copies the clone back only when OK passes
 * the journal error check. OnLoad sizes the table for the single-row or two-row slip style, builds
 * its columns and creates four reference dialogs. From then on, cell validation, reference-dialog
 * picks and special keys all go through the SetMaster* methods, which write the cell text and the
 * IDs of m_ModifiedFixItem together. DemandCellData redraws cells from those IDs,
 * ControlCellsEnabled decides from them which cells accept input, and m_NextCellName and
 * m_MoveNextControl carry the next focus target between the table events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts.Dialogs;

namespace TORMETO.Acc.Client.Journal.A260
{
	/// <summary>
	/// 固定項目の編集ダイアログ。
	/// </summary>
	public class FixItemSettingDialog : TormetoDialog
	{
		/// <summary>
		/// Cell to focus once the current cell loses focus. Table_ValidatingCell clears it on every
		/// validation and may fill it from GetNextFocusCellName. Table_LostCellFocus may redirect
		/// it to the credit account after an automatic department fill, then focuses it and clears
		/// it, so each value is used at most once.
		/// </summary>
		string m_NextCellName = string.Empty;

		/// <summary>
		/// 元画面のコントローラー。
		/// </summary>
		Controller m_Controller;
        /// <summary>
        /// 入力をもとに戻す用の固定項目。OKを押下した時にm_FixItemにコピーする。
        /// </summary>
        private FixItem m_ModifiedFixItem;
        /// <summary>
        /// 階層補助科目の参照ダイアログ。
        /// </summary>
        AccRefDialog<BERefEntityEx> m_RefDialogEx;
        /// <summary>
        /// 税区分の参照ダイアログ。
        /// </summary>
        AccRefDialog<BETaxClass> m_RefDialogTax;
        /// <summary>
        /// 部門の参照ダイアログ。
        /// </summary>
        AccRefDialog<BEBuEx> m_RefDialogBu;
        /// <summary>
        /// プロジェクトの参照ダイアログ。
        /// </summary>
        AccRefDialog<BEMgr> m_RefDialogMgr;

        /// <summary>
        /// 次のコントロールにフォーカスを当てるかどうか
        /// </summary>
        bool m_MoveNextControl;
        /// <summary>
        /// Blank番号
        /// </summary>
        int m_BlankNum;

        /// <summary>
        /// 固定項目。
        /// </summary>
        public FixItem FixItem { get; set; }

        /// <summary>
        /// 借方の固定項目のセルの名称を定義したヘルパー。
        /// </summary>
        readonly IDrCrDefine m_DrDefine;

        /// <summary>
        /// 貸方の固定項目のセルの名称を定義したヘルパー。
        /// </summary>
        readonly IDrCrDefine m_CrDefine;

        /// <summary>
        /// 仕訳の表示行数タイプ
        /// </summary>
        private DisplaySlipStyle m_DisplayRowCountType =
            DisplaySlipStyle.DisplaySingleRow;

        /// <summary>
        /// デザイナ変数。
        /// </summary>
        private IContainer components;

        /// <summary>
        /// 固定項目のテーブル。
        /// </summary>
        private TormetoTable Table;


		/// <summary>
		/// コンストラクタ。
		/// </summary>
		/// <param name="controller">元画面のコントローラー。</param>
        /// <param name="displayRowCountType">仕訳の表示行数タイプ</param>
        public FixItemSettingDialog(Controller controller, DisplaySlipStyle displayRowCountType)
		{
			// Designer setup runs first so Table and the buttons exist. The table's columns are
			// built later in OnLoad, because they depend on the slip style stored below and on
			// company settings read through the controller.
			InitializeComponent();

			// The controller supplies company settings, master lookups (JournalMasters), input
			// settings and the lists used by the reference dialogs; almost every method below
			// reads through it.
			m_Controller = controller;
			// A blank item is the default. Because the property is public and settable, a caller
			// can assign the item to edit before the dialog loads, and OnLoad clones whatever it
			// holds at that moment.
			this.FixItem = new FixItem();
            // The two define helpers map a side to its cell names, such as BodyKmkCodeName or
            // BodyTaxClassTextName. GetDrCrDefine picks one by DrCrMode, so each SetMaster* method
            // handles both sides with a single code path.
            m_DrDefine = new DrDefineClass();
            m_CrDefine = new CrDefineClass();
            // The style is fixed for the dialog's lifetime. It decides column layout and widths,
            // the number of text lines, whether tax shows as a code or a name, and whether
            // department and project name cells exist.
            m_DisplayRowCountType = displayRowCountType;
		}

		/// <summary>
		/// フォームがロードされたとき。
		/// </summary>
		/// <param name="e">eventの引数。</param>
		protected override void OnLoad(EventArgs e)
		{
            //入力をもとに戻す用の固定項目を作成する
            m_ModifiedFixItem = new FixItem();
			// Every edit goes to this clone. FixItem is replaced only in ClickOkButton after the
			// error check passes, so a cancelled dialog leaves the caller's item as it was.
			m_ModifiedFixItem = this.FixItem.Clone();
			// 部門管理モードサポート対象外システムの場合は、デフォルト部門を更新しない
            if (m_Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // With departments managed, the controller's initial department is recomputed for
                // the edited item's project before any cell is shown. SetMasterMgr recomputes it
                // whenever the project changes, and OnClosed recomputes it for the controller's
                // own project.
                m_Controller.InitialBu = m_Controller.JournalMasters.GetInitialBu(m_ModifiedFixItem.MgrId, false);
            }
			// All widths here are in SizeUnit.BaseWidth units. They become pixels only at the end
			// of this method, where the table width and client size are set.
			int maxCodeColumnWidth = 0;
			int maxTitleColumnWidth = 0;
			float columnKmkWidth = 0;
			float columnTaxWidth = 0;

			// 最大コード幅の取得。
            maxCodeColumnWidth = Math.Max(m_Controller.XComp.Comp.KmkCodeLength, maxCodeColumnWidth);
            // The code width is the longest of the four account-level code lengths. For example,
            // account 4, sub-account 3, middle 3 and small 3 give 4.
            maxCodeColumnWidth = Math.Max(m_Controller.XComp.Comp.HojoCodeLength, maxCodeColumnWidth);
            maxCodeColumnWidth = Math.Max(m_Controller.XComp.Comp.CyuCodeLength, maxCodeColumnWidth);
            maxCodeColumnWidth = Math.Max(m_Controller.XComp.Comp.ShoCodeLength, maxCodeColumnWidth);

			// 科目名、補助名、中分類、小分類に相当する列幅の取得。
            maxTitleColumnWidth = Math.Max(14, maxTitleColumnWidth);
            // The title width used in the column sums is 14 units in every configuration; the
            // Math.Max against the starting 0 always yields 14.
            maxTitleColumnWidth = Math.Max(14, maxTitleColumnWidth);

			// 部門項目の設定行数が増えたら、ここにも取得処理を追加する。
            if (m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow &&
                m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // In single-row style the department code sits in the account column, so its
                // length also widens the code width. A department length of 6 with an account
                // length of 4 makes it 6.
                maxCodeColumnWidth = Math.Max(m_Controller.XComp.Comp.BuCodeLength, maxCodeColumnWidth);
            }

            // The account column width is derived per style. Two-row adds a separate
            // tax/department column beside each account column. Single-row puts tax and department
            // inside the account column, so columnTaxWidth stays 0 there.
            switch (m_DisplayRowCountType)
            {
                case DisplaySlipStyle.DisplayTwoRow:
                    // Two-row example: code width 4 and title 14 give 4 + 14 + 5 = 23 units for
                    // each account column.
                    columnKmkWidth = maxCodeColumnWidth + maxTitleColumnWidth + 5;
                    // With departments managed, the two-row tax column also holds the department
                    // code below the tax code. Its width is the department length plus 2 with a
                    // floor of 8 units, so a 6-digit department gives max(8, 8) = 8 and a 9-digit
                    // one gives 11.
                    if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        //部門列幅を取得
                        columnTaxWidth = Math.Max(m_Controller.XComp.Comp.BuCodeLength + 2, 8f);
                    }
                    else
                    {
                        // Without departments the two-row tax column holds only the tax code and
                        // is 4 units wide.
                        columnTaxWidth = 4f;
                    }
                    break;
                case DisplaySlipStyle.DisplaySingleRow:
                    if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        //部門コードと科目コードの最大長を取得
                        maxCodeColumnWidth = Math.Max(m_Controller.XComp.Comp.BuCodeLength, maxCodeColumnWidth);
                        // The column must fit code, title, a 14-unit tax area and a 4-unit margin,
                        // and also code plus a 40-unit span, whichever is larger. With code width
                        // 6 and title 14 the first is 38 and the second is 50, so the column is 50
                        // units.
                        columnKmkWidth = Math.Max(maxCodeColumnWidth + maxTitleColumnWidth + 14 + 4, maxCodeColumnWidth + 40 + 4);
                    }
                    else
                    {
                        // Without departments: code + title + 14 + 6, for example 4 + 14 + 20 = 38
                        // units.
                        columnKmkWidth = maxCodeColumnWidth + maxTitleColumnWidth + 14 + 6;
                    }
                    break;
            }
            //各行に共通の初期化処理
			InitializeTable(columnKmkWidth, columnTaxWidth);
            //参照ダイアログの初期化
            InitRefDialog();

            // The base load runs after InitializeTable and InitRefDialog. Table height and dialog
            // size are then computed from the header and body heights of the columns just added.
            base.OnLoad(e);
            //テーブルの高さを見出しと明細の高さに合わせる
            Table.Height = Table.HeadColumns.Height + Table.BodyColumns.Height;
            //テーブルの下に配置するOKボタンとステータスバーを含めたダイアログの高さ
            int yLocation = Table.Location.Y + Table.Height + ((StatusBar.Top - ButtonOK.Bottom) * 2) +
                                   ButtonOK.Height + StatusBar.Height;
            //ダイアログサイズを調整
            switch (m_DisplayRowCountType)
            {
                case DisplaySlipStyle.DisplayTwoRow:
                    // Two-row table width is the 19-unit project column, two account columns, two
                    // tax columns and 3 spare units. Example: 19 + (23 + 8) * 2 = 81 units, so a
                    // base width of 7 pixels gives 567 + 21 = 588 pixels.
                    Table.Width = (int)((19 + (columnKmkWidth + columnTaxWidth) * 2) * SizeUnit.BaseWidth) +
                                        (SizeUnit.BaseWidth * 3);
                    // The client width uses the same unit sum without the 3 spare units, plus the
                    // table's left offset counted on both sides, so the margin is equal left and
                    // right.
                    ClientSize = new Size((int)((19 + (columnKmkWidth + columnTaxWidth) * 2) * SizeUnit.BaseWidth) +
                                        (Table.Location.X * 2), yLocation);
                    break;
                case DisplaySlipStyle.DisplaySingleRow:
                    // Single-row table width is the project column plus two account columns, for
                    // example (19 + 38 * 2) = 95 units. The client width again adds the left
                    // offset twice.
                    Table.Width = (int)((19 + columnKmkWidth * 2) * SizeUnit.BaseWidth);
                    ClientSize = new Size((int)((19 + columnKmkWidth * 2) * SizeUnit.BaseWidth) +
                                        (Table.Location.X * 2), yLocation);
                    break;
            }
		}

		/// <summary>
		/// 表示された時。
		/// </summary>
		/// <param name="e">eventの引数。</param>
		protected override void OnShown(EventArgs e)
		{
			base.OnShown(e);
			// Focus starts on the project code of the only body row (row 0). MgrCode is the first
			// cell in the forward order that GetNextFocusCellName follows.
			Table.SetCellFocus(0, "MgrCode");
		}

		/// <summary>
		/// 終了時。
		/// </summary>
		/// <param name="e">eventの引数。</param>
		protected override void OnClosed(EventArgs e)
		{
			// 部門管理モードサポート対象外システムの場合は、デフォルト部門を更新しない
            if (m_Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // On close, the initial department is recomputed for the controller's own project
                // (m_Controller.MgrId), not the edited item's. This replaces the value that OnLoad
                // and SetMasterMgr set from this dialog's project.
                m_Controller.InitialBu = m_Controller.JournalMasters.GetInitialBu(m_Controller.MgrId, false);
            }
			// The base close handling runs after the controller update.
			base.OnClosed(e);
		}

		/// <summary>
		/// OKボタンのクリックイベント。
		/// </summary>
		protected override void ClickOkButton()
		{
			if (Table.ContainsFocus)
			{
				// A pending edit in the focused cell is validated first. Its SetMaster* side
				// effects therefore reach m_ModifiedFixItem before the error check reads it.
				Table.ValidateInputCellValue();
			}

            // エラーメッセージチェック
            if (CheckJournalErrorMessage())
            {
                // エラーメッセージチェック結果がOKなら、固定項目を設定する
                FixItem = m_ModifiedFixItem.Clone();
            }
            else
            {
                // エラーメッセージチェック結果がNGなら、キャンセル
                DialogResult = DialogResult.None;
            }

			// The base handler runs in both branches. When the check fails, DialogResult has been
			// reset to None just before it, and FixItem keeps the value it had before OK was
			// pressed.
			base.ClickOkButton();
		}

        /// <summary>
        /// 仕訳項目が入力エラーメッセージに当てはまるかチェック
        /// </summary>
        /// <returns></returns>
        private bool CheckJournalErrorMessage()
        {
            // The check helper takes a list of the debit/credit account interface, so the single
            // edited item is wrapped in a one-element list.
            List<IDrCrKmkAndHojo> drCrKmkAndHojoList = new List<IDrCrKmkAndHojo>();
            drCrKmkAndHojoList.Add(m_ModifiedFixItem);

            // 不整合のある科目項目リスト
            List<BEJournalErrorMessage> disorderItemList = JournalCommonTools.CheckJournalErrorMessage(
                    m_ModifiedFixItem.MgrId,
                    drCrKmkAndHojoList,
                    m_Controller.JournalErrorMessageList,
                    null);
            // 不整合の確認で続行が選ばれなかった場合
            if (disorderItemList.Exists(
                    delegate(BEJournalErrorMessage beJournalErrorMessage)
                    {
                        // Exists stops at the first message the user declines. Messages are asked
                        // one at a time, and once one is answered No the remaining ones are not
                        // shown. Answering Yes to every message, or receiving no messages, lets
                        // the save go ahead.
                        return !TormetoMessageBox.ShowQuestion(
                            this,
                            JournalCommonMessage.Question.CreateConfirmSettingJournalErrorMessage(beJournalErrorMessage),
                            m_Controller.ClientInfo.Caption,
                            false);
                    }))
            {
                // 入力エラーメッセージチェック結果をfalseにする
                SetCellFocus(0, "DrKmkCode");
                // After a decline, focus goes back to the debit account code and the caller keeps
                // the item unaccepted.
                return false;
            }

            // Also reached when the check returns an empty list.
            return true;
        }

        /// <summary>
        /// テーブルを初期化する。
        /// </summary>
        /// <param name="columnKmkWidth">科目コード列幅</param>
        /// <param name="columnTaxWidth">税区分／部門コード列幅</param>
        private void InitializeTable(float columnKmkWidth, float columnTaxWidth)
        {
            switch (m_DisplayRowCountType)
            {
                case DisplaySlipStyle.DisplayTwoRow:
                    Table.BodyTextHeight = 3;
                    break;
                case DisplaySlipStyle.DisplaySingleRow:
                    //部門管理なしで行数３行、部門管理ありで行数４行
                    Table.BodyTextHeight = m_Controller.XComp.Comp.BuManageMode ==
                                BuManageMode.NotManage ?
                                3 :
                                4;
                    break;
            }

            // maxTitleWidth is the x offset, in units, where name cells start after a code cell on
            // the same line. It is the longest code length plus 2, so lengths 4, 3, 3 and 3 give
            // 6.
            float maxTitleWidth = 0;

            maxTitleWidth = Math.Max(m_Controller.XComp.Comp.KmkCodeLength + 2, maxTitleWidth);
            maxTitleWidth = Math.Max(m_Controller.XComp.Comp.HojoCodeLength + 2, maxTitleWidth);
            maxTitleWidth = Math.Max(m_Controller.XComp.Comp.CyuCodeLength + 2, maxTitleWidth);
            maxTitleWidth = Math.Max(m_Controller.XComp.Comp.ShoCodeLength + 2, maxTitleWidth);

            if (m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow && m_Controller.XComp.Comp.BuManageMode !=
                                BuManageMode.NotManage)
            {
                // In single-row style the department code shares the account column, so a 6-digit
                // department code pushes the offset to 8.
                maxTitleWidth = Math.Max(m_Controller.XComp.Comp.BuCodeLength + 2,
                                            maxTitleWidth);
            }

            // Header colours and body colours, including alternate-row colours, come from the
            // shared label style.
            Table.HeadColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableTitleForeColor;
            Table.HeadColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableTitleBackColor;
            Table.BodyColumns.DefaultStyle.ForeColor = DefaultLabelStyle.TableRowForeColor;
            Table.BodyColumns.DefaultStyle.BackColor = DefaultLabelStyle.TableRowBackColor;
            Table.BodyColumns.DefaultAltStyle.ForeColor = DefaultLabelStyle.TableRowAltForeColor;
            Table.BodyColumns.DefaultAltStyle.BackColor = DefaultLabelStyle.TableRowAltBackColor;

            // The column and cell variables are reused for every column. Each cell is added to the
            // current column before the variable is reassigned, and each column is added to the
            // header or body before the next one is created.
            TormetoColumn column;
            TormetoCell cell;
            switch (m_DisplayRowCountType)
            {
                // Two-row layout: five header columns and five body columns (project, debit
                // account, debit tax, credit account, credit tax), using the widths computed in
                // OnLoad.
                case DisplaySlipStyle.DisplayTwoRow:
                    #region DisplaySlipStyle.DisplayTwoRow
                    //処理メニューで「仕訳タイプ２」を選択した場合
                    #region 見出し
                    column = new TormetoColumn("Mgr", 19);
                    // Header cells are one text line high, borderless and centred both
                    // horizontally and vertically.
                    cell = new TormetoCell(AccCommonTableDefine.HeaderString.MgrText, CellType.BodyCell);
                    cell.TextHeight = 1;
                    cell.CellStyle.Border = BorderStyle.None;
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    Table.HeadColumns.Add(column);

                    column = new TormetoColumn("DrKmk", columnKmkWidth);
                    cell = new TormetoCell("借方科目", CellType.BodyCell);
                    cell.TextHeight = 1;
                    cell.CellStyle.Border = BorderStyle.None;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    Table.HeadColumns.Add(column);

                    // The debit tax header shows only a tax label without departments. With
                    // departments it uses a combined tax-and-department text, because the
                    // department code is placed under the tax code in the same column.
                    column = new TormetoColumn("DrTax", columnTaxWidth);
                    if (m_Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        cell = new TormetoCell("税", CellType.BodyCell);
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.Border = BorderStyle.None;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        column.Cells.Add(cell);
                    }
                    else
                    {
                        cell = new TormetoCell(AccCommonTableDefine.HeaderString.TaxAndBuShortText, CellType.BodyCell);
                        cell.TextHeight = 1;
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        cell.CellStyle.Border = BorderStyle.None;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        column.Cells.Add(cell);
                    }
                    Table.HeadColumns.Add(column);

                    // The credit account header repeats the debit one with its own label.
                    column = new TormetoColumn("CrKmk", columnKmkWidth);
                    cell = new TormetoCell("貸方科目", CellType.BodyCell);
                    cell.TextHeight = 1;
                    cell.CellStyle.Border = BorderStyle.None;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    Table.HeadColumns.Add(column);

                    // The credit tax header follows the same department rule as the debit tax
                    // header.
                    column = new TormetoColumn("CrTax", columnTaxWidth);
                    if (m_Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        cell = new TormetoCell("税", CellType.BodyCell);
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.Border = BorderStyle.None;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;

                        column.Cells.Add(cell);
                    }
                    else
                    {
                        cell = new TormetoCell(AccCommonTableDefine.HeaderString.TaxAndBuShortText, CellType.BodyCell);
                        cell.TextHeight = 1;
                        cell.CellStyle.Alignment = StringAlignment.Center;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;
                        cell.CellStyle.Border = BorderStyle.None;
                        cell.CellStyle.LineAlignment = StringAlignment.Center;

                        column.Cells.Add(cell);
                    }
                    Table.HeadColumns.Add(column);
                    #endregion
                    #region 明細
                    #region 日付
                    // Body cells are positioned by (x, y) inside their column: x in width units
                    // and y as the text line. Each line gets a filler cell from
                    // CreateBodyCell_Blank whose Partner names the input cell on that line. The
                    // counter makes the filler names Blank0, Blank1 and so on unique within the
                    // table.
                    column = new TormetoColumn("Date", 19);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                    m_BlankNum++;
                    cell.Partner = "MgrCode";
                    cell.TextHeight = 1;
                    //プロジェクトコード
                    cell.TextWidth = 19;
                    column.Cells.Add(cell);

                    // The project code is the first input cell. Two-row style has no project name
                    // cell, so the name is shown as a tooltip instead; Table_PopupTipHelp supplies
                    // it.
                    cell = JournalCommonTools.CreateBodyCell_MgrCode("MgrCode", 0f, 0f);
                    //ツールチップ
                    cell.ToolTipVisible = true;
                    column.Cells.Add(cell);

                    Table.BodyColumns.Add(column);
                    #endregion
                    #region 借方科目
                    column = new TormetoColumn("DrKmk", columnKmkWidth);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                    m_BlankNum++;
                    cell.Partner = "DrKmkCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 1);
                    m_BlankNum++;
                    cell.Partner = "DrHojoCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 2);
                    m_BlankNum++;
                    cell.Partner = "DrShoCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);

                    // Code cells get the company's configured length and zero-fill flag. Name
                    // cells start at maxTitleWidth on the same line.
                    cell = JournalCommonTools.CreateBodyCell_KmkCode("DrKmkCode", 0f, 0f, m_Controller.XComp.Comp.KmkCodeLength, m_Controller.XComp.Comp.KmkCodeFillZero);
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_KmkText("DrKmkText", maxTitleWidth, 0f);
                    cell.Partner = "DrKmkCode";
                    column.Cells.Add(cell);

                    // The sub-account and middle class code cells share position (0, 1).
                    // SetMasterHojo fills one or the other by HojoType, and ControlCellsEnabled
                    // enables each from the account's own flags.
                    cell = JournalCommonTools.CreateBodyCell_HojoCode("DrHojoCode", 0f, 1f, m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.HojoCodeFillZero);
                    cell.Partner = "DrCyuCode";
                    column.Cells.Add(cell);

                    // The middle class code cell's Partner points back to the account code.
                    cell = JournalCommonTools.CreateBodyCell_CyuCode("DrCyuCode", 0f, 1f, m_Controller.XComp.Comp.CyuCodeLength, m_Controller.XComp.Comp.CyuCodeFillZero);
                    cell.Partner = "DrKmkCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_HojoText("DrHojoText", maxTitleWidth, 1f);
                    cell.Partner = "DrHojoCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_ShoCode("DrShoCode", 0f, 2f, m_Controller.XComp.Comp.ShoCodeLength, m_Controller.XComp.Comp.ShoCodeFillZero);
                    cell.Partner = "DrHojoCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_ShoText("DrShoText", maxTitleWidth, 2f);
                    cell.Partner = "DrShoCode";
                    column.Cells.Add(cell);

                    Table.BodyColumns.Add(column);
                    #endregion
                    #region 借方税区分
                    column = new TormetoColumn("DrTax", columnTaxWidth);
                    if (m_Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                        m_BlankNum++;
                        cell.Partner = "DrTaxClassCode";
                        // Without departments the filler cell sets only its left border side,
                        // forming the divider before the tax code.
                        cell.CellStyle.BorderSide = CellBorderSide.Left;
                        column.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode", 0f, 0f);
                        cell.Partner = "DrShoText";
                        //ツールチップ
                        cell.ToolTipVisible = true;
                        column.Cells.Add(cell);
                    }
                    else
                    {
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                        m_BlankNum++;
                        cell.Partner = "DrTaxClassCode";
                        cell.TextHeight = 1;
                        column.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 1);
                        m_BlankNum++;
                        cell.Partner = "DrBuCode";
                        cell.TextHeight = 1;
                        column.Cells.Add(cell);

                        //税区分行のセルを作成
                        cell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode", 0f, 0f);
                        // With departments the tax code is left-aligned in the shared column and
                        // gets a tooltip, like the department code below it.
                        cell.Partner = "DrShoText";
                        cell.CellStyle.Alignment = StringAlignment.Near;
                        //ツールチップ
                        cell.ToolTipVisible = true;
                        column.Cells.Add(cell);

                        //部門行のセルを作成
                        cell = JournalCommonTools.CreateBodyCell_BuCode("DrBuCode", 0f, 1f, m_Controller.XComp.Comp.BuCodeLength);
                        // The department code's Partner is the tax code cell above it.
                        cell.Partner = "DrTaxClassCode";
                        //ツールチップ
                        cell.ToolTipVisible = true;
                        column.Cells.Add(cell);
                    }
                    Table.BodyColumns.Add(column);
                    #endregion
                    #region 貸方科目
                    // The credit account column repeats the debit layout with Cr names.
                    // GetDrCrMode relies on these Dr/Cr-prefixed code cell names to tell the sides
                    // apart.
                    column = new TormetoColumn("CrKmk", columnKmkWidth);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                    m_BlankNum++;
                    cell.Partner = "CrKmkCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 1);
                    m_BlankNum++;
                    cell.Partner = "CrHojoCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 2);
                    m_BlankNum++;
                    cell.Partner = "CrShoCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_KmkCode("CrKmkCode", 0f, 0f, m_Controller.XComp.Comp.KmkCodeLength, m_Controller.XComp.Comp.KmkCodeFillZero);
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_KmkText("CrKmkText", maxTitleWidth, 0f);
                    cell.Partner = "CrKmkCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_HojoCode("CrHojoCode", 0f, 1f, m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.HojoCodeFillZero);
                    cell.Partner = "CrCyuCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_CyuCode("CrCyuCode", 0f, 1f, m_Controller.XComp.Comp.CyuCodeLength, m_Controller.XComp.Comp.CyuCodeFillZero);
                    cell.Partner = "CrKmkCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_HojoText("CrHojoText", maxTitleWidth, 1f);
                    cell.Partner = "CrHojoCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_ShoCode("CrShoCode", 0f, 2f, m_Controller.XComp.Comp.ShoCodeLength, m_Controller.XComp.Comp.ShoCodeFillZero);
                    cell.Partner = "CrHojoCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_ShoText("CrShoText", maxTitleWidth, 2f);
                    cell.Partner = "CrShoCode";
                    column.Cells.Add(cell);

                    Table.BodyColumns.Add(column);
                    #endregion
                    #region 貸方税区分
                    // The credit tax column follows the same department rule as the debit tax
                    // column.
                    column = new TormetoColumn("CrTax", columnTaxWidth);
                    if (m_Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                        m_BlankNum++;
                        cell.Partner = "CrTaxClassCode";
                        cell.CellStyle.BorderSide = CellBorderSide.Left;
                        column.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode", 0f, 0f);
                        cell.Partner = "CrShoText";
                        cell.ToolTipVisible = true;
                        // The credit tax cell takes part in tabbing unless tax-class skipping is
                        // on and the forward-only option is off.
                        cell.TabStop = !m_Controller.RefAndInputSetting.IsSkipTaxClass ||
                                       m_Controller.RefAndInputSetting.OnlyForwardSkipTaxClass;
                        column.Cells.Add(cell);
                    }
                    else
                    {
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                        m_BlankNum++;
                        cell.Partner = "CrTaxClassCode";
                        cell.TextHeight = 1;
                        column.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 1);
                        m_BlankNum++;
                        cell.Partner = "CrBuCode";
                        cell.TextHeight = 1;
                        column.Cells.Add(cell);

                        // Same tax cell as in the branch above, left-aligned for the shared
                        // tax/department column.
                        cell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode", 0f, 0f);
                        cell.Partner = "CrShoText";
                        cell.CellStyle.Alignment = StringAlignment.Near;
                        cell.ToolTipVisible = true;
                        cell.TabStop = !m_Controller.RefAndInputSetting.IsSkipTaxClass ||
                                       m_Controller.RefAndInputSetting.OnlyForwardSkipTaxClass;
                        column.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_BuCode("CrBuCode", 0f, 1f, m_Controller.XComp.Comp.BuCodeLength);
                        cell.Partner = "CrTaxClassCode";
                        //ツールチップ
                        cell.ToolTipVisible = true;
                        column.Cells.Add(cell);
                    }
                    Table.BodyColumns.Add(column);
                    #endregion
                    #endregion
                    break;
                #endregion

                case DisplaySlipStyle.DisplaySingleRow:
                    #region DisplaySlipStyle.DisplaySingleRow
                    //処理メニューで「仕訳タイプ１」を選択した場合
                    #region 見出し
                    #region プロジェクトの見出し
                    column = new TormetoColumn("Mgr", 19);
                    // The project header matches the two-row one.
                    cell = new TormetoCell(AccCommonTableDefine.HeaderString.MgrText, CellType.BodyCell);
                    cell.TextHeight = 1;
                    cell.CellStyle.Border = BorderStyle.None;
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    Table.HeadColumns.Add(column);
                    #endregion

                    #region 借方科目の列
                    column = new TormetoColumn("DrKmk", columnKmkWidth);
                    //列の見出しセルを作成
                    if (m_Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        // Without departments the header names account and tax; with departments a
                        // shared header text that also covers the department is used.
                        cell = new TormetoCell("借方科目／税区分", CellType.BodyCell);

                    }
                    else
                    {
                        cell = new TormetoCell(AccCommonTableDefine.HeaderString.DrKmkAndTaxAndBuText, CellType.BodyCell);
                    }
                    cell.CellStyle.Border = BorderStyle.None;
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    Table.HeadColumns.Add(column);
                    #endregion

                    #region 貸方科目の列
                    column = new TormetoColumn("CrKmk", columnKmkWidth);
                    //列の見出しセルを作成
                    if (m_Controller.XComp.Comp.BuManageMode == BuManageMode.NotManage)
                    {
                        cell = new TormetoCell("貸方科目／税区分", CellType.BodyCell);

                    }
                    else
                    {
                        cell = new TormetoCell(AccCommonTableDefine.HeaderString.CrKmkAndTaxAndBuText, CellType.BodyCell);
                    }
                    cell.CellStyle.Border = BorderStyle.None;
                    cell.CellStyle.Alignment = StringAlignment.Center;
                    cell.CellStyle.LineAlignment = StringAlignment.Center;
                    column.Cells.Add(cell);
                    Table.HeadColumns.Add(column);
                    #endregion
                    #endregion

                    #region 明細、列を作成する

                    #region 日付の列

                    // In single-row style the project column shows the project name in its own
                    // cell at x offset 5 beside the code.
                    column = new TormetoColumn("Mgr", 19);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                    m_BlankNum++;
                    cell.Partner = "MgrCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);

                    //プロジェクトコード
                    cell = JournalCommonTools.CreateBodyCell_MgrCode("MgrCode", 0f, 0f);
                    column.Cells.Add(cell);

                    //プロジェクト名称
                    cell = JournalCommonTools.CreateBodyCell_MgrText("MgrName", 5f, 0);
                    cell.Partner = "MgrCode";
                    // Math.Min of the two constants gives a project name width of 14 units.
                    cell.TextWidth = Math.Min(14f, 42f);
                    column.Cells.Add(cell);

                    Table.BodyColumns.Add(column);
                    #endregion

                    #region 借方科目の列
                    column = new TormetoColumn("DrKmk", columnKmkWidth);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                    m_BlankNum++;
                    cell.Partner = "DrKmkCode";
                    cell.TextHeight = 1;
                    cell.TextWidth = maxTitleWidth + 16f;
                    column.Cells.Add(cell);
                    // The second filler starts where the tax cells start.
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, maxTitleWidth + 16f, 0);
                    m_BlankNum++;
                    cell.Partner = "DrTaxClassCode";
                    cell.TextHeight = 1;
                    cell.TextWidth = columnKmkWidth - maxTitleWidth - 16f;
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 1);
                    m_BlankNum++;
                    cell.Partner = "DrHojoCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 2);
                    m_BlankNum++;
                    cell.Partner = "DrShoCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_KmkCode("DrKmkCode", 0f, 0f, m_Controller.XComp.Comp.KmkCodeLength, m_Controller.XComp.Comp.KmkCodeFillZero);
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_KmkText("DrKmkText", maxTitleWidth, 0f);
                    cell.Partner = "DrKmkCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_TaxClassCode("DrTaxClassCode", maxTitleWidth + 16f, 0f);
                    cell.CellStyle.LockText = "  ";
                    cell.Partner = "DrKmkText";
                    column.Cells.Add(cell);

                    // The tax name fills the remaining width of the column.
                    cell = JournalCommonTools.CreateBodyCell_TaxClassText("DrTaxClassName", maxTitleWidth + 16f, 0f);
                    cell.Partner = "DrTaxClassCode";
                    cell.TextWidth = columnKmkWidth - maxTitleWidth - 16f;
                    column.Cells.Add(cell);

                    // Sub-account and middle class codes again share position (0, 1), with the
                    // shared name at maxTitleWidth.
                    cell = JournalCommonTools.CreateBodyCell_HojoCode("DrHojoCode", 0f, 1f, m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.HojoCodeFillZero);
                    cell.Partner = "DrCyuCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_CyuCode("DrCyuCode", 0f, 1f, m_Controller.XComp.Comp.CyuCodeLength, m_Controller.XComp.Comp.CyuCodeFillZero);
                    cell.Partner = "DrKmkCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_HojoText("DrHojoText", maxTitleWidth, 1f);
                    cell.Partner = "DrHojoCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_ShoCode("DrShoCode", 0f, 2f, m_Controller.XComp.Comp.ShoCodeLength, m_Controller.XComp.Comp.ShoCodeFillZero);
                    cell.Partner = "DrHojoCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_ShoText("DrShoText", maxTitleWidth, 2f);
                    cell.Partner = "DrShoCode";
                    column.Cells.Add(cell);

                    if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 3);
                        m_BlankNum++;
                        cell.Partner = "DrBuCode";
                        cell.TextHeight = 1;
                        column.Cells.Add(cell);

                        // The department code's Partner is the small class code above it.
                        cell = JournalCommonTools.CreateBodyCell_BuCode("DrBuCode", 0f, 3f, m_Controller.XComp.Comp.BuCodeLength);
                        cell.Partner = "DrShoCode";
                        column.Cells.Add(cell);

                        // The department name exists only in this layout; SetMasterBu and
                        // DemandCellData write it only in single-row style.
                        cell = JournalCommonTools.CreateBodyCell_BuText("DrBuText", maxTitleWidth, 3f);
                        cell.Partner = "DrBuCode";
                        column.Cells.Add(cell);
                    }

                    Table.BodyColumns.Add(column);
                    #endregion

                    #region 貸方科目の列
                    // The credit account column repeats the debit single-row layout with Cr names.
                    column = new TormetoColumn("CrKmk", columnKmkWidth);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 0);
                    m_BlankNum++;
                    cell.Partner = "CrKmkCode";
                    cell.TextHeight = 1;
                    cell.TextWidth = maxTitleWidth + 16f;
                    column.Cells.Add(cell);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, maxTitleWidth + 16f, 0);
                    m_BlankNum++;
                    cell.Partner = "CrTaxClassCode";
                    cell.TextHeight = 1;
                    cell.TextWidth = columnKmkWidth - maxTitleWidth - 16f;
                    column.Cells.Add(cell);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 1);
                    m_BlankNum++;
                    cell.Partner = "CrHojoCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);
                    cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 2);
                    m_BlankNum++;
                    cell.Partner = "CrShoCode";
                    cell.TextHeight = 1;
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_KmkCode("CrKmkCode", 0f, 0f, m_Controller.XComp.Comp.KmkCodeLength, m_Controller.XComp.Comp.KmkCodeFillZero);
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_KmkText("CrKmkText", maxTitleWidth, 0f);
                    cell.Partner = "CrKmkCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_HojoCode("CrHojoCode", 0f, 1f, m_Controller.XComp.Comp.HojoCodeLength, m_Controller.XComp.Comp.HojoCodeFillZero);
                    cell.Partner = "CrCyuCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_CyuCode("CrCyuCode", 0f, 1f, m_Controller.XComp.Comp.CyuCodeLength, m_Controller.XComp.Comp.CyuCodeFillZero);
                    cell.Partner = "CrKmkCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_HojoText("CrHojoText", maxTitleWidth, 1f);
                    cell.Partner = "CrHojoCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_ShoCode("CrShoCode", 0f, 2f, m_Controller.XComp.Comp.ShoCodeLength, m_Controller.XComp.Comp.ShoCodeFillZero);
                    cell.Partner = "CrHojoCode";
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_ShoText("CrShoText", maxTitleWidth, 2f);
                    cell.Partner = "CrShoCode";
                    column.Cells.Add(cell);

                    // The credit tax code gets the same LockText and position as the debit one.
                    cell = JournalCommonTools.CreateBodyCell_TaxClassCode("CrTaxClassCode", maxTitleWidth + 16f, 0f);
                    cell.CellStyle.LockText = "  ";
                    cell.Partner = "CrKmkText";
                    // As in two-row style, tabbing stops on the credit tax cell unless tax-class
                    // skipping is on without the forward-only option.
                    cell.TabStop = !m_Controller.RefAndInputSetting.IsSkipTaxClass ||
                                   m_Controller.RefAndInputSetting.OnlyForwardSkipTaxClass;
                    column.Cells.Add(cell);

                    cell = JournalCommonTools.CreateBodyCell_TaxClassText("CrTaxClassName", maxTitleWidth + 16f, 0f);
                    cell.Partner = "CrTaxClassCode";
                    cell.TextWidth = columnKmkWidth - maxTitleWidth - 16f;
                    column.Cells.Add(cell);
                    if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        cell = JournalCommonTools.CreateBodyCell_Blank("Blank" + m_BlankNum, 0, 3);
                        m_BlankNum++;
                        cell.Partner = "CrBuCode";
                        cell.TextHeight = 1;
                        column.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_BuCode("CrBuCode", 0f, 3f, m_Controller.XComp.Comp.BuCodeLength);
                        cell.Partner = "CrShoCode";
                        column.Cells.Add(cell);

                        cell = JournalCommonTools.CreateBodyCell_BuText("CrBuText", maxTitleWidth, 3f);
                        cell.Partner = "CrBuCode";
                        column.Cells.Add(cell);
                    }
                    Table.BodyColumns.Add(column);
                    #endregion
                    #endregion
                    break;
                #endregion
            }
            // Called once after every column has been added, before OnLoad measures the table
            // heights.
            Table.UpdateTable();
		}

        /// <summary>
        /// 参照ダイアログを初期化する。
        /// </summary>
        private void InitRefDialog()
        {
            // Returns early without a controller, leaving all four dialog fields null.
            if (m_Controller == null)
            {
                return;
            }

            // The reference dialogs are opened modeless at a manual position near the table's
            // reference button. VisibleChanged handles their closing in that case and FormClosed
            // handles a modal show; both lead to the same *Closed handlers.
            m_RefDialogMgr = new AccRefDialog<BEMgr>(m_Controller.ClientInfo);
            m_RefDialogMgr.SortColumnType = RefColumnType.Code;
            m_RefDialogMgr.StartPosition = FormStartPosition.Manual;	// リスト上に表示するので
            m_RefDialogMgr.AutoStartPosition = false;					// リストのサイズ変更時、この値が自動でtrueになるので、falseでセットする。
            // Both close events are wired for every dialog; each handler ignores the case the
            // other one covers.
            m_RefDialogMgr.VisibleChanged += RefDialog_VisibleChanged;
            m_RefDialogMgr.FormClosed += RefDialog_FormClosed;
            m_RefDialogMgr.Items.Clear();
            //必要に応じてフィルタをかける
            List<BEMgr> filteredMgrList = m_Controller.MgrList.FindAll(
                delegate(BEMgr mgr)
                {
                    // Only projects without a master lock are offered.
                    return mgr.MgrLockType == MasterLockType.None;
                });
            // The project list is filled once here and not reloaded later.
            m_RefDialogMgr.Items.AddRange(filteredMgrList);

            // One hierarchical dialog serves account, sub-account, middle class and small class.
            // The Show* methods set its ExtensionSetting.Type and ListViewFilter before each show.
            m_RefDialogEx = new AccRefDialog<BERefEntityEx>(m_Controller.ClientInfo);
            m_RefDialogEx.EnableExtension = true;
            m_RefDialogEx.SortColumnType = RefColumnType.Code;
            m_RefDialogEx.StartPosition = FormStartPosition.Manual;	// リスト上に表示するので
            m_RefDialogEx.AutoStartPosition = false;				// リストのサイズ変更時、この値が自動でtrueになるので、falseでセットする。
            // The code lengths let the dialog format codes at each level the same way as the table
            // cells.
            m_RefDialogEx.ExtensionSetting.KmkCodeLength = m_Controller.XComp.Comp.KmkCodeLength;
            m_RefDialogEx.ExtensionSetting.HojoCodeLength = m_Controller.XComp.Comp.HojoCodeLength;
            m_RefDialogEx.ExtensionSetting.CyuCodeLength = m_Controller.XComp.Comp.CyuCodeLength;
            m_RefDialogEx.ExtensionSetting.ShoCodeLength = m_Controller.XComp.Comp.ShoCodeLength;
            m_RefDialogEx.VisibleChanged += RefDialog_VisibleChanged;
            m_RefDialogEx.FormClosed += RefDialog_FormClosed;

            // Accounts come from the controller's filtered list.
            List<BEKmk> filteredKmkList = m_Controller.JournalMasters.GetFilteredKmkList();
            // The HashSet of account IDs makes each membership test in the filter below constant
            // time.
            HashSet<int> filteredKmkSet = new HashSet<int>(filteredKmkList.Select(beKmk => beKmk.Id));

            // Sub-account entries are kept only when they are unlocked and belong to an account in
            // the filtered account list.
            List<BEHojo> hojoList = m_Controller.HojoList.FindAll(
                delegate(BEHojo hojo)
                {
                    return hojo.KmkLockType == MasterLockType.None &&
                           filteredKmkSet.Contains(hojo.KmkId);
                });

            // Accounts and sub-account entries are converted into one entity list; the filters set
            // in the Show* methods later narrow it by type and parent ID.
            List<BERefEntityEx> list = new List<BERefEntityEx>();
            list.AddRange(RefDialogCommonTools.ConvertKmkToEntityEx(filteredKmkList));
            list.AddRange(RefDialogCommonTools.ConvertHojoToEntityEx(hojoList));

            m_RefDialogEx.Items.Clear();
            m_RefDialogEx.Items.AddRange(list);
            // The filtered accounts and the account attribute groups are also passed to the dialog
            // separately.
            m_RefDialogEx.UpdateKmk(filteredKmkList);
            m_RefDialogEx.UpdateKmkFilter(m_Controller.KmkAttributeGroupList);

            // The tax dialog shows a show-all checkbox that starts unchecked; ticking or clearing
            // it reloads the list through m_RefDialogTax_ShowAllEntityCheckedChanged.
            m_RefDialogTax = new AccRefDialog<BETaxClass>(m_Controller.ClientInfo);
            m_RefDialogTax.SortColumnType = RefColumnType.Code;
            m_RefDialogTax.StartPosition = FormStartPosition.Manual;	// リスト上に表示するので
            m_RefDialogTax.AutoStartPosition = false;					// リストのサイズ変更時、この値が自動でtrueになるので、falseでセットする。
            m_RefDialogTax.ShowAllEntityCheckBoxEnabled = true;			// 表示用のチェックボックスを使用する。
            m_RefDialogTax.ShowAllEntityCheckBoxVisible = true;			// 表示用のチェックボックス
            m_RefDialogTax.ShowAllEntityCheckBoxChecked = false;		// 表示用のチェックボックス
            m_RefDialogTax.ShowAllEntityCheckedChanged += m_RefDialogTax_ShowAllEntityCheckedChanged; // アドバンスリストのチェックボックスの状態が変わった場合のイベントを追加。
            m_RefDialogTax.VisibleChanged += RefDialog_VisibleChanged;
            m_RefDialogTax.FormClosed += RefDialog_FormClosed;

            m_RefDialogBu = new AccRefDialog<BEBuEx>(m_Controller.ClientInfo);
            m_RefDialogBu.SortColumnType = RefColumnType.Code;
            m_RefDialogBu.StartPosition = FormStartPosition.Manual;	// リスト上に表示するので
            m_RefDialogBu.AutoStartPosition = false;				// リストのサイズ変更時、この値が自動でtrueになるので、falseでセットする。
            // The department show-all box is enabled only when the controller has a department
            // group (BuGroupId is not 0). It is visible, and initially checked, only when the
            // application id is "Ssc20".
            m_RefDialogBu.ShowAllEntityCheckBoxEnabled = m_Controller.BuGroupId != 0;
            m_RefDialogBu.ShowAllEntityCheckBoxVisible = ApplicationConfig.AppId == "Ssc20";
            m_RefDialogBu.ShowAllEntityCheckBoxChecked = ApplicationConfig.AppId == "Ssc20";
            m_RefDialogBu.ShowAllEntityCheckBoxText =
                            JournalCommonMessage.ControlText.ShowAllBuCheckBox;
            // The controller's department group is passed to the dialog.
            m_RefDialogBu.UpdateUserBuGroup(m_Controller.BuGroup);
            m_RefDialogBu.VisibleChanged += RefDialog_VisibleChanged;
            m_RefDialogBu.FormClosed += RefDialog_FormClosed;
            // アドバンスリストのチェックボックスの状態が変わった場合のイベントを追加。
			m_RefDialogBu.ShowAllEntityCheckedChanged += m_RefDialogBu_ShowAllEntityCheckedChanged;
            // The initial department list is filtered for the edited item's project. SetMasterMgr
            // reloads it when the project changes, and the checkbox handler reloads it when the
            // box changes.
            m_RefDialogBu.Items.AddRange(m_Controller.JournalMasters.GetFilteredBuExList(m_ModifiedFixItem.MgrId));
        }

        /// <summary>
        /// 科目固定項目を設定する。
        /// </summary>
        /// <param name="drCr">固定項目が借方のものか貸方のものかを示すフラグ。</param>
        /// <param name="kmk">科目マスタエンティティ。</param>
        /// <param name="setAutoHojo">固定項目が科目を参照することで自動的に指定されたものか</param>
        private void SetMasterKmk(DrCrMode drCr, BEKmk kmk, bool setAutoHojo)
        {
            // Any account change first resets the lower levels: sub-account (which also clears the
            // small class), department and tax. The department is cleared with the enabled flag
            // derived from the new account; a null account passes null to GetBuEnabled.
            SetMasterHojo(drCr, null, false);
            SetMasterBu(drCr, null, false, JournalCommonTools.GetBuEnabled(kmk, m_Controller.Comp));
            SetMasterTaxClass(drCr, null);

            // The side's define helper supplies the cell names written below.
            IDrCrDefine define = GetDrCrDefine(drCr);
            // A null account clears code, name and ID, and with the resets above the whole side is
            // then empty.
            if (kmk == null)
            {
                Table.SetCellValue(0, define.BodyKmkCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyKmkTextName, string.Empty);
                SetKmkId(drCr, 0);
                return;
            }

            Table.SetCellValue(0, define.BodyKmkCodeName, kmk.Code);
            Table.SetCellValue(0, define.BodyKmkTextName, kmk.Name);
            // The account's default tax follows: DrTaxClassId on the debit side, CrTaxClassId on
            // the credit side. A lower level set afterwards replaces it with its own default.
            SetKmkId(drCr, kmk.Id);

            //科目が設定された場合、科目のデフォルト税区分を貸借区分に合わせてセットする
            //返されるリストは事業者に合わせた情報になるので、ここではコンポーネントで自前にフィルタを行わないほうがいい
            BETaxClass taxClass = m_Controller.JournalMasters.GetTaxClass(
                    ((drCr == DrCrMode.Dr) ? kmk.DrTaxClassId : kmk.CrTaxClassId));
            //税区分自動設定
            SetMasterTaxClass(drCr, taxClass);

            // Auto-fill happens only when requested and the account has exactly one sub-account
            // or, failing that, exactly one middle class. The first list entry is used, relying on
            // the list holding the single entry that the count reports.
            if (kmk.HojoCount == 1 & setAutoHojo)
            {
                //返されるリストは事業者に合わせた情報になるので、ここではコンポーネントで自前にフィルタを行わないほうがいい
                BEHojo hojo = m_Controller.JournalMasters.GetHojoListByKmkId(kmk.Id)[0];
                SetMasterHojo(drCr, hojo, false);
            }
            else if (kmk.CyuCount == 1 & setAutoHojo)
            {
                //返されるリストは事業者に合わせた情報になるので、ここではコンポーネントで自前にフィルタを行わないほうがいい
                BEHojo cyu = m_Controller.JournalMasters.GetHojoListByKmkId(kmk.Id)[0];

                // A single middle class is set with setAutoSho true, so its single small class, if
                // it has exactly one, is filled as well.
                SetMasterHojo(drCr, cyu, true);
            }
        }

        /// <summary>
        /// 補助固定項目を設定する。
        /// </summary>
        /// <param name="drCr">固定項目が借方のものか貸方のものかを示すフラグ。</param>
        /// <param name="hojo">補助マスタエンティティ。</param>
        /// <param name="setAutoSho">固定項目が科目を参照することで自動的に指定されたものか</param>
        private void SetMasterHojo(DrCrMode drCr, BEHojo hojo, bool setAutoSho)
        {
            // A sub-account change always clears the small class first.
            SetMasterSho(drCr, null);

            IDrCrDefine define = GetDrCrDefine(drCr);
            // A null entry clears both the sub-account and middle class code cells and their
            // shared name.
            if (hojo == null)
            {
                Table.SetCellValue(0, define.BodyHojoCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyCyuCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyHojoTextName, string.Empty);
                SetHojoId(drCr, 0);
                return;
            }

            // Sub-accounts and middle classes share one ID field (DrHojoId/CrHojoId) and one name
            // cell; only the code cell differs by HojoType.
            if (hojo.HojoType == HojoType.Hojo)
            {
                Table.SetCellValue(0, define.BodyHojoCodeName, hojo.Code);
            }
            else
            {
                Table.SetCellValue(0, define.BodyCyuCodeName, hojo.Code);
            }
            Table.SetCellValue(0, define.BodyHojoTextName, hojo.Name);
            // The ID is stored before the tax default is applied.
            SetHojoId(drCr, hojo.Id);

            //補助科目が設定された場合、補助科目のデフォルト税区分を貸借区分に合わせてセットする
            //返されるリストは事業者に合わせた情報になるので、ここではコンポーネントで自前にフィルタを行わないほうがいい
            BETaxClass taxClass = m_Controller.JournalMasters.GetTaxClass(
                        (drCr == DrCrMode.Dr) ? hojo.DrTaxClassId : hojo.CrTaxClassId);
            // This entry's default tax replaces the account's default that SetMasterKmk set a
            // moment earlier.
            SetMasterTaxClass(drCr, taxClass);

            // When auto-fill is requested and the entry has exactly one small class, that small
            // class is set too, replacing the tax once more with its own default.
            if (hojo.ShoCount ==
                1 & setAutoSho)
            {
                //返されるリストは事業者に合わせた情報になるので、ここではコンポーネントで自前にフィルタを行わないほうがいい
                BEHojo sho =
                    m_Controller.JournalMasters.GetShoListByCyuId(hojo.Id)[0];

                SetMasterSho(drCr, sho);
            }
        }

        /// <summary>
        /// 小補助固定項目を設定する。
        /// </summary>
        /// <param name="drCr">固定項目が借方のものか貸方のものかを示すフラグ。</param>
        /// <param name="sho">小補助マスタエンティティ。</param>
        private void SetMasterSho(DrCrMode drCr, BEHojo sho)
        {
            // Small class values go to the side's small class code and name cells.
            IDrCrDefine define = GetDrCrDefine(drCr);
            // A null entry clears code, name and ID.
            if (sho == null)
            {
                Table.SetCellValue(0, define.BodyShoCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyShoTextName, string.Empty);
                SetShoId(drCr, 0);
                return;
            }

            Table.SetCellValue(0, define.BodyShoCodeName, sho.Code);
            Table.SetCellValue(0, define.BodyShoTextName, sho.Name);
            SetShoId(drCr, sho.Id);

            //小補助科目が設定された場合、小補助科目のデフォルト税区分を貸借区分に合わせてセットする
            //返されるリストは事業者に合わせた情報になるので、ここではコンポーネントで自前にフィルタを行わないほうがいい
            BETaxClass taxClass = m_Controller.JournalMasters.GetTaxClass(
                        (drCr == DrCrMode.Dr) ? sho.DrTaxClassId : sho.CrTaxClassId);
            // The small class default tax is last in the chain account, sub-account, small class,
            // so the level set most recently decides the tax.
            SetMasterTaxClass(drCr, taxClass);
        }

        /// <summary>
        /// 部門固定項目を設定する。
        /// </summary>
        /// <param name="drCr">固定項目が借方のものか貸方のものかを示すフラグ。</param>
        /// <param name="bu">部門マスタエンティティ。</param>
        /// <param name="autoBuSetting">指定された部門を設定するかどうか</param>
        /// <param name="isEnabledBu">部門を入力可能にするかどうか</param>
        private void SetMasterBu(DrCrMode drCr, BEBu bu, bool autoBuSetting, bool isEnabledBu)
        {
            // 科目参照ダイアログなど補助以下が決まっていて部門のみが渡ってこなかった場合はここに来る
            if (bu == null && autoBuSetting && (bu == null))
            {
                // With auto-setting requested and no department given, the project's common
                // department is used. It may still be null, and the field is then cleared below.
                bu = m_Controller.JournalMasters.GetCommonBu(m_ModifiedFixItem.MgrId, true);
            }

            // The side's define helper supplies the department cell names.
            IDrCrDefine define = GetDrCrDefine(drCr);

            if (bu != null)
            {
                // isEnabledBu gates only the cells: a given department's ID is stored even when
                // false, but its code and name are not written.
                if (isEnabledBu)
                {
                    Table.SetCellValue(0, define.BodyBuCodeName, bu.Code);
                    //仕訳タイプ０の場合は、行数が足りないので、表示しない。
                    if (m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow)
                    {
                        // The department name cell exists only in the single-row layout, so it is
                        // written only there.
                        Table.SetCellValue(0, define.BodyBuTextName, bu.Name);
                    }
                }
                SetBuId(drCr, bu.Id);
                return;
            }

            // With no department, code, name (single-row only) and ID are cleared.
            Table.SetCellValue(0, define.BodyBuCodeName, string.Empty);
            //仕訳タイプ０の場合は、行数が足りないので、表示しない。
            if (m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow)
            {
                Table.SetCellValue(0, define.BodyBuTextName, string.Empty);
            }
            SetBuId(drCr, 0);
        }

        /// <summary>
        /// プロジェクト固定項目を設定する。
        /// </summary>
        /// <param name="mgr">プロジェクトマスタエンティティ。</param>
        private void SetMasterMgr(BEMgr mgr)
        {
            // The dialog edits one row, so every cell write targets row 0.
            int row = 0;
            if (mgr == null)
            {
                // 部門管理モードサポート対象外システムの場合は、デフォルト部門を更新しない
                if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    // Clearing the project also clears both departments when departments are
                    // managed, since the department list is filtered by project.
                    SetMasterBu(DrCrMode.Dr, null, false, false);
                    SetMasterBu(DrCrMode.Cr, null, false, false);
                }
                Table.SetCellValue(row, "MgrCode", string.Empty);
                // The name cell test reads the controller's DisplaySlipStyle, while the table
                // layout came from the constructor argument; MgrName exists only in single-row
                // tables.
                if (m_Controller.DisplaySlipStyle == DisplaySlipStyle.DisplaySingleRow)
                {
                    Table.SetCellValue(row, "MgrName", string.Empty);
                }
                m_ModifiedFixItem.MgrId = 0;
            }
            else
            {
                Table.SetCellValue(row, "MgrCode", mgr.Code);
                if (m_Controller.DisplaySlipStyle == DisplaySlipStyle.DisplaySingleRow)
                {
                    Table.SetCellValue(row, "MgrName", mgr.Name);
                }
                // The new project ID is stored before the department checks below.
                m_ModifiedFixItem.MgrId = mgr.Id;

                //貸借の部門は必ずクリアする
                // 部門管理モードサポート対象外システムの場合は、デフォルト部門を更新しない
                if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    // Choosing a project clears any department already set on either side, so no
                    // department from the previous project remains.
                    if (m_ModifiedFixItem.DrBuId > 0)
                    {
                        m_ModifiedFixItem.DrBuId = 0;
                        Table.SetCellValue(row, "DrBuCode", string.Empty);
                        Table.SetCellValue(row, "DrBuText", string.Empty);
                    }
                    if (m_ModifiedFixItem.CrBuId > 0)
                    {
                        m_ModifiedFixItem.CrBuId = 0;
                        Table.SetCellValue(row, "CrBuCode", string.Empty);
                        Table.SetCellValue(row, "CrBuText", string.Empty);
                    }

                    // 参照ダイアログの初期化
                    if (m_ModifiedFixItem.MgrId != 0 && m_RefDialogBu != null)
                    {
                        // 部門は参照ダイアログを再構成する
                        m_RefDialogBu.Items.Clear();
                        // The department dialog is refilled for the new project when InitRefDialog
                        // has created it.
                        m_RefDialogBu.Items.AddRange(
                            m_Controller.JournalMasters.GetFilteredBuExList(m_ModifiedFixItem.MgrId));
                    }
                }
            }
            // 部門管理モードサポート対象外システムの場合は、デフォルト部門を更新しない
            if (m_Controller.Comp.BuManageMode != BuManageMode.NotManage)
            {
                // The controller's initial department follows the project now in the edited item,
                // including project 0 after clearing.
                m_Controller.InitialBu = m_Controller.JournalMasters.GetInitialBu(m_ModifiedFixItem.MgrId, false);
            }
            // The hierarchical dialog's account lock state is updated for the project. This call
            // needs InitRefDialog to have created the dialog.
            m_RefDialogEx.UpdateKmkWindLock(m_ModifiedFixItem.MgrId);
        }

        /// <summary>
        /// 税区分固定項目を設定する。
        /// </summary>
        /// <param name="drCr">貸借区分。</param>
        /// <param name="taxClass">税区分エンティティ。</param>
        private void SetMasterTaxClass(DrCrMode drCr, BETaxClass taxClass)
        {
            IDrCrDefine define = GetDrCrDefine(drCr);

            // A null tax class clears both cells and the ID.
            if (taxClass == null)
            {
                Table.SetCellValue(0, define.BodyTaxClassCodeName, string.Empty);
                Table.SetCellValue(0, define.BodyTaxClassTextName, string.Empty);
                SetTaxClassId(drCr, 0);
                return;
            }
            // Two-row shows the tax code. Single-row clears the code cell and shows the name;
            // Table_GotCellFocus puts the code back only while the cell is focused.
            switch (m_DisplayRowCountType)
            {
                case DisplaySlipStyle.DisplayTwoRow:
                    Table.SetCellValue(0, define.BodyTaxClassCodeName, taxClass.Code);
                    break;
                case DisplaySlipStyle.DisplaySingleRow:
                    Table.SetCellValue(0, define.BodyTaxClassCodeName, string.Empty);
                    Table.SetCellValue(0, define.BodyTaxClassTextName, taxClass.Name);
                    break;
            }
            // The ID is stored in both styles.
            SetTaxClassId(drCr, taxClass.Id);
        }

        #region 科目名称を検索

        /// <summary>
        /// 科目を検証する。
        /// </summary>
        /// <param name="cellName">科目のセル名。</param>
        /// <param name="code">科目コード。</param>
        /// <returns>検証結果。</returns>
        private bool ValidateKmk(string cellName, string code)
        {
            BEKmk kmk = null;
            // An empty code is valid and clears the account. A non-empty code not found in the
            // masters fails and changes nothing.
            if (!string.IsNullOrEmpty(code))
            {
                kmk = m_Controller.JournalMasters.GetKmk(code, true);
                if (kmk == null)
                {
                    return false;
                }
            }

            // A found account is applied with auto-fill, so a single sub-account or middle class
            // is filled in immediately.
            SetMasterKmk(GetDrCrMode(cellName), kmk, true);
            return true;
        }

        /// <summary>
        /// 補助を検証する。
        /// </summary>
        /// <param name="cellName">補助のセル名。</param>
        /// <param name="code">補助コード。</param>
        /// <returns>検証結果。</returns>
        private bool ValidateHojo(string cellName, string code)
        {
            DrCrMode drCr = GetDrCrMode(cellName);
            int kmkId = GetKmkId(drCr);
            // A sub-account is validated only after an account is set on the same side; account ID
            // 0 fails.
            if (kmkId == 0)
            {
                return false;
            }

            BEKmk kmk = m_Controller.JournalMasters.GetKmk(kmkId, false);
            // The code is looked up within the side's current account.
            BEHojo hojo = m_Controller.JournalMasters.GetHojo(code, kmk.Id);
            if (hojo == null)
            {
                return false;
            }
            // Applied without small class auto-fill.
            SetMasterHojo(drCr, hojo, false);
            return true;
        }

        /// <summary>
        /// 中分類を検証する。
        /// </summary>
        /// <param name="cellName">中分類のセル名。</param>
        /// <param name="code">中分類コード。</param>
        /// <returns>検証結果。</returns>
        private bool ValidateCyu(string cellName, string code)
        {
            // Same preconditions as ValidateHojo: a set account on that side.
            DrCrMode drCr = GetDrCrMode(cellName);
            int kmkId = GetKmkId(drCr);
            if (kmkId == 0)
            {
                return false;
            }

            BEKmk kmk = m_Controller.JournalMasters.GetKmk(kmkId, false);
            BEHojo cyu = m_Controller.JournalMasters.GetHojo(code, kmk.Id);
            // Only an entry of type Cyu passes.
            if (cyu == null ||
                cyu.HojoType != HojoType.Cyu)
            {
                return false;
            }
            // Applied with auto-fill, so a middle class with exactly one small class gets it
            // filled in.
            SetMasterHojo(GetDrCrMode(cellName), cyu, true);
            return true;
        }

        /// <summary>
        /// 小分類を検証する。
        /// </summary>
        /// <param name="cellName">小分類のセル名。</param>
        /// <param name="code">小分類コード。</param>
        /// <returns>検証結果。</returns>
        private bool ValidateSho(string cellName, string code)
        {
            DrCrMode drCr = GetDrCrMode(cellName);
            int hojoId = GetHojoId(drCr);
            // The small class is resolved under the entry stored in the side's sub-account ID. If
            // that entry is missing or is not a middle class, validation fails.
            BEHojo cyu = m_Controller.JournalMasters.GetHojo(hojoId);
            if (cyu == null ||
                cyu.HojoType != HojoType.Cyu)
            {
                return false;
            }
            // The found entry must also have type Sho.
            BEHojo sho = m_Controller.JournalMasters.GetSho(code, cyu.Id);
            if (sho == null || sho.HojoType != HojoType.Sho)
            {
                return false;
            }
            SetMasterSho(drCr, sho);
            return true;
        }

        /// <summary>
        /// 税区分を検証する。
        /// </summary>
        /// <param name="cellName">税区分のセル名。</param>
        /// <param name="code">税区分コード。</param>
        /// <returns>検証結果。</returns>
        private bool ValidateTaxClass(string cellName, string code)
        {
            // The code is checked against the tax masters only, not against the account.
            BETaxClass tax = m_Controller.JournalMasters.GetTaxClass(code);
            if (tax == null)
            {
                return false;
            }
            // The chosen tax replaces any default that came from the account levels.
            SetMasterTaxClass(GetDrCrMode(cellName), tax);
            return true;
        }

        /// <summary>
        /// プロジェクトを検証する。
        /// </summary>
        /// <param name="code">プロジェクトコード。</param>
        /// <returns>検証結果。</returns>
        private bool ValidateMgr(string code)
        {
            BEMgr mgr = null;
            // An empty code is valid and clears the project; an unknown code fails and changes
            // nothing.
            if (!string.IsNullOrEmpty(code))
            {
                mgr = m_Controller.JournalMasters.GetMgr(code, true);
                if (mgr == null)
                {
                    return false;
                }
            }

            // Applying the project also clears both departments and reloads the department list.
            SetMasterMgr(mgr);
            return true;
        }

        /// <summary>
        /// 部門を検証する。
        /// </summary>
        /// <param name="cellName">部門のセル名。</param>
        /// <param name="code">部門コード。</param>
        /// <returns>検証結果。</returns>
        private bool ValidateBu(string cellName, string code)
        {
            BEBu bu = null;
            // An empty code is valid and clears the department.
            if (!string.IsNullOrEmpty(code))
            {
                //Validate時は有効フラグを無視して検証を行う。
                bu = m_Controller.JournalMasters.GetBu(code, true, m_ModifiedFixItem.MgrId);
                if (bu == null)
                {
                    return false;
                }
            }

            // autoBuSetting is false because a concrete or deliberately empty department was
            // entered; the cell is treated as enabled.
            SetMasterBu(GetDrCrMode(cellName), bu, false, true);
            return true;
        }

        #endregion

        #region プロパティ操作
        /// <summary>
        /// 科目のIDを取得する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <returns>科目のID。</returns>
        private int GetKmkId(DrCrMode drCr)
        {
            // Each get/set pair below maps a side to the Dr* or Cr* field of m_ModifiedFixItem and
            // throws for any other mode, including the DrCrMode.None that GetDrCrMode returns for
            // cells without a side.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_ModifiedFixItem.DrKmkId;
                case DrCrMode.Cr:
                    return m_ModifiedFixItem.CrKmkId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 科目のIDを設定する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <param name="id">科目のID。</param>
        private void SetKmkId(DrCrMode drCr, int id)
        {
            // The SetMaster* methods store IDs only through setters like this one.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_ModifiedFixItem.DrKmkId = id;
                    break;
                case DrCrMode.Cr:
                    m_ModifiedFixItem.CrKmkId = id;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 補助のIDを取得する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <returns>補助のID。</returns>
        private int GetHojoId(DrCrMode drCr)
        {
            // The sub-account ID also holds a middle class, since both are BEHojo entries.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_ModifiedFixItem.DrHojoId;
                case DrCrMode.Cr:
                    return m_ModifiedFixItem.CrHojoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 補助のIDを設定する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <param name="id">補助のID。</param>
        private void SetHojoId(DrCrMode drCr, int id)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_ModifiedFixItem.DrHojoId = id;
                    break;
                case DrCrMode.Cr:
                    m_ModifiedFixItem.CrHojoId = id;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 小補助科目のIDを取得する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <returns>小補助科目のID。</returns>
        private int GetShoId(DrCrMode drCr)
        {
            // Small class ID, used by GetSelectedEntity and the unchanged-cell auto-fill.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_ModifiedFixItem.DrShoId;
                case DrCrMode.Cr:
                    return m_ModifiedFixItem.CrShoId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }

        }

        /// <summary>
        /// 小補助科目のIDを設定する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <param name="id">小補助科目のID。</param>
        private void SetShoId(DrCrMode drCr, int id)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_ModifiedFixItem.DrShoId = id;
                    break;
                case DrCrMode.Cr:
                    m_ModifiedFixItem.CrShoId = id;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 部門のIDを取得する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <returns>部門のID。</returns>
        private int GetBuId(DrCrMode drCr)
        {
            // Department ID, read by the department dialog and the match-copy logic.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_ModifiedFixItem.DrBuId;
                case DrCrMode.Cr:
                    return m_ModifiedFixItem.CrBuId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 部門のIDを設定する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <param name="id">部門のID。</param>
        private void SetBuId(DrCrMode drCr, int id)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_ModifiedFixItem.DrBuId = id;
                    break;
                case DrCrMode.Cr:
                    m_ModifiedFixItem.CrBuId = id;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 税区分のIDを取得する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <returns>税区分のID。</returns>
        private int GetTaxClassId(DrCrMode drCr)
        {
            // Tax ID, compared before reapplying a tax from the dialog.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_ModifiedFixItem.DrTaxClassId;
                case DrCrMode.Cr:
                    return m_ModifiedFixItem.CrTaxClassId;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// 税区分のIDを設定する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <param name="id">税区分のID。</param>
        private void SetTaxClassId(DrCrMode drCr, int id)
        {
            switch (drCr)
            {
                case DrCrMode.Dr:
                    m_ModifiedFixItem.DrTaxClassId = id;
                    break;
                case DrCrMode.Cr:
                    m_ModifiedFixItem.CrTaxClassId = id;
                    break;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }

        /// <summary>
        /// セルの位置から貸借区分のタイプを取得する。
        /// </summary>
        /// <param name="cellName">セル名。</param>
        /// <returns>貸借区分のタイプ。</returns>
        private DrCrMode GetDrCrMode(string cellName)
        {
            // Only the six code cell names per side map to a side. Name cells such as DrKmkText,
            // and MgrCode, return None, so callers must pass a code cell before using the result
            // with the ID helpers.
            if (cellName == "DrKmkCode" || cellName == "DrHojoCode" || cellName == "DrCyuCode" ||
                cellName == "DrShoCode" || cellName == "DrTaxClassCode" || cellName == "DrBuCode")
            {
                return DrCrMode.Dr;
            }

            if (cellName == "CrKmkCode" || cellName == "CrHojoCode" || cellName == "CrCyuCode" ||
                cellName == "CrShoCode" || cellName == "CrTaxClassCode" || cellName == "CrBuCode")
            {
                return DrCrMode.Cr;
            }

            return DrCrMode.None;
        }
        #endregion

        #region イベント処理
        /// <summary>
        /// 科目名の参照ダイアログを開く。
        /// </summary>
        /// <param name="cellName">セルの名前。</param>
        private void ShowKmkRefDialog(string cellName)
        {
            // The hierarchical dialog is reused; selection, position, type and filter are reset on
            // every show.
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }

            // The current account, or a lower level if set, becomes the preselected entry.
            m_RefDialogEx.SelectedItem = GetSelectedEntity(GetDrCrMode(cellName));

            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

            m_RefDialogEx.ExtensionSetting.Type = EntityType.Kmk;
            // The filter keeps account entries only.
            m_RefDialogEx.ExtensionSetting.ListViewFilter =
                entity => entity.EntityType == EntityType.Kmk;
            // HasDisplayItems is checked after the filter is set, so an empty filtered list shows
            // the no-data message instead of an empty dialog.
            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }
            // BeginInvoke defers the modeless Show until the current table event has finished; the
            // close then arrives through RefDialog_VisibleChanged.
            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 補助名の参照ダイアログを開く。
        /// </summary>
        /// <param name="cellName">セルの名前。</param>
        private void ShowHojoRefDialog(string cellName)
        {
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            // kmkId is captured before the lambda, so the filter uses the account that was set
            // when the dialog opened.
            int kmkId = GetKmkId(drCr);

            m_RefDialogEx.SelectedItem = GetSelectedEntity(drCr);

            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

            m_RefDialogEx.ExtensionSetting.Type = EntityType.Hojo;
            // Example: with debit account ID 12, only sub-accounts whose ParentId is 12 are
            // listed; with no account set, kmkId is 0.
            m_RefDialogEx.ExtensionSetting.ListViewFilter =
                entity => entity.ParentId == kmkId && entity.EntityType == EntityType.Hojo;
            // An account without sub-accounts yields the no-data message.
            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }
            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 中分類
        /// の参照ダイアログを開く。
        /// </summary>
        /// <param name="cellName">セルの名前。</param>
        private void ShowCyuRefDialog(string cellName)
        {
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            int kmkId = GetKmkId(drCr);

            m_RefDialogEx.SelectedItem = GetSelectedEntity(drCr);

            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

            // Middle classes are filtered by the same captured account.
            m_RefDialogEx.ExtensionSetting.Type = EntityType.Cyu;
            m_RefDialogEx.ExtensionSetting.ListViewFilter =
                entity => entity.ParentId == kmkId && entity.EntityType == EntityType.Cyu;
            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }
            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 小名
        /// の参照ダイアログを開く。
        /// </summary>
        /// <param name="cellName">セルの名前。</param>
        private void ShowShoRefDialog(string cellName)
        {
            if (m_RefDialogEx == null)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            // Small classes are filtered by the entry stored in the sub-account ID, which must be
            // a middle class for any small class to match.
            int cyuId = GetHojoId(drCr);

            m_RefDialogEx.SelectedItem = GetSelectedEntity(drCr);

            m_RefDialogEx.Location = ClTool.GetPopupLocation(Table.RefButton);

            m_RefDialogEx.ExtensionSetting.Type = EntityType.Sho;
            m_RefDialogEx.ExtensionSetting.ListViewFilter =
                entity => entity.ParentId == cyuId && entity.EntityType == EntityType.Sho;
            if (!m_RefDialogEx.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }
            BeginInvoke(new Action<IWin32Window>(m_RefDialogEx.Show), this);
        }

        /// <summary>
        /// 科目体系に設定されている固定項目を返す
        /// </summary>
        /// <param name="drCr">貸借区分。</param>
        /// <returns></returns>
        private BERefEntityEx GetSelectedEntity(DrCrMode drCr)
        {
            // Most specific first: a set small class wins, then a sub-account or middle class,
            // then the account. With nothing set, null is returned and the dialog has no
            // preselection.
            int shoId = GetShoId(drCr);
            if (shoId > 0)
            {
                BEHojo hojo = m_Controller.JournalMasters.GetHojo(shoId);
                if (hojo != null)
                {
                    BERefEntityEx entity = new BERefEntityEx();
                    entity.Id = hojo.Id;
                    entity.EntityType = EntityType.Sho;
                    // A small class's parent is its middle class.
                    entity.ParentId = hojo.CyuId;
                    entity.ParentEntityType = EntityType.Cyu;
                    entity.Target = hojo;
                    return entity;
                }
            }

            int hojoId = GetHojoId(drCr);
            if (hojoId > 0)
            {
                BEHojo hojo = m_Controller.JournalMasters.GetHojo(hojoId);
                if (hojo != null)
                {
                    // Sub-account and middle class entries both use the account as parent.
                    if (hojo.HojoType == HojoType.Hojo)
                    {
                        BERefEntityEx entity = new BERefEntityEx();
                        entity.Id = hojo.Id;
                        entity.EntityType = EntityType.Hojo;
                        entity.ParentId = hojo.KmkId;
                        entity.ParentEntityType = EntityType.Kmk;
                        return entity;
                    }
                    if (hojo.HojoType == HojoType.Cyu)
                    {
                        BERefEntityEx entity = new BERefEntityEx();
                        entity.Id = hojo.Id;
                        entity.EntityType = EntityType.Cyu;
                        entity.ParentId = hojo.KmkId;
                        entity.ParentEntityType = EntityType.Kmk;
                        return entity;
                    }
                }
            }

            int kmkId = GetKmkId(drCr);
            if (kmkId > 0)
            {
                BEKmk kmk = m_Controller.JournalMasters.GetKmk(kmkId, true);
                if (kmk != null)
                {
                    BERefEntityEx entity = new BERefEntityEx();
                    entity.Id = kmk.Id;
                    entity.EntityType = EntityType.Kmk;
                    // An account is top level, so its parent ID is 0.
                    entity.ParentId = 0;
                    entity.ParentEntityType = EntityType.Kmk;
                    entity.Target = kmk;
                    return entity;
                }
            }
            return null;
        }

        /// <summary>
        /// 税区分名の参照ダイアログを開く。
        /// </summary>
        /// <param name="cellName">セルの名前。</param>
        private void ShowTaxClassRefDialog(string cellName)
        {
            // Without a tax dialog this returns silently.
            if (m_RefDialogTax == null)
            {
                return;
            }

            // アドバンスリストを表示する座標をセル上に変更。
            m_RefDialogTax.Location = ClTool.GetPopupLocation(Table.RefButton);

            List<BETaxClass> list = null;
            // The list is rebuilt on every show.
            m_RefDialogTax.Items.Clear();
            BETaxClass drTaxClass = null;
            // 科目の選択についてはＤＢからではなくコントローラから
            drTaxClass = m_Controller.JournalMasters.GetTaxClass(this.GetTaxClassId(this.GetDrCrMode(cellName)));
            
            // With a current tax class, the list is narrowed by its code for the company. If that
            // yields nothing, or no tax is set, the company-filtered list is used.
            if (drTaxClass != null)
            {
                list = ClTool.GetFilteredTaxClassList(m_Controller.TaxClassList,
                                                                       drTaxClass.Code, m_Controller.XComp.Comp);
            }
            if (list != null && list.Count > 0)
            {
                // リストボックスに補助内容を追加。
                m_RefDialogTax.Items.AddRange(list);
            }
            else
            {
                // リストボックスに補助内容を追加。
                m_RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(m_Controller.TaxClassList,
                                                                       m_Controller.XComp.Comp));                
            }

            // Shows the no-data message when even the fallback list is empty.
            if (!m_RefDialogTax.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }
            // The current tax becomes the selection, and the show-all box is unchecked to match
            // the narrowed list just loaded.
            m_RefDialogTax.SelectedItem = drTaxClass;
            m_RefDialogTax.ShowAllEntityCheckBoxChecked = false;

            BeginInvoke(new Action<IWin32Window>(m_RefDialogTax.Show), this);
        }

        /// <summary>
        /// プロジェクト名の参照ダイアログを開く。
        /// </summary>
        private void ShowMgrRefDialog()
        {
            // The project list is fixed at InitRefDialog, so emptiness is checked before
            // positioning.
            if (m_RefDialogMgr == null || !m_RefDialogMgr.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }

            m_RefDialogMgr.Location = ClTool.GetPopupLocation(Table.RefButton);

            // 設定済みのプロジェクトを選択状態にする
            m_RefDialogMgr.SelectedItem = m_Controller.JournalMasters.GetMgr(m_ModifiedFixItem.MgrId, false);
            // The current project is preselected before the deferred show.
            BeginInvoke(new Action<IWin32Window>(m_RefDialogMgr.Show), this);
        }

        /// <summary>
        /// 部門名の参照ダイアログを開く。
        /// </summary>
        /// <param name="cellName">セルの名前。</param>
        private void ShowBuRefDialog(string cellName)
        {
            // Missing dialog or empty department list shows the no-data message.
            if (m_RefDialogBu == null || !m_RefDialogBu.HasDisplayItems)
            {
                TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", Text);
                return;
            }

            m_RefDialogBu.Location = ClTool.GetPopupLocation(Table.RefButton);

            // The current department of the side is preselected.
            m_RefDialogBu.SelectedItem = m_Controller.JournalMasters.GetBuEx(GetBuId(GetDrCrMode(cellName)), true);

            // リファレンスの表示時にすべて表示するかどうかのフラグチェックする。
            if (ApplicationConfig.AppId == "Ssc20")
            {
                // For application id "Ssc20", show-all is enabled only when the controller's
                // department group exists, belongs to the edited project and is not 0.
                m_RefDialogBu.ShowAllEntityCheckBoxEnabled = m_Controller.BuGroup != null &&
                                                             m_Controller.BuGroup.MgrId ==
                                                             m_ModifiedFixItem.MgrId &&
                                                             m_Controller.BuGroupId != 0;
                // When the box is disabled it is forced checked.
                if (!m_RefDialogBu.ShowAllEntityCheckBoxEnabled)
                {
                    m_RefDialogBu.ShowAllEntityCheckBoxChecked = true;
                }
            }

            BeginInvoke(new Action<IWin32Window>(m_RefDialogBu.Show), this);
        }

        /// <summary>
        /// 階層参照ダイアログが閉じられた後の処理。
        /// </summary>
        /// <param name="dialogResult">dialogの結果。</param>
        private void RefDialogEntityExClosed(DialogResult dialogResult)
        {
            // 参照ダイアログを閉じるとフォーカスセルが検証対象でなくなる場合があるので、Nameプロパティを退避する。
            string cellName = Table.InputName;

            // A cancelled dialog returns focus to the cell that was being edited.
            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(Table.InputRow, cellName);
                return;
            }

            BERefEntityEx entity = m_RefDialogEx.SelectedItem;
            // An OK without a selection does nothing.
            if (entity == null)
            {
                return;
            }

            BEKmk kmk = null;
            BEHojo hojo = null;
            BEHojo sho = null;

            // Entries are resolved through the controller by ID. A sub-account or middle class
            // also fetches its account; a small class fetches its account and its middle class, so
            // all levels can be applied.
            switch (entity.EntityType)
            {
                case EntityType.Kmk:
                    //コンポーネントにはフィルタされた科目リストのみを登録しているのでコントローラから取得する。
                    kmk = m_Controller.JournalMasters.GetKmk(entity.Id, false);
                    break;
                case EntityType.Hojo:
                case EntityType.Cyu:
                    //コンポーネントにはフィルタされた補助リストからのみ選択可能
                    hojo = m_Controller.JournalMasters.GetHojo(entity.Id);
                    kmk = m_Controller.JournalMasters.GetKmk(hojo.KmkId, false);
                    break;
                case EntityType.Sho:
                    //コンポーネントにはフィルタされた小補助リストからのみ選択可能
                    sho = m_Controller.JournalMasters.GetHojo(entity.Id);
                    kmk = m_Controller.JournalMasters.GetKmk(sho.KmkId, false);
                    hojo = m_Controller.JournalMasters.GetHojo(sho.CyuId);
                    break;
                default:
                    // Any other entity type throws.
                    throw new TormetoException("想定していないエンティティタイプが設定されています。");
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            // Old account and sub-account IDs are captured before any change, so the tests below
            // tell whether the pick moved to another account.
            int kmkId = GetKmkId(drCr);
            int hojoId = GetHojoId(drCr);

            // A different account, or none, is applied with auto-fill, which also clears
            // sub-account, small class, department and tax on that side.
            if (kmk == null || kmk.Id != kmkId)
            {
                SetMasterKmk(drCr, kmk, true);
            }
            if (kmk != null && hojo != null)
            {
                //階層補助科目として設定されている場合は補助が選択可能になっている。
                // もしくは、科目が再設定された場合も設定済みの補助科目IDと一致するので、データをセットしても構わない。
                if (kmk.HojoCount > 1 || kmk.CyuCount > 1 || kmk.Id == kmkId)
                {
                    // Example: the new account has one middle class and SetMasterKmk already
                    // filled it. Its counts are not above 1 and the account changed, so this block
                    // is skipped and the auto-filled value stays. A pick under the unchanged
                    // account always reaches here and applies the entry if its ID differs.
                    if (hojo.Id != hojoId)
                    {
                        SetMasterHojo(drCr, hojo, true);
                    }
                }
                if (hojo.HojoType == HojoType.Cyu && sho != null)
                {
                    //階層補助科目として設定されている場合は中分類も補助科目として選択できるようになっている
                    // もしくは、中分類科目が再設定された場合も設定済みの中分類科目IDと一致するので、データセットしても構わない。
                    if (hojo.ShoCount > 1 || hojo.Id == hojoId)
                    {
                        // The small class follows the same rule: its middle class has several
                        // small classes, or is the one already set before the pick.
                        if (sho.Id != GetShoId(drCr))
                        {
                            SetMasterSho(drCr, sho);
                        }
                    }
                }
            }

            BEKmk drKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.DrKmkId, false);
            BEKmk crKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.CrKmkId, false);
            // A notice appears when an account cell was active or the account changed, and
            // CheckInputJournal rejects the debit/credit pair; input is not cancelled.
            if ((cellName == "DrKmkCode" || cellName == "CrKmkCode" || (kmk != null && kmk.Id != kmkId)) && !JournalCommonTools.CheckInputJournal(drKmk, crKmk))
            {
                //貸借ともに入力不可科目となった場合は再入力を促す
                TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", Text);
            }

            // Enabled flags are refreshed before choosing the next cell, because
            // GetNextFocusCellNameForRefDialogEx tests the Enabled state of the sub-account,
            // middle and small class cells.
            ControlCellsEnabled();

            string nextCellName = GetNextFocusCellNameForRefDialogEx(drCr);
            // A department as next stop triggers auto-fill. With match-copy on the opposite side's
            // department is used; otherwise, or if that side has none, the initial department for
            // this side's account and the project is used.
            if (nextCellName == "DrBuCode" || nextCellName == "CrBuCode")
            {
                // 部門コピーフラグ
                BEBu matchBuCopyBu = null;
                if (m_Controller.RefAndInputSetting.IsMatchBuCopy)
                {
                    matchBuCopyBu = m_Controller.JournalMasters.GetBu(GetBuId(drCr == DrCrMode.Dr ? DrCrMode.Cr
                               :       DrCrMode.Dr), true);
                }
                // 反対側の部門がなければ初期部門を使う
                if (matchBuCopyBu == null)
                {
                    matchBuCopyBu = m_Controller.JournalMasters.GetBu(
                        this.m_Controller.GetInitialBuId(
                            this.GetKmkId(drCr),
                            m_ModifiedFixItem.MgrId),
                        true);
                }
                if (matchBuCopyBu != null)
                {
                    // 元の処理で部門に値が入っているならコピーしない
                    if (GetBuId(drCr) == 0)
                    {
                        // An existing department is never overwritten.
                        SetMasterBu(drCr, matchBuCopyBu, false, true);
                    }
                    // 部門が設定されたので、借方なら貸方科目へ、貸方なら次のコントロールへ移動する
                    if (drCr == DrCrMode.Dr)
                    {
                        // Whether or not the value was written, focus skips the department: debit
                        // continues at the credit account, and credit leaves the table.
                        nextCellName = "CrKmkCode";
                    }
                    else
                    {
                        m_MoveNextControl = true;
                    }
                }
            }
            // m_MoveNextControl may also come from GetNextCellName when the credit side has
            // nothing more to enter. Focus moves to the next control after the table and the flag
            // is reset; if there is no such control, the flag stays set and focus is left as it
            // is.
            if (m_MoveNextControl)
            {
                Control control = GetNextControl(Table, true);
                if (control != null)
                {
                    control.Focus();
                    m_MoveNextControl = false;
                    return;
                }
            }
            else
            {
                // 次のセルにフォーカスを当てる
                if (!string.IsNullOrEmpty(nextCellName))
                {
                    // A named next cell is focused through SetCellFocus, which steps back if that
                    // cell is disabled.
                    SetCellFocus(Table.InputRow, nextCellName);
                    return;
                }
                else
                {
                    // 次のセルが決まらない場合は次の入力セルへ移動する
                    Table.NextInputCell(cellName);
                }
            }
        }

        /// <summary>
        /// 税区分用参照ダイアログが閉じられた後の処理。
        /// </summary>
        /// <param name="dialogResult">dialogの結果。</param>
        private void RefDialogTaxClassClosed(DialogResult dialogResult)
        {
            // The input cell and row are read before anything can change focus.
            string cellName = Table.InputName;
            int row = Table.InputRow;

            // Cancel returns to the cell being edited.
            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(row, cellName);
                return;
            }

            BETaxClass taxClass = m_RefDialogTax.SelectedItem;
            if (taxClass == null)
            {
                return;
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            // Reapplying the same tax is skipped.
            if (taxClass.Id != GetTaxClassId(drCr))
            {
                SetMasterTaxClass(drCr, taxClass);
            }

            // The forward lookup may set m_MoveNextControl when the credit tax is the last stop on
            // that side.
            string newCellName = GetNextFocusCellName(cellName, true);

            if (m_MoveNextControl)
            {
                Control control = GetNextControl(Table, true);
                if (control != null)
                {
                    control.Focus();
                    m_MoveNextControl = false;
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(newCellName))
                {
                    // With no named next cell, enabled flags are refreshed before moving to the
                    // table's next input cell.
                    ControlCellsEnabled();
                    Table.NextInputCell(cellName);
                }
                else
                {
                    SetCellFocus(row, newCellName);
                }
            }
        }

        /// <summary>
        /// プロジェクト用参照ダイアログが閉じられた後の処理
        /// </summary>
        /// <param name="dialogResult">dialogの結果。</param>
        private void RefDialogMgrClosed(DialogResult dialogResult)
        {
            // Same capture of cell and row as the tax handler.
            string cellName = Table.InputName;
            int row = Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(row, cellName);
                return;
            }

            BEMgr mgr = m_RefDialogMgr.SelectedItem;
            // Picking the project already set does nothing, not even moving focus.
            if (mgr == null || mgr.Id == m_ModifiedFixItem.MgrId)
            {
                return;
            }

            // Applying the project clears departments and reloads the department list; the enabled
            // flags follow.
            SetMasterMgr(mgr);
            ControlCellsEnabled();

            //次のセルを明示的に求めてフォーカスを移動する
            string newCellName = GetNextFocusCellName(cellName, true);
            // The forward lookup from MgrCode names the debit account.
            if (string.IsNullOrEmpty(newCellName))
            {
                Table.NextInputCell(cellName);
            }
            else
            {
                SetCellFocus(row, newCellName);
            }
        }

        /// <summary>
        /// 部門用参照ダイアログが閉じられた後の処理
        /// </summary>
        /// <param name="dialogResult">dialogの結果。</param>
        private void RefDialogBuClosed(DialogResult dialogResult)
        {
            // Same capture of cell and row as the other close handlers.
            string cellName = Table.InputName;
            int row = Table.InputRow;

            if (dialogResult != DialogResult.OK)
            {
                SetCellFocus(row, cellName);
                return;
            }

            BEBuEx bu = m_RefDialogBu.SelectedItem;
            if (bu == null)
            {
                return;
            }

            // The extended entity wraps the department in Target; anything that is not a BEBu is
            // ignored.
            BEBu targetBu = bu.Target as BEBu;
            if (targetBu == null)
            {
                return;
            }

            DrCrMode drCr = GetDrCrMode(cellName);
            if (targetBu.Id != GetBuId(drCr))
            {
                // autoBuSetting is true, but it has no effect here because a department is passed.
                SetMasterBu(drCr, targetBu, true, true);
            }

            string newCellName = GetNextFocusCellName(cellName, true);

            // As with tax, reaching the end of the credit side leaves the table.
            if (m_MoveNextControl)
            {
                Control control = GetNextControl(Table, true);
                if (control != null)
                {
                    control.Focus();
                    m_MoveNextControl = false;
                    return;
                }
            }
            else
            {
                if (string.IsNullOrEmpty(newCellName))
                {
                    ControlCellsEnabled();
                    Table.NextInputCell(cellName);
                }
                else
                {
                    SetCellFocus(row, newCellName);
                }
            }
        }
        #endregion

        #region ユーティリティ
        /// <summary>
        /// コントロールの入力可否を制御する。
        /// </summary>
        private void ControlCellsEnabled()
        {
            // Project and both account codes are enabled at all times. Every other input cell is
            // derived from the current IDs, so this runs after ID changes and before focus moves;
            // SetCellFocus calls it itself.
            Table.BodyColumns.GetCell("MgrCode").Enabled = true;
            Table.BodyColumns.GetCell("DrKmkCode").Enabled = true;
            Table.BodyColumns.GetCell("CrKmkCode").Enabled = true;

            // 科目入力可否の制御。
            if (m_ModifiedFixItem.DrKmkId != 0)
            {
                // For a set account, sub-account, middle class and tax cells follow the account's
                // own flags, and the department follows account and company when departments are
                // managed.
                BEKmk drKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.DrKmkId, true);
                if (drKmk != null)
                {
                    Table.BodyColumns.GetCell("DrHojoCode").Enabled = JournalCommonTools.GetHojoEnabled(drKmk);
                    Table.BodyColumns.GetCell("DrCyuCode").Enabled = JournalCommonTools.GetCyuEnabled(drKmk);
                    Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(drKmk);
                    // 部門管理モードサポート対象外システムの場合は、部門の入力可否を変更しない
                    if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        Table.BodyColumns.GetCell("DrBuCode").Enabled = JournalCommonTools.GetBuEnabled(drKmk, m_Controller.XComp.Comp);
                    }
                }
            }
            else
            {
                // Without an account all lower cells on that side are disabled; the department
                // follows GetBuEnabled for no account.
                Table.BodyColumns.GetCell("DrHojoCode").Enabled = false;
                Table.BodyColumns.GetCell("DrCyuCode").Enabled = false;
                Table.BodyColumns.GetCell("DrShoCode").Enabled = false;
                Table.BodyColumns.GetCell("DrTaxClassCode").Enabled = false;
                // 部門管理モードサポート対象外システムの場合は、部門の入力可否を変更しない
                if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    Table.BodyColumns.GetCell("DrBuCode").Enabled = JournalCommonTools.GetBuEnabled(null,m_Controller.XComp.Comp);
                }
            }

            if (m_ModifiedFixItem.CrKmkId != 0)
            {
                // The credit side uses the same rules.
                BEKmk crKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.CrKmkId, true);
                if (crKmk != null)
                {
                    Table.BodyColumns.GetCell("CrHojoCode").Enabled = JournalCommonTools.GetHojoEnabled(crKmk);
                    Table.BodyColumns.GetCell("CrCyuCode").Enabled = JournalCommonTools.GetCyuEnabled(crKmk);
                    Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = JournalCommonTools.GetTaxClassEnabled(crKmk);
                    // 部門管理モードサポート対象外システムの場合は、部門の入力可否を変更しない
                    if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                    {
                        Table.BodyColumns.GetCell("CrBuCode").Enabled = JournalCommonTools.GetBuEnabled(crKmk,m_Controller.XComp.Comp);
                    }
                }
            }
            else
            {
                Table.BodyColumns.GetCell("CrHojoCode").Enabled = false;
                Table.BodyColumns.GetCell("CrCyuCode").Enabled = false;
                Table.BodyColumns.GetCell("CrShoCode").Enabled = false;
                Table.BodyColumns.GetCell("CrTaxClassCode").Enabled = false;
                // 部門管理モードサポート対象外システムの場合は、部門の入力可否を変更しない
                if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    Table.BodyColumns.GetCell("CrBuCode").Enabled = JournalCommonTools.GetBuEnabled(null,m_Controller.XComp.Comp);
                }
            }

            // 補助項目入力可否の制御。
            if (m_ModifiedFixItem.DrHojoId > 0)
            {
                // The small class is enabled only when a sub-account or middle class is set and
                // GetShoEnabled allows it for that entry; this overrides the value set in the
                // account block.
                BEHojo drHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.DrHojoId);
                Table.BodyColumns.GetCell("DrShoCode").Enabled = (drHojo != null) &&
                                                                 JournalCommonTools.GetShoEnabled(drHojo);
            }
            else
            {
                Table.BodyColumns.GetCell("DrShoCode").Enabled = false;
            }

            if (m_ModifiedFixItem.CrHojoId > 0)
            {
                BEHojo crHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.CrHojoId);
                // Same small class rule for the credit side.
                Table.BodyColumns.GetCell("CrShoCode").Enabled = (crHojo != null) &&
                                                                 JournalCommonTools.GetShoEnabled(crHojo);
            }
            else
            {
                Table.BodyColumns.GetCell("CrShoCode").Enabled = false;
            }

            // プロジェクトが有効でない場合
            if (m_ModifiedFixItem.MgrId == 0)
            {
                // 部門管理モードサポート対象外システムの場合は、部門の入力可否を変更しない
                if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    // 部門は科目の状態で設定する
                    Table.BodyColumns.GetCell("DrBuCode").Enabled = JournalCommonTools.GetBuEnabled(null, m_Controller.XComp.Comp);
                    // With no project, both department cells fall back to the no-account rule,
                    // replacing the account-based values set above.
                    Table.BodyColumns.GetCell("CrBuCode").Enabled = JournalCommonTools.GetBuEnabled(null, m_Controller.XComp.Comp);
                }
            }
        }

        /// <summary>
        /// 指定した行、列にフォーカスを当てる。
        /// </summary>
        /// <param name="row">行位置。</param>
        /// <param name="cellName">列の名前。</param>
        private void SetCellFocus(int row, string cellName)
        {
            // Flags are refreshed first. A missing or disabled target makes the table step back
            // from that cell name through PreviousInputCell instead of focusing it.
            ControlCellsEnabled();
            TormetoCell cell = Table.BodyColumns.GetCell(cellName);
            if (cell == null || !cell.Enabled)
            {
                Table.PreviousInputCell(cellName);
                return;
            }
            Table.SetCellFocus(row, cellName);
        }

        /// <summary>
        /// フォーカスを当てる次の列の名前を取得する。
        /// </summary>
        /// <param name="focusedCellName">現在フォーカスセルとなっているセルの名前。</param>
        /// <param name="direction">方向。</param>
        /// <returns>次のセルの名前。</returns>
        private string GetNextFocusCellName(string focusedCellName, bool direction)
        {
            // Returns empty when the next stop is not decided here, and callers then let the table
            // pick the next or previous input cell. At the end of the credit side it sets
            // m_MoveNextControl instead of naming a cell, meaning focus should leave the table.
            string newCellName = string.Empty;
            BEKmk drKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.DrKmkId, true);
            BEKmk crKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.CrKmkId, true);
            // Tax and department availability come from the two accounts.
            bool drIsEnableTax = JournalCommonTools.GetTaxClassEnabled(drKmk);
            bool crIsEnableTax = JournalCommonTools.GetTaxClassEnabled(crKmk);
            // プロジェクトが有効でない場合
            bool drIsEnableBu = JournalCommonTools.GetBuEnabled(drKmk,this.m_Controller.XComp.Comp) && m_ModifiedFixItem.MgrId != 0;
            // Departments also need a project, so with MgrId 0 no forward path leads to a
            // department cell.
            bool crIsEnableBu = JournalCommonTools.GetBuEnabled(crKmk,this.m_Controller.XComp.Comp) && m_ModifiedFixItem.MgrId != 0;

            if (direction)
            {
                // MgrCode goes to the debit account. The tests below form a separate if-chain, so
                // none of them matches MgrCode.
                if (focusedCellName == "MgrCode")
                {
                    newCellName = "DrKmkCode";
                }
                if (focusedCellName == "DrKmkCode")
                {
                    //科目未設定の場合は移動先なし
                    if (drKmk == null)
                    {
                        return newCellName;
                    }
                    // Forward from the debit account: with one middle class whose entry has
                    // several small classes, the small class is next. Otherwise, with no or single
                    // sub-levels, tax comes next unless skipped, then department, then the credit
                    // account. Several middle classes lead to the middle class cell, and several
                    // sub-accounts to the sub-account cell.
                    if (drKmk.HojoCount <= 1 && drKmk.CyuCount <= 1)
                    {
                        if (drKmk.CyuCount == 1)
                        {
                            BEHojo hojo = m_Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));
                            if (hojo != null && hojo.ShoCount > 1)
                            {
                                return "DrShoCode";
                            }
                        }

                        if (!m_Controller.RefAndInputSetting.IsSkipTaxClass && drIsEnableTax)
                        {
                            newCellName = "DrTaxClassCode";
                        }
                        else if (drIsEnableBu)
                        {
                            newCellName = "DrBuCode";
                        }
                        else
                        {
                            newCellName = "CrKmkCode";
                        }

                    }

                    else if (drKmk.CyuCount > 1)
                    {
                        newCellName = "DrCyuCode";
                    }
                    else
                    {
                        newCellName = "DrHojoCode";
                    }
                }
                else if (focusedCellName == "CrKmkCode")
                {
                    // The credit side mirrors the debit side, except that reaching its end sets
                    // m_MoveNextControl instead of naming a cell.
                    if (crKmk == null)
                    {
                        return newCellName;
                    }
                    if (crKmk.HojoCount <= 1 && crKmk.CyuCount <= 1)
                    {
                        if (crKmk.CyuCount == 1)
                        {
                            BEHojo hojo = m_Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Cr));
                            if (hojo != null && hojo.ShoCount > 1)
                            {
                                return "CrShoCode";
                            }
                        }

                        if (!m_Controller.RefAndInputSetting.IsSkipTaxClass & crIsEnableTax)
                        {
                            newCellName = "CrTaxClassCode";
                        }
                        else if (crIsEnableBu)
                        {
                            newCellName = "CrBuCode";
                        }
                        else
                        {
                            m_MoveNextControl = true;
                        }
                    }
                    else if (crKmk.CyuCount > 1)
                    {
                        newCellName = "CrCyuCode";
                    }
                    else
                    {
                        newCellName = "CrHojoCode";
                    }
                }
                else if (focusedCellName == "DrHojoCode" ||
                        focusedCellName == "DrCyuCode")
                {
                    //小補助なしの小中分類科目の動きの追加
                    BEHojo drHojo = m_Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));

                    // After a sub-account or middle class: a middle class with more than one small
                    // class leads to the small class; otherwise tax, department, then the credit
                    // account.
                    if (drHojo != null &&
                        drHojo.HojoType == HojoType.Cyu &&
                        drHojo.ShoCount > 1)
                    {
                        return "DrShoCode";
                    }
                    else if (drIsEnableTax && !m_Controller.RefAndInputSetting.IsSkipTaxClass)
                    {
                        newCellName = "DrTaxClassCode";
                    }
                    else if (drIsEnableBu)
                    {
                        newCellName = "DrBuCode";
                    }
                    else
                    {
                        newCellName = "CrKmkCode";
                    }
                }

                else if (focusedCellName == "CrHojoCode" ||
                        focusedCellName == "CrCyuCode")
                {
                    //小補助なしの小中分類科目の動きの追加
                    BEHojo crHojo = m_Controller.JournalMasters.GetHojo(this.GetHojoId(DrCrMode.Cr));

                    if (crHojo != null &&
                        crHojo.HojoType == HojoType.Cyu &&
                        crHojo.ShoCount > 1)
                    {
                        return "CrShoCode";
                    }
                    else if (!m_Controller.RefAndInputSetting.IsSkipTaxClass && crIsEnableTax)
                    {
                        newCellName = "CrTaxClassCode";
                    }
                    else if (crIsEnableBu)
                    {
                        newCellName = "CrBuCode";
                    }
                    else
                    {
                        m_MoveNextControl = true;
                    }
                }
                else if (focusedCellName == "DrShoCode")
                {
                    // After a small class only tax, department or the next side remain.
                    if (drIsEnableTax && !m_Controller.RefAndInputSetting.IsSkipTaxClass)
                    {
                        newCellName = "DrTaxClassCode";
                    }
                    else if (drIsEnableBu)
                    {
                        newCellName = "DrBuCode";
                    }
                    else
                    {
                        newCellName = "CrKmkCode";
                    }
                }
                else if (focusedCellName == "CrShoCode")
                {
                    if (!m_Controller.RefAndInputSetting.IsSkipTaxClass && crIsEnableTax)
                    {
                        newCellName = "CrTaxClassCode";
                    }
                    else if (crIsEnableBu)
                    {
                        newCellName = "CrBuCode";
                    }
                    else
                    {
                        m_MoveNextControl = true;
                    }
                }
                else if (focusedCellName == "DrTaxClassCode")
                {
                    // After tax only the department or the next side remain.
                    if (drIsEnableBu)
                    {
                        newCellName = "DrBuCode";
                    }
                    else
                    {
                        newCellName = "CrKmkCode";
                    }
                }
                else if (focusedCellName == "CrTaxClassCode")
                {
                    // Credit tax without a department ends the row.
                    if (crIsEnableBu)
                    {
                        newCellName = "CrBuCode";
                    }
                    else
                    {
                        m_MoveNextControl = true;
                    }
                }
            }
            //!direction
            else
            {
                // Backward moves mostly return to the account or a set lower level on the same
                // side; cells not listed here get an empty name.
                if (focusedCellName == "DrKmkCode")
                {
                    newCellName = "MgrCode";
                }
                if (focusedCellName == "CrKmkCode")
                {
                    // Backward from the credit account applies only when the debit department is
                    // unavailable. With debit middle classes it returns to the small or middle
                    // class. When tax is skipped both ways, it returns to the sub-account or
                    // account. Otherwise the name stays empty.
                    if (!drIsEnableBu)
                    {
                        if (drKmk != null && drKmk.CyuCount > 0)
                        {
                            BEHojo hojo = m_Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));
                            if (hojo != null && hojo.ShoCount > 0)
                            {
                                newCellName = "DrShoCode";
                            }
                            else
                            {
                                newCellName = "DrCyuCode";
                            }
                        }
                        else if (drIsEnableTax && m_Controller.RefAndInputSetting.IsSkipTaxClass &&
                            !m_Controller.RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            if (drKmk != null && drKmk.HojoCount > 0)
                            {
                                newCellName = "DrHojoCode";
                            }
                            else
                            {
                                newCellName = "DrKmkCode";
                            }
                        }
                    }
                }
                else if (focusedCellName == "DrHojoCode" ||
                        focusedCellName == "DrCyuCode")
                {
                    newCellName = "DrKmkCode";
                }
                else if (focusedCellName == "CrHojoCode" ||
                        focusedCellName == "CrCyuCode")
                {
                    newCellName = "CrKmkCode";
                }
                else if (focusedCellName == "DrTaxClassCode")
                {
                    // Backward from tax goes to the sub-account, to the small or middle class, or
                    // to the account, depending on what the account has.
                    if (drKmk != null && drKmk.HojoCount > 0)
                    {
                        newCellName = "DrHojoCode";
                    }
                    else if (drKmk != null && drKmk.CyuCount > 0)
                    {
                        BEHojo hojo = m_Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));
                        if (hojo != null && hojo.ShoCount > 0)
                        {
                            newCellName = "DrShoCode";
                        }
                        else
                        {
                            newCellName = "DrCyuCode";
                        }
                    }
                    else
                    {
                        newCellName = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "CrTaxClassCode")
                {
                    if (crKmk != null && crKmk.HojoCount > 0)
                    {
                        newCellName = "CrHojoCode";
                    }
                    else if (crKmk != null && crKmk.CyuCount > 0)
                    {
                        BEHojo hojo = m_Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Cr));
                        if (hojo != null && hojo.ShoCount > 0)
                        {
                            newCellName = "CrShoCode";
                        }
                        else
                        {
                            newCellName = "CrCyuCode";
                        }
                    }
                    else
                    {
                        newCellName = "CrKmkCode";
                    }
                }
                else if (focusedCellName == "DrBuCode")
                {
                    // Backward from the department: tax when it is enabled and not skipped, or
                    // skipped only forward; otherwise the deepest level above it.
                    if (drIsEnableTax)
                    {
                        if (!m_Controller.RefAndInputSetting.IsSkipTaxClass || m_Controller.RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            newCellName = "DrTaxClassCode";
                        }
                        else if (drKmk != null && drKmk.HojoCount > 0)
                        {
                            newCellName = "DrHojoCode";
                        }
                        else if (drKmk != null && drKmk.CyuCount > 0)
                        {
                            BEHojo hojo = m_Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));
                            if (hojo != null && hojo.ShoCount > 0)
                            {
                                newCellName = "DrShoCode";
                            }
                            else
                            {
                                newCellName = "DrCyuCode";
                            }
                        }
                        else
                        {
                            newCellName = "DrKmkCode";
                        }
                    }
                    else if (drKmk != null && drKmk.HojoCount > 0)
                    {
                        newCellName = "DrHojoCode";
                    }
                    else if (drKmk != null && drKmk.CyuCount > 0)
                    {
                        BEHojo hojo = m_Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Dr));
                        if (hojo != null && hojo.ShoCount > 0)
                        {
                            newCellName = "DrShoCode";
                        }
                        else
                        {
                            newCellName = "DrCyuCode";
                        }
                    }
                    else
                    {
                        newCellName = "DrKmkCode";
                    }
                }
                else if (focusedCellName == "CrBuCode")
                {
                    // The credit department mirrors the debit rules.
                    if (crIsEnableTax)
                    {
                        if (!m_Controller.RefAndInputSetting.IsSkipTaxClass || m_Controller.RefAndInputSetting.OnlyForwardSkipTaxClass)
                        {
                            newCellName = "CrTaxClassCode";
                        }
                        else if (crKmk != null && crKmk.HojoCount > 0)
                        {
                            newCellName = "CrHojoCode";
                        }
                        else if (crKmk != null && crKmk.CyuCount > 0)
                        {
                            BEHojo hojo = m_Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Cr));
                            if (hojo != null && hojo.ShoCount > 0)
                            {
                                newCellName = "CrShoCode";
                            }
                            else
                            {
                                newCellName = "CrCyuCode";
                            }
                        }
                        else
                        {
                            newCellName = "CrKmkCode";
                        }
                    }
                    else if (crKmk != null && crKmk.HojoCount > 0)
                    {
                        newCellName = "CrHojoCode";
                    }
                    else if (crKmk != null && crKmk.CyuCount > 0)
                    {
                        BEHojo hojo = m_Controller.JournalMasters.GetHojo(GetHojoId(DrCrMode.Cr));
                        if (hojo != null && hojo.ShoCount > 0)
                        {
                            newCellName = "CrShoCode";
                        }
                        else
                        {
                            newCellName = "CrCyuCode";
                        }
                    }
                    else
                    {
                        newCellName = "CrKmkCode";
                    }
                }
            }
            // Empty unless one of the branches above named a cell.
            return newCellName;
        }

        /// <summary>
        /// フォーカスを当てる次の列の名前を取得する。
        /// </summary>
        /// <param name="drCr">貸借区分。</param>
        /// <returns>次のセルの名前。</returns>
        private string GetNextFocusCellNameForRefDialogEx(DrCrMode drCr)
        {
            IDrCrDefine define = GetDrCrDefine(drCr);
            int kmkId = GetKmkId(drCr);
            BEKmk kmk = m_Controller.JournalMasters.GetKmk(kmkId, false);
            // Without an account, the account cell itself is the next stop.
            if (kmk == null)
            {
                return define.BodyKmkCodeName;
            }

            //科目IDが設定されていて補助IDが未設定で補助が入力可能なら補助へ遷移
            if (m_Controller.JournalMasters.GetHojo(GetHojoId(drCr)) == null)
            {
                // An unset sub-account level sends focus to whichever of the sub-account or middle
                // class cells is enabled; these flags come from the ControlCellsEnabled call just
                // before.
                if (Table.BodyColumns.GetCell(define.BodyHojoCodeName).Enabled)
                {
                    return define.BodyHojoCodeName;
                }
                if (Table.BodyColumns.GetCell(define.BodyCyuCodeName).Enabled)
                {
                    return define.BodyCyuCodeName;
                }
            }
            //補助IDが設定されていて小補助未設定であれば小補助へ遷移
            if (m_Controller.JournalMasters.GetHojo(GetShoId(drCr)) == null)
            {
                // The small class is next when it is not set and its cell is enabled.
                if (Table.BodyColumns.GetCell(define.BodyShoCodeName).Enabled)
                {
                    return define.BodyShoCodeName;
                }
            }

            // Otherwise the next stop is tax, department or the next side, chosen by
            // GetNextCellName.
            return GetNextCellName(drCr, kmk);
        }

        /// <summary>
        /// 次の列の名前を取得する。
        /// </summary>
        /// <param name="drCr">借方/貸方</param>
        /// <param name="kmk">科目エンティティ。</param>
        /// <returns>次の列の名前。</returns>
        private string GetNextCellName(DrCrMode drCr, BEKmk kmk)
        {
            string newCellName = string.Empty;
            IDrCrDefine define = GetDrCrDefine(drCr);
            // Same order as the forward path of GetNextFocusCellName: tax unless skipped, then
            // department if the account allows it and a project is set, then the credit account.
            // On the credit side the last case sets m_MoveNextControl and returns empty.
            if (JournalCommonTools.GetTaxClassEnabled(kmk) &&  !m_Controller.RefAndInputSetting.IsSkipTaxClass)
            {
                newCellName = define.BodyTaxClassCodeName;
            }
            else
                // プロジェクトが有効でない場合
                if (JournalCommonTools.GetBuEnabled(kmk,m_Controller.XComp.Comp) && m_ModifiedFixItem.MgrId != 0)
                {
                    newCellName = define.BodyBuCodeName;
                }
                else if (drCr == DrCrMode.Dr)
                {
                    newCellName = "CrKmkCode";
                }
                else
                {
                    m_MoveNextControl = true;
                }
            return newCellName;
        }

        /// <summary>
        /// 貸借区分のヘルパーを取得する。
        /// </summary>
        /// <param name="drCr">借方／貸方フラグ。</param>
        /// <returns>貸借区分</returns>
        private IDrCrDefine GetDrCrDefine(DrCrMode drCr)
        {
            // None, or any other mode, throws.
            switch (drCr)
            {
                case DrCrMode.Dr:
                    return m_DrDefine;
                case DrCrMode.Cr:
                    return m_CrDefine;
                default:
                    throw new TormetoArgumentException("想定していない貸借区分が渡されました。");
            }
        }
        #endregion

        #region テーブル

        /// <summary>
        /// テーブルが入力規則を検証した前にイベントが発生します。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="args">eventの引数。</param>
        private void Table_ValidatingCell(object sender, CancelCellEventArgs args)
        {
            // The next-cell name is recomputed on every validation.
            m_NextCellName = string.Empty;

            Keys keyCode = args.KeyData & Keys.KeyCode;
            // Key and modifier parts are split so Shift can be tested separately from Tab, Enter
            // and the arrows.
            Keys keyModifiers = args.KeyData & Keys.Modifiers;
            // A null new value is treated as an empty code.
            string value = (args.NewValue == null) ? string.Empty : args.NewValue.ToString();

            // changed is true when exactly one of the new and current values is null, or both are
            // set and differ. An unchanged cell skips the master lookups.
            bool changed = false;
            if (args.NewValue != null && args.CurValue == null ||
                (args.NewValue == null && args.CurValue != null)||
                (args.NewValue != null && args.CurValue != null && !args.NewValue.Equals(args.CurValue)))
            {
                // 入力がキャンセルされたわけではない（新しい値が入力された）
                changed = true;
            }

            bool forwardDirection = true;
            // By C# precedence this reads (no Shift and Tab or Enter) or Right, so Right counts as
            // forward even with modifiers; Left likewise counts as backward. Any other key keeps
            // the default, forward.
            if (keyModifiers != Keys.Shift &&
                (keyCode == Keys.Tab || keyCode == Keys.Enter) || keyCode == Keys.Right)
            {
                forwardDirection = true;
            }
            else if (keyModifiers == Keys.Shift &&
                     (keyCode == Keys.Tab || keyCode == Keys.Enter) || keyCode == Keys.Left)
            {
                forwardDirection = false;
            }

            // 検証に成功しているかどうか。
            bool success = true;

            if (!changed)
            {
                #region 未変更バリファイ
                // Leaving an unchanged account cell still auto-fills. If no sub-level is set and
                // the account has exactly one sub-account or middle class, the first list entry is
                // set, and its single small class too when it has one.
                if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
                {
                    DrCrMode drCr = GetDrCrMode(args.CellName);
                    BEKmk kmk = m_Controller.JournalMasters.GetKmk(GetKmkId(drCr), false);
                    IDrCrDefine define = GetDrCrDefine(drCr);
                    if (args.CellName == define.BodyKmkCodeName &&
                       GetHojoId(drCr) == 0 && kmk != null)
                    {
                        //科目内に一つの補助、中分類のみあれば値を設定する
                        if (kmk.HojoCount == 1 || kmk.CyuCount == 1)
                        {
                            BEHojo hojo = m_Controller.JournalMasters.GetHojoListByKmkId(kmk.Id)[0];
                            SetMasterHojo(drCr, hojo, false);

                            if (hojo != null && hojo.ShoCount == 1 && GetShoId(drCr) == 0)
                            {
                                List<BEHojo> list = m_Controller.JournalMasters.GetShoListByCyuId(hojo.Id);
                                SetMasterSho(drCr, list[0]);
                            }
                        }
                    }
                    // On a forward Escape from an account cell, the debit/credit pair is checked
                    // and a notice is shown without cancelling.
                    if (args.Cause == ValidatingCause.Escape && forwardDirection)
                    {
                        BEKmk drKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.DrKmkId, false);
                        BEKmk crKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.CrKmkId, false);
                        if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                        {
                            //貸借ともに入力不可科目となった場合は再入力を促す
                            TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", Text);
                        }
                    }
                }
                #endregion
            }
            else
            {
                #region 変更済みバリファイ
                if (args.CellName == "MgrCode")
                {
                    // NewValue differs from CurValue here. Like the other branches, this uses
                    // 'value', so a null NewValue clears the project.
                    success = ValidateMgr(value);
                }
                else if (args.CellName == "DrKmkCode" ||
                        args.CellName == "CrKmkCode")
                {
                    // A changed account is applied first, so a forward move then checks the pair
                    // against the updated IDs.
                    success = ValidateKmk(args.CellName, value);
                    if (forwardDirection)
                    {
                        int drKmkId = m_ModifiedFixItem.DrKmkId;
                        int crKmkId = m_ModifiedFixItem.CrKmkId;
                        BEKmk drKmk = m_Controller.JournalMasters.GetKmk(drKmkId, false);
                        BEKmk crKmk = m_Controller.JournalMasters.GetKmk(crKmkId, false);
                        if (!JournalCommonTools.CheckInputJournal(drKmk, crKmk))
                        {
                            //貸借ともに入力不可科目となった場合は再入力を促す
                            TormetoMessageBox.ShowInformation(this, "仕訳を確認してください。", Text);
                        }
                    }
                }
                else if (args.CellName == "DrHojoCode" ||
                        args.CellName == "CrHojoCode")
                {
                    // Sub-account, middle class and small class validation all depend on the upper
                    // levels already stored on that side.
                    success = ValidateHojo(args.CellName, value);
                }
                else if (args.CellName == "DrCyuCode" ||
                        args.CellName == "CrCyuCode")
                {
                    success = ValidateCyu(args.CellName, value);
                }
                else if (args.CellName == "DrShoCode" ||
                        args.CellName == "CrShoCode")
                {
                    success = ValidateSho(args.CellName, value);
                }
                else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
                {
                    // A tax code is checked only against the tax masters.
                    success = ValidateTaxClass(args.CellName, value);
                }
                else if (args.CellName == "DrBuCode" ||
                        args.CellName == "CrBuCode")
                {
                    // A department code is checked within the edited project.
                    success = ValidateBu(args.CellName, value);
                }
                #endregion
            }

            if (!success)
            {
                #region 検証に失敗
                // A failed lookup cancels the edit.
                args.Cancel = true;

                // Forward Tab, Enter or Right keeps focus in the failing cell; any other way out
                // lets focus move on with the edit cancelled.
                if (args.Cause == ValidatingCause.Escape && keyModifiers != Keys.Shift &&
                    (keyCode == Keys.Tab || keyCode == Keys.Enter || keyCode == Keys.Right))
                {
                    //前方向への移動で検証に失敗した場合は該当セルに留まる
                    args.MoveForCancel = false;
                }
                else
                {
                    args.MoveForCancel = true;
                }
                #endregion
            }
            //検証の変更に成功した　もしくは　検証の変更に失敗したがフォーカス移動は行う場合
            if (success || args.MoveForCancel)
            {
                // The next cell is computed here, before focus moves, and Table_LostCellFocus uses
                // the stored result.
                if (args.Cause == ValidatingCause.Escape)
                {
                    //前後を表す値をGetNextFocusCellNameに渡して
                    //Validated後の処理用にm_NextCellNameに代入しておく
                    m_NextCellName = GetNextFocusCellName(args.CellName, forwardDirection);
                }
            }
            // フォーカスが移動する行・セルの入力可否を入力した値に応じて変更する。
            ControlCellsEnabled();
        }

        /// <summary>
        /// テーブルのCellの入力シーケンスが終った後のイベント。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="args">eventの引数。</param>
        private void Table_ValidatedCell(object sender, CellEventArgs args)
        {
            // In single-row style the tax code is cleared after input so the tax name shows again;
            // SetMasterTaxClass and Table_GotCellFocus handle the other half.
            if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                // 項目名は表示しない。
                if (m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow)
                {
                    Table.SetCellValue(args.Point.Y, args.CellName, string.Empty);
                }
            }
        }

        /// <summary>
        /// テーブルの参照ボタンがクリックされた時に発生します。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="args">eventの引数。</param>
        private void Table_ClickRefButton(object sender, CellEventArgs args)
        {
            // Routes the reference button by cell name to the matching Show* method; name and
            // filler cells open nothing.
            if (args.CellName == "MgrCode")
            {
                ShowMgrRefDialog();
            }
            else if (args.CellName == "DrKmkCode" ||
                    args.CellName == "CrKmkCode")
            {
                ShowKmkRefDialog(args.CellName);
            }
            else if (args.CellName == "DrHojoCode" ||
                    args.CellName == "CrHojoCode")
            {
                ShowHojoRefDialog(args.CellName);
            }
            else if (args.CellName == "DrCyuCode" ||
                    args.CellName == "CrCyuCode")
            {
                ShowCyuRefDialog(args.CellName);
            }
            else if (args.CellName == "DrShoCode" ||
                    args.CellName == "CrShoCode")
            {
                ShowShoRefDialog(args.CellName);
            }
            else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                ShowTaxClassRefDialog(args.CellName);
            }
            else if (args.CellName == "DrBuCode" ||
                    args.CellName == "CrBuCode")
            {
                ShowBuRefDialog(args.CellName);
            }
        }

        /// <summary>
        /// テーブルのセルからフォーカスが外れた時に発生します。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="args">eventの引数。</param>
        private void Table_LostCellFocus(object sender, CellEventArgs args)
        {
            // drCr is None for cells outside the list below and is used only inside it.
            DrCrMode drCr = GetDrCrMode(args.CellName);

            if (args.CellName == "DrKmkCode" ||
                    args.CellName == "CrKmkCode" ||
                    args.CellName == "DrHojoCode" ||
                    args.CellName == "CrHojoCode" ||
                    args.CellName == "DrCyuCode" ||
                    args.CellName == "CrCyuCode" ||
                    args.CellName == "DrShoCode" ||
                    args.CellName == "CrShoCode" ||
                    args.CellName == "DrTaxClassCode" ||
                    args.CellName == "CrTaxClassCode")
            {
                //次のセルが部門の場合は部門を自動設定する
                if (m_NextCellName == "DrBuCode" || m_NextCellName == "CrBuCode")
                {
                    // A department as next stop triggers auto-fill before focus moves: from the
                    // opposite side's department when match-copy is on, otherwise from the initial
                    // department for this side's account and project.
                    BEBu initialBu = null;
                    // 部門コピーフラグ
                    if (m_Controller.RefAndInputSetting.IsMatchBuCopy)
                    {
                        initialBu = m_Controller.JournalMasters.GetBu(GetBuId(drCr == DrCrMode.Dr ? DrCrMode.Cr :
                            DrCrMode.Dr), true);
                    }
                    // 反対側の部門がなければ初期部門を使う
                    if (initialBu == null)
                    {
						initialBu = m_Controller.JournalMasters.GetBu(
							this.m_Controller.GetInitialBuId(
								GetKmkId(drCr),
								m_ModifiedFixItem.MgrId),
						    true);
                    }
                    if (initialBu != null)
                    {
                        // A department already set is kept.
                        if (GetBuId(drCr) == 0)
                        {
                            SetMasterBu(drCr, initialBu, false, true);
                        }
                        // Either way the department stop is skipped: debit continues at the credit
                        // account, and credit leaves the table.
                        if (drCr == DrCrMode.Dr)
                        {
                            m_NextCellName = "CrKmkCode";
                        }
                        else
                        {
                            m_MoveNextControl = true;
                        }
                    }
                }
            }
            // m_MoveNextControl, set here, in GetNextFocusCellName or in GetNextCellName, moves
            // focus out of the table and clears both flags. If no next control exists, the pending
            // cell name is used below.
            if (m_MoveNextControl)
            {
                Control control = GetNextControl(Table, true);
                if (control != null)
                {
                    control.Focus();
                    m_NextCellName = string.Empty;
                    m_MoveNextControl = false;
                    return;
                }
            }

            // The pending cell is focused only when focus was lost from a body cell, and is then
            // cleared so it is used once.
            if (args.ElementType == ViewElementType.BodyCell && !string.IsNullOrEmpty(m_NextCellName))
            {
                SetCellFocus(args.Point.Y, m_NextCellName);
                m_NextCellName = string.Empty;
            }
        }

        /// <summary>
        /// テーブルのセルにフォーカスが当たった時に発生します。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="args">eventの引数。</param>
        private void Table_GotCellFocus(object sender, CellEventArgs args)
        {
            // In single-row style the focused tax cell shows the stored tax code for editing;
            // ValidatedCell clears it again.
            if (args.CellName == "DrTaxClassCode" &&
                m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow)
            {
                int taxClassId = m_ModifiedFixItem.DrTaxClassId;
                BETaxClass taxClass = m_Controller.JournalMasters.GetTaxClass(taxClassId);
                if (taxClass != null)
                {
                    Table.SetCellValue(args.Point.Y, args.CellName, taxClass.Code);
                }
            }
            else if (args.CellName == "CrTaxClassCode" && m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow)
            {
                int taxClassId = m_ModifiedFixItem.CrTaxClassId;
                BETaxClass taxClass = m_Controller.JournalMasters.GetTaxClass(taxClassId);
                if (taxClass != null)
                {
                    Table.SetCellValue(args.Point.Y, args.CellName, taxClass.Code);
                }
            }
            // Each code cell can open its reference dialog on focus, switched per level by the
            // input settings, by calling PerformRefClick on the table.
            if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
            {
                if (m_Controller.RefAndInputSetting.IsKmkRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrHojoCode" || args.CellName == "CrHojoCode")
            {
                if (m_Controller.RefAndInputSetting.IsHojoRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrCyuCode" || args.CellName == "CrCyuCode")
            {
                if (m_Controller.RefAndInputSetting.IsCyuKmkRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrShoCode" || args.CellName == "CrShoCode")
            {
                if (m_Controller.RefAndInputSetting.IsShoKmkRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrTaxClassCode" || args.CellName == "CrTaxClassCode")
            {
                if (m_Controller.RefAndInputSetting.IsTaxClassRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
            else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
            {
                if (m_Controller.RefAndInputSetting.IsBuRefDialogShowAuto)
                {
                    Table.PerformRefClick();
                }
            }
        }

        /// <summary>
        /// テーブルで特殊キーが押された時に発生します。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="args">eventの引数。</param>
        private void Table_SpecialKeyDown(object sender, SpecialKeyEventArgs args)
        {
            // Only body cells are handled, and Handled is set at the end only for the cases that
            // acted.
            if (args.ElementType != ViewElementType.BodyCell)
            {
                return;
            }

            // On the project cell, the project and both departments are cleared.
            // SetMasterMgr(null) clears departments only when they are managed; the extra calls
            // clear them in both cases.
            if (args.CellName == "MgrCode")
            {
                // 値をブランクにする。
                SetMasterMgr(null);
                SetMasterBu(DrCrMode.Dr, null, false, false);
                SetMasterBu(DrCrMode.Cr, null, false, false);
            }
            else if (args.CellName == "DrKmkCode" || args.CellName == "CrKmkCode")
            {
                // On an account cell the whole side is cleared level by level. Debit then moves to
                // the credit account, and credit leaves the table.
                if (args.CellName == "DrKmkCode")
                {
                    // 値をブランクにする。
                    SetMasterKmk(DrCrMode.Dr, null, false);
                    SetMasterHojo(DrCrMode.Dr, null, false);
                    SetMasterSho(DrCrMode.Dr, null);
                    SetMasterBu(DrCrMode.Dr, null, false, false);
                    SetMasterTaxClass(DrCrMode.Dr, null);
                    SetCellFocus(args.Point.Y, "CrKmkCode");
                }
                else
                {
                    // 値をブランクにする。
                    SetMasterKmk(DrCrMode.Cr, null, false);
                    SetMasterHojo(DrCrMode.Cr, null, false);
                    SetMasterSho(DrCrMode.Cr, null);
                    SetMasterBu(DrCrMode.Cr, null, false, false);
                    SetMasterTaxClass(DrCrMode.Cr, null);
                    Control control = GetNextControl(Table, true);
                    if (control != null)
                    {
                        control.Focus();
                    }
                }
            }
            else if (args.CellName == "DrBuCode" || args.CellName == "CrBuCode")
            {
                // A department is cleared only when nothing is selected at the start of the text
                // or the selection covers the full code length. With length 6, selecting 6
                // characters clears it; selecting 3 returns unhandled.
                if ((args.TextSelectionStart == 0 && args.TextSelectionLength == 0) ||
                    (args.TextSelectionLength == m_Controller.XComp.Comp.BuCodeLength))
                {
                    SetMasterBu(GetDrCrMode(args.CellName), null, false,false);
                    // After clearing, debit moves on by the forward lookup and credit leaves the
                    // table.
                    if (args.CellName == "DrBuCode")
                    {
                        string newCellName = GetNextFocusCellName(args.CellName, true);
                        if (string.IsNullOrEmpty(newCellName))
                        {
                            Table.NextInputCell(args.CellName);
                        }
                        else
                        {
                            SetCellFocus(args.Point.Y, newCellName);
                        }
                    }
                    else
                    {
                        Control control = GetNextControl(Table, true);
                        if (control != null)
                        {
                            control.Focus();
                        }
                    }
                }
                else
                {
                    return;
                }
            }
            else
            {
                return;
            }

            // Marks the key as consumed for the cases above.
            args.Handled = true;
        }

        /// <summary>
        /// メインテーブルの入力行が変更された時のイベント。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="args">eventの引数。</param>
        private void Table_EnterInputRow(object sender, InputRowEventArgs args)
        {
            // 行が変更される。
            m_MoveNextControl = false;
        }

        /// <summary>
        /// 表示時にセルの更新が必要になった時に呼ばれるイベント
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="args">eventの引数。</param>
        private void Table_DemandCellData(object sender, DemandCellEventArgs args)
        {
            // Each cell defaults to empty, and each named cell is rebuilt from the IDs in
            // m_ModifiedFixItem, so the table shows the clone's state.
            args.NewValue = string.Empty;

            if (args.Name == "MgrCode")
            {
                BEMgr mgr = m_Controller.JournalMasters.GetMgr(m_ModifiedFixItem.MgrId,false);
                args.NewValue = mgr != null ? mgr.Code : string.Empty;
            }
            else if (args.Name == "MgrName")
            {
                BEMgr mgr = m_Controller.JournalMasters.GetMgr(m_ModifiedFixItem.MgrId, false);
                args.NewValue = mgr != null ? mgr.Name : string.Empty;
            }
            else if (args.Name == "DrKmkCode")
            {
                BEKmk drKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.DrKmkId, false);
                args.NewValue = (drKmk != null) ? drKmk.Code : string.Empty;
            }
            else if (args.Name == "CrKmkCode")
            {
                BEKmk crKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.CrKmkId, false);
                args.NewValue = (crKmk != null) ? crKmk.Code : string.Empty;
            }
            else if (args.Name == "DrKmkText")
            {
                BEKmk drKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.DrKmkId, false);
                args.NewValue = (drKmk != null) ? drKmk.Name : string.Empty;
            }
            else if (args.Name == "CrKmkText")
            {
                BEKmk crKmk = m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.CrKmkId, false);
                args.NewValue = (crKmk != null) ? crKmk.Name : string.Empty;
            }
            else if (args.Name == "DrHojoCode")
            {
                BEHojo drHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.DrHojoId);
                // The sub-account and middle class code cells share one ID; each shows the code
                // only for its own HojoType.
                args.NewValue = (drHojo != null && drHojo.HojoType == HojoType.Hojo) ? drHojo.Code : string.Empty;
            }
            else if (args.Name == "CrHojoCode")
            {
                BEHojo crHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.CrHojoId);
                args.NewValue = (crHojo != null && crHojo.HojoType == HojoType.Hojo) ? crHojo.Code : string.Empty;
            }
            else if (args.Name == "DrCyuCode")
            {
                BEHojo drHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.DrHojoId);
                args.NewValue = (drHojo != null && drHojo.HojoType == HojoType.Cyu) ? drHojo.Code : string.Empty;
            }
            else if (args.Name == "CrCyuCode")
            {
                BEHojo crHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.CrHojoId);
                args.NewValue = (crHojo != null && crHojo.HojoType == HojoType.Cyu) ? crHojo.Code : string.Empty;
            }
            else if (args.Name == "DrHojoText")
            {
                BEHojo drHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.DrHojoId);
                args.NewValue = (drHojo != null) ? drHojo.Name : string.Empty;
            }
            else if (args.Name == "CrHojoText")
            {
                BEHojo crHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.CrHojoId);
                args.NewValue = (crHojo != null) ? crHojo.Name : string.Empty;
            }
            else if (args.Name == "DrShoCode")
            {
                BEHojo drHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.DrShoId);
                args.NewValue = (drHojo != null) ? drHojo.Code : string.Empty;
            }
            else if (args.Name == "CrShoCode")
            {
                BEHojo crHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.CrShoId);
                args.NewValue = (crHojo != null) ? crHojo.Code : string.Empty;
            }
            else if (args.Name == "DrShoText")
            {
                BEHojo drHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.DrShoId);
                args.NewValue = (drHojo != null) ? drHojo.Name : string.Empty;
            }
            else if (args.Name == "CrShoText")
            {
                BEHojo crHojo = m_Controller.JournalMasters.GetHojo(m_ModifiedFixItem.CrShoId);
                args.NewValue = (crHojo != null) ? crHojo.Name : string.Empty;
            }
            else if (args.Name == "DrTaxClassCode" && m_DisplayRowCountType == DisplaySlipStyle.DisplayTwoRow)
            {
                // The tax code is supplied only in two-row style and the tax name only in
                // single-row style; the other stays empty.
                BETaxClass drTaxClass = m_Controller.JournalMasters.GetTaxClass(m_ModifiedFixItem.DrTaxClassId);
                args.NewValue = (drTaxClass != null) ? drTaxClass.Code : string.Empty;
            }
            else if (args.Name == "CrTaxClassCode" && m_DisplayRowCountType == DisplaySlipStyle.DisplayTwoRow)
            {
                BETaxClass crTaxClass = m_Controller.JournalMasters.GetTaxClass(m_ModifiedFixItem.CrTaxClassId);
                args.NewValue = (crTaxClass != null) ? crTaxClass.Code : string.Empty;
            }
            else if (args.Name == "DrTaxClassName" && m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow)
            {
                BETaxClass drTaxClass = m_Controller.JournalMasters.GetTaxClass(m_ModifiedFixItem.DrTaxClassId);
                args.NewValue = (drTaxClass != null) ? drTaxClass.Name : string.Empty;
            }
            else if (args.Name == "CrTaxClassName" && m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow)
            {
                BETaxClass crTaxClass = m_Controller.JournalMasters.GetTaxClass(m_ModifiedFixItem.CrTaxClassId);
                args.NewValue = (crTaxClass != null) ? crTaxClass.Name : string.Empty;
            }
            else if (args.Name == "DrBuCode")
            {
                //科目の入力不可チェック
                if (!JournalCommonTools.GetBuEnabled(m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.DrKmkId, false),this.m_Controller.XComp.Comp))
                {
                    // If the account does not allow departments, the department cells stay empty
                    // even when an ID is stored.
                    return;
                }

                // Department lookup by stored ID.
                BEBu drBu = m_Controller.JournalMasters.GetBu(m_ModifiedFixItem.DrBuId, false);
                args.NewValue = (drBu != null ? drBu.Code : string.Empty);
            }
            else if (args.Name == "CrBuCode")
            {
                //科目の入力不可チェック
                if (!JournalCommonTools.GetBuEnabled(m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.CrKmkId, false),this.m_Controller.XComp.Comp))
                {
                    return;
                }

                BEBu crBu = m_Controller.JournalMasters.GetBu(m_ModifiedFixItem.CrBuId, false);
                args.NewValue = (crBu != null ? crBu.Code : string.Empty);
            }
            else if (m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow && args.Name == "DrBuText")
            {
                //科目の入力不可チェック
                if (!JournalCommonTools.GetBuEnabled(m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.DrKmkId, false),this.m_Controller.XComp.Comp))
                {
                    return;
                }

                BEBu drBu = m_Controller.JournalMasters.GetBu(m_ModifiedFixItem.DrBuId, false);
                args.NewValue = (drBu != null ? drBu.Name : string.Empty);
            }
            else if (m_DisplayRowCountType == DisplaySlipStyle.DisplaySingleRow && args.Name == "CrBuText")
            {
                //科目の入力不可チェック
                if (!JournalCommonTools.GetBuEnabled(m_Controller.JournalMasters.GetKmk(m_ModifiedFixItem.CrKmkId, false),this.m_Controller.XComp.Comp))
                {
                    return;
                }

                BEBu crBu = m_Controller.JournalMasters.GetBu(m_ModifiedFixItem.CrBuId, false);
                args.NewValue = (crBu != null ? crBu.Name : string.Empty);
            }
        }

        /// <summary>
        /// テーブルのヒント情報を表示する前に発生します。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="e">eventの引数。</param>
        private void Table_PopupTipHelp(object sender, TipHelpEventArgs e)
        {
            //仕訳タイプ０場合のみ、以下のセルのヒントヘルプをサポートする。
            if (m_Controller.DisplaySlipStyle == DisplaySlipStyle.DisplayTwoRow)
            {

                // In two-row style, tips give the project name and the tax and department texts
                // for their code cells.
                if (e.CellName == "MgrCode")
                {
                    BEMgr mgr = m_Controller.JournalMasters.GetMgr(m_ModifiedFixItem.MgrId, false);
                    if (mgr != null)
                    {
                        e.TipText = mgr.Name;
                    }
                }


                // Tax tips are built from the stored tax ID and the controller's tax list.
                if (e.CellName == "DrTaxClassCode")
                {
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(m_ModifiedFixItem.DrTaxClassId, m_Controller.TaxClassList);
                }
                else if (e.CellName == "CrTaxClassCode")
                {
                    e.TipText = JournalCommonTools.GetTaxClassPopupText(m_ModifiedFixItem.CrTaxClassId, m_Controller.TaxClassList);
                }
                // 部門管理モードサポート対象外システムの場合は、部門のヒントを表示しない
                if (m_Controller.XComp.Comp.BuManageMode != BuManageMode.NotManage)
                {
                    // Department tips depend on both the department and the side's account.
                    if (e.CellName == "DrBuCode")
                    {
                        e.TipText = JournalCommonTools.GetBuPopupText(m_ModifiedFixItem.DrBuId,
                                                                      m_ModifiedFixItem.DrKmkId,
                                                                      m_Controller.XComp.Comp,
                                                                      m_Controller.JournalMasters);
                    }
                    else if (e.CellName == "CrBuCode")
                    {
                        e.TipText = JournalCommonTools.GetBuPopupText(m_ModifiedFixItem.CrBuId,
                                                                      m_ModifiedFixItem.CrKmkId,
                                                                      m_Controller.XComp.Comp,
                                                                      m_Controller.JournalMasters);
                    }
                }

                //マスタ名称が空白の場合は表示しない
                if (string.IsNullOrEmpty(e.TipText))
                {
                    // An empty tip is cancelled instead of showing a blank popup.
                    e.Cancel = true;
                    return;
                }
            }

            //仕訳タイプ１場合のみ、以下のセルのヒントヘルプをサポートする。
            if (m_Controller.DisplaySlipStyle == DisplaySlipStyle.DisplaySingleRow)
            {
                // プロジェクト名称が表示文字数を超える場合
                if (e.CellName == "MgrName" && m_ModifiedFixItem.MgrId > 0)
                {
                    // Single-row style shows the full project name over its name cell.
                    BEMgr mgr = m_Controller.JournalMasters.GetMgr(m_ModifiedFixItem.MgrId, false);
                    if (mgr != null)
                    {
                        e.TipText = mgr.Name;
                    }
                }
            }
        }
        #endregion

        #region 参照ダイアログ

        /// <summary>
        /// 参照ダイアログの１つが閉じられた時のイベント。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="e">eventの引数。</param>
        private void RefDialog_VisibleChanged(object sender, EventArgs e)
        {
            // Handles modeless dialogs: it acts only when a non-modal dialog becomes hidden.
            // Showing the dialog also raises this event, which is then ignored.
            Form refDialog = sender as Form;
            if (refDialog.Modal || refDialog.Visible)
            {
                return;
            }

            // Reference comparison against each field picks the matching close handler.
            if (sender as AccRefDialog<BERefEntityEx> == m_RefDialogEx)
            {
                #region 階層補助科目用参照ダイアログが閉じられた時のイベント。
                RefDialogEntityExClosed(m_RefDialogEx.DialogResult);
                #endregion
            }
            else if (sender as AccRefDialog<BEMgr> == m_RefDialogMgr)
            {
                #region プロジェクト用参照ダイアログが閉じられた時のイベント。
                RefDialogMgrClosed(m_RefDialogMgr.DialogResult);
                #endregion
            }
            else if (sender as AccRefDialog<BETaxClass> == m_RefDialogTax)
            {
                #region 税区分用参照ダイアログが閉じられた時のイベント。
                RefDialogTaxClassClosed(m_RefDialogTax.DialogResult);
                #endregion
            }
            else if (sender as AccRefDialog<BEBuEx> == m_RefDialogBu)
            {
                #region 部門用参照ダイアログが閉じられた時のイベント。
                RefDialogBuClosed(m_RefDialogBu.DialogResult);
                #endregion
            }
        }

        /// <summary>
        /// 参照ダイアログの１つが閉じられた時のイベント。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="e">eventの引数。</param>
        private void RefDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            Form refDialog = sender as Form;
            // Handles only the modal case, so each close reaches a *Closed handler through exactly
            // one of the two events.
            if (!refDialog.Modal)
            {
                return;
            }

            if (sender as AccRefDialog<BERefEntityEx> == m_RefDialogEx)
            {
                RefDialogEntityExClosed(m_RefDialogEx.DialogResult);
            }
            else if (sender as AccRefDialog<BEMgr> == m_RefDialogMgr)
            {
                RefDialogMgrClosed(m_RefDialogMgr.DialogResult);
            }
            else if (sender as AccRefDialog<BETaxClass> == m_RefDialogTax)
            {
                RefDialogTaxClassClosed(m_RefDialogTax.DialogResult);
            }
            else if (sender as AccRefDialog<BEBuEx> == m_RefDialogBu)
            {
                RefDialogBuClosed(m_RefDialogBu.DialogResult);
            }

        }

        /// <summary>
        /// RefDialogが表示だったすべて表示のチェックが変わったの処理処理。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="e">eventの引数。</param>
        void m_RefDialogTax_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs e)
        {
            // Checked loads every tax class.
            m_RefDialogTax.Items.Clear();
            if (e.Checked)
            {
                // リストボックスに補助内容を追加。
                m_RefDialogTax.Items.AddRange(m_Controller.TaxClassList);
            }
            else
            {
                #region 税区分IDで補助内容をフィルタリング

                // 実際のセルの値で再度フィルタリングを行う
                BETaxClass taxClass = null;
                // When unchecked, the list is narrowed again from the tax of the side being
                // edited; any input cell other than DrTaxClassCode counts as the credit side.
                if (this.Table.InputName == "DrTaxClassCode")
                {
                    taxClass = m_Controller.JournalMasters.GetTaxClass(m_ModifiedFixItem.DrTaxClassId);
                }
                else
                {
                    taxClass = m_Controller.JournalMasters.GetTaxClass(m_ModifiedFixItem.CrTaxClassId);
                }

                // Falls back to the company-filtered list when that side has no tax.
                if (taxClass != null)
                {
                    m_RefDialogTax.Items.AddRange(
                        ClTool.GetFilteredTaxClassList(
                            m_Controller.TaxClassList, taxClass.Code, m_Controller.XComp.Comp));
                }
                else
                {
                    m_RefDialogTax.Items.AddRange(
                      ClTool.GetFilteredTaxClassList(
                          m_Controller.TaxClassList, m_Controller.XComp.Comp ));
                }

                #endregion
            }

            // データのリストを更新する。これでActiveリストの方のデータも更新される。
            m_RefDialogTax.UpdateListEntities();
        }

        /// <summary>
        /// RefDialogが表示だったすべて表示のチェックが変わったの処理処理。
        /// </summary>
        /// <param name="sender">オブジェクト。</param>
        /// <param name="e">eventの引数。</param>
        void m_RefDialogBu_ShowAllEntityCheckedChanged(object sender, ShowAllEntityCheckedChangedEventArgs e)
        {
            // The list is rebuilt on each change.
            m_RefDialogBu.Items.Clear();
            if (e.Checked)
            {
                // Checked lists every department for the project.
                m_RefDialogBu.Items.AddRange(
                    m_Controller.JournalMasters.GetFilteredBuExList(m_ModifiedFixItem.MgrId));
            }
            else
            {
                // Unchecked restricts the project's list further to the controller's department
                // group.
                m_RefDialogBu.Items.AddRange(
                    m_Controller.JournalMasters.GetFilteredBuExList(m_ModifiedFixItem.MgrId, m_Controller.BuGroupId));
            }

            m_RefDialogBu.UpdateListEntities();
        }
        #endregion

        #region デザイナ

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // Only designer components are disposed here; the reference dialogs are not added to
            // them.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base dialog disposes its own resources.
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。
        /// </summary>
        private void InitializeComponent()
        {
            this.Table = new TormetoTable();
            this.SuspendLayout();
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new Point(785, 137);
            this.ButtonOK.TabIndex = 1;
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new Point(863, 137);
            this.ButtonCancel.TabIndex = 2;
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new Point(863, 137);
            // 
            // Table
            // 
            this.Table.BodyRowCount = 1;
            this.Table.BodyTextHeight = 2F;
            this.Table.BufferRowCount = 1;
            this.Table.ContextMenu = null;
            this.Table.DataRowCount = 1;
            this.Table.HeadContextMenu = null;
            this.Table.ImeMode = ImeMode.Disable;
            this.Table.Location = new Point(12, 12);
            this.Table.Name = "Table";
            this.Table.SelectedMultiArea = new Rectangle[0];
            this.Table.Size = new Size(923, 87);
            this.Table.TabIndex = 0;
            this.Table.ClickRefButton += new CellEventHandler(this.Table_ClickRefButton);
            this.Table.GotCellFocus += new CellEventHandler(this.Table_GotCellFocus);
            this.Table.ValidatingCell += new CancelCellEventHandler(this.Table_ValidatingCell);
            this.Table.ValidatedCell += new CellEventHandler(this.Table_ValidatedCell);
            this.Table.LostCellFocus += new CellEventHandler(this.Table_LostCellFocus);
            this.Table.EnterInputRow += new InputRowEventHandler(this.Table_EnterInputRow);
            this.Table.SpecialKeyDown += new EventHandler<SpecialKeyEventArgs>(this.Table_SpecialKeyDown);
            this.Table.DemandCellData += new DemandCellDataEventHandler(this.Table_DemandCellData);
            this.Table.PopupTipHelp += new EventHandler<TipHelpEventArgs>(this.Table_PopupTipHelp);
            // 
            // FixItemSettingDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 12F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(947, 193);
            this.Controls.Add(this.Table);
            this.HelpVisible = false;
            this.Name = "FixItemSettingDialog";
            this.Text = "固定項目の設定";
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.Table, 0);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
