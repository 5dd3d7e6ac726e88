/*
 * Provides the drop-down panel of stamp buttons. The constructor adds one button per stamp bitmap
 * except the first. OnLayout arranges those buttons into a grid five columns wide and resizes the
 * panel to fit. OnItemClicked reports the clicked button's position as a StampMode through
 * ClickStampItem. Because the first bitmap is skipped, item index i shows bitmap i+1.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Acc.ClCommon;

namespace TORMETO.Acc.UIParts.ToolStrip
{
	/// <summary>スタンプボタンのドロップダウンコントロールです。</summary> 
	[ToolboxBitmap(typeof(ToolStripDropDown))]
	public class AccStampDropDown : ToolStripDropDown
	{
		/// <summary>スタンプアイテムがクリックされたときに発生するイベントです。</summary> 
		[Description("スタンプアイテムがクリックされたときに発生するイベントです。")]
		public event EventHandler<ClickStampItemEventArgs> ClickStampItem;

		public AccStampDropDown() : base()
		{
			// The size is set explicitly in OnLayout, so automatic sizing is turned off here and
			// the AutoSize override keeps it off.
			this.AutoSize = false;

			var stampBmps = ResourceManager.GetStampBitmapList();
			stampBmps.ForEach((bmp) => {
				if (stampBmps.IndexOf(bmp) != 0) {
					// 最初の画像はデフォルト用の画像なので、アイテムに加えない
					var itemStamp = new AccStampToolStripDropDownItemButton();
					itemStamp.Image = bmp;
					// Magenta pixels in the stamp bitmaps are drawn as transparent.
					itemStamp.ImageTransparentColor = Color.Magenta;
					this.Items.Add(itemStamp);
				}
			});
		}

		/// <summary>コンテキストメニューストリップの厳密なサイズを設定または取得します。</summary> 
		[Browsable(false)]
		public override bool AutoSize {
			get { return false; }
			set { base.AutoSize = false; }
		}

		/// <summary>
		/// ItemClickedイベントをデリゲートにより呼び出します。
		/// </summary>
		/// <param name="e"></param>
		protected override void OnItemClicked(ToolStripItemClickedEventArgs e)
		{
			base.OnItemClicked(e);
			if (this.ClickStampItem != null) {
				var args = new ClickStampItemEventArgs();
				// The value is the item's zero-based position in the panel, not its bitmap index;
				// for example, the third button gives 2.
				args.StampMode = (BusinessEntity.StampMode)this.Items.IndexOf(e.ClickedItem);
				this.ClickStampItem(this, args);
			}
		}

		protected override void OnLayout(LayoutEventArgs e)
		{
			base.OnLayout(e);

			if (this.Items.Count == 0) {
				return;
			}

			// The first item's position after the base layout serves as the margin on every side
			// of the grid.
			int x = this.Items[0].Bounds.X;
			int y = this.Items[0].Bounds.Y;

			int j = 0;

			var viewWidth = x * 2 + (this.Items[0].Width * 5);
			// The row count is the item count divided by five, rounded up. For example, 12 items
			// of 24x24 starting at (2,2) give 3 rows and a size of 4+120 by 4+72, which is 124x76.
			var viewHeight = y * 2 + (this.Items[0].Height * (this.Items.Count / 5 + (this.Items.Count % 5 > 0 ? 1 : 0)));
			this.Size = new Size(viewWidth, viewHeight);

			foreach (ToolStripItem item in this.Items) {
				var itemButton = item as AccStampToolStripDropDownItemButton;

				// After five buttons, the next one starts a new row at the left margin, one button
				// height lower.
				if (j == 5) {
					j = 0;
					x = this.Items[0].Bounds.X;
					y += itemButton.Height;
				}

				itemButton.SetBounds(new Rectangle(x, y, itemButton.Width, itemButton.Height));

				x += itemButton.Width;
				j++;
			}
		}
	}

	/// <summary>
	/// スタンプのドロップダウンが選択されたイベントデータを提供します。
	/// </summary>
	public class ClickStampItemEventArgs : EventArgs
	{
		/// <summary>スタンプタイプを示す値を取得、または設定します。</summary> 
		public BusinessEntity.StampMode StampMode { get; set; }
	}
}
