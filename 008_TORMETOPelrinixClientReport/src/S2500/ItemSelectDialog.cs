/*
 * Shows a checklist of report output columns and writes the user's choices back into the
 * controller's current report condition. Two column sets are used: one when Key2 is Seihin or
 * Komatsu, another for any other Key2, and two lot columns are added only when the lot option is
 * on. On load, UpdateItems clears the list, adds the built items, sets their check states from the
 * condition's flags and resizes the dialog. On OK, the base handler runs and the checked states
 * are then copied into that same condition. The Key2 and lot-option tests repeat in three methods,
 * so the item keys that are added, set and read must stay matched.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.ListBox;
using TORMETO.BaseFramework;
using TORMETO.UITools;

namespace TORMETO.Pelrinix.Client.Report.S2500 {
	/// <summary>帳票出力項目登録ダイアログです。</summary>
	internal class ItemSelectDialog : PelrinixItemSelectDialog {
		#region 定数
		/// <summary>
		/// The group box caption changes with the column set; (&amp;A) makes Alt+A the access key.
		/// </summary>
		private const string CAPTION_SEIHIN = "出力項目(製品別)(&A)";
		private const string CAPTION_SHIZAI = "出力項目(資材別)(&A)";
		#endregion

		#region 定義、変数
		/// <summary>このオブジェクトを生成したコントローラを取得します。</summary>
		private readonly ReportController m_Controller;

		/// <summary>デザイナ用のコンテナです。</summary>
		private System.ComponentModel.IContainer components;
		#endregion

		#region プロパティ
		/// <summary>システムキー管理マスタを取得します。</summary>
		private BESysInfo SysInfo {
			get {
				// The cast throws InvalidCastException if the controller's SysInfo is not a
				// BESysInfo.
				return (BESysInfo)this.m_Controller.SysInfo;
			}
		}
		#endregion

		#region コンストラクタ
		/// <summary>コンストラクタです。</summary>
		/// <param name="controller">帳票出力に使用するコントローラオブジェクト</param>
		public ItemSelectDialog(ReportController controller) {
			// The controller is not used during designer setup; items are built later in OnLoad,
			// so it only has to be set before the dialog is shown.
			this.InitializeComponent();
			this.m_Controller = controller;
		}
		#endregion
		#region イベントハンドラ
		/// <summary>
		/// このオブジェクトの初期化を行います。
		/// コントローラーの子コントロールが生成された直後に、イベントを発生させます。
		/// </summary>
		/// <param name='e'>このイベントに関連するイベント引数を格納しているEventArgs</param>
		protected override void OnLoad(EventArgs e) {
			// Items are filled before base.OnLoad runs, so Load event handlers already see a
			// populated list.
			this.UpdateItems();
			base.OnLoad(e);
		}
		#endregion

		#region プライベートメソッド
		/// <summary>リストボックスに表示する項目を更新します。</summary>
		private void UpdateItems() {
			this.ClearListBoxItems();
			// 出力項目登録リストボックスの項目作成
			this.AddRangeListBoxItems(this.CreateOutputItemCollection().ToArray());
			// This must come after the items are added, because each state update finds its item
			// by key.
			this.UpdateItemCollection(this.m_Controller.CurrentCondition);
		}
			
		/// <summary>出力項目リストボックスの項目作成を作成します。</summary>
		/// <returns>項目が格納されたList</returns>
		protected virtual List<PelrinixListBoxItem> CreateOutputItemCollection() {
			List<PelrinixListBoxItem> list = new List<PelrinixListBoxItem>();
			// Item counts: Seihin or Komatsu gives 5 items, or 7 with the lot option; any other
			// Key2 gives 8 items, or 10 with the lot option.
			if (this.m_Controller.CurrentCondition.Key2 == KomokuID.Seihin || this.m_Controller.CurrentCondition.Key2 == KomokuID.Komatsu) {
				this.tormetoGroupBox.Text = CAPTION_SEIHIN;
				list.Add(new PelrinixListBoxItem("DenpyoNo", "伝票No"));
				list.Add(new PelrinixListBoxItem("ShizaiKey", "資材コード"));
				// The Irisu and Tani labels come from system info, but their keys stay fixed, so
				// later lookups by key still work.
				list.Add(new PelrinixListBoxItem("Irisu", this.m_Controller.SysInfo.IrisuMei));
				list.Add(new PelrinixListBoxItem("Tani", this.m_Controller.SysInfo.TaniMei));
				list.Add(new PelrinixListBoxItem("Tanka", "単価・金額"));
				if (this.m_Controller.CurrentCondition.SysInfo.LotOption == OnOffType.On) {
					list.Add(new PelrinixListBoxItem("SizaiLotNo", "資材ロットNo"));
					list.Add(new PelrinixListBoxItem("SizaiLotYukoKigen", "資材ロット期限"));
				}
			}
			else {
				this.tormetoGroupBox.Text = CAPTION_SHIZAI;
				list.Add(new PelrinixListBoxItem("Irisu", this.m_Controller.SysInfo.IrisuMei));
				list.Add(new PelrinixListBoxItem("Tani", this.m_Controller.SysInfo.TaniMei));
				list.Add(new PelrinixListBoxItem("Tanka", "単価・金額"));
				list.Add(new PelrinixListBoxItem("SeihinKey", "製品コード"));
				list.Add(new PelrinixListBoxItem("SeihinMei", "製品名"));
				list.Add(new PelrinixListBoxItem("Nyukabi", "入荷日"));
				list.Add(new PelrinixListBoxItem("DenpyoNo", "伝票No"));
				list.Add(new PelrinixListBoxItem("Nyukasu", "入荷数"));
				if (this.m_Controller.CurrentCondition.SysInfo.LotOption == OnOffType.On) {
					list.Add(new PelrinixListBoxItem("SeihinLotNo", "製品ロットNo"));
					list.Add(new PelrinixListBoxItem("SeihinLotYukoKigen", "製品ロット期限"));
				}
			}
			// This replaces the designer default of 8 with the real count; for example, 10 in the
			// materials set with lot on.
			this.MaxItemCount = list.Count;
			return list;
		}

		/// <summary>リストボックスの内容を更新します。</summary>
		/// <param name="targetCondition">帳票条件指示オブジェクト</param>
		protected virtual void UpdateItemCollection(BES2500Condition targetCondition) {
			// A null condition throws here, whereas SetOutputItemValue just returns on null.
			if(targetCondition==null){
				throw new TormetoArgumentException("帳票の条件指示がnullです。");
			}

			// 帳票出力項目の状態選択
			if (targetCondition.Key2 == KomokuID.Seihin || targetCondition.Key2 == KomokuID.Komatsu) {
				this.UpdateItem("DenpyoNo", targetCondition.IsDenpyoNoSeihin, true);
				this.UpdateItem("ShizaiKey", targetCondition.IsShizaiCode, true);
				this.UpdateItem("Irisu", targetCondition.IsIrisuSeihin, true);
				this.UpdateItem("Tani", targetCondition.IsTaniSeihin, true);
				this.UpdateItem("Tanka", targetCondition.IsTankaKingakuSeihin, true);
				// The lot test reads the controller's current condition, not targetCondition;
				// UpdateItems passes that same object, so the two agree there.
				if (this.m_Controller.CurrentCondition.SysInfo.LotOption == OnOffType.On) {
					this.UpdateItem("SizaiLotNo", targetCondition.IsShizaiLotNoSeihin, true);
					this.UpdateItem("SizaiLotYukoKigen", targetCondition.IsShizaiLotYukoKigenSeihin, true);
				}
			} else {
				this.UpdateItem("Irisu", targetCondition.IsIrisuShizai, true);
				this.UpdateItem("Tani", targetCondition.IsTaniShizai, true);
				this.UpdateItem("Tanka", targetCondition.IsTankaKingakuShizai, true);
				this.UpdateItem("SeihinKey", targetCondition.IsSeihinCode, true);
				this.UpdateItem("SeihinMei", targetCondition.IsSeihinMei, true);
				this.UpdateItem("Nyukabi", targetCondition.IsNyukabi, true);
				this.UpdateItem("DenpyoNo", targetCondition.IsDenpyoNoShizai, true);
				this.UpdateItem("Nyukasu", targetCondition.IsNyukasu, true);
				if (this.m_Controller.CurrentCondition.SysInfo.LotOption == OnOffType.On) {
					this.UpdateItem("SeihinLotNo", targetCondition.IsSeihinLotNoShizai, true);
					this.UpdateItem("SeihinLotYukoKigen", targetCondition.IsSeihinLotYukoKigenShizai, true);
				}
			}

			// Layout runs after the states are set, so the dialog is sized to the item count just
			// built.
			this.UpdateLayout();
		}
		#endregion

		#region デリゲートメソッド
		/// <summary>
		/// OKボタンが押されたときに実行されるハンドラです
		/// </summary>
		protected override void ClickOkButton(){
			base.ClickOkButton();
			// The condition is changed in place; nothing is returned, and the caller reads the
			// flags from the controller's CurrentCondition.
			this.SetOutputItemValue(this.m_Controller.CurrentCondition);

		}

		/// <summary>画面表示しているListboxとComboboxの情報を各帳票条件クラスに設定します。</summary>
		/// <param name='condition'>帳票固有の条件指示オブジェクト</param>
		protected virtual void SetOutputItemValue(BES2500Condition condition) {
			if (condition == null) {
				// A null condition is silently ignored and no flags are written.
				return;
			} 
			
			// 帳票出力項目
			if (condition.Key2 == KomokuID.Seihin || condition.Key2 == KomokuID.Komatsu) {
				condition.IsDenpyoNoSeihin = this.GetItemChecked("DenpyoNo");
				condition.IsShizaiCode = this.GetItemChecked("ShizaiKey");
				condition.IsIrisuSeihin = this.GetItemChecked("Irisu");
				condition.IsTaniSeihin = this.GetItemChecked("Tani");
				condition.IsTankaKingakuSeihin = this.GetItemChecked("Tanka");
				// When the lot option is off, the lot flags in the condition keep their previous
				// values.
				if (this.m_Controller.CurrentCondition.SysInfo.LotOption == OnOffType.On) {
					condition.IsShizaiLotNoSeihin = this.GetItemChecked("SizaiLotNo");
					condition.IsShizaiLotYukoKigenSeihin = this.GetItemChecked("SizaiLotYukoKigen");
				}
			} else {
				condition.IsIrisuShizai = this.GetItemChecked("Irisu");
				condition.IsTaniShizai = this.GetItemChecked("Tani");
				condition.IsTankaKingakuShizai = this.GetItemChecked("Tanka");
				condition.IsSeihinCode = this.GetItemChecked("SeihinKey");
				condition.IsSeihinMei = this.GetItemChecked("SeihinMei");
				condition.IsNyukabi = this.GetItemChecked("Nyukabi");
				condition.IsDenpyoNoShizai = this.GetItemChecked("DenpyoNo");
				condition.IsNyukasu = this.GetItemChecked("Nyukasu");
				if (this.m_Controller.CurrentCondition.SysInfo.LotOption == OnOffType.On) {
					condition.IsSeihinLotNoShizai = this.GetItemChecked("SeihinLotNo");
					condition.IsSeihinLotYukoKigenShizai = this.GetItemChecked("SeihinLotYukoKigen");
				}
			}
		}
		/// <summary>ダイアログとコントロールのサイズを調整します。</summary>
		protected override void UpdateLayout() {
			base.UpdateLayout();

			// The group box height is the list bottom plus the box's bottom padding; for example,
			// a list top of 20, list height of 130 and padding of 3 gives 153.
			int height_list = this.CheckedListBoxTop + this.CheckedListBoxHeight + this.tormetoGroupBox.Padding.Bottom;
			// The client height adds the group box top and the OK button's height with its top and
			// bottom margins, so the buttons fit below the box.
			int height_client = this.tormetoGroupBox.Top + height_list +
								(this.ButtonOK.Margin.Top + this.ButtonOK.Height + this.ButtonOK.Margin.Bottom);

			this.tormetoGroupBox.Height = height_list;
			// Only the height changes; the width stays as set by the designer or the user.
			this.ClientSize = new System.Drawing.Size(this.ClientSize.Width, height_client);
		}
		#endregion

		#region デザイナ
		/// <summary>使用中のリソースをすべてクリーンアップします。</summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false</param>
		protected override void Dispose(bool disposing) {
			// The components container may be null when no designer components were created, so it
			// is disposed only when present and disposing is true.
			if (disposing && this.components != null) {
				this.components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>デザイナ サポートに必要なメソッドです。</summary>
		private void InitializeComponent() {
			this.SuspendLayout();
			// 
			// tormetoGroupBox
			// 
			this.tormetoGroupBox.Size = new System.Drawing.Size(226, 162);
			this.tormetoGroupBox.Text = "出力項目(&A)";
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(12, 186);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(90, 186);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(168, 186);
			// 
			// ItemSelectDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(252, 220);
			this.MaxItemCount = 8;
			this.Name = "ItemSelectDialog";
			this.Text = "出力項目の選択";
			this.ResumeLayout(false);
		}
		#endregion
    }
}
