/*
 * Handles the journal entry form's switches between new and refer mode, saving and restoring
 * focus, rebuilding the Mgr selector, and the close handlers of the reference dialogs: Kmk/Hojo
 * entity, Hojo detail, tax class, Bu, Rem, auto and reserve. Each close handler first calls its
 * base method, then takes Table.InputName and Table.InputRow as the target cell. On a non-OK
 * result it puts focus back on that cell; when nothing is selected it returns without moving
 * focus. Otherwise it writes the chosen master data into that row of m_BEInputSlip, refreshes cell
 * enabling and picks the next cell to focus, falling back to Table.NextInputCell when no name is
 * found. ProgramId A210/A710 versus A220/A720 decides the focus path after a Bu, auto or reserve
 * entry.
 */
namespace TORMETO.Acc.Client.Journal.A210
{
	using System;
	using System.Windows.Forms;
	using System.Drawing;
	using TORMETO.Acc.ClCommon;
	using TORMETO.Acc.BusinessEntity;
	using TORMETO.Acc.UIParts;
	using TORMETO.Controls;
	using TORMETO.BaseFramework;
	using TORMETO.Services;
    using TORMETO.OutputTools;
    using TORMETO.ClientTemplates.OutputClients;
    using TORMETO.OutputTools.ValueConverter;
	using TORMETO.EBTool;
	using TORMETO.Acc.UIParts.Dialogs;
	using TORMETO.Acc.ClTools;
	using TORMETO.UITools;

    public partial class MainForm : JournalCommonClientBase, IOutputMainForm
	{
		/// <summary>
		/// Rebuilds the Mgr code selector and then updates Bu groups and redraws the table cells.
		/// The Mgr list comes from the current term when it is selected, otherwise from the
		/// previous term, and entries locked as Reference are left out.
		/// </summary>
		public override void RefrectMaster()
		{
			// 管理コード
			int mgrCode = Controller.MgrId;

			// 現在期が選択されていない場合は前期の管理を利用する
			ConditionData condition = new ConditionData();
			// Cleared before filling so the list holds only the filtered entries added on the next
			// lines.
			condition.MgrList.Clear();
			var targetMgrList = Controller.CurrentTermEntitySelected ? Controller.MgrList : Controller.PreviousMgrList;
			condition.MgrList.AddRange(targetMgrList.FindAll(mgr => mgr.MgrLockType != MasterLockType.Reference));

			// 表示する管理の絞り込み条件
			ConditionEx MgrCondition = new ConditionEx();
			MgrCondition.MgrCondition = new MgrCondition();
			// The controller's current Mgr id goes into the condition that is bound to CodeSetMgr.
			MgrCondition.MgrCondition.MgrId = mgrCode;
			MgrCondition.ConditionData = condition;

			// 管理コードの作成
			CodeSetMgr.PredicateMgr = PredicateMgr;
			CodeSetMgr.BindingEntity = MgrCondition;
			CodeSetMgr.ClientProcess = Controller.ClientInfo;
			// PredicateMgr, BindingEntity and ClientProcess are assigned before BindData so the
			// bind uses this call's values; MemberToControl pushes the entity into the control.
			CodeSetMgr.BindData(DataBindingDirection.MemberToControl);

			// 部門グループを更新する。
			UpdateBuGroup();

			// 描画を更新する。
			Table.RefreshCellValues();
		}

		/// <summary>
		/// Switches the form to new-entry mode. m_IsStateChanging is set for the whole switch and
		/// cleared in finally, so the flag cannot stay set if a step throws.
		/// </summary>
		public override void ChangeNewState()
		{
			try
			{
				m_IsStateChanging = true;
				// The journal number is reset only when coming from another state; calling this
				// while already in New keeps the current number.
				if (Controller.State != JournalClientState.New)
				{
					Controller.JournalNumber = 0;
				}
				ChangeControlsEnabled(true, true);

				// 新規モードで使用するメンバを初期化
				Controller.InitSearchCondition();

				// Scrolls to cell (0,0) only when the table has both columns and data rows, so an
				// empty table is never asked to show a cell.
				if (Table.BodyColumns.Count > 0 && Table.DataRowCount > 0)
				{
                    Table.EnsureColumnVisible(new Point(0, 0));
				}

				// 再表示
				this.StatusLabelSelectRow.Text = String.Format("{0} / {1}", 1.ToString(), 999.ToString());
                // The header's left text is captured before base.ChangeNewState. When the form was
                // launched with a journal list, the text shown before the switch is put back as an
                // info message.
                string defaultLeftText = this.HeaderLabel.LeftText;
				base.ChangeNewState();
				if (Controller.IsLaunchedWithJournalList)
				{
					this.SetHeaderLabelInfoMessage(defaultLeftText);
				}
			}
			finally
			{
				m_IsStateChanging = false;
			}
		}

		/// <summary>
		/// Same scroll and status text as ChangeNewState, but it does not touch the journal number,
		/// the state flag or control enabling.
		/// </summary>
		public override void ChangeReferState()
		{
			if (Table.BodyColumns.Count > 0 && Table.DataRowCount > 0)
			{
                Table.EnsureColumnVisible(new Point(0, 0));
			}
			// 再表示
			this.StatusLabelSelectRow.Text = String.Format("{0} / {1}",	1.ToString(), 999.ToString());
			base.ChangeReferState();
		}

		/// <summary>
		/// Records the focused control in base.FocusInfo for RestoreLastFocus. For a TormetoTable
		/// it also keeps a row and the input cell name. The row is InputRow, or SelectedArea.Y when
		/// InputRow is negative; for example, InputRow -1 with SelectedArea.Y 3 stores row 3.
		/// </summary>
		public override void BackupLastFocus()
		{
			Control focusedControl = FindFocusedControl(this.Controls);

			if (focusedControl is TormetoTable)
			{
				if (this.Table.InputRow < 0)
				{
					base.FocusInfo = new FocusInfo(focusedControl, true, this.Table.SelectedArea.Y, this.Table.InputName);
				}
				else
				{
					base.FocusInfo = new FocusInfo(focusedControl, true, this.Table.InputRow, this.Table.InputName);
				}
			}
			else
			{
				base.FocusInfo = new FocusInfo(focusedControl, false);
			}
		}

		public override void RestoreLastFocus()
		{
			// Without a recorded control there is nothing to restore, so focus goes to the first
			// control.
			if ((base.FocusInfo == null) || (base.FocusInfo.FocusedControl == null))
			{
				this.FocusFirst();
				return;
			}

			// フォーカスを新しく設定する
			if (base.FocusInfo.FocusedControl.CanFocus && base.FocusInfo.FocusedControl.CanSelect)
			{
				// A saved table focus returns to the saved cell by name. Without a name only
				// InputFrame moves, to column 0 of the saved row.
				if (base.FocusInfo.IsTable)
				{
					// テーブルのフォーカスを維持する場合はセルにフォーカスを設定する
					if (!string.IsNullOrEmpty(base.FocusInfo.FocusCellName))
					{
						this.SetCellFocus(base.FocusInfo.TableRow, base.FocusInfo.FocusCellName);
					}
					else
					{
						// 以前のセルにフォーカスしない設定の場合、行のフォーカスのみ復帰する
						Table.InputFrame = new Point(0, base.FocusInfo.TableRow);
					}
				}
				else
				{
					// 通常はフォーカスするコントロールにフォーカスを設定する
					base.FocusInfo.FocusedControl.Focus();
				}
			}
			else
			{
				// A control that can no longer take focus or be selected falls back to the first
				// control, as when nothing was saved.
				this.FocusFirst();
			}
		}

		public override bool PerformSave()
		{
			// Saves with both OnSave flags false.
			return OnSave(false, false);
		}

		/// <summary>
		/// 伝票の表示形式が変更されたときに、テーブルを初期化して金額を再計算する。
		/// </summary>
		protected override void OnDisplaySlipStyleChanged()
		{
			// The table is rebuilt for the new style before CalcMoney recomputes amounts on it.
			// Rem controls are enabled only when the current term is selected and the slip header
			// is not locked as Reference.
			base.OnDisplaySlipStyleChanged();
			InitializeTable();
			CalcMoney();
			bool isEnabledRemControl = Controller.CurrentTermEntitySelected && m_BEInputSlip.Header.LockType != MasterLockType.Reference;
			ChangeControlsEnabled(this.Controller.ModifiableEntity, isEnabledRemControl);
		}

		/// <summary>
		/// Refills the tax class dialog list. When checked, every tax class filtered by XComp.Comp
		/// is shown. When unchecked, the list is narrowed by the code of the tax class already in
		/// the row: the Dr column if the input cell is DrTaxClassCode, otherwise the Cr column. A
		/// row without a tax class gets the full list.
		/// </summary>
		protected override void OnTaxClassRefDlgShowAllTaxClassCheckedChanged(bool isChecked)
		{
			base.RefDialogTax.Items.Clear();
			if (isChecked)
			{
				base.RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(base.Controller.TaxClassList, base.Controller.XComp.Comp));
			}
			else
			{
				BETaxClass targetTaxClass = null;
				if (Table.InputName == "DrTaxClassCode")
				{
					targetTaxClass = Controller.JournalMasters.GetTaxClass(this.m_BEInputSlip.DataList[Table.InputRow].DrTaxClassId);
				}
				else
				{
					targetTaxClass = Controller.JournalMasters.GetTaxClass(this.m_BEInputSlip.DataList[Table.InputRow].CrTaxClassId);
				}

				if (targetTaxClass != null)
				{
					base.RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(base.Controller.TaxClassList, targetTaxClass.Code, base.Controller.XComp.Comp));
				}
				else
				{
					base.RefDialogTax.Items.AddRange(ClTool.GetFilteredTaxClassList(base.Controller.TaxClassList, base.Controller.XComp.Comp));
				}
			}
			// The dialog is refreshed only after Items is complete.
			base.RefDialogTax.UpdateListEntities();
		}

		/// <summary>
		/// Shows every Rem when checked; otherwise asks JournalMasters for the Rem list that
		/// matches the current input row, so Table.InputRow must be a valid row index.
		/// </summary>
		protected override void OnRemRefDlgShowAllRemCheckedChanged(bool isChecked)
		{
			base.RefDialogRem.Items.Clear();
			if (isChecked)
			{
				// 全て表示する。
				base.RefDialogRem.Items.AddRange(Controller.RemList);
			}
			else
			{
				// 選択した科目、補助で絞り込む。
				base.RefDialogRem.Items.AddRange(Controller.JournalMasters.GetFilteredRemList(m_BEInputSlip.DataList[Table.InputRow]));
			}
			base.RefDialogRem.UpdateListEntities();
		}

        /// <summary>
        /// 入力プログラムに依存した次の入力セル名を取得する
        /// </summary>
        /// <param name="inputProgram">入力プログラム種別</param>
        /// <param name="row">行番号</param>
        /// <param name="drCr">借方貸方区分</param>
        private string GetNextFocusCellNameForRefDialogEx(int row, DrCrMode drCr, InputProgramClass inputProgram)
        {
            IDrCrDefine define = this.GetDrCrDefine(drCr);

            BEKmk targetBeKmk = this.Controller.JournalMasters.GetKmk(this.GetKmkId(row, drCr), false);
            if (targetBeKmk == null)
            {
                return define.BodyKmkCodeName;
            }
            // 補助・中分類のチェック
            BEHojo targetBeCyu = this.Controller.JournalMasters.GetHojo(this.GetHojoId(row, drCr));
            if (targetBeCyu == null)
            {
                if (this.Table.BodyColumns.GetCell(define.BodyHojoCodeName).Enabled)
                {
                    return define.BodyHojoCodeName;
                }
                else if (this.Table.BodyColumns.GetCell(define.BodyCyuCodeName).Enabled)
                {
                    return define.BodyCyuCodeName;
                }
            }
            // 小分類のチェック
            BEHojo targetBeSho = this.Controller.JournalMasters.GetHojo(this.GetShoId(row, drCr));
            // A missing Sho is reported only when its cell is enabled; a disabled Sho cell passes
            // on to the program-specific order.
            if (targetBeSho == null && this.Table.BodyColumns.GetCell(define.BodyShoCodeName).Enabled)
            {
                return define.BodyShoCodeName;
            }

            // For the program chosen for A210/A710, the Dr side moves on through Tax, Bu and Rem,
            // and the Cr side through Tax, Bu and Money. A220 always uses Tax, Bu and Money. Any
            // other value throws.
            switch (inputProgram)
            {
                case InputProgramClass.Kokuyo:
                    if (drCr == DrCrMode.Dr)
                    {
                        return this.GetNextCellName_TaxAndBuAndRem(drCr, targetBeKmk);
                    }
                    else
                    {
                        return this.GetNextCellName_TaxAndBuAndMoney(drCr, targetBeKmk);
                    }
                case InputProgramClass.A220:
                    return this.GetNextCellName_TaxAndBuAndMoney(drCr, targetBeKmk);
                default:
                    throw new TormetoArgumentException("想定していない入力プログラムが渡されました。");
            }
        }

		/// <summary>
		/// 列名から指定したセルが借方の列か貸方の列かを判定する
		/// </summary>
		private DrCrMode GetDrCrMode(string cellName)
		{
			// Exact, case-sensitive name match over six Dr and six Cr cells. Any other name, such
			// as a money or Rem cell, gives None.
			if (cellName == "DrKmkCode"
				|| cellName == "DrHojoCode"
				|| cellName == "DrCyuCode"
				|| cellName == "DrShoCode"
				|| cellName == "DrTaxClassCode"
				|| cellName == "DrBuCode")
			{
				return DrCrMode.Dr;
			}
			else if (cellName == "CrKmkCode"
				|| cellName == "CrHojoCode"
				|| cellName == "CrCyuCode"
				|| cellName == "CrShoCode"
				|| cellName == "CrTaxClassCode"
				|| cellName == "CrBuCode")
			{
				return DrCrMode.Cr;
			}
			return DrCrMode.None;
		}

		/// <summary>
		/// 科目補助参照ダイアログの表示後に、選択した項目を伝票へ設定する。
		/// </summary>
		protected override void RefDialogEntityExClosed(DialogResult dialogResult)
		{
			// Base runs first, then the target cell and row are read from the table as they stand
			// after the dialog.
			base.RefDialogEntityExClosed(dialogResult);
			string inputCellName = Table.InputName;		// 入力対象になっているセル
			int row = Table.InputRow;					// 入力対象になっているセルの行

			if (dialogResult != System.Windows.Forms.DialogResult.OK)
			{
				this.SetCellFocus(row, inputCellName);
				return;
			}

			BERefEntityEx selectedItem = base.RefDialogEx.SelectedItem;
			if (selectedItem == null)
			{
				return;
			}

			BEKmk targetKmk = null;
			BEHojo targetCyu = null;
			BEHojo targetHojo = null;
			JournalMasters masters = this.Controller.JournalMasters;
			// Resolves the selection into Kmk, parent and Sho. A Kmk gives only targetKmk. A Hojo
			// or Cyu becomes targetCyu along with its Kmk. A Sho becomes targetHojo, with its Kmk
			// and, through CyuId, its parent in targetCyu. Any other type throws.
			switch (selectedItem.EntityType)
			{
				case EntityType.Kmk:
					targetKmk = masters.GetKmk(selectedItem.Id, false);
					break;
				case EntityType.Hojo:
				case EntityType.Cyu:
					targetCyu = masters.GetHojo(selectedItem.Id);
					targetKmk = masters.GetKmk(targetCyu.KmkId, false);
					break;
				case EntityType.Sho:
					targetHojo = masters.GetHojo(selectedItem.Id);
					targetKmk = masters.GetKmk(targetHojo.KmkId, false);
					targetCyu = masters.GetHojo(targetHojo.CyuId);
					break;
				default:
					throw new TormetoException("想定していないエンティティタイプが設定されています。");
			}
			// 借方貸方区分
			var drCr = this.GetDrCrMode(inputCellName);
			// The row's Kmk and Hojo ids are read before any Set call, so the checks below compare
			// against the values from before the dialog.
			var kmkId = GetKmkId(row, drCr);
			var hojoId = GetHojoId(row, drCr);
			// The Kmk is written when the target is null or differs from the row's current Kmk.
			if (targetKmk == null || targetKmk.Id != kmkId)
			{
				// 科目を設定する
				SetMasterKmk(row, drCr, targetKmk, true);
			}
			if (targetKmk != null && targetCyu != null)
			{
				// 中分類を設定する
				if (targetKmk.HojoCount > 1 || targetKmk.CyuCount > 1 || targetKmk.Id == kmkId)
				{
					if (targetCyu.Id != hojoId)
					{
						SetMasterHojo(row, drCr, targetCyu, true);
					}
				}

				// A Sho is written only when the selection was a Sho under a Cyu-type parent, and
				// that parent has more than one Sho or equals the old Hojo id. The comparison uses
				// the Sho id read now, after the earlier Set calls.
				if (targetCyu.HojoType == HojoType.Cyu && targetHojo != null)
				{
					// 小分類を設定する
					if (targetCyu.ShoCount > 1 || targetCyu.Id == hojoId)
					{
						if (targetHojo.Id != this.GetShoId(row, drCr))
						{
							SetMasterSho(row, drCr, targetHojo);
						}
					}
				}
			}
			// Both Kmk are read after the Set calls above, so the check sees the row as changed.
			BEKmk destinationKmk = masters.GetKmk(m_BEInputSlip.DataList[row].DrKmkId, false);
			BEKmk originKmk = masters.GetKmk(m_BEInputSlip.DataList[row].CrKmkId, false);
			// Because && binds tighter than ||, the check runs for a Kmk input cell, or when a
			// non-null Kmk differs from the old one. A failed check only shows a message; the
			// entry is kept.
			if (inputCellName == "DrKmkCode" || inputCellName == "CrKmkCode" ||
				(targetKmk != null) && targetKmk.Id != kmkId)
			{
				if (!JournalCommonTools.CheckInputJournal(destinationKmk, originKmk))
				{
					this.ShowInformationMessage("仕訳を確認してください。");
				}
			}
			// Enabling is refreshed before looking up the next cell, because that lookup tests
			// whether cells are enabled.
			this.ControlCellsEnabled(row);

			// A210/A710 and A220/A720 each map to one program; any other ProgramId keeps the
			// initial value, so Value on the next line always has a value.
			InputProgramClass? inputProgram = InputProgramClass.Kokuyo;
            switch (this.ProgramId)
            {
                case "A210":
                case "A710":
                    inputProgram = InputProgramClass.Kokuyo;
                    break;
                case "A220":
                case "A720":
                    inputProgram = InputProgramClass.A220;
                    break;
                default:
                    break;
            }

            string nextCellName = this.GetNextFocusCellNameForRefDialogEx(row, drCr, inputProgram.Value);
			// When the next cell is a Bu cell, a default Bu is looked for. With IsMatchBuCopy, the
			// opposite side's Bu in the row is tried first; if that is empty or not found, the
			// initial Bu for this side's Kmk is used.
			if (nextCellName == "DrBuCode" || nextCellName == "CrBuCode")
			{
				// 終了時のデフォルト部門
				BEBu targetBu = null;
                if (this.Controller.RefAndInputSetting.IsMatchBuCopy)
                {
					// The opposite side is Cr for Dr, and Dr for anything else.
					targetBu = this.Controller.JournalMasters.GetBu(this.GetBuId(row, drCr == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
                }

                if (targetBu == null)
                {
					targetBu = Controller.JournalMasters.GetBu(this.Controller.GetInitialBuId(this.GetKmkId(row, drCr)), true);
				}

                if (targetBu != null)
                {
                    // The default is written only into an empty Bu (id 0), so a Bu the user
                    // already set is kept; BeginChanged follows the write.
                    if (this.GetBuId(row, drCr) == 0)
                    {
						SetMasterBu(row, drCr, targetBu, false, true);
						Controller.BeginChanged();
					}
                    // Once a Bu exists, focus skips the Bu cell. On the Dr side with the A210/A710
                    // program it goes to the cell after DrBuCode; otherwise to that side's money
                    // cell. If no Bu is found, focus stays on the Bu cell.
                    if (drCr == DrCrMode.Dr && inputProgram == InputProgramClass.Kokuyo)
                    {
                        nextCellName = this.GetNextFocusCellName(row, "DrBuCode", true);
                    }
                    else
                    {
                        nextCellName = this.GetDrCrDefine(drCr).BodyMoneyName;
                    }
                }
			}
			if (!string.IsNullOrEmpty(nextCellName))
			{
				this.SetCellFocus(row, nextCellName);
			}
			else
			{
                // An empty name means no specific cell applies, so the table moves on from the
                // cell that opened the dialog.
                Table.NextInputCell(inputCellName);
			}
		}

		/// <summary>
		/// 補助参照ダイアログの表示後に、選択した項目を伝票へ設定する。
		/// </summary>
		protected override void RefDialogHojoExClosed(DialogResult dialogResult)
		{
			// Copies one field of the chosen Hojo into the row's Rem text; SetItemType decides
			// which field.
			base.RefDialogHojoExClosed(dialogResult);
			int row = Table.InputRow;						// 入力対象になっていたセルの行
			string inputCellName = Table.InputName;		// 入力対象になっていたセル

			if (dialogResult != System.Windows.Forms.DialogResult.OK)
			{
				this.SetCellFocus(row, Table.InputName);
				return;
			}

			BEHojo targetHojo = base.RefDialogHojoEx.SelectedItem;
			if (targetHojo == null)
			{
				return;
			}
			// Stays empty for any SetItemType not listed below. For Adress, two empty address
			// lines still give a single space.
			string text = string.Empty;

			switch (base.RefDialogHojoEx.SetItemType)
			{
				case SetItemType.Adress:
					{
						// 住所を設定する
						text = targetHojo.Address1 + " " + targetHojo.Address2;
						break;
					}
				case SetItemType.Name:
					{
						// 名称を設定する
						text = targetHojo.Name;
						break;
					}
				case SetItemType.TelephoneNumber:
					{
						// 電話番号を設定する
						text = targetHojo.Tel;
						break;
					}
				case SetItemType.Fax:
					{
						// ＦＡＸ番号を設定する
						text = targetHojo.Fax;
						break;
					}
				case SetItemType.CorporateMyNumber:
					{
						// 法人マイナンバーを設定する
						text = targetHojo.CorporateMyNumber;
						break;
					}
				case SetItemType.RegistrationNumber:
					{
						// 登録番号を設定する
						text = targetHojo.RegistrationNumber;
						break;
					}
				case SetItemType.ConsumptionTaxMemo:
					{
						// 課税方式メモを設定する
						text = "免税事業者等からの仕入れ";
						break;
					}
				case SetItemType.Memo:
					{
						// メモを設定する
						if (targetHojo.Memo != null)
						{
							text = targetHojo.Memo.Summary;
						}
						break;
					}
			}

			string replaceText = string.Empty;
			// From RemCode, the text is appended to the existing RemText, so "AB" plus "CD" gives
			// "ABCD". From RemText, ClTool.AdjastRemText combines it with the input cell's state.
			// From any other cell, SetMasterRem receives an empty string.
			if (Table.InputName == "RemCode")
			{
				object preText = Table.GetCellValue(row, "RemText");
				replaceText = preText != null ? preText.ToString() + text : text;
			}
			else if (Table.InputName == "RemText")
			{
				replaceText = ClTool.AdjastRemText(Table.GetInputCellState(), text);
			}

			SetMasterRem(row, replaceText);

			// 摘要本文に戻る場合はこのあとの処理をせずに摘要本文へ移動する
			if (inputCellName != "RemText")
			{
				// Enabling is refreshed only on the fallback path, just before the table chooses
				// the next cell itself.
				string nextCellName = this.GetNextFocusCellName(row, inputCellName, true);
				if (String.IsNullOrEmpty(nextCellName))
				{
					ControlCellsEnabled(row);
                    Table.NextInputCell(inputCellName);
				}
				else
				{
					this.SetCellFocus(row, nextCellName);
				}
			}
		}
		#region 税区分参照ダイアログ
		/// <summary>
		/// 税区分参照ダイアログの表示後に、選択した項目を伝票へ設定する
		/// </summary>
		protected override void RefDialogTaxClassClosed(DialogResult dialogResult)
		{
			// Writes the chosen tax class into the Dr or Cr column of the row. The Bu default
			// handling afterwards matches RefDialogEntityExClosed, but here the program is tested
			// by ProgramId.
			base.RefDialogTaxClassClosed(dialogResult);
			string cellName = Table.InputName;
			int row = Table.InputRow;
			if (dialogResult != System.Windows.Forms.DialogResult.OK)
			{
                this.SetCellFocus(row, cellName);
                return;
			}

			var selectedItem = base.RefDialogTax.SelectedItem;
			if (selectedItem == null)
			{
				return;
			}
			// Only the two tax class cells are written, and only when the id changes; any other
			// cell still moves focus.
			if (cellName == "DrTaxClassCode")
			{
				if (selectedItem.Id != m_BEInputSlip.DataList[row].DrTaxClassId)
				{
					// 消費税を設定する
					SetMasterTaxClass(row, DrCrMode.Dr, selectedItem);
				}
			}
			else if (cellName == "CrTaxClassCode")
			{
				if (selectedItem.Id != m_BEInputSlip.DataList[row].CrTaxClassId)
				{
					// 消費税を設定する
					SetMasterTaxClass(row, DrCrMode.Cr, selectedItem);
				}
			}
			string nextCellName = GetNextFocusCellName(row, cellName, true);
			var drCr = this.GetDrCrMode(cellName);
			// drCr is None for a cell that is not a Dr or Cr code cell; the opposite-side lookup
			// then uses Dr.
			if (nextCellName == "DrBuCode" || nextCellName == "CrBuCode")
			{
				// 終了時のデフォルト部門
				BEBu targetBu = null;
				if (this.Controller.RefAndInputSetting.IsMatchBuCopy)
				{
					targetBu = this.Controller.JournalMasters.GetBu(this.GetBuId(row, drCr == DrCrMode.Dr ? DrCrMode.Cr : DrCrMode.Dr), true);
				}
				if(targetBu == null)
				{
					targetBu = Controller.JournalMasters.GetBu(Controller.GetInitialBuId(this.GetKmkId(row, drCr)), true);
				}

				if (targetBu != null)
				{
					// Only an empty Bu (id 0) receives the default; BeginChanged follows the
					// write.
					if (this.GetBuId(row, drCr) == 0)
					{
						SetMasterBu(row, drCr, targetBu, false, true);
						Controller.BeginChanged();
                    }

                    if (drCr == DrCrMode.Dr && (this.ProgramId == "A210"
                                                || this.ProgramId == "A710"))
                    {
                        nextCellName = this.GetNextFocusCellName(row,
                                                             "DrBuCode",
                                                             true);
                    }
                    else
                    {
                        nextCellName = this.GetDrCrDefine(drCr).BodyMoneyName;
                    }
				}
			}
			if (!string.IsNullOrEmpty(nextCellName))
			{
				this.SetCellFocus(row, nextCellName);
			}
			else
			{
                // Enabling is refreshed only here, before the table picks the next cell itself.
                ControlCellsEnabled(row);
                Table.NextInputCell(cellName);
			}
		}
		#endregion

		#region 部門参照ダイアログ
		/// <summary>
		/// 部門参照ダイアログの表示後に、選択した項目を伝票へ設定する
		/// </summary>
		protected override void RefDialogBuClosed(DialogResult dialogResult)
		{
			// Writes the chosen Bu into the Dr or Cr Bu of the row. The selection's Target must be
			// a BEBu; anything else returns without moving focus.
			base.RefDialogBuClosed(dialogResult);
			string inputCellName = Table.InputName;
			int row = Table.InputRow;
			if (dialogResult != System.Windows.Forms.DialogResult.OK)
			{
                this.SetCellFocus(row, inputCellName);
                return;
			}

			var selectedItem = base.RefDialogBu.SelectedItem;
			if (selectedItem == null)
			{
				return;
			}
			var targetBu = selectedItem.Target as BEBu;
			if (targetBu == null)
			{
				return;
			}

			if (inputCellName == "DrBuCode")
			{
				// Set only when the id differs, so picking the Bu already in the row writes
				// nothing.
				if (targetBu.Id != m_BEInputSlip.DataList[row].DrBuId)
				{
					// 部門を設定する
					this.SetMasterBu(row, DrCrMode.Dr, targetBu, true, true);
				}
			}
			else if (inputCellName == "CrBuCode")
			{
				if (targetBu.Id != m_BEInputSlip.DataList[row].CrBuId)
				{
					// 部門を設定する
					this.SetMasterBu(row, DrCrMode.Cr, targetBu, true, true);
				}
			}
			string nextCellName = this.GetNextFocusCellName(row, inputCellName, true);
			if (String.IsNullOrEmpty(nextCellName))
			{
				ControlCellsEnabled(row);
				Table.NextInputCell(inputCellName);
			}
			else
			{
				this.SetCellFocus(row, nextCellName);
			}
		}
		#endregion

		#region 摘要参照ダイアログ
		/// <summary>
		/// 摘要参照ダイアログの表示後に、選択した項目を伝票へ設定する
		/// </summary>
		protected override void RefDialogRemClosed(DialogResult dialogResult)
		{
			// Writes the chosen Rem into the row. Input from RemText leaves focus where it is.
			base.RefDialogRemClosed(dialogResult);
			string inputCellName = Table.InputName;
			int row = Table.InputRow;
			if (dialogResult != System.Windows.Forms.DialogResult.OK)
			{
                this.SetCellFocus(row, inputCellName);
                return;
			}

			BERem targetRem = base.RefDialogRem.SelectedItem;
			if (targetRem == null)
			{
				return;
			}

			// 摘要を設定する
			SetMasterRem(row, targetRem);

			if (inputCellName != "RemText")
			{
				string nextCellName = this.GetNextFocusCellName(row, inputCellName, true);
				if (String.IsNullOrEmpty(nextCellName))
				{
					ControlCellsEnabled(row);
					Table.NextInputCell(inputCellName);
				}else
				{
					this.SetCellFocus(row, nextCellName);
				}
			}
		}
		#endregion

		#region 自動設定参照ダイアログ
		/// <summary>
		/// 自動設定参照ダイアログの表示後に、選択した項目を伝票へ設定する
		/// </summary>
		protected override void RefDialogAutoClosed(DialogResult dialogResult)
		{
			// Fills the row from the chosen auto entry. SetDataList copies the template rows,
			// gated by IsEnableAutoRef. CalcMoney then updates amounts, and OnTaxDr/OnTaxCr re-run
			// each side's tax calc mode.
			base.RefDialogAutoClosed(dialogResult);
			string cellName = Table.InputName;
			int row = Table.InputRow;
			if (dialogResult != System.Windows.Forms.DialogResult.OK)
			{
                this.SetCellFocus(row, cellName);
                return;
			}

			var targetAuto = base.RefDialogAuto.SelectedItem;
			if (targetAuto == null)
			{
				return;
			}

			// 伝票データを１行取得して転記する
			SetDataList(targetAuto.DataList, row, IsEnableAutoRef);

			CalcMoney();

			OnTaxDr(m_BEInputSlip.DataList[row].DrTaxCalcMode, false, -1);
			OnTaxCr(m_BEInputSlip.DataList[row].CrTaxCalcMode, false, -1);

			ControlCellsEnabled(row);

			// A210/A710 focus DrMoney and A220/A720 focus DrKmkCode; any other ProgramId leaves
			// focus as it is.
			if (this.ProgramId == "A210" || this.ProgramId == "A710")
			{
                SetCellFocus(row, "DrMoney");
			}
			else if (this.ProgramId == "A220" || this.ProgramId == "A720")
			{
                SetCellFocus(row, "DrKmkCode");
			}
			// The budget balance is recalculated last, after all values in the row are final.
			Controller.CalculateBudgetBalance();
		}
		#endregion

		#region 予約振替伝票参照ダイアログ
		/// <summary>
		/// 予約振替伝票参照ダイアログの表示後に、選択した項目を伝票へ設定する
		/// </summary>
		protected override void RefDialogReserveClosed(DialogResult dialogResult)
		{
			// Fills the row from a reserve entry after locking it, switching Mgr when the reserve
			// names one.
			base.RefDialogReserveClosed(dialogResult);
			string cellName = Table.InputName;
			int row = Table.InputRow;

			// When launched from a reserve announcement with no input row (row below 0), row 0 is
			// used so the copy has a target.
			if (this.Controller.IsLaunchedByReserevAnnounce && row < 0)
			{
				// 予約の開催予定から起動された場合で、ユーザーの選択によって参照ダイアログが表示されていない場合は、
				// 最初の行にするため0で上書きする
				row = 0;
			}

			if (dialogResult != System.Windows.Forms.DialogResult.OK)
			{
				// 予約の開催予定から起動した場合は、キャンセル時は画面ごと閉じる
				if (this.Controller.IsLaunchedByReserevAnnounce)
				{
					// BeginInvoke runs Close after this handler returns, instead of closing the
					// form from inside it.
					this.BeginInvoke(new Action(this.Close));
				}
				else
				{
                    this.SetCellFocus(row, cellName);
				}
				return;
			}

			Controller controller = this.Controller;

			// 予約伝票をロック
			BEReserve reserve = base.RefDialogReserve.SelectedItem;
			if (reserve == null)
			{
				return;
			}

			// When the lock fails, this method returns without a message and without moving focus.
			if (!controller.LockReserve(reserve))
			{
				return;
			}

			// ロックを行った後に最新の状態に入れ替える
			reserve = Controller.ReserveList.Find(target => target.Id == reserve.Id);

			// Rejects a Deffered reserve that already has a registration date, or one whose count
			// is used up. TotalCount 0 never trips the count test: RemainCount 0 with TotalCount 0
			// passes. The lock is released before the message.
			if ((reserve.Type == ReserveJournalType.Deffered && reserve.LastRegistDate != IntDate.Empty)
				|| (reserve.RemainCount == 0 && reserve.TotalCount != 0))
			{

				// 回数が無くなっている場合は取込ができない
				controller.UnlockReserve();
				TormetoMessageBox.ShowExclamation(this, "選択した予約伝票は他のユーザーに使用されたため、残り回数が0になりました。\r\n残り回数が0の予約伝票を仕訳に設定することはできません。", ProgramName);

				// Focus is not restored when launched from an announcement with no Mgr set.
				if (!(this.Controller.IsLaunchedByReserevAnnounce && Controller.Mgr == null))
				{
					this.SetCellFocus(row, cellName);
				}
				return;
			}

			// 予約伝票の管理が存在する場合は管理を設定する
			BEMgr targetMgr = Controller.JournalMasters.GetMgr(reserve.MgrId, true);
			if (targetMgr != null)
			{
				// Computed before Controller.Mgr is replaced, so it compares against the previous
				// selection.
				bool isNewMgr = targetMgr.Id != Controller.MgrId;	// 管理を切り替えるかどうか
				Controller.Mgr = targetMgr;
				// After the switch, the initial Bu is reloaded for the new Mgr, the Kmk lock is
				// refreshed and the slip header is given the new Mgr id.
				Controller.InitialBu = Controller.JournalMasters.GetInitialBu(Controller.MgrId);
				this.UpdateKmkWindLock();

				if (m_BEInputSlip != null)
				{
					m_BEInputSlip.Header.MgrId = Controller.MgrId;
				}
				// 管理コードの表示を更新する
				CodeSetMgr.SetSelectedData(Controller.MgrId,false);
				// 部門名称は変化しているので手動で削除する
				if (isNewMgr)
				{
					// Bu values are cleared only when the Mgr actually changed.
					ClearBuAll();
				}
			}
			// 伝票データを１行取得して転記する
			SetDataList(reserve.DataList, row, IsEnableReserveRef);
			// The slip is linked to the reserve and marked as Reserve input after its rows are
			// copied.
			m_BEInputSlip.ReserveId = reserve.Id;
			m_BEInputSlip.Header.AuxiliaryInputMode = AuxiliaryInputMode.Reserve;

			// 設定によって内容を訂正する。
			OnTaxDr(m_BEInputSlip.DataList[row].DrTaxCalcMode, false, -1);
			OnTaxCr(m_BEInputSlip.DataList[row].CrTaxCalcMode, false, -1);
			CalcMoney();

			// Focus moves only when not launched from an announcement without a Mgr. A210/A710 go
			// to DrMoney, A220/A720 to DrKmkCode.
			if (!(this.Controller.IsLaunchedByReserevAnnounce && Controller.Mgr == null))
			{
				if (this.ProgramId == "A210" || this.ProgramId == "A710")
				{
                    SetCellFocus(row, "DrMoney");
				}
				else if (this.ProgramId == "A220" || this.ProgramId == "A720")
				{
                    SetCellFocus(row, "DrKmkCode");
				}
			}
			Controller.CalculateBudgetBalance();
		}
		#endregion
	}
}
