/*
 * Fills the report's condition dialog from ReportController.CurrentCondition when it is shown
 * (InitializeFormItemValues), checks the input (CheckErr, ClickOkButton and the department-group
 * handlers), and writes the controls back into the same condition (RetrieveFormItemValues).
 * OnCreateControl must run first: it sets the digit limits and rebuilds the payment-type list,
 * whose item order fixes the indexes 0 to 7 used by every later SetSelected and GetSelected call.
 * m_BumonGroupCode and m_BumonGroupMei cache the last department group that was accepted. The
 * group handlers restore that code and name whenever a lookup is skipped or fails. IsValidate is
 * true only during a Fix-triggered validation, and it decides whether an error cancels the event.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.UITools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.S6300
{
	/// <summary>
	/// 条件指定ダイアログ
	/// </summary>
	partial class ConditionDialog : PelrinixReportConditionDialogBase
	{
		#region プロパティ

		/// <summary>
		/// 各見出し毎のコントローラ.
		/// </summary>
		private ReportController ReportController
		{
			// Casts the base controller to this report's ReportController; if the base held any
			// other controller type, the cast would throw InvalidCastException.
			get
			{
				return (ReportController)base.ReportController;
			}
		}

		/// <summary>
		/// 部門グループコード
		/// </summary>
		private string m_BumonGroupCode = "";

		/// <summary>
		/// 部門グループ名
		/// </summary>
		private string m_BumonGroupMei = "";

		#endregion

		#region コンストラクタ

		/// <summary>
		/// コンストラクタ.
		/// </summary>
		/// <param name="controller"></param>
		public ConditionDialog(ReportController controller)
			: base(controller)
		{
			// Builds the controls the rest of the class uses; none of the overrides below may run
			// before this.
			InitializeComponent();
		}
		#endregion

		#region プロパティ

		/// <summary>
		/// 検証中かどうかを取得または設定します
		/// </summary>
		private bool IsValidate { get; set; }
		#endregion

		#region イベントハンドラ
		/// <summary>
		/// Createextコントロールイベント処理
		/// </summary>
		protected override void OnCreateControl()
		{
			// 入力制限
			CodeSetBumonGroup.LimitLength = ReportController.SysInfo.BumonKeta;

			//IMEの設定
			CodeSetBumonGroup.ImeMode = ReportController.KomokuItemImeMode.BumonGroupCode;

			// 出力条件をコレクションに追加します
			PelrinixBunruiItems.AddItemGoto(ReportController.Key1IDList, ReportController.SysInfo);
			// The three key lists feed the three classification slots; InitializeFormItemValues
			// later selects Key1, Key2 and Key3 from these same slots.
			PelrinixBunruiItems.AddItemBetu(ReportController.Key2IDList, ReportController.SysInfo);
			PelrinixBunruiItems.AddItemBunrui3(ReportController.Key3IDList, ReportController.SysInfo);

			//ダイアログタイトルに対するプログラム名称の設定（固定項目名称の指定）
			PelrinixBunruiItems.ProgramName = ReportController.Caption;

			//データ範囲上限下限値　キーワードの年号対応
			RangeDate.CalendarStyle = ReportController.SysInfo.Nengo;
			// Both date ranges follow the same era setting, so payment date and settlement date
			// display alike.
			RangeSeisanDate.CalendarStyle = ReportController.SysInfo.Nengo;

			//最初にフォーカスを当てるｺﾝﾄﾛｰﾙの決定
			RangeDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;
			RangeSeisanDate.FirstFocusItem = ReportController.InputDateSetting.FirstFocusCondition;

			// 伝票番号の桁数と上限を決定
			int no;
			int keta;
			// The slip-number width comes from system info: Six gives 6 digits with a maximum of
			// 999999, and any other value gives 8 digits with a maximum of 99999999.
			if (ReportController.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Six)
			{
				keta = 6;
				no = 999999;
			}
			else
			{
				keta = 8;
				no = 99999999;
			}

			//伝票番号範囲の上限下限取得コントロールに桁数と上限を設定する。
			RangeNumberBoxDen.MaxLength = keta;
			// Overrides the designer's fixed 99999999 limit, so on a six-digit system the number
			// box caps at 999999.
			RangeNumberBoxDen.MaxLimit = no;

			//「出力項目」ﾁｪｯｸﾎﾞｯｸｽの汎用ｺﾝﾎﾞの内容をProject名に書き換え
			MultiCheckBoxOutputItem.ItemList[0].Text = ClTool.EscapeUseMnemonic(ReportController.SysInfo.ProjectMei);

			//「出力対象種別」ﾁｪｯｸﾎﾞｯｸｽの汎用ｺﾝﾎﾞの内容を科目マスタからとってきた値に書き換え
			MultiCheckBoxOutputTarget.ItemList.Clear();
			// The designer's placeholder items were cleared above and are replaced here with
			// PaymentType keys and names from system info. This order (cash 0 through densai 7)
			// must match the indexes used in InitializeFormItemValues and RetrieveFormItemValues.
			MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(PaymentType.Cash, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuGenkinMei), 10));
			MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(PaymentType.Check, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuKogiteMei), 10));
			MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(PaymentType.Furikomi, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuFurikomiMei), 10));
			MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(PaymentType.Tegata, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuTegataMei), 10));
			MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(PaymentType.Sosai, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuSosaiMei), 10));
			MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(PaymentType.Nebiki, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuNebikiMei), 10));
			MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(PaymentType.Sonota, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuSonotaMei), 10));
			MultiCheckBoxOutputTarget.ItemList.Add(new TORMETO.Controls.TormetoMultiCheckBox.Item(PaymentType.Densai, ClTool.EscapeUseMnemonic(ReportController.SysInfo.ShiharaiSyubetsuDensaiMei), 10));

			// Runs after the limits, item lists and texts above are in place.
			base.OnCreateControl();
		}

		/// <summary>
		/// 指定された条件の入力チェックを行います。
		/// </summary>
		protected override bool CheckErr()
		{
			//コントロールからフォーカスが抜けたことを確定する
			RangeDate.CompleteCurrent();
			//値を交換する
			RangeDate.Exchange();
			//範囲コントロール（対象精算日）の値を交換する
			RangeSeisanDate.CompleteCurrent();
			// Both date ranges are committed and exchanged before any check below, so they are
			// already committed even when an early false is returned.
			RangeSeisanDate.Exchange();


			// At least one payment type must be checked; otherwise a warning is shown and false is
			// returned without reaching base.CheckErr.
			if (MultiCheckBoxOutputTarget.SelectedIndices.Length == 0)
			{
				TormetoMessageBox.ShowExclamation(this, "出力対象種別の指定が正しくありません。", ReportController.Caption);
				return false;
			}

			// At least one account type must be checked, with the same early false return.
			if (MultiCheckBoxOutputKamoku.SelectedIndices.Length == 0)
			{
				TormetoMessageBox.ShowExclamation(this, "出力対象科目の指定が正しくありません。", ReportController.Caption);
				return false;
			}

			// Reached only when both check lists have a selection.
			return base.CheckErr();
		}

		/// <summary>
		/// ダイアログ表示時の処理を実装して下さい.
		/// </summary>
		protected override void InitializeFormItemValues()
		{
			// The base fills its own controls first, then the report-specific controls are set
			// from CurrentCondition.
			base.InitializeFormItemValues();

			//支払日
			RangeDate.FromIntDate = ReportController.CurrentCondition.CalcDateFrom;
			RangeDate.ToIntDate = ReportController.CurrentCondition.CalcDateTo;

			//対象精算日
			RangeSeisanDate.FromIntDate = ReportController.CurrentCondition.CalcSeisanDateFrom;
			RangeSeisanDate.ToIntDate = ReportController.CurrentCondition.CalcSeisanDateTo;

			//伝票番号
			RangeNumberBoxDen.TextFrom =
				ReportController.CurrentCondition.CalcNoFrom == 0
				? string.Empty
				: ReportController.CurrentCondition.CalcNoFrom.ToString();
			// A stored 0 means no bound and becomes empty text; for example CalcNoFrom 120 shows
			// "120" and 0 shows "". RetrieveFormItemValues maps empty back to 0.
			RangeNumberBoxDen.TextTo =
				ReportController.CurrentCondition.CalcNoTo == 0
				? string.Empty
				: ReportController.CurrentCondition.CalcNoTo.ToString();

			//検証中
			IsValidate = false;

			//部門グループ
			BEBMG bmgData =
				ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, false);
			// The lookup uses the stored group id with an empty code. If nothing is found, the
			// control, the condition and the cache are all reset to empty and 0, so a stale id is
			// not kept.
			if (bmgData == null)
			{
				CodeSetBumonGroup.CodeText = string.Empty;
				CodeSetBumonGroup.NameText = string.Empty;
				ReportController.CurrentCondition.BumonGroupId = 0;
				ReportController.CurrentCondition.BumonGroup = string.Empty;
				m_BumonGroupCode = string.Empty;
				m_BumonGroupMei = string.Empty;

			}
			else
			{
				// When found, the control, CurrentCondition and the m_ cache hold the same code
				// and name; the later validation compares against these values.
				CodeSetBumonGroup.CodeText = bmgData.bmg_code;
				CodeSetBumonGroup.NameText = bmgData.bmg_name;
				ReportController.CurrentCondition.BumonGroupId = bmgData.bmg_id;
				ReportController.CurrentCondition.BumonGroup = bmgData.bmg_code;
				m_BumonGroupCode = bmgData.bmg_code;
				m_BumonGroupMei = bmgData.bmg_name;
			}

			//分類項目
			PelrinixBunruiItems.SelectIDGoto = ReportController.CurrentCondition.Key1;
			// Key1, Key2 and Key3 map to the Goto, Betu and Bunrui3 slots; RetrieveFormItemValues
			// reads them back in the same pairing.
			PelrinixBunruiItems.SelectIDBetu = ReportController.CurrentCondition.Key2;
			PelrinixBunruiItems.SelectIDBunrui3 = ReportController.CurrentCondition.Key3;

			//複種別は選択以外も表示する
			CheckBoxOutput.Checked = ReportController.CurrentCondition.IsFukusyubetsu;

			//出力対象（ここから　）
			//現金
			MultiCheckBoxOutputTarget.SetSelected(0, (ReportController.CurrentCondition.IsGenkin));
			//小切手
			MultiCheckBoxOutputTarget.SetSelected(1, (ReportController.CurrentCondition.IsKogite));
			//振込
			MultiCheckBoxOutputTarget.SetSelected(2, (ReportController.CurrentCondition.IsFurikomi));
			//手形
			MultiCheckBoxOutputTarget.SetSelected(3, (ReportController.CurrentCondition.IsTegata));
			//相殺
			MultiCheckBoxOutputTarget.SetSelected(4, (ReportController.CurrentCondition.IsSosai));
			//値引
			MultiCheckBoxOutputTarget.SetSelected(5, (ReportController.CurrentCondition.IsNebiki));
			//その他
			MultiCheckBoxOutputTarget.SetSelected(6, (ReportController.CurrentCondition.IsSonota));
			//電債
			MultiCheckBoxOutputTarget.SetSelected(7, (ReportController.CurrentCondition.IsDensai));
			//複種別は選択以外も表示する
			CheckBoxOutput.Checked = ReportController.CurrentCondition.IsFukusyubetsu;
			//出力先（ここまで）

			//出力対象科目
			//買掛
			MultiCheckBoxOutputKamoku.SetSelected(0, ReportController.CurrentCondition.IsOutputKaikake);
			//未払
			MultiCheckBoxOutputKamoku.SetSelected(1, ReportController.CurrentCondition.IsOutputMibarai);
			//前払
			MultiCheckBoxOutputKamoku.SetSelected(2, ReportController.CurrentCondition.IsOutputMaebarai);
			//前払金から振り替えた伝票を集計する
			CheckBoxCalculateFurikaeDenpyo.Checked = ReportController.CurrentCondition.IsCalculateFurikaeDenpyo;

			//出力項目（ここから）
			// プロジェクト
			MultiCheckBoxOutputItem.SetSelected(0, ReportController.CurrentCondition.IsProject);
			//分類[別]がプロジェクトの時はプロジェクトを出力できなくする
			bool enabledProject = !(ReportController.CurrentCondition.Key2 == KomokuID.PRJ);
			// The project output item is disabled when the stored Key2 is PRJ;
			// PelrinixBunruiItems_DialogResultOK repeats this rule after the classification
			// changes.
			MultiCheckBoxOutputItem.SetEnabled(0, enabledProject);
			//対象精算日
			MultiCheckBoxOutputItem.SetSelected(1, ReportController.CurrentCondition.IsSeisanDate);
			//分類[別明細]が精算日の時は対象精算日を出力できなくする
			bool enabledSeisanDate = !(PelrinixBunruiItems.SelectIDBunrui3 == KomokuID.SEISANBI);
			// Reads the control's Bunrui3 value, which was just set from Key3, and disables
			// settlement-date output when it is SEISANBI.
			MultiCheckBoxOutputItem.SetEnabled(1, enabledSeisanDate);

			//支払額の表示
			MultiRadioButtonPayment.SelectedIndex = ReportController.CurrentCondition.KingakuDisplayType == PaymentsDisplayType.ByType ? 0 : 1;
			//出力項目（ここまで　）
		}

		/// <summary>
		/// 画面の入力値を条件設定値としてコレクションに格納します。
		/// </summary>
		protected override void RetrieveFormItemValues()
		{
			// The base collects its own values first, then this method overwrites the
			// report-specific fields of CurrentCondition.
			base.RetrieveFormItemValues();

			//支払日の取込み
			ReportController.CurrentCondition.CalcDateFrom = RangeDate.FromIntDate;
			ReportController.CurrentCondition.CalcDateTo = RangeDate.ToIntDate;

			//対象精算日の取込み
			ReportController.CurrentCondition.CalcSeisanDateFrom = RangeSeisanDate.FromIntDate;
			ReportController.CurrentCondition.CalcSeisanDateTo = RangeSeisanDate.ToIntDate;

			//伝票番号を取り込む
			ReportController.CurrentCondition.CalcNoFrom = string.IsNullOrEmpty(RangeNumberBoxDen.TextFrom) ? 0 : int.Parse(RangeNumberBoxDen.TextFrom);
			// Empty slip-number text is stored as 0, the same no-bound value that
			// InitializeFormItemValues turns back into empty text.
			ReportController.CurrentCondition.CalcNoTo = string.IsNullOrEmpty(RangeNumberBoxDen.TextTo) ? 0 : int.Parse(RangeNumberBoxDen.TextTo);

			//分類項目
			ReportController.CurrentCondition.Key1 = PelrinixBunruiItems.SelectIDGoto;
			ReportController.CurrentCondition.Key2 = PelrinixBunruiItems.SelectIDBetu;
			ReportController.CurrentCondition.Key3 = PelrinixBunruiItems.SelectIDBunrui3;

			//出力対象（ここから）
			//現金
			ReportController.CurrentCondition.IsGenkin = MultiCheckBoxOutputTarget.GetSelected(0);
			//小切手
			ReportController.CurrentCondition.IsKogite = MultiCheckBoxOutputTarget.GetSelected(1);
			//振込
			ReportController.CurrentCondition.IsFurikomi = MultiCheckBoxOutputTarget.GetSelected(2);
			//手形
			ReportController.CurrentCondition.IsTegata = MultiCheckBoxOutputTarget.GetSelected(3);
			//相殺
			ReportController.CurrentCondition.IsSosai = MultiCheckBoxOutputTarget.GetSelected(4);
			//値引
			ReportController.CurrentCondition.IsNebiki = MultiCheckBoxOutputTarget.GetSelected(5);
			//その他
			ReportController.CurrentCondition.IsSonota = MultiCheckBoxOutputTarget.GetSelected(6);
			//電債
			ReportController.CurrentCondition.IsDensai = MultiCheckBoxOutputTarget.GetSelected(7);

			//出力対象科目
			//買掛
			ReportController.CurrentCondition.IsOutputKaikake = MultiCheckBoxOutputKamoku.GetSelected(0);
			//未払
			ReportController.CurrentCondition.IsOutputMibarai = MultiCheckBoxOutputKamoku.GetSelected(1);
			//前払
			ReportController.CurrentCondition.IsOutputMaebarai = MultiCheckBoxOutputKamoku.GetSelected(2);
			//前払金から振り替えた伝票を集計する
			ReportController.CurrentCondition.IsCalculateFurikaeDenpyo = CheckBoxCalculateFurikaeDenpyo.Checked;

			//複種別は選択以外も表示する
			ReportController.CurrentCondition.IsFukusyubetsu = CheckBoxOutput.Checked;
			//出力対象（ここまで）

			//出力項目（ここから　）
			//プロジェクト
			ReportController.CurrentCondition.IsProject = MultiCheckBoxOutputItem.GetSelected(0);
			//対象精算日
			ReportController.CurrentCondition.IsSeisanDate = MultiCheckBoxOutputItem.GetSelected(1);
			//支払額の表示
			ReportController.CurrentCondition.KingakuDisplayType = MultiRadioButtonPayment.SelectedIndex == 0 ? PaymentsDisplayType.ByType : PaymentsDisplayType.SameColumn;
			//出力項目（ここまで）

		}

		/// <summary>
		/// コントロールのステータスにメッセージを表示.
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		protected override void SetStatusMessage(object sender, EventArgs e)
		{
			// Only forwards to the base; the designer wires the Enter events of several controls
			// here.
			base.SetStatusMessage(sender, e);
		}

		/// <summary>
		/// 出力をクリックした際の処理
		/// </summary>
		protected override void ClickOkButton()
		{
			// 分類[明細]、分類[別明細]の入力チェックを行います
			if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BMG || PelrinixBunruiItems.SelectIDBetu == KomokuID.BMG)
			{
				//入力チェックを行なう
				if (string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
				{
					// When the Goto or Betu slot is the department group, a group code is
					// required. Empty input shows a warning, focuses the control, clears
					// CheckValue and returns before base.ClickOkButton.
					string errorMessage = string.Format("{0}を入力してください。", "部門グループ");
					TormetoMessageBox.ShowExclamation(this, errorMessage, ReportController.Caption);
					CodeSetBumonGroup.Focus();
					base.CheckValue = false;
					return;
				}
			}

			//空の時は処理しない
			if (!string.IsNullOrEmpty(CodeSetBumonGroup.CodeText))
			{
				//入力チェックを行なう
				BEBMG bmgData = ReportController.GetBumonGroup("", ReportController.CurrentCondition.BumonGroupId, true);
				// The lookup here uses the stored BumonGroupId, not the typed text, and passes
				// true. A null result focuses the control, clears CheckValue and returns without
				// confirming.
				if (bmgData == null)
				{
					//コントロールにフォーカスを当てる。
					CodeSetBumonGroup.Focus();
					//OKできないようにする
					base.CheckValue = false;
					return;
				}
				else
				{
					// コレクションに格納する　グループIDを取り込む
					ReportController.CurrentCondition.BumonGroupId = bmgData.bmg_id;
				}
			}

			// Reached only when every department-group check above has passed.
			base.ClickOkButton();
		}

        protected override void OnClickButtonOutputDigit()
        {
            // Only the first condition seeds the digits dialog; on an empty collection First()
            // throws InvalidOperationException.
            BES6300Condition condition = ReportController.ConditionCollection.First();

            OutputDigitsDialogController controller = new OutputDigitsDialogController(condition, ReportController.SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(controller))
            {
                // Any result other than OK leaves every condition unchanged; the using block
                // disposes the dialog on both paths.
                if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }
            }

            // After OK, the two supplier digit settings from controller.Condition are copied onto
            // every condition in the collection, so all headings share them.
            ReportController.ConditionCollection.ForEach((BES6300Condition target) =>
            {
                target.TorihikisakiDisplayDigits = controller.Condition.TorihikisakiDisplayDigits;
                target.TorihikisakiWidthDigits = controller.Condition.TorihikisakiWidthDigits;
            });
        }

		/// <summary>
		/// コードセット　Clickボタンを処理する。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CodeSetBumonGroup_ClickReferButton2(object sender, CancelEventArgs e)
		{
			//参照ボタン、コード情報
			PelrinixRefResult<BESakuinBmg> result =
				new PelrinixRefController(
					ReportController.SysInfo, ReportController.ClientInfo).ShowBumonGroupDialog(
					this.CodeSetBumonGroup, this.CodeSetBumonGroup.ReferButton, this.CodeSetBumonGroup.CodeText);

			//初期値とダイアログで選択された値を比較する
			if (result.DialogStatus != DialogResult.Cancel
			&& result.Target != null)
			{
				//初期値とダイアログで選択された値が等しいかをチェックする
				if (m_BumonGroupCode == result.Target.BumonGroupCode)
				{
					// Picking the group that is already accepted restores the cached code and name
					// and returns without a new lookup or a cancel.
					CodeSetBumonGroup.CodeText = m_BumonGroupCode;
					CodeSetBumonGroup.NameText = m_BumonGroupMei;
					return;
				}

				//OKをクリックされた場合は、コード値[result.Target.BumonGroupCode]でチェックする
				bool isError = ValidateCodeSetBumonGroup(result.Target.BumonGroupCode) == false;
				if (isError)
				{
					e.Cancel = true;
				}
			}
			else
			{
				// A cancelled dialog, or one with no target, also cancels the event.
				e.Cancel = true;
			}
		}

		/// <summary>
		/// コードセット　バリデートテキストイベントハンドラ
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void CodeSetBumonGroup_CodeTextValidating2(object sender, TORMETO.Controls.ValidatingEventArgs e)
		{
			//コントロールのコードテキストをとってくる
			string newValue = CodeSetBumonGroup.CodeText.TrimEnd();

			//検証範囲の設定
			if (e.Trigger == TORMETO.Controls.ValidatingTrigger.Fix)
			{
				// Only a Fix trigger marks this as a real validation. ValidateCodeSetBumonGroup
				// passes the flag to GetBumonGroup, and the flag decides whether errors cancel.
				IsValidate = true;
			}
			else
			{
				IsValidate = false;
			}
			// 入力チェックを行います
			if (PelrinixBunruiItems.SelectIDGoto == KomokuID.BMG || PelrinixBunruiItems.SelectIDBetu == KomokuID.BMG)
			{
				// 値が空の時
				{
					//入力チェックを行なう
					if (string.IsNullOrEmpty(newValue))
					{
						//検証中の時は、キャンセルをTrueにする
						if (IsValidate)
						{
							// The message and the cancel happen only under Fix; on every trigger
							// the cached code and name are restored.
							string errorMessage = string.Format("{0}を入力してください。", "部門グループ");
							TormetoMessageBox.ShowExclamation(this, errorMessage, ReportController.Caption);
							e.Cancel = true;
						}

						//もとの、コードと名称に戻す
						CodeSetBumonGroup.CodeText = m_BumonGroupCode;
						CodeSetBumonGroup.NameText = m_BumonGroupMei;

						// Reset before each return so the flag never outlives this handler.
						IsValidate = false;
						return;
					}
				}
			}

			//現在値と変更値を比較する。
			if (ReportController.CurrentCondition.BumonGroup == newValue)
			{
				//名称を取込む
				CodeSetBumonGroup.NameText = m_BumonGroupMei;
				// The input is compared after TrimEnd; for example "0010  " becomes "0010" and, if
				// it equals the stored code, only the cached name is restored and no lookup runs.
				IsValidate = false;
				return;
			}

			// A failed lookup cancels the event only under Fix; for other triggers the control
			// simply falls back to the stored code.
			bool isError = ValidateCodeSetBumonGroup(newValue) == false;
			//エラーかつ検証中ならキャンセルする
			if (isError && IsValidate)
			{
				e.Cancel = true;
			}

			//検証終了
			IsValidate = false;
		}

		/// <summary>
		/// [集計条件]の選択後処理
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void PelrinixBunruiItems_DialogResultOK(object sender, EventArgs e)
		{
			// 分類[別]がプロジェクトの時は、プロジェクトのチェックボックスを押せなくする
			bool enabledProject = !(PelrinixBunruiItems.SelectIDBetu == KomokuID.PRJ);
			// Same enable rules as in InitializeFormItemValues, but read from the classification
			// control after its dialog returns OK.
			MultiCheckBoxOutputItem.SetEnabled(0, enabledProject);
			// 分類[別明細]が精算日の時は、対象精算日のチェックボックスを押せなくする
			bool enabledSeisanDate = !(PelrinixBunruiItems.SelectIDBunrui3 == KomokuID.SEISANBI);
			MultiCheckBoxOutputItem.SetEnabled(1, enabledSeisanDate);
		}

		/// <summary>
		/// 出力対象種別の選択値が変更された時に、
		/// 遷移
		/// </summary>
		/// <param name="sender">イベント発生元</param>
		/// <param name="e">イベント引数オブジェクト</param>
		private void MultiCheckBoxOutputTarget_SelectedValueChanged(object sender, EventArgs e)
		{
			//「複種別は選択項目以外も表示する」の設定
			CheckBoxOutput.Enabled = IsFukusyubetsuEnabled(MultiCheckBoxOutputTarget);
		}

		/// <summary>
		/// 複種別の選択項目欄のチェック
		/// </summary>
		/// <param name="outputTarget"></param>
		/// <returns></returns>
		private bool IsFukusyubetsuEnabled(TORMETO.Pelrinix.UIParts.CheckBox.PelrinixMultiCheckBox outputTarget)
		{
			// Returns true as soon as any item is unchecked, and false when all items are checked
			// or the list is empty. With all 8 payment types checked the result is false, so
			// CheckBoxOutput is disabled.
			for (int i = 0; i < outputTarget.ItemList.Count; i++)
			{
				if (!outputTarget.GetSelected(i))
				{
					return true;
				}
			}

			return false;
		}
		#endregion

		/// <summary>
		/// 参照ボタンがクリックされた際の処理
		/// </summary>
		/// <param name="pelrinixRefDialog"></param>
		/// <param name="e"></param>
		protected override void OnRangeCodeSetClickReferButton(PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
		{
			// Four item IDs get their own lookup dialogs here; any other ID is handled by the
			// base.
			switch (e.KomokuID)
			{
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.SSH://支払先
					{
						// 支払先のダイアログを開く
						PelrinixRefResult<BESakuinRms> rms_result = pelrinixRefDialog.ShowRms(this.BaseMultiOutputRange,
							e.ReferButton,
							SakuinMasterTypeRms.ShiharaisakiEraser,
							0,
							OnOffType.Off,
							e.InitializeCode,
							BumonOutputType.Hyoji);

						// ダイアログの戻り地を設定（コードを指定）
						e.DialogResult = rms_result.DialogStatus;
						// e.DialogResult is always set, but the code text is written only when a
						// target came back; for suppliers it comes from ShiresakiCode.
						if (rms_result.Target != null)
						{
							// 正常に選択できた場合はそれぞれ値を設定
							base.SetCodeText(e.ClickControl, rms_result.Target.ShiresakiCode);
						}
						break;
					}
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.EMSB://支払項目
					{
						// 支払明細のダイアログを開く
						PelrinixRefResult<BEEMSB> result = pelrinixRefDialog.ShowEmsb(this.BaseMultiOutputRange,
							e.ReferButton,
							e.InitializeCode,
							BumonOutputType.Hyoji);

						// ダイアログの戻り地を設定（コードを指定）
						e.DialogResult = result.DialogStatus;
						// The code text comes from emsb_kbn, and only when a target was returned.
						if (result.Target != null)
						{
							// 正常に選択できた場合はそれぞれ値を設定
							base.SetCodeText(e.ClickControl, result.Target.emsb_kbn);
						}
						break;
					}
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.EMST://支払科目
					{
						// 支払科目のダイアログを開く
						PelrinixRefResult<BEEMST> result = pelrinixRefDialog.ShowEmst(this.BaseMultiOutputRange,
							e.ReferButton,
							e.InitializeCode,
							BumonOutputType.Hyoji);

						// ダイアログの戻り地を設定（コードを指定）
						e.DialogResult = result.DialogStatus;
						// The code text comes from emst_kbn, and only when a target was returned.
						if (result.Target != null)
						{
							// 正常に選択できた場合はそれぞれ値を設定
							base.SetCodeText(e.ClickControl, result.Target.emst_kbn);
						}
						break;
					}
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.EMS://支払補助項目
					{
						// 支払明細のダイアログを開く
						PelrinixRefResult<BEEMS> result = pelrinixRefDialog.ShowEms(this.BaseMultiOutputRange,
							e.ReferButton,
							TORMETO.Pelrinix.BusinessEntity.EmsId.ShiharaiSeisanHojo,
							e.InitializeCode);

						// ダイアログの戻り地を設定（コードを指定）
						e.DialogResult = result.DialogStatus;
						// This dialog is opened with the ShiharaiSeisanHojo EMS id, and the code
						// comes from ems_kbn.
						if (result.Target != null)
						{
							// 正常に選択できた場合はそれぞれ値を設定
							base.SetCodeText(e.ClickControl, result.Target.ems_kbn);
						}
						break;
					}
				default:
					{
						// Every other item ID falls through to the base handler unchanged.
						base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
						break;
					}
			}

		}

		#region メソッド

		/// <summary>
		/// 部門グループ情報の検証を行います。
		/// </summary>
		/// <param name="newValue">入力された値</param>
		/// <returns>true:正常,false:不正</returns>
		private bool ValidateCodeSetBumonGroup(string newValue)
		{
			//入力されたコードで部門グループを検索する
			BEBMG bmgData = ReportController.GetBumonGroup(newValue, 0, IsValidate);
			// The lookup uses the typed code with id 0, passing IsValidate. On failure the stored
			// code, if any, is put back into the control, the name is left untouched and false is
			// returned.
			if (bmgData == null)
			{
				//初期値が入っているとき
				if (ReportController.CurrentCondition.BumonGroup != null)
				{
					//初期値の取込
					CodeSetBumonGroup.CodeText = ReportController.CurrentCondition.BumonGroup;
				}

				return false;
			}
			// コレクションに格納する
			ReportController.CurrentCondition.BumonGroupId = bmgData.bmg_id;                //部門グループId
			ReportController.CurrentCondition.BumonGroup = bmgData.bmg_code;               //部門グループコード
			CodeSetBumonGroup.CodeText = bmgData.bmg_code;                              //部門グループコードコントロール
			m_BumonGroupCode = bmgData.bmg_code;                                        //部門グループコード
			m_BumonGroupMei = bmgData.bmg_name;                                         //部門グループ名
			CodeSetBumonGroup.NameText = bmgData.bmg_name;                              //部門グループ名コントロール

			return true;
		}
		#endregion

	}
}
