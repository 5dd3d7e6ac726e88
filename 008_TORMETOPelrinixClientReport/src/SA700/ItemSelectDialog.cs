/*
 * Lets the user choose which output items the SA700 report prints, reading from and writing back
 * to the report controller's current condition. On load, the checked list is filled once with five
 * fixed items, plus a lot-expiry item when the lot option is on. Then on every load each item's
 * checked and enabled state is set from the condition. Pressing OK copies the checked states back
 * into the same condition. BunruiOrderKomoku must be set before the dialog loads, because it
 * decides which items are enabled.
 */
using System;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.SA700
{
	/// <summary>
	/// 出力項目選択ダイアログクラス
	/// </summary>
	internal class ItemSelectDialog : TORMETO.Pelrinix.UIParts.Dialogs.PelrinixItemSelectDialog
	{

		#region Private メンバ変数

		/// <summary>
		/// コントローラ
		/// </summary>
		private ReportController m_Controller;

		/// <summary>
		/// 出力項目を作成したかどうか
		/// </summary>
		bool m_ItemCreated;

		#endregion

		#region PublicProperty

		/// <summary>
		/// システム情報を取得します。
		/// </summary>
		public BESysInfo SysInfo
		{
			// Read through the controller on every access, so the controller's CurrentCondition
			// must be non-null by the time the dialog loads or OK is pressed.
			get { return this.m_Controller.CurrentCondition.SysInfo; }
		}
		
		/// <summary>
		/// 区分表示順序を取得または設定します
		/// </summary>
		public KomokuID BunruiOrderKomoku
		{
			// Compared with Lot_No_Jun in UpdateItemCollection: the lot-number order enables only
			// the lot-expiry item, and any other value enables only the five product items.
			get;
			set;
		}

		#endregion

		#region 構築/破棄

		/// <summary>
		/// このクラスの新しいインスタンスを初期化します。
		/// </summary>
		/// <param name="controller">帳簿コントローラー</param>
		public ItemSelectDialog(ReportController controller) : base()
		{
			// Only layout is set here, so running it before the controller is stored is harmless.
			InitializeComponent();

			this.m_Controller = controller;
		}

		#endregion

		#region オーバーライド
		/// <summary>
		/// OKボタンのイベント
		/// </summary>
		protected override void ClickOkButton()
		{
			// The checks are copied into the condition after the base OK handling has run.
			base.ClickOkButton();
			// 出力項目を帳簿コントローラーの条件に反映させる
			SetOutputItemValue(this.m_Controller.CurrentCondition);
		}

		/// <summary>
		///OnLoad イベントを提供し、
		///ユーザーの操作以外で(たとえば、プログラムの実行中に)、初めてコントロールが表示される前に発生します。
		/// </summary>
		/// <param name="e">イベント情報を格納しているEventArgs。</param>
		protected override void OnLoad(EventArgs e)
		{
			// 出力項目の更新
			UpdateItems();

			// The list is filled and flagged before base.OnLoad raises the Load event, so Load
			// handlers already see the populated items.
			base.OnLoad(e);
		}

		/// <summary>
		/// 出力項目を更新します
		/// </summary>
		private void UpdateItems()
		{
			// The flag stops items from being added twice if the dialog loads again. The checked
			// and enabled refresh below still runs on every load.
			if (!this.m_ItemCreated)
			{
				// 在庫管理とロットの在庫管理の出力項目を生成する
				this.m_ItemCreated = true;
				// MaxItemCount is 6 in InitializeComponent, which fits the five fixed items plus
				// the optional lot-expiry item.
				this.AddRangeListBoxItems(this.CreateOutputItemCollection());
				
				// The same lot-option test guards LotYukoKigen in UpdateItemCollection and
				// SetOutputItemValue, so all three must stay in step with the keys added here.
				if (this.SysInfo.LotOption == OnOffType.On)
				{
					// ロットの有効期限
					this.AddListBoxItem(
						new UIParts.ListBox.PelrinixListBoxItem("LotYukoKigen", "ロット有効期限"));
				}
			}

			// 出力するかどうかのフラグをセットする
			UpdateItemCollection(this.m_Controller.CurrentCondition);
		}
		
		/// <summary>
		/// 出力項目コレクションを作成
		/// </summary>
		/// <returns>出力項目が格納された配列</returns>
		/// <remarks>在庫管理・ロットの在庫管理で見えたり消えたりする項目は不要。</remarks>
		private UIParts.ListBox.PelrinixListBoxItem[] CreateOutputItemCollection()
		{
			// The first argument is the key that UpdateItem and GetItemChecked look items up by.
			// Four of the captions come from SysInfo, so they follow the system's configured
			// names.
			return new UIParts.ListBox.PelrinixListBoxItem[]
						{
							new UIParts.ListBox.PelrinixListBoxItem("SyohinCode", "商品コード"),
							new UIParts.ListBox.PelrinixListBoxItem("SyohinMei2", this.SysInfo.SyohinMei2Mei),
							new UIParts.ListBox.PelrinixListBoxItem("Kikaku", this.SysInfo.KikakuMei),
							new UIParts.ListBox.PelrinixListBoxItem("Color", this.SysInfo.ColorMei),
							new UIParts.ListBox.PelrinixListBoxItem("Size", this.SysInfo.SizeMei)
						};
		}
		
		/// <summary>
		/// 出力項目コレクションを更新
		/// </summary>
		/// <param name="targetCondition">帳簿コントローラーの条件指示</param>
		private void UpdateItemCollection(BESA700Condition targetCondition)
		{
			// A null condition throws here, whereas SetOutputItemValue returns silently on null.
			if (targetCondition == null)
			{
				throw new TormetoArgumentException("帳票の条件指示がnullです。");
			}

			// Example: with BunruiOrderKomoku equal to Lot_No_Jun, isEnabled is false, so the five
			// product items are disabled and LotYukoKigen is enabled. Any other order gives the
			// reverse.
			bool isEnabled = (int)this.BunruiOrderKomoku != (int)KomokuID.Lot_No_Jun;
			this.UpdateItem("SyohinCode", targetCondition.IsScd, isEnabled);
			this.UpdateItem("SyohinMei2", targetCondition.IsSyohinMei2, isEnabled);
			this.UpdateItem("Kikaku", targetCondition.IsKikaku, isEnabled);
			this.UpdateItem("Color", targetCondition.IsColor, isEnabled);
			this.UpdateItem("Size", targetCondition.IsSize, isEnabled);

			if (this.SysInfo.LotOption == OnOffType.On)
			{
				// ロット有効期限
				this.UpdateItem("LotYukoKigen", targetCondition.IsLotYukoKigen, !isEnabled);
			}
		}
		
		/// <summary>
		/// 帳簿コントローラー条件に出力項目を反映させます。
		/// </summary>
		/// <param name="condition">帳簿コントローラー条件指示</param>
		protected virtual void SetOutputItemValue(BESA700Condition condition)
		{
			// A null condition leaves everything unchanged.
			if (condition == null)
			{
				return;
			}

			condition.IsScd = this.GetItemChecked("SyohinCode");
			condition.IsSyohinMei2 = this.GetItemChecked("SyohinMei2");
			condition.IsKikaku = this.GetItemChecked("Kikaku");
			condition.IsColor = this.GetItemChecked("Color");
			condition.IsSize = this.GetItemChecked("Size");

			if (this.SysInfo.LotOption == OnOffType.On)
			{
				// When the lot option is off, IsLotYukoKigen keeps its previous value.
				condition.IsLotYukoKigen = this.GetItemChecked("LotYukoKigen");
			}
		}

		#endregion

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// 必要なデザイナー変数です。
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		/// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
		protected override void Dispose(bool disposing)
		{
			// components stays null unless the designer adds container components, so there is
			// only something to dispose in that case.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// デザイナー サポートに必要なメソッドです。
		/// </summary>
		private void InitializeComponent()
		{
			this.tormetoGroupBox.SuspendLayout();
			this.SuspendLayout();
			// 
			// tormetoGroupBox
			// 
			this.tormetoGroupBox.Size = new System.Drawing.Size(254, 130);
			this.tormetoGroupBox.Text = "出力項目(&A)";
			// 
			// pelrinixCheckedListBox1
			// 
			this.pelrinixCheckedListBox1.MaxItemCount = 6;
			this.pelrinixCheckedListBox1.Size = new System.Drawing.Size(230, 100);
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(38, 154);
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(116, 154);
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(194, 154);
			// 
			// ItemSelectDialog
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.ClientSize = new System.Drawing.Size(278, 188);
			this.Name = "ItemSelectDialog";
			this.Text = "出力項目の選択";
			this.tormetoGroupBox.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		#endregion
	}
}
