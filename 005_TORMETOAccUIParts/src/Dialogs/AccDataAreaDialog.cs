/*
 * Offers a selection dialog for accounting data areas, built on the shared data-area dialog. The
 * constructor lays out the form, then registers six display columns, each mapping a data area to
 * its cell text. On closing with an OK result, subscribers to SelectingDataArea get the same
 * cancel arguments and can keep the dialog open.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.BusinessEntity;
using TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
	/// <summary>
	/// 会計の共通データベース選択画面を表します。
	/// </summary>
	public class AccDataAreaDialog : DataAreaSelectDialog
	{
		private IContainer components;

		#region 構築・消滅
		/// <summary>
		/// <see cref="AccDataAreaDialog"/> クラスのインスタンスを初期化します。
		/// </summary>
		public AccDataAreaDialog()
		{
			// Layout runs before the columns are added, so the list is configured on the finished
			// form.
			InitializeComponent();

			// 表示列
			ListItems.Add(new DataAreaSelectListItem(
				new TORMETO.BaseFramework.Menu.BEDataAreaSelectListItem("コード", 100, dataArea => dataArea.CompanyCode, true)
			));
			ListItems.Add(new DataAreaSelectListItem(
				new TORMETO.BaseFramework.Menu.BEDataAreaSelectListItem("会社名", 200, dataArea => dataArea.CompanyName, true)
			));
			// Casts both term dates to IntDate and joins their formatted text with ～.
			ListItems.Add(new DataAreaSelectListItem(
				new TORMETO.BaseFramework.Menu.BEDataAreaSelectListItem("会計期間", 180, dataArea => 
					string.Format("{0}～{1}", ((TORMETO.BaseFramework.IntDate)dataArea.CompanyTermStart).ToAccSeirekiString(), ((TORMETO.BaseFramework.IntDate)dataArea.CompanyTermEnd).ToAccSeirekiString()))
			));
			// A CompanyTerm of 5 displays as 第5期.
			ListItems.Add(new DataAreaSelectListItem(
				new TORMETO.BaseFramework.Menu.BEDataAreaSelectListItem("決算期数", 100, dataArea => string.Format("第{0}期", dataArea.CompanyTerm))
			));

			ListItems.Add(new DataAreaSelectListItem(
				new TORMETO.BaseFramework.Menu.BEDataAreaSelectListItem("データベース", 150, dataArea => dataArea.Name)
			));
			ListItems.Add(new DataAreaSelectListItem(
				new TORMETO.BaseFramework.Menu.BEDataAreaSelectListItem("バージョン", 120, dataArea => dataArea.DataVersion)
			));
		}

		/// <summary>
		/// 使用中のリソースをすべてクリーンアップします。
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
				components.Dispose();

			base.Dispose(disposing);
		}
		#endregion

		#region イベント
		/// <summary>
		/// データ領域が選択される直前に発生します。
		/// </summary>
		public event EventHandler<CancelEventArgs> SelectingDataArea;
		#endregion

		#region 実装
		/// <summary>
		/// このウィンドウを閉じます。
		/// </summary>
		protected override void OnClosing(CancelEventArgs e)
		{
			base.OnClosing(e);

			// Handlers receive the closing event's own arguments, so setting Cancel stops the
			// close; a cancelled or other result skips them.
			if (DialogResult == DialogResult.OK && SelectingDataArea != null)
				SelectingDataArea(this, e);
		}
		#endregion

		#region デザイナ
		private void InitializeComponent()
		{
			SuspendLayout();
			ButtonOK.Location = new Point(290, 271);
			ButtonCancel.Location = new Point(368, 271);
			AutoScaleDimensions = new SizeF(6F, 12F);
			AutoScaleMode = AutoScaleMode.Font;
			ClientSize = new Size(530, 327);
			Name = "AccDataAreaDialog";
			ResumeLayout(false);
			PerformLayout();
		}
		#endregion
	}
}
