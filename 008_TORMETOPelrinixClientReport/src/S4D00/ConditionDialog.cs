/*
 * Edits one report condition in a dialog: InitializeFormItemValues copies
 * ReportController.CurrentCondition into the controls, RetrieveFormItemValues copies the controls
 * back, and CheckErr and ClickOkButton decide whether the dialog may close. The BumonGroup code
 * box is checked on focus leave, on reference-button picks and again on OK, each time through
 * ReportController.GetBumonGroup. A successful lookup writes the id and code into CurrentCondition
 * and refreshes m_BumonGroupCode and m_BumonGroupMei. Those cached values are put back into the
 * box when input is blank or re-picked. IsValidate records whether the running check came from
 * focus leaving, and the blank-code message and the cancel on a failed lookup happen only then.
 * The output-digit button edits digit settings on the first condition and copies them into every
 * condition in ConditionCollection.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using TORMETO.Controls;
using TORMETO.BusinessEntity;
using TORMETO.UITools;

using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts.CheckBox;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.Pelrinix.UIParts.OutputCondition;

namespace TORMETO.Pelrinix.Client.Report.S4D00
{
	/// <summary>条件指示ダイアログのクラスです。</summary>
	internal class ConditionDialog : PelrinixReportConditionDialogBase
	{
        #region コンストラクタ
		/// <summary>条件指示ダイアログのクラスの新しいインスタンスを生成し、初期化します。</summary>
		/// <param name="controller">帳票処理の状態管理クラス</param>
		public ConditionDialog(ReportController controller) : base(controller)
		{
			//この呼び出しはデザイナーで必要です。
			InitializeComponent();
		}
        #endregion

        #region protected プロパティ
        /// <summary>帳票処理の状態管理クラス</summary>
        protected new ReportController ReportController
        {
            // The constructor hands base a ReportController, so this cast recovers that type for
            // the members used below.
            get { return (ReportController)base.ReportController; }
        }
        #endregion

		#region privete フィールド

		//部門グループのコードと名称（前回値）
		string m_BumonGroupCode = "";
		/// <summary>
		/// Together with m_BumonGroupCode, holds the last code and name accepted by a lookup or set
		/// at load. Blank input, a re-picked group and the unchanged-value path restore the box
		/// from these.
		/// </summary>
		string m_BumonGroupMei = "";
		#endregion

        #region public プロパティ

		// Leave と　Check　の重複チェックを防ぐためのプロパティ
		public bool IsValidate { get; set; }

        #endregion

		#region イベントハンドラ
		private void ButtonTitle_Click(object sender, EventArgs e)
		{
			// Passes the title list box to the base's title-button handling.
			ClickTitleButton(this.PelrinixLabeledListBox);
		}

		private void ButtonOutputItem_Click(object sender, EventArgs e)
		{
			ClickOutputItemButton();
		}

		/// <summary>MultiRadioButtonTani::単位[SelectedValueChanged]:
		/// 単位変更で金額の桁数の有効化/無効化を行います。</summary>
		private void MultiRadioButtonTani_SelectedValueChanged(object sender, EventArgs e)
		{
			// Only index 0 (the first unit item) enables the digit-count combo; any other unit
			// disables it. Its SelectedIndex is kept, so RetrieveFormItemValues still writes
			// OutputKeta from it.
			if (MultiRadioButtonTani.SelectedIndex == 0)
			{
				LabeledComboBoxKeta.Enabled = true;
			}
			else
			{
				LabeledComboBoxKeta.Enabled = false;
			}
		}

		/// <summary>選択タイトル：変更時の処理</summary>
		private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
		}

		private void MultiRadioButtonKamoku_SelectedValueChanged(object sender, EventArgs e)
		{
			// With the second Kamoku item (index 1), check box 4 is disabled. CheckErr mirrors
			// this by leaving index 4 out of its at-least-one test for that case.
			if (MultiRadioButtonKamoku.SelectedIndex == 1)
			{
				PelrinixMultiCheckBox.SetEnabled(4, false);
			}
			else
			{
				PelrinixMultiCheckBox.SetEnabled(4, true);
			}
		}

        /// <summary>コードセット：参照ボタン押下時の処理(部門グループ)</summary>
        private void CodeSetBumonGroup_ClickReferButton2(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // 参照ダイアログを表示する
            PelrinixRefResult<BESakuinBmg> bmgResult = (new PelrinixRefController(this.ReportController.SysInfo, this.ReportController.ClientInfo))
                .ShowBumonGroupDialog(CodeSetBumonGroup, CodeSetBumonGroup.ReferButton, CodeSetBumonGroup.CodeText);

            // A cancelled picker or a null Target both set e.Cancel.
            if (bmgResult.DialogStatus != System.Windows.Forms.DialogResult.Cancel && bmgResult.Target != null)
            {
                // Re-picking the group already held needs no lookup; the box is reset to the held
                // code and name, the condition left untouched.
                if (m_BumonGroupCode == bmgResult.Target.BumonGroupCode)
                {
                    CodeSetBumonGroup.CodeText = m_BumonGroupCode;
                    CodeSetBumonGroup.NameText = m_BumonGroupMei;
                    return;
                }

                // A different group goes through ValidateCodeSetBumonGroup, which stores it in
                // CurrentCondition on success. On failure the box is reset, if CurrentCondition
                // holds a code, and the event is cancelled.
                if (!ValidateCodeSetBumonGroup(bmgResult.Target.BumonGroupCode))
                {
                    e.Cancel = true;
                }
            }
            else
            {
                e.Cancel = true;
            }
        }

		/// <summary>コードセット：部門グループの変更</summary>
		private void CodeSetBumonGroup_CodeTextChanged(object sender, EventArgs e)
		{
			// 部門グループのコードセットの変更
			SetBumonGroupCalcEnabled();
		}

		/// <summary>コードセット：部門グループ変更時の処理</summary>
		private void CodeSetBumonGroup_CodeTextValidating2(object sender, ValidatingEventArgs e)
		{
			// TrimEnd lets a code with trailing blanks compare equal to
			// CurrentCondition.BumonGroup below. An all-blank entry becomes empty and counts as
			// missing.
			string trimValue = CodeSetBumonGroup.CodeText.TrimEnd();

			//	フォーカス離脱時かどうかを判別
			if (e.Trigger == ValidatingTrigger.Leave)
			{
				// IsValidate is true only while a Leave-triggered check runs. Every exit path
				// below resets it to false, so calls from ClickReferButton2 reach GetBumonGroup
				// with false.
				IsValidate = true;
			}
			else
			{
				IsValidate = false;
			}

			//	行表で選択したIDが部門で【入力必須】
			if ((int)this.PelrinixBunruiItems.SelectIDGoto == (int)KomokuID.BumonCode ||
				(int)this.PelrinixBunruiItems.SelectIDBetu == (int)KomokuID.BumonCode ||
				(int)this.PelrinixBunruiItems.SelectIDBunrui3 == (int)KomokuID.BumonCode)
			{
				// When any of the three bunrui selections (Goto, Betu, Bunrui3) is
				// KomokuID.BumonCode, a blank code is refused. On Leave a message shows and
				// e.Cancel holds focus. On other triggers the box silently reverts to the cached
				// code and name.
				if (string.IsNullOrEmpty(trimValue))
				{
					// 入力必須メッセージ表示
					if (this.IsValidate)
					{
						TormetoMessageBox.ShowExclamation(
                            this,
                            string.Format("{0}を入力してください。", "部門グループ"),
                            this.ReportController.Caption);

						// 入力をキャンセル
						e.Cancel = true;
					}
					// 元に戻す
					CodeSetBumonGroup.CodeText = m_BumonGroupCode;
					CodeSetBumonGroup.NameText = m_BumonGroupMei;

					SetBumonGroupCalcEnabled();
					IsValidate = false;
					return;
				}
			}

			//	値が前回と同じ場合
			if (this.ReportController.CurrentCondition.BumonGroup == trimValue)
			{
                // The value is unchanged from CurrentCondition, so no lookup runs. Only the name
                // is restored, since the code already matches.
                CodeSetBumonGroup.NameText = m_BumonGroupMei;

				SetBumonGroupCalcEnabled();
				IsValidate = false;
			}

			else
			{

                // ValidateCodeSetBumonGroup runs first on every path, and a failure cancels only
                // on Leave. Example: CurrentCondition holds 000010 and an unknown 000099 is typed.
                // Tabbing away reverts the box to 000010 and keeps focus. Another trigger reverts
                // it just the same but lets focus move.
                if (!ValidateCodeSetBumonGroup(trimValue) && IsValidate)
				{
					e.Cancel = true;
				}
				// 部門グループの集計の有効/無効を設定
				SetBumonGroupCalcEnabled();
				IsValidate = false;
	        }
		}
		#endregion

        #region protected メソッド
        /// <summary>初回表示時の処理</summary>
        protected override void OnCreateControl()
        {
            // 伝区集計選択用に設定
            ComboBoxDenku.Items.Clear();
            // Item order matters: index 0 means IsDenkuGoto true and index 1 means false, in both
            // InitializeFormItemValues and RetrieveFormItemValues.
            ComboBoxDenku.Items.Add("伝区毎");
            ComboBoxDenku.Items.Add("伝区計");

            // 部門グループ　桁数の設定
            this.CodeSetBumonGroup.LimitLength = this.ReportController.SysInfo.BumonKeta;

            // 部門半角か全角か制御
            this.CodeSetBumonGroup.ImeMode = this.ReportController.KomokuItemImeMode.BumonGroupCode;

            // Fills the three bunrui item lists from the controller's Key1, Key2 and Key3 id
            // lists. The SelectID values read and written elsewhere choose among these.
            this.PelrinixBunruiItems.ProgramID = this.ReportController.ProgramId;
            this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key1IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key2IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.AddItemBunrui3(this.ReportController.Key3IDList, this.ReportController.SysInfo);
            this.PelrinixBunruiItems.ProgramName = this.ReportController.Caption;

            // タイトル設定
            this.PelrinixLabeledListBox.ListBoxItems.Clear();
            // Adds one entry per condition in ConditionCollection, in collection order, so TitleNo
            // used as an index selects that condition's title. Clearing first keeps a repeated
            // call from duplicating entries.
            this.PelrinixLabeledListBox.ListBoxItems.AddRange(this.ReportController.ConditionCollection.Select(entity => entity.Title).ToArray());
            this.PelrinixLabeledListBox.SelectedIndex = (int)this.ReportController.TitleNo;

            base.OnCreateControl();
        }
		/// <summary>データを基に各コントローラに値を設定</summary>
        protected override void InitializeFormItemValues()
        {
            base.InitializeFormItemValues();

			// 集計日
			this.RangeDate.CalendarStyle = this.ReportController.CurrentCondition.SysInfo.Nengo;
            // The date range takes its calendar style, first focus and From/To values from the
            // current condition.
            this.RangeDate.FirstFocusItem = this.ReportController.InputDateSetting.FirstFocusCondition;
            this.RangeDate.FromIntDate = this.ReportController.CurrentCondition.CalcDateFrom;
            this.RangeDate.ToIntDate = this.ReportController.CurrentCondition.CalcDateTo;

            // Starts outside any Leave check, so the lookups that follow are not treated as
            // user-triggered.
            IsValidate = false;

			// Passes an empty code and the stored BumonGroupId. A null result clears code, name,
			// id and the cached fields, so the dialog never shows a group that cannot be resolved.
			TORMETO.Pelrinix.BusinessEntity.BEBMG bmg =
				this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, false);

            if (bmg == null)
            {
                // 指定できないコードの場合
                CodeSetBumonGroup.CodeText = string.Empty;
                CodeSetBumonGroup.NameText = string.Empty;
                this.ReportController.CurrentCondition.BumonGroupId = 0;
                this.ReportController.CurrentCondition.BumonGroup = string.Empty;
				
				m_BumonGroupCode = string.Empty;
				m_BumonGroupMei = string.Empty;
            }
            else
            {
                // A hit overwrites both the box and CurrentCondition with the master's code and
                // id, and seeds the cached code and name used for later restores.
                CodeSetBumonGroup.CodeText = bmg.bmg_code;
                CodeSetBumonGroup.NameText = bmg.bmg_name;
                this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
                this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

                m_BumonGroupCode = bmg.bmg_code;
                m_BumonGroupMei = bmg.bmg_name;
            }

			// A true IsDenkuGoto selects index 0; false selects index 1.
			ComboBoxDenku.SelectedIndex = (this.ReportController.CurrentCondition.IsDenkuGoto == true)? 0 : 1;

			// Casts the enum straight to an index. BumonGroupCalcType values must line up with the
			// two combo items, because RetrieveFormItemValues casts back the same way.
			LabeledComboBoxBumonGroup.SelectedIndex = (int)this.ReportController.CurrentCondition.BumonGroupCalc;

			// Called after CodeText is set, so the calc combo is enabled only when a group code is
			// present.
			SetBumonGroupCalcEnabled();

			// 行項目
			this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key1;
			this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key2;
			this.PelrinixBunruiItems.SelectIDBunrui3 = this.ReportController.CurrentCondition.Key3;

			// 金額対象
			if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.Shire)
            {
                // Maps Shire to 0, ShireIgai to 1 and any other value to 2. RetrieveFormItemValues
                // casts the index straight back to KmkFlg, so a round trip holds only if those
                // enum values are 0, 1 and 2 in that order.
                MultiRadioButtonKamoku.SelectedIndex = 0;
            }
            else if (this.ReportController.CurrentCondition.KmkFlg == KmkFlg.ShireIgai)
            {
                MultiRadioButtonKamoku.SelectedIndex = 1;
            }
            else
            {
                MultiRadioButtonKamoku.SelectedIndex = 2;
			}

			// 仕入先の集計単位
			MultiRadioButtonInShireFlg.SelectedIndex = (this.ReportController.CurrentCondition.InShireFlg == InShireFlg.Shire) ?
				0 : 1;

			// 出力対象
			PelrinixMultiCheckBox.SetSelected(0, this.ReportController.CurrentCondition.IsKakekai);
			// Check box positions 0 to 5 map to IsKakekai, IsGenkin, IsCard, IsSonota, IsNaisei
			// and IsKeiyaku. The same order is read back in RetrieveFormItemValues and tested in
			// CheckErr.
			PelrinixMultiCheckBox.SetSelected(1, this.ReportController.CurrentCondition.IsGenkin);
			PelrinixMultiCheckBox.SetSelected(2, this.ReportController.CurrentCondition.IsCard);
			PelrinixMultiCheckBox.SetSelected(3, this.ReportController.CurrentCondition.IsSonota);
			PelrinixMultiCheckBox.SetSelected(4, this.ReportController.CurrentCondition.IsNaisei);
			PelrinixMultiCheckBox.SetSelected(5, this.ReportController.CurrentCondition.IsKeiyaku);

			// 単位
			MultiRadioButtonTani.SelectedIndex = (int)this.ReportController.CurrentCondition.OutputTani;

			// 金額の桁数
			if (this.ReportController.CurrentCondition.OutputKeta == KingakuOutputKeta.Ju)
			{
				// Maps Ju to 0, Kyu to 1 and anything else to 2. RetrieveFormItemValues maps 2
				// back to Hachi, so any other value becomes Hachi after a round trip.
				LabeledComboBoxKeta.SelectedIndex = 0;  
			}
			else if (this.ReportController.CurrentCondition.OutputKeta == KingakuOutputKeta.Kyu)
			{
				LabeledComboBoxKeta.SelectedIndex = 1; 
			}
			else
			{
				LabeledComboBoxKeta.SelectedIndex = 2; 
			}
		}
		/// <summary>各コントローラに入力された値をデータに反映</summary>
        protected override void RetrieveFormItemValues()
        {
            // Base values are collected first, then this dialog's own controls.
            base.RetrieveFormItemValues();

            // 集計日
            this.RangeDate.CompleteCurrent();
            // Both RangeDate calls come before FromIntDate and ToIntDate are read, so the stored
            // dates are those left after the control's own processing.
            this.RangeDate.Exchange();

            this.ReportController.CurrentCondition.CalcDateFrom = this.RangeDate.FromIntDate;
            this.ReportController.CurrentCondition.CalcDateTo = this.RangeDate.ToIntDate;

			// 伝区集計
			this.ReportController.CurrentCondition.IsDenkuGoto = (ComboBoxDenku.SelectedIndex == 0) ? true : false;

			// Reads the index even when the combo is disabled, so the last selection is kept with
			// no group code.
			this.ReportController.CurrentCondition.BumonGroupCalc = (BumonGroupCalcType)LabeledComboBoxBumonGroup.SelectedIndex;

			// 行項目
			this.ReportController.CurrentCondition.Key1 = this.PelrinixBunruiItems.SelectIDGoto;
			this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDBetu;
			this.ReportController.CurrentCondition.Key3 = this.PelrinixBunruiItems.SelectIDBunrui3;

			// 金額対象
			this.ReportController.CurrentCondition.KmkFlg = (KmkFlg)MultiRadioButtonKamoku.SelectedIndex;

			// 仕入先の集計単位 
			this.ReportController.CurrentCondition.InShireFlg = 
				(MultiRadioButtonInShireFlg.SelectedIndex == 0) ? 
					InShireFlg.Shire : InShireFlg.Shiharai;
			
			// 出力対象
			this.ReportController.CurrentCondition.IsKakekai = PelrinixMultiCheckBox.GetSelected(0);
			// Reads positions in the same order they were set in InitializeFormItemValues; a
			// disabled box 4 still reports its checked state.
			this.ReportController.CurrentCondition.IsGenkin = PelrinixMultiCheckBox.GetSelected(1);
			this.ReportController.CurrentCondition.IsCard = PelrinixMultiCheckBox.GetSelected(2);
			this.ReportController.CurrentCondition.IsSonota = PelrinixMultiCheckBox.GetSelected(3);
			this.ReportController.CurrentCondition.IsNaisei = PelrinixMultiCheckBox.GetSelected(4);
			this.ReportController.CurrentCondition.IsKeiyaku = PelrinixMultiCheckBox.GetSelected(5);
     
			// 単位
			this.ReportController.CurrentCondition.OutputTani = (KingakuOutputTani)MultiRadioButtonTani.SelectedIndex;

			// 金額の桁数
            if (LabeledComboBoxKeta.SelectedIndex == 0)
			{
                this.ReportController.CurrentCondition.OutputKeta = KingakuOutputKeta.Ju;
			}
			else if (LabeledComboBoxKeta.SelectedIndex == 1)
			{
                this.ReportController.CurrentCondition.OutputKeta = KingakuOutputKeta.Kyu;
			}
			else
			{
                // Any index other than 0 or 1, including -1 for no selection, stores Hachi.
                this.ReportController.CurrentCondition.OutputKeta = KingakuOutputKeta.Hachi;
			}

		}

		/// <summary>入力チェック処理(指定条件のみ)</summary>
		/// <returns>チェック結果（エラー時：false）</returns>
		protected override bool CheckErr()
		{
			//-----出力対象-----
			if (this.MultiRadioButtonKamoku.SelectedIndex == 1)
			{
				// With Kamoku index 1, box 4 is disabled, so it does not count: at least one of
				// boxes 0, 1, 2, 3 and 5 must be checked. Example: with only box 4 checked this
				// fails, even though SelectedItems has length 1.
				if (!this.PelrinixMultiCheckBox.GetSelected(0) &&
					!this.PelrinixMultiCheckBox.GetSelected(1) &&
					!this.PelrinixMultiCheckBox.GetSelected(2) &&
					!this.PelrinixMultiCheckBox.GetSelected(3) &&
					!this.PelrinixMultiCheckBox.GetSelected(5))
				{
					TormetoMessageBox.ShowExclamation(this, "出力対象の指定が正しくありません。",
						this.ReportController.Caption);

					this.PelrinixMultiCheckBox.Focus();
					return false;
				}
			}
			else
			{
				// 出力対象　未選択判定
				if (this.PelrinixMultiCheckBox.SelectedItems.Length < 1)
				{
					// Reached for the other Kamoku choices when none of the six boxes is checked.
					TormetoMessageBox.ShowExclamation(this, "出力対象の指定が正しくありません。",
						this.ReportController.Caption);

					this.PelrinixMultiCheckBox.Focus();
					return false;
				}
			}

			// 出力項目が選択されてるか，チェック
            if (!CheckKomoku())
            {
                // CheckKomoku reads CurrentCondition, not the controls, so it sees the output
                // items already held there.
                TormetoMessageBox.ShowExclamation(this,
                    "出力項目の指定が正しくありません。",
                    this.ReportController.Caption);

                this.ButtonOutputItem.Focus();
                return false;
            }

            // Base checks run only after every dialog-specific check passes. The first failure
            // returns false with focus on the control at fault.
            return base.CheckErr();
		}


		/// <summary>チェック処理(出力項目)</summary>
		private bool CheckKomoku()
		{
			// 出力項目がどれも選択されていない場合、エラー 

			 bool retSuryo = this.ReportController.CurrentCondition.IsShire; 
			
			// Starts from IsShire. IsSuryo counts too only when the Betu or Bunrui3 selection
			// passes CheckSyohin. Example: IsShire false and IsSuryo true gives false when neither
			// selection passes, and true when Betu passes. SelectIDGoto is not consulted.
			if (this.ReportController.CurrentCondition.CheckSyohin(this.PelrinixBunruiItems.SelectIDBetu) ||
				this.ReportController.CurrentCondition.CheckSyohin(this.PelrinixBunruiItems.SelectIDBunrui3))
			{
				retSuryo = retSuryo ||this.ReportController.CurrentCondition.IsSuryo;
			}
			
			return retSuryo; 
		}

        /// <summary>出力項目ボタン押下時の処理</summary>
        protected override void ClickOutputItemButton()
        {
            // 選択項目をコントローラに反映
            if (!base.CheckErr())
            {
                // Only base.CheckErr runs here, not this class's override, so the output-target
                // and output-item checks do not block opening the item dialog.
                return;
            }

            // Copies the controls into CurrentCondition first, so the item dialog, given this
            // dialog, works from the values now on screen.
            RetrieveFormItemValues();

            // 出力項目 設定ダイアログを表示
            this.ReportController.ShowItemSelectDialog(this);
        }

        /// <summary>コードセット：参照ボタン押下時の処理</summary>
        /// <param name="pelrinixRefDialog">参照ダイアログのコントローラ</param>
        /// <param name="e">イベントデータ</param>
        protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
        {
            // Four groups of KomokuID get their own pickers. Each copies DialogStatus into
            // e.DialogResult and writes the picked code into the clicked control only when Target
            // is non-null, leaving the text alone otherwise. All other ids fall through to the
            // base.
            switch (e.KomokuID)
            {
            case KomokuID.ShireCode:
				var resultShireCode = pelrinixRefDialog.ShowRms(this.BaseMultiOutputRange, e.ReferButton,
                    SakuinMasterTypeRms.ShiresakiMaster, 0, OnOffType.Off, e.InitializeCode, BumonOutputType.ToStringValue);

				e.DialogResult = resultShireCode.DialogStatus;
				
				if (resultShireCode.Target != null)
				{
					this.SetCodeText(e.ClickControl, resultShireCode.Target.ShiresakiCode);
				}
                break;

            case KomokuID.ShohinCode:
				var resultShohinCode = pelrinixRefDialog.ShowSms(this.BaseMultiOutputRange, e.ReferButton,
                    SakuinSystemType.Shohin, SakuinMasterTypeSms.Shohin, OnOffType.Off, string.Empty, e.InitializeCode);

				e.DialogResult = resultShohinCode.DialogStatus;
				
				if (resultShohinCode.Target != null)
				{
					this.SetCodeText(e.ClickControl, resultShohinCode.Target.SyohinCode);
				}
                break;

            case KomokuID.SonotaHinmeiKubunCode:
            // Both kinds share the ShowEmsb picker and take emsb_kbn as the code.
            case KomokuID.SonotaNyukinKubunCode:
                var resultEmsb = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode,
                    BumonOutputType.ToStringValue);

				e.DialogResult = resultEmsb.DialogStatus;
				
				if (resultEmsb.Target != null)
				{
					this.SetCodeText(e.ClickControl, resultEmsb.Target.emsb_kbn);
				}
                break;

            case KomokuID.TorihikisakiKubunCode:
            // Both kinds share the ShowEmst picker and take emst_kbn as the code.
            case KomokuID.SyohinKubunCode:
                var resultEmst = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange, e.ReferButton, e.InitializeCode,
                    BumonOutputType.ToStringValue);

				e.DialogResult = resultEmst.DialogStatus;
				
				if (resultEmst.Target != null)
				{
					this.SetCodeText(e.ClickControl, resultEmst.Target.emst_kbn);
				}
                break;

            default:
                base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
                break;
            }
		}
		/// <summary>ステータスメッセージの設定</summary>
        protected override void SetStatusMessage(object sender, System.EventArgs e)
        {
            base.SetStatusMessage(sender, e);
            // Runs after base, so any message the base sets is blanked. Every Enter handler wired
            // in InitializeComponent therefore ends with an empty StatusMessage.
            StatusMessage = string.Empty;
        }

        protected override void OnClickButtonOutputDigit()
        {
            // Digit settings are edited on the first condition only. First throws on an empty
            // ConditionCollection.
            var firstCondition = this.ReportController.ConditionCollection.First();

            var controller = new OutputDigitsDialogController(firstCondition, this.ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK returns before the copy, leaving all conditions
                // unchanged.
                if (dialog.ShowDialog(this) != DialogResult.OK)
                {
                    return;
                }
            }

            // 条件に展開する
            this.ReportController.ConditionCollection.ForEach(condition =>
                {
                    // The controller's Condition values overwrite these 17 settings in every
                    // condition, including the first, so all titles share one set of digit widths.
                    condition.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                    condition.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
                    condition.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
                    condition.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
                    condition.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
                    condition.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
                    condition.BumonDisplayDigits = controller.Condition.BumonDisplayDigits;
                    condition.BumonWidthDigits = controller.Condition.BumonWidthDigits;
                    condition.TantosyaDisplayDigits = controller.Condition.TantosyaDisplayDigits;
                    condition.TantosyaWidthDigits = controller.Condition.TantosyaWidthDigits;
                    condition.TorihikisakiKubunDisplayDigits = controller.Condition.TorihikisakiKubunDisplayDigits;
                    condition.TorihikisakiKubunWidthDigits = controller.Condition.TorihikisakiKubunWidthDigits;
                    condition.SyohinKubunDisplayDigits = controller.Condition.SyohinKubunDisplayDigits;
                    condition.SyohinKubunWidthDigits = controller.Condition.SyohinKubunWidthDigits;
                    condition.TekiyoDisplayDigits = controller.Condition.TekiyoDisplayDigits;
                    condition.TekiyoWidthDigits = controller.Condition.TekiyoWidthDigits;
                    condition.SonotaWidthDigits = controller.Condition.SonotaWidthDigits;
                });
        }

		/// <summary>OKボタン押下時の処理</summary>
		protected override void ClickOkButton()
		{
			// 行項目（タイトル）を再チェック
			if ((int)this.PelrinixBunruiItems.SelectIDGoto == (int)KomokuID.BumonCode ||
				(int)this.PelrinixBunruiItems.SelectIDBetu == (int)KomokuID.BumonCode ||
				(int)this.PelrinixBunruiItems.SelectIDBunrui3 == (int)KomokuID.BumonCode)
			{
				// Repeats the required check from CodeSetBumonGroup_CodeTextValidating2, because
				// the box may never have been left. For example, OK may be clicked straight after
				// a bunrui item is changed to BumonCode. CheckValue is set false and
				// base.ClickOkButton is skipped.
				if (string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText))
				{
					TormetoMessageBox.ShowExclamation(
                        this,
                        string.Format("{0}を入力してください。", "部門グループ"),
                        this.ReportController.Caption);

					this.CodeSetBumonGroup.Focus();

					base.CheckValue = false;
					return;
				}
			}

			if (!string.IsNullOrEmpty(this.CodeSetBumonGroup.CodeText) )
			{
				// Re-resolves by the stored BumonGroupId, this time with true as the third
				// argument. A null result keeps the dialog open with focus on the code box.
				TORMETO.Pelrinix.BusinessEntity.BEBMG bmg =
					this.ReportController.GetBumonGroup("", this.ReportController.CurrentCondition.BumonGroupId, true);

				if (bmg == null)
				{
					this.CodeSetBumonGroup.Focus();
					base.CheckValue = false;
					return;
				}

				// Refreshes the id from the resolved record before the base OK processing runs.
				this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
			}

            base.ClickOkButton();
		}

        #endregion

        #region private メソッド

        /// <summary>部門グループのバリデーションを行う</summary>
        /// <param name="newValue">新しい値</param>
        private bool ValidateCodeSetBumonGroup(string newValue)
        {
            // 部門グループを取得
            TORMETO.Pelrinix.BusinessEntity.BEBMG bmg =
                this.ReportController.GetBumonGroup(newValue, 0, this.IsValidate);

            // Looks up by code with id 0, passing IsValidate through. On null the box reverts to
            // CurrentCondition.BumonGroup when that is non-null, while CurrentCondition and the
            // cached fields stay as they were.
            if (bmg == null)
            {
                // コードが不正な場合は元に戻す
                if (this.ReportController.CurrentCondition.BumonGroup != null)
                {
                    this.CodeSetBumonGroup.CodeText = this.ReportController.CurrentCondition.BumonGroup;
                }

                return false;
            }

            // EntityにIdを設定
            this.ReportController.CurrentCondition.BumonGroupId = bmg.bmg_id;
            // Success stores id and code in CurrentCondition and refreshes the box and cache from
            // the record, so the master's code replaces the typed text.
            this.ReportController.CurrentCondition.BumonGroup = bmg.bmg_code;

            this.CodeSetBumonGroup.CodeText = bmg.bmg_code;
            this.m_BumonGroupCode = bmg.bmg_code;
            this.m_BumonGroupMei = bmg.bmg_name;

            this.CodeSetBumonGroup.NameText = bmg.bmg_name;

            return true;
        }

		/// <summary>部門グループの集計のEnabledを設定します</summary>
		private void SetBumonGroupCalcEnabled()
		{
			// An empty or null code disables the calc combo. Its SelectedIndex is untouched, so
			// RetrieveFormItemValues still stores BumonGroupCalc from it.
			if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
			{
				LabeledComboBoxBumonGroup.Enabled = false;
			}
			else
			{
				LabeledComboBoxBumonGroup.Enabled = true;
			}
		}
        #endregion private メソッド

        #region " Windows フォーム デザイナで生成されたコード "

        /// <summary>使用中のリソースをすべてクリーンアップします。</summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>デザイナのサポートに必要なメソッドです。このメソッドの内容を変更しないでください。</summary>
		private void InitializeComponent()
		{
            this.tormetoFlowLayoutPanel1 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.PelrinixLabeledListBox = new TORMETO.Pelrinix.UIParts.ListBox.PelrinixLabeledListBox();
            this.tormetoFlowLayoutPanel2 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LineAggregate = new TORMETO.Controls.TormetoLabeledLine();
            this.RangeDate = new TORMETO.Controls.TormetoRangeDate();
            this.CodeSetBumonGroup = new TORMETO.Controls.TormetoCodeSet();
            this.tormetoFlowLayoutPanel3 = new TORMETO.Controls.TormetoFlowLayoutPanel();
            this.LabeledLineDenku = new TORMETO.Controls.TormetoLabeledLine();
            this.ComboBoxDenku = new TORMETO.Controls.TormetoComboBox();
            this.PelrinixBunruiItems = new TORMETO.Pelrinix.UIParts.Label.PelrinixBunruiItems();
            this.MultiRadioButtonKamoku = new TORMETO.Controls.TormetoMultiRadioButton();
            this.tormetoPanel1 = new TORMETO.Controls.TormetoPanel();
            this.ButtonOutputItem = new TORMETO.Controls.TormetoButton();
            this.ButtonTitle = new TORMETO.Controls.TormetoButton();
            this.MultiRadioButtonInShireFlg = new TORMETO.Controls.TormetoMultiRadioButton();
            this.PelrinixMultiCheckBox = new TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox();
            this.tormetoLabeledLine2 = new TORMETO.Controls.TormetoLabeledLine();
            this.MultiRadioButtonTani = new TORMETO.Controls.TormetoMultiRadioButton();
            this.LabeledComboBoxKeta = new TORMETO.Controls.TormetoLabeledComboBox();
            this.LabeledComboBoxBumonGroup = new TORMETO.Controls.TormetoLabeledComboBox();
            this.tormetoFlowLayoutPanel1.SuspendLayout();
            this.tormetoFlowLayoutPanel2.SuspendLayout();
            this.tormetoFlowLayoutPanel3.SuspendLayout();
            this.tormetoPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // BaseMultiOutputRange
            // 
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText1 = "項目１";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText2 = "項目２";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText3 = "項目３";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText4 = "項目４";
            this.BaseMultiOutputRange.ControlProp.ComboBoxLabelText5 = "項目５";
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex1 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex2 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex3 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex4 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxSelectedIndex5 = -1;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.ComboBoxTextLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeFromCodeText5 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength1 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength2 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength3 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength4 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelLength5 = 8;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText1 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText2 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText3 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText4 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLabelText5 = "範囲";
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength1 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength2 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength3 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength4 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeLimitLength5 = 0;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength1 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength2 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength3 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength4 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeMaxCodeLength5 = 20;
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText1 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText2 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText3 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText4 = "";
            this.BaseMultiOutputRange.ControlProp.RangeCodeToCodeText5 = "";
            this.BaseMultiOutputRange.Location = new System.Drawing.Point(12, 411);
            this.BaseMultiOutputRange.Size = new System.Drawing.Size(657, 92);
            this.BaseMultiOutputRange.TabIndex = 2;
            // 
            // RadioOutputType
            // 
            this.RadioOutputType.Location = new System.Drawing.Point(12, 9);
            this.RadioOutputType.Size = new System.Drawing.Size(657, 42);
            this.RadioOutputType.YMargin = 6;
            this.RadioOutputType.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // ButtonOK
            // 
            this.ButtonOK.Location = new System.Drawing.Point(423, 515);
            // 
            // ButtonCancel
            // 
            this.ButtonCancel.Location = new System.Drawing.Point(519, 515);
            // 
            // ButtonHelp
            // 
            this.ButtonHelp.Location = new System.Drawing.Point(597, 515);
            // 
            // tormetoFlowLayoutPanel1
            // 
            this.tormetoFlowLayoutPanel1.AutoSize = true;
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixLabeledListBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoFlowLayoutPanel2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonInShireFlg);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.PelrinixMultiCheckBox);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.tormetoLabeledLine2);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.MultiRadioButtonTani);
            this.tormetoFlowLayoutPanel1.Controls.Add(this.LabeledComboBoxKeta);
            this.tormetoFlowLayoutPanel1.Location = new System.Drawing.Point(12, 59);
            this.tormetoFlowLayoutPanel1.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel1.Name = "tormetoFlowLayoutPanel1";
            this.tormetoFlowLayoutPanel1.Size = new System.Drawing.Size(657, 333);
            this.tormetoFlowLayoutPanel1.TabIndex = 1;
            // 
            // PelrinixLabeledListBox
            // 
            this.PelrinixLabeledListBox.DisplayHeightItemCount = 16;
            this.PelrinixLabeledListBox.LabelBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.LabelTextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.PelrinixLabeledListBox.ListBoxBorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.PelrinixLabeledListBox.ListBoxForeColor = System.Drawing.SystemColors.WindowText;
            this.PelrinixLabeledListBox.ListBoxHeight = 196;
            this.PelrinixLabeledListBox.Location = new System.Drawing.Point(0, 1);
            this.PelrinixLabeledListBox.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.PelrinixLabeledListBox.MaxTextLength = 30;
            this.PelrinixLabeledListBox.Name = "PelrinixLabeledListBox";
            this.PelrinixLabeledListBox.Size = new System.Drawing.Size(180, 216);
            this.PelrinixLabeledListBox.TabIndex = 0;
            this.PelrinixLabeledListBox.SelectedIndexChanged += new System.EventHandler(this.PelrinixLabeledListBox_SelectedIndexChanged);
            this.PelrinixLabeledListBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoFlowLayoutPanel2
            // 
            this.tormetoFlowLayoutPanel2.AutoSize = true;
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LineAggregate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.RangeDate);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.CodeSetBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.LabeledComboBoxBumonGroup);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoFlowLayoutPanel3);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.PelrinixBunruiItems);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.MultiRadioButtonKamoku);
            this.tormetoFlowLayoutPanel2.Controls.Add(this.tormetoPanel1);
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoFlowLayoutPanel2, true);
            this.tormetoFlowLayoutPanel2.Location = new System.Drawing.Point(191, 0);
            this.tormetoFlowLayoutPanel2.Margin = new System.Windows.Forms.Padding(12, 0, 0, 0);
            this.tormetoFlowLayoutPanel2.Name = "tormetoFlowLayoutPanel2";
            this.tormetoFlowLayoutPanel2.Size = new System.Drawing.Size(466, 218);
            this.tormetoFlowLayoutPanel2.TabIndex = 1;
            // 
            // LineAggregate
            // 
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LineAggregate, true);
            this.LineAggregate.ForeColor = System.Drawing.Color.Blue;
            this.LineAggregate.Location = new System.Drawing.Point(0, 1);
            this.LineAggregate.Margin = new System.Windows.Forms.Padding(0, 1, 0, 0);
            this.LineAggregate.Name = "LineAggregate";
            this.LineAggregate.Size = new System.Drawing.Size(466, 20);
            this.LineAggregate.TabIndex = 0;
            this.LineAggregate.Text = "集計条件(&A)";
            this.LineAggregate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // RangeDate
            // 
            this.RangeDate.AllowEmpty = true;
            this.RangeDate.AutoTopMargin = false;
            this.RangeDate.CalendarStyle = TORMETO.Controls.CalendarStyle.Normal;
            this.RangeDate.ClientProcess = null;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.RangeDate, true);
            this.RangeDate.Holidays = null;
            this.RangeDate.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.RangeDate.Location = new System.Drawing.Point(6, 21);
            this.RangeDate.Margin = new System.Windows.Forms.Padding(6, 1, 0, 0);
            this.RangeDate.MaxLabelLength = 14;
            this.RangeDate.Name = "RangeDate";
            this.RangeDate.RangeGroupBoxText = "仕入日";
            this.RangeDate.RangeGroupBoxVisible = false;
            this.RangeDate.Size = new System.Drawing.Size(422, 20);
            this.RangeDate.TabIndex = 1;
            this.RangeDate.EnterFrom += new System.EventHandler(this.SetStatusMessage);
            this.RangeDate.EnterTo += new System.EventHandler(this.SetStatusMessage);
            this.RangeDate.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // CodeSetBumonGroup
            // 
            this.CodeSetBumonGroup.AutoTextSize = false;
            this.CodeSetBumonGroup.AutoTopMargin = false;
            this.CodeSetBumonGroup.ClientProcess = null;
            this.CodeSetBumonGroup.FillZeroFlag = true;
            this.CodeSetBumonGroup.FilterCodeTextFlags = TORMETO.Controls.AllowTextFlags.HardDigitHalf;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.CodeSetBumonGroup, true);
            this.CodeSetBumonGroup.GroupBoxVisible = false;
            this.CodeSetBumonGroup.LimitLength = 6;
            this.CodeSetBumonGroup.Location = new System.Drawing.Point(6, 46);
            this.CodeSetBumonGroup.Margin = new System.Windows.Forms.Padding(6, 6, 0, 0);
            this.CodeSetBumonGroup.MaxCodeLength = 8;
            this.CodeSetBumonGroup.MaxLabelLength = 14;
            this.CodeSetBumonGroup.MaxNameLength = 32;
            this.CodeSetBumonGroup.Name = "CodeSetBumonGroup";
            this.CodeSetBumonGroup.Size = new System.Drawing.Size(422, 20);
            this.CodeSetBumonGroup.TabIndex = 2;
            this.CodeSetBumonGroup.Text = "部門グループ";
            this.CodeSetBumonGroup.TrimEndMode = true;
            this.CodeSetBumonGroup.TrimStartMode = true;
            this.CodeSetBumonGroup.ClickReferButton2 += new System.EventHandler<System.ComponentModel.CancelEventArgs>(this.CodeSetBumonGroup_ClickReferButton2);
            this.CodeSetBumonGroup.CodeTextChanged += new System.EventHandler(this.CodeSetBumonGroup_CodeTextChanged);
            this.CodeSetBumonGroup.CodeTextValidating2 += new System.EventHandler<TORMETO.Controls.ValidatingEventArgs>(this.CodeSetBumonGroup_CodeTextValidating2);
            // 
            // tormetoFlowLayoutPanel3
            // 
            this.tormetoFlowLayoutPanel3.Controls.Add(this.LabeledLineDenku);
            this.tormetoFlowLayoutPanel3.Controls.Add(this.ComboBoxDenku);
            this.tormetoFlowLayoutPanel3.Location = new System.Drawing.Point(0, 99);
            this.tormetoFlowLayoutPanel3.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoFlowLayoutPanel3.Name = "tormetoFlowLayoutPanel3";
            this.tormetoFlowLayoutPanel3.Size = new System.Drawing.Size(138, 62);
            this.tormetoFlowLayoutPanel3.TabIndex = 4;
            // 
            // LabeledLineDenku
            // 
            this.tormetoFlowLayoutPanel3.SetFlowBreak(this.LabeledLineDenku, true);
            this.LabeledLineDenku.ForeColor = System.Drawing.Color.Blue;
            this.LabeledLineDenku.Location = new System.Drawing.Point(0, 0);
            this.LabeledLineDenku.Margin = new System.Windows.Forms.Padding(0, 0, 3, 1);
            this.LabeledLineDenku.Name = "LabeledLineDenku";
            this.LabeledLineDenku.Size = new System.Drawing.Size(125, 20);
            this.LabeledLineDenku.TabIndex = 0;
            this.LabeledLineDenku.Text = "伝区集計(&C)";
            this.LabeledLineDenku.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ComboBoxDenku
            // 
            this.ComboBoxDenku.AutoTextSize = false;
            this.ComboBoxDenku.DropDownWidth = 106;
            this.ComboBoxDenku.FormattingEnabled = true;
            this.ComboBoxDenku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.ComboBoxDenku.Location = new System.Drawing.Point(6, 20);
            this.ComboBoxDenku.Margin = new System.Windows.Forms.Padding(6, 0, 0, 0);
            this.ComboBoxDenku.Name = "ComboBoxDenku";
            this.ComboBoxDenku.Size = new System.Drawing.Size(106, 20);
            this.ComboBoxDenku.TabIndex = 1;
            // 
            // PelrinixBunruiItems
            // 
            this.PelrinixBunruiItems.ControlProp.TitleText1 = "毎";
            this.PelrinixBunruiItems.ControlProp.TitleText2 = "別 [縦行側]";
            this.PelrinixBunruiItems.ControlProp.TitleText3 = "別集計 [横列側]";
            this.PelrinixBunruiItems.ControlProp.TitleText4 = "";
            this.PelrinixBunruiItems.ControlText = "分類項目(&E)";
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.PelrinixBunruiItems, true);
            this.PelrinixBunruiItems.KomokuItem = 3;
            this.PelrinixBunruiItems.Location = new System.Drawing.Point(137, 99);
            this.PelrinixBunruiItems.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.PelrinixBunruiItems.MaxTextLength = 17;
            this.PelrinixBunruiItems.Name = "PelrinixBunruiItems";
            this.PelrinixBunruiItems.ProgramID = null;
            this.PelrinixBunruiItems.ProgramName = "仕入行列表";
            this.PelrinixBunruiItems.Size = new System.Drawing.Size(329, 63);
            this.PelrinixBunruiItems.TabIndex = 5;
            this.PelrinixBunruiItems.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // MultiRadioButtonKamoku
            // 
            this.MultiRadioButtonKamoku.AutoTextSize = false;
            this.MultiRadioButtonKamoku.BindingEntity = null;
            this.MultiRadioButtonKamoku.ClientProcess = null;
            this.MultiRadioButtonKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入", 8, ""));
            this.MultiRadioButtonKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入以外", 12, ""));
            this.MultiRadioButtonKamoku.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "両方", 8, ""));
            this.MultiRadioButtonKamoku.LabeledLineVisible = true;
            this.MultiRadioButtonKamoku.Location = new System.Drawing.Point(0, 170);
            this.MultiRadioButtonKamoku.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonKamoku.Name = "MultiRadioButtonKamoku";
            this.MultiRadioButtonKamoku.Size = new System.Drawing.Size(341, 40);
            this.MultiRadioButtonKamoku.TabIndex = 6;
            this.MultiRadioButtonKamoku.TargetProperty = null;
            this.MultiRadioButtonKamoku.Text = "科目(&K)";
            this.MultiRadioButtonKamoku.XMargin = 6;
            this.MultiRadioButtonKamoku.YMargin = 6;
            this.MultiRadioButtonKamoku.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonKamoku_SelectedValueChanged);
            this.MultiRadioButtonKamoku.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoPanel1
            // 
            this.tormetoPanel1.Controls.Add(this.ButtonOutputItem);
            this.tormetoPanel1.Controls.Add(this.ButtonTitle);
            this.tormetoPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.tormetoPanel1, true);
            this.tormetoPanel1.Location = new System.Drawing.Point(352, 170);
            this.tormetoPanel1.Margin = new System.Windows.Forms.Padding(12, 9, 0, 0);
            this.tormetoPanel1.Name = "tormetoPanel1";
            this.tormetoPanel1.Padding = new System.Windows.Forms.Padding(0);
            this.tormetoPanel1.Size = new System.Drawing.Size(114, 48);
            this.tormetoPanel1.TabIndex = 3;
            // 
            // ButtonOutputItem
            // 
            this.ButtonOutputItem.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonOutputItem.Location = new System.Drawing.Point(18, 0);
            this.ButtonOutputItem.MaxTextLength = 16;
            this.ButtonOutputItem.Name = "ButtonOutputItem";
            this.ButtonOutputItem.Size = new System.Drawing.Size(96, 22);
            this.ButtonOutputItem.TabIndex = 0;
            this.ButtonOutputItem.TabStop = false;
            this.ButtonOutputItem.Text = "出力項目(&Y)...";
            this.ButtonOutputItem.UseVisualStyleBackColor = true;
            this.ButtonOutputItem.Click += new System.EventHandler(this.ButtonOutputItem_Click);
            // 
            // ButtonTitle
            // 
            this.ButtonTitle.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.ButtonTitle.Location = new System.Drawing.Point(18, 26);
            this.ButtonTitle.Margin = new System.Windows.Forms.Padding(0, 5, 0, 0);
            this.ButtonTitle.MaxTextLength = 16;
            this.ButtonTitle.Name = "ButtonTitle";
            this.ButtonTitle.Size = new System.Drawing.Size(96, 22);
            this.ButtonTitle.TabIndex = 1;
            this.ButtonTitle.TabStop = false;
            this.ButtonTitle.Text = "タイトル名(&Z)...";
            this.ButtonTitle.UseVisualStyleBackColor = true;
            this.ButtonTitle.Click += new System.EventHandler(this.ButtonTitle_Click);
            // 
            // MultiRadioButtonInShireFlg
            // 
            this.MultiRadioButtonInShireFlg.AutoTextSize = false;
            this.MultiRadioButtonInShireFlg.BindingEntity = null;
            this.MultiRadioButtonInShireFlg.ClientProcess = null;
            this.MultiRadioButtonInShireFlg.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "仕入先", 10, ""));
            this.MultiRadioButtonInShireFlg.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "支払先", 10, ""));
            this.MultiRadioButtonInShireFlg.LabeledLineVisible = true;
            this.MultiRadioButtonInShireFlg.Location = new System.Drawing.Point(0, 226);
            this.MultiRadioButtonInShireFlg.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.MultiRadioButtonInShireFlg.Name = "MultiRadioButtonInShireFlg";
            this.MultiRadioButtonInShireFlg.Size = new System.Drawing.Size(180, 40);
            this.MultiRadioButtonInShireFlg.TabIndex = 2;
            this.MultiRadioButtonInShireFlg.TargetProperty = null;
            this.MultiRadioButtonInShireFlg.Text = "仕入先の集計(&L)";
            this.MultiRadioButtonInShireFlg.XMargin = 6;
            this.MultiRadioButtonInShireFlg.YMargin = 6;
            this.MultiRadioButtonInShireFlg.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // PelrinixMultiCheckBox
            // 
            this.PelrinixMultiCheckBox.AutoLayout = false;
            this.PelrinixMultiCheckBox.AutoTextSize = false;
            this.PelrinixMultiCheckBox.AutoXMargin = true;
            this.PelrinixMultiCheckBox.ClientProcess = null;
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.PelrinixMultiCheckBox, true);
            this.PelrinixMultiCheckBox.GroupBoxVisible = false;
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "掛買", 8, ""));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "現金", 8, ""));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "カード", 10, ""));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "その他", 10, ""));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "内製", 8, ""));
            this.PelrinixMultiCheckBox.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item("0", "契約", 8, ""));
            this.PelrinixMultiCheckBox.LabeledLineVisible = true;
            this.PelrinixMultiCheckBox.Location = new System.Drawing.Point(191, 226);
            this.PelrinixMultiCheckBox.Margin = new System.Windows.Forms.Padding(12, 9, 0, 0);
            this.PelrinixMultiCheckBox.Name = "PelrinixMultiCheckBox";
            this.PelrinixMultiCheckBox.ProgramName = "仕入行列表";
            this.PelrinixMultiCheckBox.SelectedIndices = new int[0];
            this.PelrinixMultiCheckBox.SelectedItems = new TORMETO.Controls.TormetoMultiCheckBox.Item[0];
            this.PelrinixMultiCheckBox.Size = new System.Drawing.Size(466, 40);
            this.PelrinixMultiCheckBox.TabIndex = 3;
            this.PelrinixMultiCheckBox.Text = "出力対象(&F)";
            this.PelrinixMultiCheckBox.XMargin = 6;
            this.PelrinixMultiCheckBox.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // tormetoLabeledLine2
            // 
            this.tormetoFlowLayoutPanel1.SetFlowBreak(this.tormetoLabeledLine2, true);
            this.tormetoLabeledLine2.ForeColor = System.Drawing.Color.Blue;
            this.tormetoLabeledLine2.Location = new System.Drawing.Point(0, 274);
            this.tormetoLabeledLine2.Margin = new System.Windows.Forms.Padding(0, 9, 0, 0);
            this.tormetoLabeledLine2.Name = "tormetoLabeledLine2";
            this.tormetoLabeledLine2.Size = new System.Drawing.Size(657, 20);
            this.tormetoLabeledLine2.TabIndex = 4;
            this.tormetoLabeledLine2.Text = "金額の出力単位(&M)";
            this.tormetoLabeledLine2.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // MultiRadioButtonTani
            // 
            this.MultiRadioButtonTani.AutoTopMargin = false;
            this.MultiRadioButtonTani.BindingEntity = null;
            this.MultiRadioButtonTani.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.MultiRadioButtonTani.ClientProcess = null;
            this.MultiRadioButtonTani.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "一円単位", 12, ""));
            this.MultiRadioButtonTani.ItemList.Add(new TORMETO.Controls.TormetoMultiRadioButton.Item("0", "千円単位", 12, ""));
            this.MultiRadioButtonTani.Location = new System.Drawing.Point(0, 293);
            this.MultiRadioButtonTani.MaxLabelLength = 0;
            this.MultiRadioButtonTani.Name = "MultiRadioButtonTani";
            this.MultiRadioButtonTani.RightBackColor = System.Drawing.SystemColors.Control;
            this.MultiRadioButtonTani.Size = new System.Drawing.Size(84, 40);
            this.MultiRadioButtonTani.TabIndex = 5;
            this.MultiRadioButtonTani.TargetProperty = null;
            this.MultiRadioButtonTani.Vertical = true;
            this.MultiRadioButtonTani.XMargin = 6;
            this.MultiRadioButtonTani.YOffset = 4;
            this.MultiRadioButtonTani.SelectedValueChanged += new System.EventHandler(this.MultiRadioButtonTani_SelectedValueChanged);
            this.MultiRadioButtonTani.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabeledComboBoxKeta
            // 
            this.LabeledComboBoxKeta.ClientProcess = null;
            this.LabeledComboBoxKeta.DropDownWidth = 120;
            this.LabeledComboBoxKeta.Items.AddRange(new object[] {
            "10桁(十億以上)",
            " 9桁(十億未満)",
            " 8桁(一億未満)"});
            this.LabeledComboBoxKeta.LabelText = "金額の桁数";
            this.LabeledComboBoxKeta.Location = new System.Drawing.Point(95, 294);
            this.LabeledComboBoxKeta.Margin = new System.Windows.Forms.Padding(12, 1, 0, 0);
            this.LabeledComboBoxKeta.MaxLabelLength = 15;
            this.LabeledComboBoxKeta.Name = "LabeledComboBoxKeta";
            this.LabeledComboBoxKeta.SelectedIndex = -1;
            this.LabeledComboBoxKeta.SelectedItem = null;
            this.LabeledComboBoxKeta.SelectedText = "";
            this.LabeledComboBoxKeta.SelectedValue = null;
            this.LabeledComboBoxKeta.Size = new System.Drawing.Size(210, 20);
            this.LabeledComboBoxKeta.TabIndex = 6;
            this.LabeledComboBoxKeta.Enter += new System.EventHandler(this.SetStatusMessage);
            // 
            // LabeledComboBoxBumonGroup
            // 
            this.LabeledComboBoxBumonGroup.ClientProcess = null;
            this.LabeledComboBoxBumonGroup.DropDownWidth = 138;
            this.tormetoFlowLayoutPanel2.SetFlowBreak(this.LabeledComboBoxBumonGroup, true);
            this.LabeledComboBoxBumonGroup.Items.AddRange(new object[] {
            "主担当部門",
            "担当部門"});
            this.LabeledComboBoxBumonGroup.LabelText = "部門グループの集計";
            this.LabeledComboBoxBumonGroup.Location = new System.Drawing.Point(90, 71);
            this.LabeledComboBoxBumonGroup.Margin = new System.Windows.Forms.Padding(90, 6, 0, 0);
            this.LabeledComboBoxBumonGroup.MaxTextLength = 23;
            this.LabeledComboBoxBumonGroup.Name = "LabeledComboBoxBumonGroup";
            this.LabeledComboBoxBumonGroup.SelectedIndex = -1;
            this.LabeledComboBoxBumonGroup.SelectedItem = null;
            this.LabeledComboBoxBumonGroup.SelectedText = "";
            this.LabeledComboBoxBumonGroup.SelectedValue = null;
            this.LabeledComboBoxBumonGroup.Size = new System.Drawing.Size(258, 20);
            this.LabeledComboBoxBumonGroup.TabIndex = 3;
            // 
            // ConditionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(681, 571);
            this.Controls.Add(this.tormetoFlowLayoutPanel1);
            this.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.LoadOnInitVisible = true;
            this.Name = "ConditionDialog";
            this.OutputDigitButtonVisible = true;
            this.Text = "条件指示";
            this.Controls.SetChildIndex(this.BaseMultiOutputRange, 0);
            this.Controls.SetChildIndex(this.tormetoFlowLayoutPanel1, 0);
            this.Controls.SetChildIndex(this.RadioOutputType, 0);
            this.Controls.SetChildIndex(this.ButtonHelp, 0);
            this.Controls.SetChildIndex(this.ButtonOK, 0);
            this.Controls.SetChildIndex(this.ButtonCancel, 0);
            this.tormetoFlowLayoutPanel1.ResumeLayout(false);
            this.tormetoFlowLayoutPanel2.ResumeLayout(false);
            this.tormetoFlowLayoutPanel3.ResumeLayout(false);
            this.tormetoPanel1.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

		}
        #endregion

        private System.ComponentModel.IContainer components = null;

        /// <summary>タイトル一覧</summary>
        private PelrinixLabeledListBox PelrinixLabeledListBox;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel1;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel2;
        private TormetoLabeledLine LineAggregate;
        private TormetoRangeDate RangeDate;
        private PelrinixBunruiItems PelrinixBunruiItems;
        private TormetoPanel tormetoPanel1;
        private TormetoButton ButtonOutputItem;
        private TormetoButton ButtonTitle;
        /// <summary>
        /// Six items whose positions are hard-coded in CheckErr, InitializeFormItemValues,
        /// RetrieveFormItemValues and the Kamoku handler.
        /// </summary>
        private PelrinixMultiCheckBox PelrinixMultiCheckBox;
        private TormetoLabeledLine tormetoLabeledLine2;
        /// <summary>
        /// Three items whose indices 0, 1 and 2 map to Ju, Kyu and Hachi.
        /// </summary>
        private TormetoLabeledComboBox LabeledComboBoxKeta;
        private TormetoMultiRadioButton MultiRadioButtonInShireFlg;
        private TormetoMultiRadioButton MultiRadioButtonTani;
        /// <summary>
        /// Item order 0, 1, 2 is the KmkFlg order assumed when loading and storing, and index 1
        /// drives check box 4 and CheckErr.
        /// </summary>
        private TormetoMultiRadioButton MultiRadioButtonKamoku;
        private TormetoFlowLayoutPanel tormetoFlowLayoutPanel3;
        private TormetoLabeledLine LabeledLineDenku;
        /// <summary>
        /// Gets its items in OnCreateControl rather than from the designer.
        /// </summary>
        private TormetoComboBox ComboBoxDenku;
        /// <summary>
        /// Its three events are wired to the reference, text-changed and validating handlers above.
        /// The designer's LimitLength of 6 is replaced by SysInfo.BumonKeta in OnCreateControl.
        /// </summary>
        private TormetoCodeSet CodeSetBumonGroup;
        /// <summary>
        /// Enabled only while CodeSetBumonGroup has text; its index is cast to and from
        /// BumonGroupCalcType.
        /// </summary>
        private TormetoLabeledComboBox LabeledComboBoxBumonGroup;
	}
}
