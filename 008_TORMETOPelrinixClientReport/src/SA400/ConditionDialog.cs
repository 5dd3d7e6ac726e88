/*
 * Builds and reads back the option screen for a stock list report. OnCreateControl fills the combo
 * boxes and the classification control from the controller's Key ID lists. OnLoad sizes the
 * classification control and GroupBoxGoto to share one slot, and hides the sort, warehouse and
 * Goto groups when ZaikoKanri is Off. InitializeFormItemValues copies the controller's
 * CurrentCondition into the controls, and RetrieveFormItemValues writes the controls back into it.
 * m_InitializeFlg mutes the Sort and Goto change handlers while values are being loaded.
 * SetControlEnabled then decides which classification control is visible, and whether the product
 * combo is enabled.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.SA400
{
	/// <summary>
	/// 商品別・在庫一覧表の出力条件指定画面
	/// </summary>
	internal partial class ConditionDialog : PelrinixReportConditionDialogBase
	{
		#region プロパティ

		/// <summary>
		/// 在庫一覧表コントローラプロパティ取得用
		/// </summary>
		/// <value>在庫一覧表コントローラ</value>
		private new ReportController ReportController
		{
			// The constructor only accepts a ReportController, so this cast holds for the
			// controller passed in there.
			get { return (ReportController) base.ReportController; }
		}

		#endregion
		#region フィールド

		/// <summary>
		/// ListBoxControl初期化フラグ用
		/// </summary>
		private bool m_InitializeFlg = false;

		#endregion
		#region コンストラクタ

		/// <summary>
		/// コントローラーを初期化して、 
		///  PelrinixReportConditionDialogBase クラスの 
		///  新しいインスタンスを初期化します。
		///  また、フォーム情報の初期化を行います。
		/// </summary>
		/// <param name="controller">コントローラを指定</param>
		public ConditionDialog(ReportController controller)
			: base(controller)
		{
			//設計サポートの初期化属性
			this.InitializeComponent();
		}
		#endregion
		#region フォームイベント

		/// <summary>
		/// ボタン「タイトル名」をクリックした時の処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void ButtonTitle_Click(object sender, EventArgs e)
		{
			// The base class handles the title edit; the list box is passed so it can act on the
			// report type currently selected.
			this.ClickTitleButton(this.PelrinixLabeledListBox);
		}

		/// <summary>
		/// ボタン「出力項目」をクリックした時の処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void ButtonOutputItem_Click(object sender, EventArgs e)
		{
			this.ClickOutputItemButton();
		}

		/// <summary>
		/// コントロール値変更時の処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void PelrinixLabeledListBox_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The base class updates the title for the newly selected report type in the list box.
			this.SelectedIndexChangedTitlesLabeledListBox(this.PelrinixLabeledListBox);
		}

		/// <summary>
		/// 表示順変更時の処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void LabeledComboBoxSort_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The flag is true only inside InitializeFormItemValues, which sets the sort index
			// before the Goto and classification values are loaded. Running SetControlEnabled here
			// would judge half-loaded values, and InitializeFormItemValues calls it itself once
			// loading ends.
			if (this.m_InitializeFlg == true)
			{
				return;
			}

			this.SetControlEnabled();
		}

		/// <summary>
		/// 分類項目変更時の処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void PelrinixBunruiItems_DialogResultOK(object sender, EventArgs e)
		{
			// Runs when the classification dialog closes with OK, so the product combo's enabled
			// state follows the newly chosen grouping item.
			this.SetControlBunruiKomoku2Change();
		}

		/// <summary>
		/// 条件により変更時の処理
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		private void LabeledComboBoxGoto_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Same guard as the sort handler: selection changes made while values are loaded must
			// not re-run the enablement logic.
			if (this.m_InitializeFlg == true)
			{
				return;
			}

			// The product combo is re-evaluated against the Goto item the user just picked.
			this.SetControlGotoChange();
		}
		#endregion
		#region コントロールイベント

		/// <summary>
		/// コントロール生成時処理
		/// </summary>
		/// <remarks>
		/// コントロールの生成時に処理を行います
		/// </remarks>
		protected override void OnCreateControl()
		{
			//-----------------------------------
			//表示順コンボボックス設定
			//-----------------------------------
			this.LabeledComboBoxSort.Items.Clear();
			// The designer's items are replaced here. Order matters: index 0 is read as Key137 and
			// any other index as Key138 in both InitializeFormItemValues and
			// RetrieveFormItemValues.
			this.LabeledComboBoxSort.Items.Add("倉庫別・商品順");
			this.LabeledComboBoxSort.Items.Add("商品別・倉庫順");

			//-----------------------------------
			//倉庫集計コンボボックス設定
			//-----------------------------------
			this.LabeledComboBoxStrage.Items.Clear();
			// The selected index is cast directly to and from SokoCalcType, so this item order
			// must match that enum's numbering.
			this.LabeledComboBoxStrage.Items.Add("倉庫毎");
			this.LabeledComboBoxStrage.Items.Add("倉庫計");

			//-----------------------------------
			//条件によりコンボボックス設定
			//-----------------------------------
			this.AddItemGotoCombo(this.ReportController.Key1IDList);

			//-----------------------------------
			//分類項目設定
			//-----------------------------------
			this.PelrinixBunruiItems.AddItemGoto(this.ReportController.Key2IDList, this.ReportController.SysInfo);
			// Key2IDList feeds the Goto side and Key3IDList the Betu side of the classification
			// control, and both get the controller's SysInfo.
			this.PelrinixBunruiItems.AddItemBetu(this.ReportController.Key3IDList, this.ReportController.SysInfo);
			// The classification control is given the program ID taken from the controller's
			// client info.
			this.PelrinixBunruiItems.ProgramID = this.ReportController.ClientInfo.ProgramId;

			//-----------------------------------
			//出力条件コンボボックス設定
			//-----------------------------------
			this.LabeledComboBoxProduct.Items.Clear();
			// These four items map by index onto ZaikoSyohinOutputType values, in both directions.
			this.LabeledComboBoxProduct.Items.Add("登録商品すべて");
			this.LabeledComboBoxProduct.Items.Add("在庫有り商品");
			this.LabeledComboBoxProduct.Items.Add("現品有り商品");
			this.LabeledComboBoxProduct.Items.Add("期間内入出荷有り商品");

			//-----------------------------------
			//行間隔コンボボックス設定
			//-----------------------------------
			this.LabeledComboBoxLineMargin.Items.Clear();
			// Full-width digits replace the designer's half-width items. Only the selected index
			// is stored in RowMargin, so 0 and 1 are the values saved.
			this.LabeledComboBoxLineMargin.Items.Add("０");
			this.LabeledComboBoxLineMargin.Items.Add("１");

			//ダイアログの設定を行う
			base.TitleNameSet(this.PelrinixLabeledListBox);

			// The base class runs after every list is filled and the title is set.
			base.OnCreateControl();
		}

		/// <summary>
		/// フォームロード時処理
		/// </summary>
		/// <param name="e">フォームロード処理時に使用するイベント引数</param>
		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// This runs after base.OnLoad, so the final layout width is known. PelrinixBunruiItems
			// takes the rest of its row, and GroupBoxGoto gets the same size so either can be
			// shown in the same slot.
			this.PelrinixBunruiItems.Width = this.FlowLayoutPanelBase.Width - this.PelrinixBunruiItems.Left;
			this.GroupBoxGoto.Height = this.PelrinixBunruiItems.Height;
			this.GroupBoxGoto.Width = this.PelrinixBunruiItems.Width;

			//在庫管理：しない場合
			if (this.ReportController.SysInfo.ZaikoKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.Off)
			{
				//表示順
				this.GroupBoxSort.Visible = false;
				// With inventory management Off, the sort, warehouse and Goto groups are hidden
				// and disabled. SetControlEnabled then always takes its Off branch, which shows
				// the classification control.
				this.GroupBoxSort.Enabled = false;
				this.LabeledComboBoxSort.Visible = false;
				this.LabeledComboBoxSort.Enabled = false;

				//倉庫集計
				this.GroupBoxStrage.Visible = false;
				this.GroupBoxStrage.Enabled = false;

				//条件により
				this.GroupBoxGoto.Visible = false;
				this.GroupBoxGoto.Enabled = false;

				//分類項目
				this.PelrinixBunruiItems.Margin = new Padding(0, 9, 0, 0);
				// The flow panel leaves hidden controls out of the layout, so the classification
				// control moves to the row start. It gets a zero left margin and the panel's full
				// width.
				this.PelrinixBunruiItems.Width = this.FlowLayoutPanelBase.Width;
			}

		}

		/// <summary>
		/// コントロールの初期化を行います
		/// </summary>
		protected override void InitializeFormItemValues()
		{
			// Set before base.InitializeFormItemValues so that index changes made anywhere during
			// loading skip the Sort and Goto handlers.
			this.m_InitializeFlg = true;
			base.InitializeFormItemValues();

			//---標準情報　エリア -----------------------------
			//在庫期間
			this.LabelStockedDate2.Text = KomokuEdit.EditDateFromTo(
					this.ReportController.SysInfo.Nengo,
					1,
					this.ReportController.SysInfo.ZaiYMDFrom,
					this.ReportController.SysInfo.ZaiYMDTo).Trim();

			//処理日付
			this.LabelDate2.Text = KomokuEdit.EditDateGengo(
					this.ReportController.SysInfo.Nengo,
					1,
					(int)this.ReportController.SysInfo.ZaikoYMDDate) + " "
					+ this.ReportController.SysInfo.ZaikoYMDTime.ToString("{0:00}:{1:00}");


			//在庫管理：する場合
			if (this.ReportController.SysInfo.ZaikoKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.On)
			{
				// Order Key137 selects index 0, and any other value selects index 1. For example,
				// Key138 gives 1.
				this.LabeledComboBoxSort.SelectedIndex = (this.ReportController.CurrentCondition.Order
					== TORMETO.Pelrinix.BusinessEntity.KomokuID.Key137) ? 0 : 1;
				// The CalcType enum value is used as the combo index as it stands.
				this.LabeledComboBoxStrage.SelectedIndex = (int) this.ReportController.CurrentCondition.CalcType;
			}

			//条件により
			this.LabeledComboBoxGoto.SelectedIndex = this.SetGotoIDToIndex(this.ReportController.CurrentCondition.Key1);

			//分類項目
			this.PelrinixBunruiItems.SelectIDGoto = this.ReportController.CurrentCondition.Key2;
			// Both classification IDs are loaded whichever of the two controls ends up visible.
			this.PelrinixBunruiItems.SelectIDBetu = this.ReportController.CurrentCondition.Key3;

			//---条件　エリア -------------------------------
			//出力条件
			this.LabeledComboBoxProduct.SelectedIndex = (int) this.ReportController.CurrentCondition.SyohinOutput;

			//行間隔
			this.LabeledComboBoxLineMargin.SelectedIndex = (int)this.ReportController.CurrentCondition.RowMargin;

			// Enablement is applied once, after every value is in place, so it sees the loaded
			// Goto and Betu selections.
			this.SetControlEnabled();

			// Cleared so that later user changes to the Sort and Goto combos re-run the enablement
			// logic.
			this.m_InitializeFlg = false;
		}

		/// <summary>
		/// コントロールの値を検索条件アイテムに設定します
		/// </summary>
		protected override void RetrieveFormItemValues()
		{
			// The base class writes back its own controls, such as the output ranges, before this
			// class's fields are written.
			base.RetrieveFormItemValues();

			//在庫管理：する場合
			if (this.ReportController.SysInfo.ZaikoKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.On)
			{
				// This is the reverse of the mapping used when loading. Index 0 gives Key137, and
				// any other index, including -1, gives Key138.
				this.ReportController.CurrentCondition.Order = (this.LabeledComboBoxSort.SelectedIndex == 0)
					? TORMETO.Pelrinix.BusinessEntity.KomokuID.Key137 : TORMETO.Pelrinix.BusinessEntity.KomokuID.Key138;
				// Order and CalcType are written only when inventory management is On, so with it
				// Off the existing values in the condition remain.
				this.ReportController.CurrentCondition.CalcType = (TORMETO.Pelrinix.BusinessEntity.SokoCalcType)this.LabeledComboBoxStrage.SelectedIndex;
			}

			//条件により
			this.ReportController.CurrentCondition.Key1 = this.SetGotoIndexToID();

			//分類項目
			this.ReportController.CurrentCondition.Key2 = this.PelrinixBunruiItems.SelectIDGoto;
			// Key1, Key2 and Key3 are all saved, whether or not their controls are currently
			// visible.
			this.ReportController.CurrentCondition.Key3 = this.PelrinixBunruiItems.SelectIDBetu;

			//出力条件
			this.ReportController.CurrentCondition.SyohinOutput = (TORMETO.Pelrinix.BusinessEntity.ZaikoSyohinOutputType)this.LabeledComboBoxProduct.SelectedIndex;

			//行間隔
			this.ReportController.CurrentCondition.RowMargin = (short) this.LabeledComboBoxLineMargin.SelectedIndex;
		}
		#endregion
		#region 基礎イベントオーバーライド

		/// <summary>
		/// 質問処理の範囲設定ボタン押下イベント
		/// </summary>
		/// <param name="pelrinixRefDialog">参照ダイアログコントローラ</param>
		/// <param name="e"><see cref='RefDataEventArgs'/>を伴うイベントデータを格納する。</param>
		protected override void OnRangeCodeSetClickReferButton(TORMETO.Pelrinix.Common.PelrinixRefController pelrinixRefDialog, RefDataEventArgs e)
		{
			// Only the product code range is handled here; every other item goes to the base
			// class.
			switch (e.KomokuID)
			{
				//商品コード
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.Syohin:
					// Opens the product lookup against the range control and the pressed button,
					// starting from the code already typed in.
					PelrinixRefResult<BESakuinSms> pelrinixRefResult = pelrinixRefDialog.ShowSms(
						this.BaseMultiOutputRange, e.ReferButton,
						TORMETO.Pelrinix.BusinessEntity.SakuinSystemType.UriageKanri,
						TORMETO.Pelrinix.BusinessEntity.SakuinMasterTypeSms.Syohin,
						TORMETO.Pelrinix.BusinessEntity.OnOffType.Off, "",
						e.InitializeCode);

					// The dialog status is passed back through the event args so the caller can
					// tell how the lookup ended.
					e.DialogResult = pelrinixRefResult.DialogStatus;

					// The range code text is filled in only when the lookup returns a selected
					// product.
					if (pelrinixRefResult.Target != null)
					{
						base.SetCodeText(e.ClickControl, pelrinixRefResult.Target.SyohinCode);
					}

					break;

				default:
					// Any other KomokuID is left to the base class.
					base.OnRangeCodeSetClickReferButton(pelrinixRefDialog, e);
					break;
			}

		}
		#endregion
		#region メッセージハンドラオーバーライド

		/// <summary>
		/// ステータスバーへのメッセージを表示
		/// </summary>
		/// <param name="sender">イベント発生オブジェクト</param>
		/// <param name="e">An EventArgs that contains the event data.</param>
		protected override void SetStatusMessage(object sender, EventArgs e)
		{
			// The designer wires the Enter events of several controls here; the call passes
			// straight through to the base class.
			base.SetStatusMessage(sender, e);
		}
		#endregion
		#region オーバーライド
		/// <summary>
		/// 桁数出力項目Clickイベント
		/// </summary>
		protected override void OnClickButtonOutputDigit()
		{
			//条件の先頭レコードをコピー
			BESA400Condition condition = this.ReportController.ConditionCollection.First();

			//桁数出力項目Viewコントローラの生成
			OutputDigitsDialogController controller = new OutputDigitsDialogController(condition, this.ReportController.SysInfo);

			// The digits dialog is built from the first condition, and First() throws if the
			// collection is empty. If the result is anything but OK, the method returns with no
			// changes. On OK, the eight digit and width values are copied from the dialog
			// controller's condition into every condition in the collection.
			using (PelrinixOutputDigitsDialog dialog = new PelrinixOutputDigitsDialog(controller))
			{
				//桁数出力項目フォームのOKボタンを押下すると
				if (dialog.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
				{
					//処理を抜ける
					return;
				}
			}

			//判定がOKならば、全条件に対して桁数出力項目の値を設定する
			this.ReportController.ConditionCollection.ForEach(delegate(BESA400Condition c)
			{
				//商品名
				c.SyohinMeiDisplayDigits = controller.Condition.SyohinMeiDisplayDigits;
				//商品名２
				c.SyohinMei2DisplayDigits = controller.Condition.SyohinMei2DisplayDigits;
				//規格型番
				c.KikakuKatabanDisplayDigits = controller.Condition.KikakuKatabanDisplayDigits;
				//商品区分
				c.SyohinKubunDisplayDigits = controller.Condition.SyohinKubunDisplayDigits;
				//倉庫名
				c.SokoDisplayDigits = controller.Condition.SokoDisplayDigits;
				//商品情報
				c.SyohinInfoWidthDigits = controller.Condition.SyohinInfoWidthDigits;
				//商品区分情報
				c.SyohinKubunWidthDigits = controller.Condition.SyohinKubunWidthDigits;
				//倉庫情報
				c.SokoWidthDigits = controller.Condition.SokoWidthDigits;
			});
		}
		#endregion
		#region private メソッド

		/// <summary>
		/// 分類項目２変更時コントロール設定
		/// </summary>
		private void SetControlBunruiKomoku2Change()
		{
			//商品の場合のみ出力条件変更可能
			if (this.PelrinixBunruiItems.SelectIDBetu == TORMETO.Pelrinix.BusinessEntity.KomokuID.Syohin)
			{
				// Product is the grouping item, so the user may pick which products to output.
				this.LabeledComboBoxProduct.Enabled = true;
				return;
			}
			// The product output combo is enabled only when the grouping item is the product
			// (Syohin).
			this.LabeledComboBoxProduct.Enabled = false;
		}

		/// <summary>
		/// 条件により変更時コントロール設定
		/// </summary>
		private void SetControlGotoChange()
		{
			//商品の場合のみ出力条件変更可能
			if (this.SetGotoIndexToID() == TORMETO.Pelrinix.BusinessEntity.KomokuID.Syohin)
			{
				// The same rule as the classification check, but the item comes from the Goto
				// combo's current selection.
				this.LabeledComboBoxProduct.Enabled = true;
				return;
			}
			this.LabeledComboBoxProduct.Enabled = false;
		}

		/// <summary>
		/// コントロール設定
		/// </summary>
		private void SetControlEnabled()
		{
			//在庫管理：する場合
			if (this.ReportController.SysInfo.ZaikoKanri == TORMETO.Pelrinix.BusinessEntity.RevOnOffType.On)
			{
				// Sort index 0 shows the classification control in Betu mode and enables warehouse
				// totals. Index 1, or -1, disables warehouse totals and shows the Goto combo
				// instead.
				if (this.LabeledComboBoxSort.SelectedIndex == 0)
				{
					//倉庫集計
					this.GroupBoxStrage.Enabled = true;
					this.LabeledComboBoxStrage.Enabled = true;

					//分類項目
					this.SetBunruiCotrol((int)TORMETO.Pelrinix.BusinessEntity.SelectDispType.Betu);

					//分類項目２変更時コントロール設定
					this.SetControlBunruiKomoku2Change();
					return;
				}

				//倉庫集計
				this.GroupBoxStrage.Enabled = false;
				this.LabeledComboBoxStrage.Enabled = false;

				//分類項目：条件により
				this.SetBunruiCotrol((int)TORMETO.Pelrinix.BusinessEntity.SelectDispType.Goto);

				//条件により変更時コントロール設定
				this.SetControlGotoChange();
				// Each branch ends here, so only one product-combo rule is applied per call.
				return;
			}

			//在庫管理：しない場合

			//分類項目
			this.SetBunruiCotrol((int)TORMETO.Pelrinix.BusinessEntity.SelectDispType.Betu);

			//分類項目２変更時コントロール設定
			this.SetControlBunruiKomoku2Change();
		}

		/// <summary>
		/// Switches the shared slot between the classification control and the Goto group. Values
		/// other than Goto and Betu leave both as they are.
		/// </summary>
		private void SetBunruiCotrol(int dispType)
		{ 
			switch (dispType)
			{ 
				//条件により
				case (int)TORMETO.Pelrinix.BusinessEntity.SelectDispType.Goto:
					//条件により
					this.PelrinixBunruiItems.Visible = false;
					this.PelrinixBunruiItems.Enabled = false;
					//表示順２：商品別・倉庫順
					this.LabeledComboBoxGoto.Visible = true;
					this.LabeledComboBoxGoto.Enabled = true;
					this.GroupBoxGoto.Visible = true;
					this.GroupBoxGoto.Enabled = true;
					break;

				//分類項目
				case (int)TORMETO.Pelrinix.BusinessEntity.SelectDispType.Betu:
					//表示順２：商品別・倉庫順
					this.LabeledComboBoxGoto.Visible = false;
					this.LabeledComboBoxGoto.Enabled = false;
					this.GroupBoxGoto.Visible = false;
					this.GroupBoxGoto.Enabled = false;
					//分類項目
					this.PelrinixBunruiItems.Visible = true;
					this.PelrinixBunruiItems.Enabled = true;
					break;

				default:
					break;
			}

		}

		/// <summary>
		/// 条件により項目追加
		/// </summary>
		/// <param name="key1IDList">条件により項目リスト</param>
		private void AddItemGotoCombo(List<KomokuID> key1IDList)
		{
			// A null list leaves the Goto combo with no items, since the designer adds none to it.
			if (key1IDList == null)
			{
				return;
			}

			// The combo items are built in the same order as Key1IDList. SetGotoIndexToID and
			// SetGotoIDToIndex depend on this match between item index and list position.
			this.LabeledComboBoxGoto.Items.Clear();
			key1IDList.ForEach(delegate(KomokuID item)
			{
				// An unknown ID still adds an empty-named item, which keeps the item indexes
				// aligned with Key1IDList.
				this.LabeledComboBoxGoto.Items.Add(this.GetKomokuMei(item));
			});
		}

		/// <summary>
		/// 項目名を取得
		/// </summary>
		/// <param name="komokuId">項目ID</param>
		/// <returns>項目名</returns>
		private string GetKomokuMei(TORMETO.Pelrinix.BusinessEntity.KomokuID komokuId)
		{
			// Product uses the system's display name for the product item; the five product
			// divisions use their configured names.
			switch (komokuId)
			{ 
				//商品
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.Syohin:
					return this.ReportController.SysInfo.GetName(TORMETO.Pelrinix.BusinessEntity.KomokuID.Syohin, true);
				//商品区分１
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.Syohin1:
					return this.ReportController.SysInfo.SyohinKubun1Mei;
				//商品区分２
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.Syohin2:
					return this.ReportController.SysInfo.SyohinKubun2Mei;
				//商品区分３
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.Syohin3:
					return this.ReportController.SysInfo.SyohinKubun3Mei;
				//商品区分４
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.Syohin4:
					return this.ReportController.SysInfo.SyohinKubun4Mei;
				//商品区分５
				case TORMETO.Pelrinix.BusinessEntity.KomokuID.Syohin5:
					return this.ReportController.SysInfo.SyohinKubun5Mei;

				default:
					return string.Empty;
			}
		}


		/// <summary>
		/// 選択値を項目IDに変換
		/// </summary>
		/// <returns>条件により項目</returns>
		private KomokuID SetGotoIndexToID()
		{
			// No selection maps to KomokuID.None, which never equals Syohin, so the product combo
			// is disabled in that case.
			if (this.LabeledComboBoxGoto.SelectedIndex == -1)
			{
				return KomokuID.None;
			}
			else
			{
				// The combo index is used directly as a position in Key1IDList.
				return this.ReportController.Key1IDList[this.LabeledComboBoxGoto.SelectedIndex];
			}
		}

		/// <summary>
		/// 項目IDを選択値に変換
		/// </summary>
		/// <param name="komokuId">項目ID</param>
		/// <returns>選択値</returns>
		private int SetGotoIDToIndex(TORMETO.Pelrinix.BusinessEntity.KomokuID komokuId)
		{
			// Scans the whole list, so the last match wins. An ID that is not found gives 0, which
			// selects the first item. For example, with the list [Syohin, Syohin1], Syohin1 gives
			// 1 and None gives 0.
			int index = 0;
			int result = 0;
			this.ReportController.Key1IDList.ForEach(delegate(KomokuID item)
			{
				if (item == komokuId)
				{
					result = index;
				}

				index++;
			});

			return result;
		}
		#endregion
    }
}
