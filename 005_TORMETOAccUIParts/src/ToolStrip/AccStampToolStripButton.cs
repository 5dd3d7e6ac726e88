/*
 * Implements the stamp split button. Its drop-down is an AccStampDropDown, and a click there
 * changes the button's picture to the chosen stamp and is passed on through ClickStampItem.
 * Pressing the button part restores the default picture, which is the first bitmap of the stamp
 * list. The drop-down reports positions that leave out that default bitmap, so one is added to
 * both the image index and the forwarded StampMode. Text and DisplayStyle are pinned to fixed
 * values, and in design mode the Image property reads and writes the default picture.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;
using System.Collections.Generic;

namespace TORMETO.Acc.UIParts.ToolStrip
{
	/// <summary>スタンプボタンのコントロールです。</summary> 
	[ToolboxBitmap(typeof(System.Windows.Forms.Button))]
	public class AccStampToolStripButton : ToolStripSplitButton
	{
		/// <summary>実行時用のスタンプのイメージ </summary>
		private List<Bitmap> m_StampImageList;

		/// <summary>実行時用のスタンプメニュー </summary>
		private AccStampDropDown m_DropDown;

		/// <summary>デザインモード用のデフォルトイメージ</summary>
		private Image m_DefaultImage;

		/// <summary>スタンプアイテムがクリックされたときに発生するイベントです。</summary> 
		[Description("スタンプアイテムがクリックされたときに発生するイベントです。")]
		public event EventHandler<ClickStampItemEventArgs> ClickStampItem;

		public AccStampToolStripButton() : base()
		{
			// スタンプメニューのインスタンスを作る
			m_DropDown = new AccStampDropDown();
			// Drop-down clicks reach DropDown_ClickStampItem, which updates the picture and raises
			// this class's own event.
			m_DropDown.ClickStampItem += new EventHandler<ClickStampItemEventArgs>(this.DropDown_ClickStampItem);
			// This goes through the DropDown setter below, which hands the panel to the base split
			// button.
			this.DropDown = m_DropDown;

			// デフォルトとしてのプロパティをセット
			Text = "スタンプ";
			this.TextImageRelation = TextImageRelation.ImageAboveText;

			// スタンプ一覧画像を取得する
			m_StampImageList = ResourceManager.GetStampBitmapList();

			// デフォルトのイメージ
			m_DefaultImage = m_StampImageList[0];
			// The assignment goes through the Image property below, which checks DesignMode.
			Image = m_DefaultImage;
		}

		/// <summary>
		/// スタンプメニューアイテムがクリックされた時に発生するイベント
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		void DropDown_ClickStampItem(object sender, ClickStampItemEventArgs e)
		{
			if (this.DesignMode) {
				return;
			}

			// This converts the drop-down position to a bitmap index: clicking the third stamp
			// (StampMode 2) shows bitmap 3. An index past the end of the list leaves the picture
			// unchanged.
			var selected = (int)e.StampMode + 1;
			if (m_StampImageList.Count > selected) {
				Image = m_StampImageList[selected];
			}

			if (this.ClickStampItem != null) {
				var args = new ClickStampItemEventArgs();
				// Subscribers receive the same shifted value, so the StampMode they see equals the
				// bitmap index shown, 3 in the example above.
				args.StampMode = (BusinessEntity.StampMode)((int)e.StampMode + 1);
				this.ClickStampItem(this, args);
			}
		}

		/// <summary>ドロップダウンメニューのアイテム一覧取得する</summary> 
		[Browsable(false)]
		public ToolStripItemCollection DropDownItems {
			get { return this.DropDown.Items; }
		}

		/// <summary>ツールアイテムが表示するイメージを取得、または設定します</summary> 
		[Browsable(false)]
		public new Image Image {
			get {
				if (this.DesignMode) {
					// デザインの場合はデザインモード用のイメージ
					return m_DefaultImage;
				}
				return base.Image;
			}
			set {
				if (this.DesignMode) {
					// デザインの場合はデザインモード用のイメージ
					base.Image = m_DefaultImage;
					return;
				}
				base.Image = value;
			}
		}

		/// <summary>クリック時に開くドロップダウンを取得または設定します</summary> 
		[Browsable(false)]
		public new ToolStripDropDown DropDown {
			get {
				// Returns the panel created in the constructor, whatever was last passed to the
				// setter.
				return m_DropDown;
			}
			set {
				base.DropDown = value;
			}
		}

		/// <summary>ツールアイテムのテキストを取得、または設定します</summary> 
		[Browsable(false)]
		public new string Text {
			get { return "スタンプ"; }
			set {
				// Any assigned value is replaced, so the caption stays fixed.
				value = "スタンプ";
				base.Text = value;
			}
		}

		/// <summary>テキストの「ツールボタン」のプロパティ</summary> 
		public override ToolStripItemDisplayStyle DisplayStyle {
			get { return ToolStripItemDisplayStyle.ImageAndText; }
			set { base.DisplayStyle = ToolStripItemDisplayStyle.ImageAndText; }
		}

		protected override void OnButtonClick(EventArgs e)
		{
			// スタンプのイメージを元にもどす
			Image = m_DefaultImage;
			// The picture is reset before the base call raises ButtonClick, so handlers see the
			// default picture.
			base.OnButtonClick(e);
		}
	}
}
