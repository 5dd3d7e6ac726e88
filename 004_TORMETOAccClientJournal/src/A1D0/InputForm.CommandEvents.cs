/*
 * Handles the journal input form's commands and dialog events. The detail-settings dialog copies
 * the schedule fields and selected area users of m_BEReserve in, and writes them back only on OK.
 * Menu commands are matched against the form's command item fields, and a parallel handler sets
 * each item's enabled state. Code text boxes refresh the guide label while the label state is
 * Read. Reference dialogs reach per-dialog close handlers either through VisibleChanged, when
 * modeless, or through FormClosed, when modal.
 */
using System;
using System.Collections.Generic;
using TORMETO.Controls;
using TORMETO.UITools;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.Acc.UIParts.Label;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.A1D0
{
	/// <summary>
	/// 仕訳入力
	/// </summary>
	public partial class InputForm : EntityInputForm
	{
    #region 指示補助画面
    private void ButtonDetailSetting_Click(object sender, System.EventArgs e)
		{
			// The calendar style follows the company's KoyomiMode: Kanji selects Interop, and
			// every other mode selects ExplorerIE_1998.
			CalendarStyle style = Controller.Comp.KoyomiMode == BaseFramework.KoyomiMode.Kanji ? CalendarStyle.Interop : CalendarStyle.ExplorerIE_1998;

			using (DetailSettingDialog dlg = new DetailSettingDialog(style))
			{
				dlg.Type = m_BEReserve.Type;
				dlg.Month = m_BEReserve.Month;
				dlg.WeekIndex = m_BEReserve.WeekIndex;
				dlg.Day = m_BEReserve.Day;
				dlg.DayOfWeek = m_BEReserve.DayOfWeek;
				dlg.ReserveDate = m_BEReserve.ReserveDate;
				dlg.TotalCount = m_BEReserve.TotalCount;
				dlg.RemainCount = m_BEReserve.RemainCount;
				// Only the area user ids of the existing reserve users go into the dialog, not the
				// user objects.
				m_BEReserve.ReserveUserList.ForEach(x => dlg.SelectedAreaUserIdList.Add(x.AreaUserId));

				// Only area users whose AppCertifyCache equals the current receiver's certify type
				// are offered, so this list can be shorter than Controller.AreaUserList.
				dlg.AreaUserList.AddRange(Controller.AreaUserList.FindAll(u => u.AppCertifyCache == Controller.ClientInfo.CallReceiver.CertifyType));

        dlg.IsNewState = this.IsNewState;
        dlg.CollationType = Controller.ClientInfo.Collation;
				dlg.ShowDialog(this);
				// Nothing has been written to m_BEReserve yet, so any result other than OK leaves
				// the entity exactly as it was.
				if (dlg.DialogResult != System.Windows.Forms.DialogResult.OK)
				{
					return;
				}

				m_BEReserve.Type = dlg.Type;
				m_BEReserve.Month = dlg.Month;
				m_BEReserve.WeekIndex = dlg.WeekIndex;
				m_BEReserve.Day = dlg.Day;
				m_BEReserve.DayOfWeek = dlg.DayOfWeek;
				m_BEReserve.ReserveDate = dlg.ReserveDate;
				// For type None both counts are forced to 0, whatever the dialog holds; for
				// example, a dialog TotalCount of 12 is stored as 0.
				if (dlg.Type == BusinessEntity.ReserveJournalType.None)
				{ // その月から自動
					m_BEReserve.TotalCount = 0;
					m_BEReserve.RemainCount = 0;
				}
				else
				{
					m_BEReserve.TotalCount = dlg.TotalCount;
					m_BEReserve.RemainCount = dlg.RemainCount;
				}
				// The user list is rebuilt from the returned ids. Each id is looked up in the full
				// Controller.AreaUserList, and ids with no match are dropped without notice.
				m_BEReserve.ReserveUserList.Clear();
				dlg.SelectedAreaUserIdList.ForEach(id =>
				{
					var user = Controller.AreaUserList.Find(u => u.Id == id);
					if (user != null)
					{
						m_BEReserve.ReserveUserList.Add(new BusinessEntity.BEReserveUser { AreaUserId = user.Id });
					}
				});

				// The label text is built after every field above is assigned, so it shows the new
				// settings.
				LabeledLabelReserveInfo.NameText = CreateReserveInfoText(m_BEReserve);

				// While InputUndoState is set, the change is not reported to the controller.
				if (Controller != null && !InputUndoState)
					Controller.BeginChanged();
			}
		}
		#endregion

		#region クリックイベント
		/// <summary>
		/// メニューがクリックされた時の処理
		/// </summary>
		/// <param name="sender">イベントの発生源</param>
		/// <param name="e">イベントオブジェクト</param>
    void CommandManager_Command(object sender, CommandItemEventArgs e)
    {
      // 行コピー
      if (e.CommandItem == m_CommandItemLineCopy)
      {
        // Items are compared by reference and the first match wins, so each branch needs its own
        // command item object; an unmatched item does nothing.
        OnLineCopy();
      }
      // 行貼付
      else if (e.CommandItem == m_CommandItemLinePaste)
      {
        OnLinePaste();
      }
      //行挿入
      else if (e.CommandItem == m_CommandItemLineInsert)
      {
        OnLineInsert();
      }
      //行削除
      else if (e.CommandItem == m_CommandItemLineDelete)
      {
        OnLineDelete();
      }
      // 全選択
      else if (e.CommandItem == m_CommandItemSelectAll)
      {
        OnSelectAll();
      }
      // 自動仕訳
      else if (e.CommandItem == m_CommandItemAuto)
      {
        OnRefAuto();
      }
      #region 消費税計算コマンド
      else if (e.CommandItem == CommandItemTaxDrNoneSpecified)// 借方：消費税区分未指定
      {
        // The eight tax items cover every pairing of side (Dr or Cr) with the four TaxCalcMode
        // values, and all of them go through OnCommandTaxCalc.
        this.OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.NoneSpecified);
      }
      else if (e.CommandItem == CommandItemTaxDrNo)// 借方：税計算なし
      {
        this.OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.None);
      }
      else if (e.CommandItem == CommandItemTaxDrIn)// 借方：内税
      {
        this.OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.In);
      }
      else if (e.CommandItem == CommandItemTaxDrOut)// 借方：外税
      {
        this.OnCommandTaxCalc(DrCrMode.Dr, TaxCalcMode.Out);
      }
      else if (e.CommandItem == CommandItemTaxCrNoneSpecified)// 貸方：消費税区分未指定
      {
        this.OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.NoneSpecified);
      }
      else if (e.CommandItem == CommandItemTaxCrNo)// 貸方：税計算なし
      {
        this.OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.None);
      }
      else if (e.CommandItem == CommandItemTaxCrIn)// 貸方：内税
      {
        this.OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.In);
      }
      else if (e.CommandItem == CommandItemTaxCrOut)// 貸方：外税
      {
        this.OnCommandTaxCalc(DrCrMode.Cr, TaxCalcMode.Out);
      } 
      #endregion
      else if (e.CommandItem == CommandItemInputSetting)
      {
        this.OnInputSetting();
      }
      else if (e.CommandItem == m_CommandItemInitBuSetting)
      {
        this.OnInitBuSetting();
      }
      else if (e.CommandItem == CommandItemAnnounceSetting)
      {
        this.OnAnnounceSetting();
      }
      else if (e.CommandItem == CommandItemDisplayStyleNormal)
      {
        this.OnDisplayStyle(DisplaySlipStyle.Normal);
      }
      else if (e.CommandItem == CommandItemDisplayStyleV12)
      {
        this.OnDisplayStyle(DisplaySlipStyle.V12);
      }
      else if (e.CommandItem == CommandItemLineDeleteByConfirming)
      {
        // This toggles the controller flag in place instead of calling a handler; the
        // UpdateCommandUI branch for the same item is the place that reflects it on the menu.
        Controller.IsLineDeleteByConfirming = !Controller.IsLineDeleteByConfirming;
      }
      else if (e.CommandItem == m_CommandItemLabel)
			{
				OnLabel();
			}
			else if (e.CommandItem == m_CommandItemInTran)
			{
				OnInTran();
			}
		}

		#endregion

		#region コマンド状態更新イベントハンドラ
		/// <summary>コマンドの状態更新イベントハンドラ</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
    void CommandManager_UpdateCommandUI(object sender, CommandItemEventArgs e)
    {
      // 行コピー
      if (e.CommandItem == m_CommandItemLineCopy)
      {
        this.UpdateLineCopy(e.CommandItem);
      }
      // 行貼付
      else if (e.CommandItem == m_CommandItemLinePaste)
      {
        this.UpdateLinePaste(e.CommandItem);
      }
      // 行挿入
      else if (e.CommandItem == m_CommandItemLineInsert)
      {
        this.UpdateLineInsert(e.CommandItem);
      }
      // 行削除
      else if (e.CommandItem == m_CommandItemLineDelete)
      {
        this.UpdateLineDelete(e.CommandItem);
      }
      //マスター参照ボタン表示／非表示
      else if (e.CommandItem.CommandItemType == CommandItemType.ReferenceDispatcher)
      {
        // This branch tests the item's type, not its identity, so any ReferenceDispatcher item not
        // caught by the four line branches above stops here, before the identity checks below.
        this.UpdateRef(e.CommandItem);
      }
      // 自動仕訳
      else if (e.CommandItem == m_CommandItemAuto)
      {
        // Auto journal is enabled only while the table has focus and IsEnableAutoRef accepts the
        // current input row.
        e.CommandItem.Enabled = Table.ContainsFocus && IsEnableAutoRef(this.Table.InputRow);
      }
      //入力補助項目設定
      else if (e.CommandItem == this.CommandItemInputSetting)
      {
        // Input setting, like announce setting below, is always enabled.
        this.CommandItemInputSetting.Enabled = true;
      }
      // 事業所の機能設定を初期化
      else if (e.CommandItem == this.m_CommandItemInitBuSetting)
      {
        // Resetting the office settings is enabled only when MgrId is nonzero.
        this.m_CommandItemInitBuSetting.Enabled = Controller.MgrId != 0;
      }
      //告知設定
      else if (e.CommandItem == this.CommandItemAnnounceSetting)
      {
        this.CommandItemAnnounceSetting.Enabled = true;
      }
      // 仕訳帳画面の表示形式
      else if (e.CommandItem == this.CommandItemDisplayStyleNormal)
      {
        this.UpdateDisplayStyleNormal(this.CommandItemDisplayStyleNormal);
      }
      else if (e.CommandItem == this.CommandItemDisplayStyleV12)
      {
        this.UpdateDisplayStyleV12(this.CommandItemDisplayStyleV12);
      }
      else if (e.CommandItem == CommandItemLineDeleteByConfirming)
      {
        UpdateLineDeleteByConfirming(e.CommandItem);
      }
      else if (e.CommandItem == this.m_CommandItemLabel)
			{
				UpdateLineLabel(e.CommandItem);		
			}
			else if (e.CommandItem == this.m_CommandItemInTran)
			{
				UpdateLineInTran(e.CommandItem);
			}
		}


		#endregion

		#region 検証イベント
		/// <summary>コードテキストボックスの検証イベント</summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LabeledTextBoxCode_Validating(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// ラベルの状態が読込の時に処理実行
			if (this.LabelState == TORMETO.Controls.LabelStateType.Read)
			{
				// ラベルの状態を取得した予約名にする
				this.SetGuideLabel(LabeledTextBoxCode.Text);
			}
		}
		/// <summary>
		/// Opens the reserve reference dialog next to the code field's refer button.
		/// </summary>
		private void CodeSetMasterList_ClickReferButton(object sender, EventArgs e)
		{
			// The dialog is created once and reused. Its Items are filled from
			// Controller.ReserveList only at creation, so reserves added to that list later do not
			// appear in it.
			if (m_RefDialogReserve == null)
			{
				m_RefDialogReserve = new AccRefDialog<BusinessEntity.BEReserve>(this.Controller.Comp, this.Controller.ClientInfo);

				m_RefDialogReserve.SortColumnType = RefColumnType.Date;
				m_RefDialogReserve.StartPosition = System.Windows.Forms.FormStartPosition.Manual;	//画面表示位置
				m_RefDialogReserve.AutoStartPosition = false;
				m_RefDialogReserve.EnableGroup = true;
				m_RefDialogReserve.Items.AddRange(this.Controller.ReserveList);
				m_RefDialogReserve.IsReferenceOnly = true;
        m_RefDialogReserve.MgrList = Controller.MgrList;
      }

			// If ReserveList is empty or the dialog has nothing to display, an information message
			// is shown and the dialog is not opened.
			if (Controller.ReserveList.Count == 0 || m_RefDialogReserve.HasDisplayItems == false)
			{
				TormetoMessageBox.ShowInformation(this, "表示できるデータがありません。", this.MessageCaption);
				return;
			}

			// 位置を設定してから表示する
			m_RefDialogReserve.Location = ClTool.GetPopupLocation(this.CodeSetMasterList.ReferButton);
			// The dialog is reference-only and its result is not read here.
			m_RefDialogReserve.ShowDialog(this);

			//次のControlにフォーカスを移動する
			this.SelectNextControl(this.CodeSetMasterList.ReferButton, false, true, true, true);
		}
		/// <summary>
		/// Same rule as the Validating handler above, but it reads CodeSetMasterList.CodeText.
		/// </summary>
		private void CodeSetMasterList_CodeTextValidated(object sender, EventArgs e)
		{
			// ラベルの状態が読込の時に処理実行
			if (this.LabelState == TORMETO.Controls.LabelStateType.Read)
			{
				// ラベルの状態を取得した予約名にする
				this.SetGuideLabel(this.CodeSetMasterList.CodeText);
			}
		}
		/// <summary>
		/// Handles modeless reference dialogs.
		/// </summary>
		private void RefDialog_VisibleChanged(object sender, EventArgs e)
		{
			var targetForm = (System.Windows.Forms.Form)sender;
			// Acting only when a modeless dialog becomes hidden leaves modal dialogs to
			// RefDialog_FormClosed, so each close is routed once.
			if (targetForm.Modal || targetForm.Visible)
				return;


			// The sender is matched by reference against the five dialog fields, and that dialog's
			// DialogResult is passed on; any other sender is ignored.
			if (sender == this.m_RefDialogEx)
			{
				RefDialogEntityExClosed(this.m_RefDialogEx.DialogResult);
			}
			else if (sender == this.m_RefDialogTax)
			{
				RefDialogTaxClassClosed(this.m_RefDialogTax.DialogResult);
			}
			else if (sender == this.m_RefDialogBu)
			{
				RefDialogBuClosed(this.m_RefDialogBu.DialogResult);
			}
			else if (sender == this.m_RefDialogRem)
			{
				RefDialogRemClosed(this.m_RefDialogRem.DialogResult);
			}
			else if (sender == this.m_RefDialogAuto)
			{
				RefDialogAutoClosed(this.m_RefDialogAuto.DialogResult);
			}
		}

		/// <summary>
		/// Handles modal reference dialogs and returns at once for modeless ones, mirroring
		/// RefDialog_VisibleChanged.
		/// </summary>
		private void RefDialog_FormClosed(object sender, System.Windows.Forms.FormClosedEventArgs e)
		{
			var targetForm = (System.Windows.Forms.Form)sender;
			if (targetForm.Modal == false)
				return;

			// Uses the same sender-to-handler mapping as the visibility handler.
			if (sender == this.m_RefDialogEx)
			{
				RefDialogEntityExClosed(this.m_RefDialogEx.DialogResult);
			}
			else if (sender == this.m_RefDialogTax)
			{
				RefDialogTaxClassClosed(this.m_RefDialogTax.DialogResult);
			}
			else if (sender == this.m_RefDialogBu)
			{
				RefDialogBuClosed(this.m_RefDialogBu.DialogResult);
			}
			else if (sender == this.m_RefDialogRem)
			{
				RefDialogRemClosed(this.m_RefDialogRem.DialogResult);
			}
			else if (sender == this.m_RefDialogAuto)
			{
				RefDialogAutoClosed(this.m_RefDialogAuto.DialogResult);
			}
		}
		#endregion

		/// <summary>
		/// The components container is disposed only on an explicit dispose with a non-null
		/// container; the base class is always disposed last.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
