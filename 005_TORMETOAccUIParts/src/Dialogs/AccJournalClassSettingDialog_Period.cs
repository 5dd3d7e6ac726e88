/*
 * Lets the user pick which journal class (月初, 月次, 決算１ to 決算３) starts and which ends an aggregation
 * period, keeping both choices in public properties. The caller sets the dates, read-only flags,
 * calendar style and the two classes before the dialog loads. OnLoad then formats the dates, lays
 * out the middle range row by the number of days between them, and selects the matching combo
 * items. The two classes change through three input paths: clicking a label, dragging across a row
 * of labels with the left button, or picking a combo item. Each path ends with UpdateLabelsColor,
 * and all but the combo handler re-sync the combo SelectedIndex through
 * ConvertJournalClassToIndex. The combo item order 0 to 4 must stay in step with the label order
 * Begin, Normal, Close1, Close2, Close3 and with both converters.
 */
using BA = TORMETO.BaseFramework;
using BE = TORMETO.Acc.BusinessEntity;
using TORMETO.Controls;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using UT = TORMETO.UITools;

namespace TORMETO.Acc.UIParts.Dialogs
{
	/// <summary>
	/// 集計期間の開始・終了の仕訳区分を設定するダイアログクラスです。
	/// </summary>
	internal class AccJournalClassSettingDialog_Period : UT.TormetoDialog
	{
		/// <summary>
		/// Tokens in LabelAmong's designer text. ReplacePeriod is the whole "%From% ～ %To%" span,
		/// so when only one day lies between the dates, that day can replace both tokens and the
		/// tilde at once.
		/// </summary>
		private const string ReplaceFrom = "%From%";
		private const string ReplaceTo = "%To%";
		private const string ReplacePeriod = ReplaceFrom + " ～ " + ReplaceTo;

		#region ◆ 生成・破棄

		/// <summary>
		/// Sets the defaults: both sides editable, Western-calendar display, and the widest span,
		/// Begin through Close3. OnLoad reads every one of these properties, so callers must
		/// overwrite them after construction and before the form loads.
		/// </summary>
		public AccJournalClassSettingDialog_Period()
		{
			InitializeComponent();

			this.CalendarStyle = BA.KoyomiMode.Seireki;
			this.ReadOnlyFrom = false;
			this.ReadOnlyTo = false;
			this.JournalClassTypeFrom = BE.JournalClass.Begin;
			this.JournalClassTypeTo = BE.JournalClass.Close3;
		}

		#endregion

		/// <summary>
		/// Everything here works from the properties the caller set. Changing them after load does
		/// not refresh the dates, the range row or the enabled state.
		/// </summary>
		protected override void OnLoad(EventArgs e)
		{
			// 読取専用設定
			this.LabeledComboBoxFrom.Enabled = (!this.ReadOnlyFrom);
			// The date boxes are read-only in the designer, so disabling them only greys them out
			// to match their side's combo.
			this.LabeledTextBoxDateFrom.Enabled = (!this.ReadOnlyFrom);
			this.LabeledComboBoxTo.Enabled = (!this.ReadOnlyTo);
			this.LabeledTextBoxDateTo.Enabled = (!this.ReadOnlyTo);

			// 日付設定
			if (this.IntDateFrom != BA.IntDate.Empty && this.IntDateTo != BA.IntDate.Empty)
			{
				// 集計開始日／終了日
				if (this.CalendarStyle == BA.KoyomiMode.Seireki)
				{
					// If either date is Empty, this whole block is skipped and the date boxes,
					// range boxes and LabelAmong keep their designer contents, including the
					// unreplaced tokens.
					this.LabeledTextBoxDateFrom.Text = this.IntDateFrom.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
					this.LabeledTextBoxDateTo.Text = this.IntDateTo.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
				}
				else
				{
					this.LabeledTextBoxDateFrom.Text = this.IntDateFrom.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
					this.LabeledTextBoxDateTo.Text = this.IntDateTo.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
				}

				// 日数
				DateTime dtFrom = new DateTime(this.IntDateFrom.Year, this.IntDateFrom.Month, this.IntDateFrom.Day);
				// Built from Year/Month/Day alone, so the subtraction counts whole calendar days.
				// Consecutive dates give Days = 1.
				DateTime dtTo = new DateTime(this.IntDateTo.Year, this.IntDateTo.Month, this.IntDateTo.Day);
				TimeSpan period = dtTo - dtFrom;

				// 期間
				if (period.Days == 1)
				{
					this.LabelAmong.Visible = false;
					this.LabelAmong.Enabled = false;
					this.TermSessionLineLabel4.Visible = false;
					this.TermSessionLineLabel4.Enabled = false;
					this.TermSessionLineLabel5.Visible = false;
					this.TermSessionLineLabel5.Enabled = false;
					this.TermSessionLineLabel6.Visible = false;
					this.TermSessionLineLabel6.Enabled = false;
					// With the designer values (box height 20, top margin 19), the form shrinks by
					// 20*2+19 = 59 pixels, the space the hidden middle rows freed.
					this.Height = this.Height - ((this.TextBoxRangeDateFrom.Height * 2) + this.TextBoxRangeDateFrom.Margin.Top);
				}
				else
				{
					this.LabelAmong.Visible = true;
					this.LabelAmong.Enabled = true;
					this.TermSessionLineLabel4.Visible = true;
					this.TermSessionLineLabel4.Enabled = true;
					this.TermSessionLineLabel5.Visible = true;
					this.TermSessionLineLabel5.Enabled = true;
					this.TermSessionLineLabel6.Visible = true;
					this.TermSessionLineLabel6.Enabled = true;
				}

				// 範囲日付
				if (period.Days < 2)
				{
					// For a gap under two days there is no date strictly between From and To, so
					// the whole middle range row is hidden.
					this.TextBoxRangeDateFrom.Visible = false;
					this.TextBoxRangeDateFrom.Enabled = false;
					this.TextBoxRangeDateTo.Visible = false;
					this.TextBoxRangeDateTo.Enabled = false;
					this.LabelBlank.Visible = false;
					this.LabelBlank.Enabled = false;
				}
				else if (period.Days == 2)
				{
					// Exactly one day lies between the dates, for example day 1 to day 3 of a
					// month gives only day 2, so a single box shows it and the "～" and second box
					// are hidden.
					BA.IntDate intDateNext = this.IntDateFrom.AddDays(1);
					if (this.CalendarStyle == BA.KoyomiMode.Seireki)
						this.TextBoxRangeDateFrom.Text = intDateNext.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
					else
						this.TextBoxRangeDateFrom.Text = intDateNext.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
					this.TextBoxRangeDateTo.Visible = false;
					this.TextBoxRangeDateTo.Enabled = false;
					this.LabelBlank.Visible = false;
					this.LabelBlank.Enabled = false;
					// The one middle date replaces the whole "%From% ～ %To%" span. Only month and
					// day appear here, produced by ToSeirekiString whatever CalendarStyle is.
					this.LabelAmong.Text = this.LabelAmong.Text.Replace(ReplacePeriod, intDateNext.ToSeirekiString("{0,2:%M}月{0,2:%d}日"));
                    this.FlowLayoutPanelRangeDate.SetTopBlank(this.LabelTo, 1);
				}
				else
				{
					// The middle range is From+1 through To−1. For day 1 to day 5 of a month, Days
					// is 4 and the boxes show day 2 and day 4.
					BA.IntDate intDateNextFrom = this.IntDateFrom.AddDays(1);
					BA.IntDate intDateNextTo = this.IntDateTo.AddDays(-1);
					if (this.CalendarStyle == BA.KoyomiMode.Seireki)
					{
						this.TextBoxRangeDateFrom.Text = intDateNextFrom.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
						this.TextBoxRangeDateTo.Text = intDateNextTo.ToSeirekiString("{0:yyyy}年{0,2:%M}月{0,2:%d}日");
					}
					else
					{
						this.TextBoxRangeDateFrom.Text = intDateNextFrom.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
						this.TextBoxRangeDateTo.Text = intDateNextTo.ToWarekiString("{0:%g}{0,2:%y}年{0,2:%M}月{0,2:%d}日");
					}
					this.TextBoxRangeDateTo.Visible = true;
					this.TextBoxRangeDateTo.Enabled = true;
					this.LabelBlank.Visible = true;
					this.LabelBlank.Enabled = true;
					// Each token is replaced on its own here, so the tilde from the template stays
					// between the two month/day values.
					this.LabelAmong.Text = this.LabelAmong.Text.Replace(ReplaceFrom, intDateNextFrom.ToSeirekiString("{0,2:%M}月{0,2:%d}日"));
					this.LabelAmong.Text = this.LabelAmong.Text.Replace(ReplaceTo, intDateNextTo.ToSeirekiString("{0,2:%M}月{0,2:%d}日"));

				}
			}

			// 仕訳区分(State)
			this.LabeledComboBoxFrom.SelectedIndex = this.ConvertJournalClassToIndex(this.JournalClassTypeFrom);
			// Combo positions follow the enum through ConvertJournalClassToIndex, so the combos
			// show the classes set before load.
			this.LabeledComboBoxTo.SelectedIndex = this.ConvertJournalClassToIndex(this.JournalClassTypeTo);
			// Colors the label rows to match the two classes without waiting for any combo event.
			this.UpdateLabelsColor();

			// Raised last, so any Load handler sees the dates, layout and selections already in
			// place.
			base.OnLoad(e);
		}

		#region ◆ プロパティ

		/// <summary>
		/// 【開始日】が格納された BA.IntDate 型変数を取得 or 設定します。
		/// </summary>
		public BA.IntDate IntDateFrom { get; set; }

		/// <summary>
		/// 【終了日】が格納された BA.IntDate 型変数を取得 or 設定します。
		/// </summary>
		public BA.IntDate IntDateTo { get; set; }

		/// <summary>
		/// 仕訳区分【開始】のコンボボックスを読取専用とするかを取得 or 設定します。
		/// </summary>
		public bool ReadOnlyFrom { get; set; }

		/// <summary>
		/// 仕訳区分【終了】のコンボボックスを読取専用とするかを取得 or 設定します。
		/// </summary>
		public bool ReadOnlyTo { get; set; }

		/// <summary>
		/// 【開始】となる仕訳区分を【BE.JournalClass】型で取得 or 設定します。
		/// </summary>
		public BE.JournalClass JournalClassTypeFrom { get; set; }

		/// <summary>
		/// 【終了】となる仕訳区分を【BE.JournalClass】型で取得 or 設定します。
		/// </summary>
		public BE.JournalClass JournalClassTypeTo { get; set; }

		/// <summary>
		/// 表示用カレンダーを【BA.KoyomiMode】型で取得 or 設定します。
		/// </summary>
		public BA.KoyomiMode CalendarStyle { get; set; }

		#endregion

		#region ◆ プライベートメソッド

		/// <summary>
		/// 仕訳区分のラベルに色付けをします。
		/// </summary>
		private void UpdateLabelsColor()
		{
			// From
			switch (this.JournalClassTypeFrom)
			{
				// From row: the selected class and every class after it in the order Begin,
				// Normal, Close1, Close2, Close3 turn BurlyWood, and earlier ones turn OldLace.
				// For example, Close1 leaves 月初 and 月次 OldLace. A value matching no case leaves
				// the colors as they were.
				case BE.JournalClass.Begin:
					{
						this.LabelMonthBeginFrom.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelMonthlyFrom.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing1From.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing2From.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing3From.BackColor = System.Drawing.Color.BurlyWood;
						break;
					}
				case BE.JournalClass.Normal:
					{
						this.LabelMonthBeginFrom.BackColor = System.Drawing.Color.OldLace;
						this.LabelMonthlyFrom.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing1From.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing2From.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing3From.BackColor = System.Drawing.Color.BurlyWood;
						break;
					}
				case BE.JournalClass.Close1:
					{
						this.LabelMonthBeginFrom.BackColor = System.Drawing.Color.OldLace;
						this.LabelMonthlyFrom.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing1From.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing2From.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing3From.BackColor = System.Drawing.Color.BurlyWood;
						break;
					}
				case BE.JournalClass.Close2:
					{
						this.LabelMonthBeginFrom.BackColor = System.Drawing.Color.OldLace;
						this.LabelMonthlyFrom.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing1From.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing2From.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing3From.BackColor = System.Drawing.Color.BurlyWood;
						break;
					}
				case BE.JournalClass.Close3:
					{
						this.LabelMonthBeginFrom.BackColor = System.Drawing.Color.OldLace;
						this.LabelMonthlyFrom.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing1From.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing2From.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing3From.BackColor = System.Drawing.Color.BurlyWood;
						break;
					}
			}

			// To
			switch (this.JournalClassTypeTo)
			{
				// To row is the mirror image: every class up to and including the selected one is
				// BurlyWood, and later ones are OldLace. For example, Normal colors 月初 and 月次
				// only.
				case BE.JournalClass.Begin:
					{
						this.LabelMonthBeginTo.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelMonthlyTo.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing1To.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing2To.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing3To.BackColor = System.Drawing.Color.OldLace;
						break;
					}
				case BE.JournalClass.Normal:
					{
						this.LabelMonthBeginTo.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelMonthlyTo.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing1To.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing2To.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing3To.BackColor = System.Drawing.Color.OldLace;
						break;
					}
				case BE.JournalClass.Close1:
					{
						this.LabelMonthBeginTo.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelMonthlyTo.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing1To.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing2To.BackColor = System.Drawing.Color.OldLace;
						this.LabelClosing3To.BackColor = System.Drawing.Color.OldLace;
						break;
					}
				case BE.JournalClass.Close2:
					{
						this.LabelMonthBeginTo.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelMonthlyTo.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing1To.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing2To.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing3To.BackColor = System.Drawing.Color.OldLace;
						break;
					}
				case BE.JournalClass.Close3:
					{
						this.LabelMonthBeginTo.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelMonthlyTo.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing1To.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing2To.BackColor = System.Drawing.Color.BurlyWood;
						this.LabelClosing3To.BackColor = System.Drawing.Color.BurlyWood;
						break;
					}
			}
		}

		#region マウスイベント

		#region クリックイベント

		/// <summary>
		/// Shared Click handler for all ten class labels. The sender decides the side and the
		/// class, and a click on a read-only side changes nothing.
		/// </summary>
		private void Labels_Click(object sender, EventArgs e)
		{
			// From
			if (sender.Equals(this.LabelMonthBeginFrom))
			{
				if (!this.ReadOnlyFrom)
				{
					this.JournalClassTypeFrom = BE.JournalClass.Begin;
					// Moves focus to that side's combo, so keyboard input continues from the value
					// just clicked.
					this.LabeledComboBoxFrom.Focus();
				}
			}
			else if (sender.Equals(this.LabelMonthlyFrom))
			{
				if (!this.ReadOnlyFrom)
				{
					this.JournalClassTypeFrom = BE.JournalClass.Normal;
                    this.LabeledComboBoxFrom.Focus();
                }
			}
			else if (sender.Equals(this.LabelClosing1From))
			{
				if (!this.ReadOnlyFrom)
				{
					this.JournalClassTypeFrom = BE.JournalClass.Close1;
                    this.LabeledComboBoxFrom.Focus();
                }
			}
			else if (sender.Equals(this.LabelClosing2From))
			{
				if (!this.ReadOnlyFrom)
				{
					this.JournalClassTypeFrom = BE.JournalClass.Close2;
                    this.LabeledComboBoxFrom.Focus();
                }
			}
			else if (sender.Equals(this.LabelClosing3From))
			{
				if (!this.ReadOnlyFrom)
				{
					this.JournalClassTypeFrom = BE.JournalClass.Close3;
                    this.LabeledComboBoxFrom.Focus();
                }
			}

			// To
			else if (sender.Equals(this.LabelMonthBeginTo))
			{
				if (!this.ReadOnlyTo)
				{
					this.JournalClassTypeTo = BE.JournalClass.Begin;
                    this.LabeledComboBoxTo.Focus();
                }
			}
			else if (sender.Equals(this.LabelMonthlyTo))
			{
				if (!this.ReadOnlyTo)
				{
					this.JournalClassTypeTo = BE.JournalClass.Normal;
                    this.LabeledComboBoxTo.Focus();
                }
			}
			else if (sender.Equals(this.LabelClosing1To))
			{
				if (!this.ReadOnlyTo)
				{
					this.JournalClassTypeTo = BE.JournalClass.Close1;
                    this.LabeledComboBoxTo.Focus();
                }
			}
			else if (sender.Equals(this.LabelClosing2To))
			{
				if (!this.ReadOnlyTo)
				{
					this.JournalClassTypeTo = BE.JournalClass.Close2;
                    this.LabeledComboBoxTo.Focus();
                }
			}
			else if (sender.Equals(this.LabelClosing3To))
			{
				if (!this.ReadOnlyTo)
				{
					this.JournalClassTypeTo = BE.JournalClass.Close3;
                    this.LabeledComboBoxTo.Focus();
                }
			}

			// Runs for every click, even on a read-only side. It recolors both rows and writes
			// both combo indexes back from the properties.
			this.UpdateLabelsColor();

			// コンボボックスの選択状態を更新
			this.LabeledComboBoxFrom.SelectedIndex = this.ConvertJournalClassToIndex(this.JournalClassTypeFrom);
			this.LabeledComboBoxTo.SelectedIndex = this.ConvertJournalClassToIndex(this.JournalClassTypeTo);
		}

        #endregion

        #region 選択後イベント

		/// <summary>
		/// Shared handler for both combos. The sender decides which property takes the new index.
		/// </summary>
		private void LabeledComboBox_SelectedIndexChanged(object sender, EventArgs e)
		{
            if (sender.Equals(this.LabeledComboBoxFrom))
            {
                // Any index outside 0 to 4, such as −1 for no selection, becomes Normal through
                // ConvertIndexToJournalClass.
                this.JournalClassTypeFrom = this.ConvertIndexToJournalClass(this.LabeledComboBoxFrom.SelectedIndex);
            }
            else if (sender.Equals(this.LabeledComboBoxTo))
            {
                this.JournalClassTypeTo = this.ConvertIndexToJournalClass(this.LabeledComboBoxTo.SelectedIndex);
            }

            this.UpdateLabelsColor();
		}

		#endregion

        #region MouseMoveイベント

		/// <summary>
		/// マウスがラベルの上を移動した時に、色を変更します。
		/// </summary>
		/// <param name="sender"></param>
		/// <param name="e"></param>
		private void LabelsFrom_MouseMove(object sender, MouseEventArgs e)
		{
            // Acts only while the left button is held, so dragging across the row selects the
            // class under the pointer.
            if (e.Button != MouseButtons.Left) return;
			// If the sender matches no label, pt stays at (0,0). That point lies in the 24-pixel
			// spacer LabelBalnk1 and outside every class label, so nothing changes.
			Point pt = new Point();
			if (sender.Equals(this.LabelMonthBeginFrom))
			{
				// e.X is relative to the label that captured the mouse, and adding its Left turns
				// it into a panel x. e.Y is used as is because the From row sits at Top 0.
				pt = new Point(e.X + this.LabelMonthBeginFrom.Left, e.Y);
			}
			else if (sender.Equals(this.LabelMonthlyFrom))
			{
				pt = new Point(e.X + this.LabelMonthlyFrom.Left, e.Y);
			}
			else if (sender.Equals(this.LabelClosing1From))
			{
				pt = new Point(e.X + this.LabelClosing1From.Left, e.Y);
			}
			else if (sender.Equals(this.LabelClosing2From))
			{
				pt = new Point(e.X + this.LabelClosing2From.Left, e.Y);
			}
			else if (sender.Equals(this.LabelClosing3From))
			{
				pt = new Point(e.X + this.LabelClosing3From.Left, e.Y);
			}

			// Hit-tests the panel point against each label's Bounds from left to right. A point
			// outside the 32-pixel row height matches none. For example, pressing on 月次 (Left 84)
			// with e.X 70 gives x 154, which is inside 決算１ (144 to 204), so the class becomes
			// Close1.
			Rectangle rectMonthBeginFrom = this.LabelMonthBeginFrom.Bounds;
			if (rectMonthBeginFrom.Contains(pt))
			{
				if (!this.ReadOnlyFrom)
					this.JournalClassTypeFrom = BE.JournalClass.Begin;
			}
			else
			{
				Rectangle rectMonthlyFrom = this.LabelMonthlyFrom.Bounds;
				if (rectMonthlyFrom.Contains(pt))
				{
					if (!this.ReadOnlyFrom)
						this.JournalClassTypeFrom = BE.JournalClass.Normal;
				}
				else
				{
					Rectangle rectClosing1From = this.LabelClosing1From.Bounds;
					if (rectClosing1From.Contains(pt))
                    {
						if (!this.ReadOnlyFrom)
							this.JournalClassTypeFrom = BE.JournalClass.Close1;
					}
					else
					{
						Rectangle rectClosing2From = this.LabelClosing2From.Bounds;
						if (rectClosing2From.Contains(pt))
						{
							if (!this.ReadOnlyFrom)
								this.JournalClassTypeFrom = BE.JournalClass.Close2;
						}
						else
						{
							Rectangle rectClosing3From = this.LabelClosing3From.Bounds;
							if (rectClosing3From.Contains(pt))
							{
								if (!this.ReadOnlyFrom)
									this.JournalClassTypeFrom = BE.JournalClass.Close3;
							}
						}
					}
				}
			}

			// Recolors and syncs only the From combo, since this handler never touches the To
			// side.
			this.UpdateLabelsColor();
			this.LabeledComboBoxFrom.SelectedIndex  = this.ConvertJournalClassToIndex(this.JournalClassTypeFrom);
		}

		/// <summary>
		/// To-row counterpart of LabelsFrom_MouseMove. The row sits at Top 126, so Top is added to
		/// e.Y. For example, e.Y 10 gives 136, inside 126 to 158.
		/// </summary>
		private void LabelsTo_MouseMove(object sender, MouseEventArgs e)
		{
            if (e.Button != MouseButtons.Left) return;
            Point pt = new Point();
			if (sender.Equals(this.LabelMonthBeginTo))
			{
				// X adds that label's Left, because MonthBegin starts at the panel's left offset. Y adds
				// that label's Top so it falls inside the row's Bounds.
				pt = new Point(e.X + this.LabelMonthBeginTo.Left, e.Y + this.LabelMonthBeginTo.Top);
			}
			else if (sender.Equals(this.LabelMonthlyTo))
			{
				// The offset is the previous label's Right rather than this label's Left. With the
				// designer locations (24, 84, 144, 204, 264, each 60 wide) the two are equal, so
				// the result matches the From handler.
				pt = new Point(e.X + this.LabelMonthBeginTo.Right, e.Y + this.LabelMonthBeginTo.Top);
			}
			else if (sender.Equals(this.LabelClosing1To))
			{
				pt = new Point(e.X + this.LabelMonthlyTo.Right, e.Y + this.LabelMonthlyTo.Top);
			}
			else if (sender.Equals(this.LabelClosing2To))
			{
				pt = new Point(e.X + this.LabelClosing1To.Right, e.Y + this.LabelClosing1To.Top);
			}
			else if (sender.Equals(this.LabelClosing3To))
			{
				pt = new Point(e.X + this.LabelClosing2To.Right, e.Y + this.LabelClosing2To.Top);
			}

			// Same left-to-right Bounds test as the From row. A read-only To side leaves
			// JournalClassTypeTo unchanged while the combo is still reset from it.
			Rectangle rectMonthBeginTo = this.LabelMonthBeginTo.Bounds;
			if (rectMonthBeginTo.Contains(pt))
			{
				if (!this.ReadOnlyTo)
					this.JournalClassTypeTo = BE.JournalClass.Begin;
			}
			else
			{
				Rectangle rectMonthlyTo = this.LabelMonthlyTo.Bounds;
				if (rectMonthlyTo.Contains(pt))
				{
					if (!this.ReadOnlyTo)
						this.JournalClassTypeTo = BE.JournalClass.Normal;
				}
				else
				{
					Rectangle rectClosing1To = this.LabelClosing1To.Bounds;
					if (rectClosing1To.Contains(pt))
					{
						if (!this.ReadOnlyTo)
							this.JournalClassTypeTo = BE.JournalClass.Close1;
					}
					else
					{
						Rectangle rectClosing2To = this.LabelClosing2To.Bounds;
						if (rectClosing2To.Contains(pt))
						{
							if (!this.ReadOnlyTo)
								this.JournalClassTypeTo = BE.JournalClass.Close2;
						}
						else
						{
							Rectangle rectClosing3To = this.LabelClosing3To.Bounds;
							if (rectClosing3To.Contains(pt))
							{
								if (!this.ReadOnlyTo)
									this.JournalClassTypeTo = BE.JournalClass.Close3;
							}
						}
					}
				}
			}

			this.UpdateLabelsColor();
			// Writes back only the To combo.
			this.LabeledComboBoxTo.SelectedIndex = this.ConvertJournalClassToIndex(this.JournalClassTypeTo);
		}

        #endregion

        #endregion

        #region コンバート機能

		/// <summary>
		/// Inverse of ConvertJournalClassToIndex for indexes 0 to 4. Every other index, including
		/// −1 from an empty combo, falls back to Normal.
		/// </summary>
		private BE.JournalClass ConvertIndexToJournalClass(int index)
		{
			BE.JournalClass journalClass = BE.JournalClass.Normal;
			switch (index)
			{
				case 0: journalClass = BE.JournalClass.Begin; break;
				case 1: journalClass = BE.JournalClass.Normal; break;
				case 2: journalClass = BE.JournalClass.Close1; break;
				case 3: journalClass = BE.JournalClass.Close2; break;
				case 4: journalClass = BE.JournalClass.Close3; break;
			}

			return journalClass;
		}

		/// <summary>
		/// Maps each class to its combo item position. A value matching no case yields 0, the 月初
		/// item.
		/// </summary>
		private int ConvertJournalClassToIndex(BE.JournalClass journalClass)
		{
			int index = 0;
			switch (journalClass)
			{
				case BE.JournalClass.Begin: index = 0; break;
				case BE.JournalClass.Normal: index = 1; break;
				case BE.JournalClass.Close1: index = 2; break;
				case BE.JournalClass.Close2: index = 3; break;
				case BE.JournalClass.Close3: index = 4; break;
			}

			return index;
		}

		#endregion

		#endregion

		#region required

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				// The container holds the six AccTermSessionLineLabel instances created with it in
				// InitializeComponent, so they are disposed here along with it.
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#region Windows フォーム デザイナで生成されたコード 

		/// <summary>
		/// Passed to the AccTermSessionLineLabel constructors and disposed in Dispose.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private TORMETO.Controls.TormetoLabel LabelMonthBeginFrom;
		private TORMETO.Controls.TormetoLabel LabelMonthlyFrom;
		private TORMETO.Controls.TormetoLabel LabelClosing1From;
		private TORMETO.Controls.TormetoLabel LabelClosing2From;
		private TORMETO.Controls.TormetoLabel LabelClosing3From;
		private TORMETO.Controls.TormetoLabel LabelMonthBeginTo;
		private TORMETO.Controls.TormetoLabel LabelMonthlyTo;
		private TORMETO.Controls.TormetoLabel LabelClosing1To;
		private TORMETO.Controls.TormetoLabel LabelClosing2To;
		private TORMETO.Controls.TormetoLabel LabelClosing3To;
		/// <summary>
		/// Designer text holds the %From%/%To% template that OnLoad fills in. It is hidden together
		/// with line labels 4 to 6 when the dates are one day apart.
		/// </summary>
		private TORMETO.Controls.TormetoLabel LabelAmong;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelJournalClassView;
		private TORMETO.Controls.TormetoLabel LabelFrom;
		private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxFrom;
		private TORMETO.Controls.TormetoLabeledComboBox LabeledComboBoxTo;
		private TORMETO.Controls.TormetoLabel LabelTo;
		private TORMETO.Controls.TormetoLabel LabelBlank;
        private TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel TermSessionLineLabel1;
        /// <summary>
        /// A 24-pixel-wide spacer at the start of the From row, which puts the first class label at
        /// x 24 in line with the To row and LabelAmong.
        /// </summary>
        private TORMETO.Controls.TormetoLabel LabelBalnk1;
        private TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel TermSessionLineLabel2;
        private TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel TermSessionLineLabel3;
        /// <summary>
        /// Line labels 4 to 6 connect LabelAmong to the To row. OnLoad hides them when there is no
        /// middle span.
        /// </summary>
        private TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel TermSessionLineLabel4;
        private TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel TermSessionLineLabel5;
        private TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel TermSessionLineLabel6;
		private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxDateFrom;
		private TORMETO.Controls.TormetoLabeledTextBox LabeledTextBoxDateTo;
		private TORMETO.Controls.TormetoTextBox TextBoxRangeDateFrom;
		private TORMETO.Controls.TormetoTextBox TextBoxRangeDateTo;
        private TORMETO.Controls.TormetoFlowLayoutPanel FlowLayoutPanelRangeDate;

		//メモ : この手順は、Windows フォーム デザイナに必要とされます。
		//         コードを変更する場合は必ず、Windows フォーム デザイナを使用して変更してください。
		//         エディタを使用して変更すると、コード ジェネレータで問題が発生します。

		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			this.LabelMonthBeginFrom = new TORMETO.Controls.TormetoLabel();
			this.LabelMonthlyFrom = new TORMETO.Controls.TormetoLabel();
			this.LabelClosing1From = new TORMETO.Controls.TormetoLabel();
			this.LabelClosing2From = new TORMETO.Controls.TormetoLabel();
			this.LabelClosing3From = new TORMETO.Controls.TormetoLabel();
			this.LabelMonthBeginTo = new TORMETO.Controls.TormetoLabel();
			this.LabelMonthlyTo = new TORMETO.Controls.TormetoLabel();
			this.LabelClosing1To = new TORMETO.Controls.TormetoLabel();
			this.LabelClosing2To = new TORMETO.Controls.TormetoLabel();
			this.LabelClosing3To = new TORMETO.Controls.TormetoLabel();
			this.LabelAmong = new TORMETO.Controls.TormetoLabel();
			this.FlowLayoutPanelJournalClassView = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.LabelBalnk1 = new TORMETO.Controls.TormetoLabel();
			this.TermSessionLineLabel1 = new TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel(this.components);
			this.TermSessionLineLabel2 = new TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel(this.components);
			this.TermSessionLineLabel3 = new TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel(this.components);
			this.TermSessionLineLabel4 = new TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel(this.components);
			this.TermSessionLineLabel5 = new TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel(this.components);
			this.TermSessionLineLabel6 = new TORMETO.Acc.UIParts.CondSetting.AccTermSessionLineLabel(this.components);
			this.LabelFrom = new TORMETO.Controls.TormetoLabel();
			this.LabeledComboBoxFrom = new TORMETO.Controls.TormetoLabeledComboBox();
			this.LabeledComboBoxTo = new TORMETO.Controls.TormetoLabeledComboBox();
			this.LabelTo = new TORMETO.Controls.TormetoLabel();
			this.TextBoxRangeDateFrom = new TORMETO.Controls.TormetoTextBox();
			this.LabelBlank = new TORMETO.Controls.TormetoLabel();
			this.TextBoxRangeDateTo = new TORMETO.Controls.TormetoTextBox();
			this.LabeledTextBoxDateFrom = new TORMETO.Controls.TormetoLabeledTextBox();
			this.LabeledTextBoxDateTo = new TORMETO.Controls.TormetoLabeledTextBox();
			this.FlowLayoutPanelRangeDate = new TORMETO.Controls.TormetoFlowLayoutPanel();
			this.FlowLayoutPanelJournalClassView.SuspendLayout();
			this.FlowLayoutPanelRangeDate.SuspendLayout();
			this.SuspendLayout();
			// 
			// ButtonOK
			// 
			this.ButtonOK.Location = new System.Drawing.Point(403, 207);
			this.ButtonOK.Margin = new System.Windows.Forms.Padding(3);
			this.ButtonOK.TabIndex = 2;
			// 
			// ButtonCancel
			// 
			this.ButtonCancel.Location = new System.Drawing.Point(481, 207);
			this.ButtonCancel.Margin = new System.Windows.Forms.Padding(3);
			this.ButtonCancel.TabIndex = 3;
			// 
			// ButtonHelp
			// 
			this.ButtonHelp.Location = new System.Drawing.Point(481, 207);
			// 
			// LabelMonthBeginFrom
			// 
			this.LabelMonthBeginFrom.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelMonthBeginFrom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelMonthBeginFrom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelMonthBeginFrom.Location = new System.Drawing.Point(24, 0);
			this.LabelMonthBeginFrom.MaxLine = 2;
			this.LabelMonthBeginFrom.MaxTextLength = 10;
			this.LabelMonthBeginFrom.Name = "LabelMonthBeginFrom";
			this.LabelMonthBeginFrom.Size = new System.Drawing.Size(60, 32);
			this.LabelMonthBeginFrom.TabIndex = 1;
			this.LabelMonthBeginFrom.Text = "月初";
			this.LabelMonthBeginFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelMonthBeginFrom.Click += new System.EventHandler(this.Labels_Click);
			this.LabelMonthBeginFrom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelsFrom_MouseMove);
			// 
			// LabelMonthlyFrom
			// 
			this.LabelMonthlyFrom.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelMonthlyFrom.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelMonthlyFrom.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelMonthlyFrom.Location = new System.Drawing.Point(84, 0);
			this.LabelMonthlyFrom.MaxLine = 2;
			this.LabelMonthlyFrom.MaxTextLength = 10;
			this.LabelMonthlyFrom.Name = "LabelMonthlyFrom";
			this.LabelMonthlyFrom.Size = new System.Drawing.Size(60, 32);
			this.LabelMonthlyFrom.TabIndex = 2;
			this.LabelMonthlyFrom.Text = "月次";
			this.LabelMonthlyFrom.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelMonthlyFrom.Click += new System.EventHandler(this.Labels_Click);
			this.LabelMonthlyFrom.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelsFrom_MouseMove);
			// 
			// LabelClosing1From
			// 
			this.LabelClosing1From.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelClosing1From.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelClosing1From.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelClosing1From.Location = new System.Drawing.Point(144, 0);
			this.LabelClosing1From.MaxLine = 2;
			this.LabelClosing1From.MaxTextLength = 10;
			this.LabelClosing1From.Name = "LabelClosing1From";
			this.LabelClosing1From.Size = new System.Drawing.Size(60, 32);
			this.LabelClosing1From.TabIndex = 3;
			this.LabelClosing1From.Text = "決算１";
			this.LabelClosing1From.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelClosing1From.Click += new System.EventHandler(this.Labels_Click);
			this.LabelClosing1From.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelsFrom_MouseMove);
			// 
			// LabelClosing2From
			// 
			this.LabelClosing2From.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelClosing2From.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelClosing2From.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelClosing2From.Location = new System.Drawing.Point(204, 0);
			this.LabelClosing2From.MaxLine = 2;
			this.LabelClosing2From.MaxTextLength = 10;
			this.LabelClosing2From.Name = "LabelClosing2From";
			this.LabelClosing2From.Size = new System.Drawing.Size(60, 32);
			this.LabelClosing2From.TabIndex = 4;
			this.LabelClosing2From.Text = "決算２";
			this.LabelClosing2From.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelClosing2From.Click += new System.EventHandler(this.Labels_Click);
			this.LabelClosing2From.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelsFrom_MouseMove);
			// 
			// LabelClosing3From
			// 
			this.LabelClosing3From.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelClosing3From.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelClosing3From.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelClosing3From.Location = new System.Drawing.Point(264, 0);
			this.LabelClosing3From.MaxLine = 2;
			this.LabelClosing3From.MaxTextLength = 10;
			this.LabelClosing3From.Name = "LabelClosing3From";
			this.LabelClosing3From.Size = new System.Drawing.Size(60, 32);
			this.LabelClosing3From.TabIndex = 5;
			this.LabelClosing3From.Text = "決算３";
			this.LabelClosing3From.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelClosing3From.Click += new System.EventHandler(this.Labels_Click);
			this.LabelClosing3From.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelsFrom_MouseMove);
			// 
			// LabelMonthBeginTo
			// 
			this.LabelMonthBeginTo.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelMonthBeginTo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelMonthBeginTo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelMonthBeginTo.Location = new System.Drawing.Point(24, 126);
			this.LabelMonthBeginTo.MaxLine = 2;
			this.LabelMonthBeginTo.MaxTextLength = 10;
			this.LabelMonthBeginTo.Name = "LabelMonthBeginTo";
			this.LabelMonthBeginTo.Size = new System.Drawing.Size(60, 32);
			this.LabelMonthBeginTo.TabIndex = 13;
			this.LabelMonthBeginTo.Text = "月初";
			this.LabelMonthBeginTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelMonthBeginTo.Click += new System.EventHandler(this.Labels_Click);
			this.LabelMonthBeginTo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelsTo_MouseMove);
			// 
			// LabelMonthlyTo
			// 
			this.LabelMonthlyTo.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelMonthlyTo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelMonthlyTo.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelMonthlyTo.Location = new System.Drawing.Point(84, 126);
			this.LabelMonthlyTo.MaxLine = 2;
			this.LabelMonthlyTo.MaxTextLength = 10;
			this.LabelMonthlyTo.Name = "LabelMonthlyTo";
			this.LabelMonthlyTo.Size = new System.Drawing.Size(60, 32);
			this.LabelMonthlyTo.TabIndex = 14;
			this.LabelMonthlyTo.Text = "月次";
			this.LabelMonthlyTo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelMonthlyTo.Click += new System.EventHandler(this.Labels_Click);
			this.LabelMonthlyTo.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelsTo_MouseMove);
			// 
			// LabelClosing1To
			// 
			this.LabelClosing1To.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelClosing1To.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelClosing1To.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelClosing1To.Location = new System.Drawing.Point(144, 126);
			this.LabelClosing1To.MaxLine = 2;
			this.LabelClosing1To.MaxTextLength = 10;
			this.LabelClosing1To.Name = "LabelClosing1To";
			this.LabelClosing1To.Size = new System.Drawing.Size(60, 32);
			this.LabelClosing1To.TabIndex = 15;
			this.LabelClosing1To.Text = "決算１";
			this.LabelClosing1To.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelClosing1To.Click += new System.EventHandler(this.Labels_Click);
			this.LabelClosing1To.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelsTo_MouseMove);
			// 
			// LabelClosing2To
			// 
			this.LabelClosing2To.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelClosing2To.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelClosing2To.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelClosing2To.Location = new System.Drawing.Point(204, 126);
			this.LabelClosing2To.MaxLine = 2;
			this.LabelClosing2To.MaxTextLength = 10;
			this.LabelClosing2To.Name = "LabelClosing2To";
			this.LabelClosing2To.Size = new System.Drawing.Size(60, 32);
			this.LabelClosing2To.TabIndex = 16;
			this.LabelClosing2To.Text = "決算２";
			this.LabelClosing2To.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelClosing2To.Click += new System.EventHandler(this.Labels_Click);
			this.LabelClosing2To.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelsTo_MouseMove);
			// 
			// LabelClosing3To
			// 
			this.LabelClosing3To.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelClosing3To.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelClosing3To.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelClosing3To.Location = new System.Drawing.Point(264, 126);
			this.LabelClosing3To.MaxLine = 2;
			this.LabelClosing3To.MaxTextLength = 10;
			this.LabelClosing3To.Name = "LabelClosing3To";
			this.LabelClosing3To.Size = new System.Drawing.Size(60, 32);
			this.LabelClosing3To.TabIndex = 17;
			this.LabelClosing3To.Text = "決算３";
			this.LabelClosing3To.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			this.LabelClosing3To.Click += new System.EventHandler(this.Labels_Click);
			this.LabelClosing3To.MouseMove += new System.Windows.Forms.MouseEventHandler(this.LabelsTo_MouseMove);
			// 
			// LabelAmong
			// 
			this.LabelAmong.BackColor = System.Drawing.Color.BurlyWood;
			this.LabelAmong.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.LabelAmong.ForeColor = System.Drawing.SystemColors.ControlText;
			this.LabelAmong.Location = new System.Drawing.Point(24, 63);
			this.LabelAmong.Margin = new System.Windows.Forms.Padding(0, 1, 0, 1);
			this.LabelAmong.MaxLine = 2;
			this.LabelAmong.MaxTextLength = 50;
			this.LabelAmong.Name = "LabelAmong";
			this.LabelAmong.Size = new System.Drawing.Size(300, 32);
			this.LabelAmong.TabIndex = 9;
			this.LabelAmong.Text = "%From% ～ %To% の全仕訳";
			this.LabelAmong.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
			// 
			// FlowLayoutPanelJournalClassView
			// 
			this.FlowLayoutPanelJournalClassView.AutoSize = true;
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelBalnk1);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelMonthBeginFrom);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelMonthlyFrom);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelClosing1From);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelClosing2From);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelClosing3From);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.TermSessionLineLabel1);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.TermSessionLineLabel2);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.TermSessionLineLabel3);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelAmong);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.TermSessionLineLabel4);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.TermSessionLineLabel5);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.TermSessionLineLabel6);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelMonthBeginTo);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelMonthlyTo);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelClosing1To);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelClosing2To);
			this.FlowLayoutPanelJournalClassView.Controls.Add(this.LabelClosing3To);
			this.FlowLayoutPanelJournalClassView.EdgeOverSize = new System.Drawing.Size(0, 1);
			this.FlowLayoutPanelJournalClassView.Location = new System.Drawing.Point(208, 29);
			this.FlowLayoutPanelJournalClassView.Name = "FlowLayoutPanelJournalClassView";
			this.FlowLayoutPanelJournalClassView.Size = new System.Drawing.Size(348, 158);
			this.FlowLayoutPanelJournalClassView.TabIndex = 1;
			// 
			// LabelBalnk1
			// 
			this.LabelBalnk1.AutoTextSize = false;
			this.LabelBalnk1.Location = new System.Drawing.Point(0, 0);
			this.LabelBalnk1.MaxLine = 2;
			this.LabelBalnk1.MaxTextLength = 4;
			this.LabelBalnk1.Name = "LabelBalnk1";
			this.LabelBalnk1.Size = new System.Drawing.Size(24, 32);
			this.LabelBalnk1.TabIndex = 0;
			// 
			// TermSessionLineLabel1
			// 
			this.TermSessionLineLabel1.AutoTextSize = false;
			this.FlowLayoutPanelJournalClassView.SetFlowBreak(this.TermSessionLineLabel1, true);
			this.TermSessionLineLabel1.LineType = TORMETO.Acc.UIParts.CondSetting.LineTypeEnum.UpperRightCorner;
			this.TermSessionLineLabel1.Location = new System.Drawing.Point(324, 0);
			this.TermSessionLineLabel1.MaxLine = 2;
			this.TermSessionLineLabel1.MaxTextLength = 4;
			this.TermSessionLineLabel1.Name = "TermSessionLineLabel1";
			this.TermSessionLineLabel1.Size = new System.Drawing.Size(24, 32);
			this.TermSessionLineLabel1.TabIndex = 6;
			// 
			// TermSessionLineLabel2
			// 
			this.TermSessionLineLabel2.AutoTextSize = false;
			this.FlowLayoutPanelJournalClassView.SetFlowBreak(this.TermSessionLineLabel2, true);
			this.TermSessionLineLabel2.Location = new System.Drawing.Point(0, 31);
			this.TermSessionLineLabel2.MaxLine = 2;
			this.TermSessionLineLabel2.MaxTextLength = 58;
			this.TermSessionLineLabel2.Name = "TermSessionLineLabel2";
			this.TermSessionLineLabel2.Size = new System.Drawing.Size(348, 32);
			this.TermSessionLineLabel2.TabIndex = 7;
			// 
			// TermSessionLineLabel3
			// 
			this.TermSessionLineLabel3.AutoTextSize = false;
			this.TermSessionLineLabel3.LineType = TORMETO.Acc.UIParts.CondSetting.LineTypeEnum.LowerLeftCorner;
			this.TermSessionLineLabel3.Location = new System.Drawing.Point(0, 62);
			this.TermSessionLineLabel3.MaxLine = 2;
			this.TermSessionLineLabel3.MaxTextLength = 4;
			this.TermSessionLineLabel3.Name = "TermSessionLineLabel3";
			this.TermSessionLineLabel3.Size = new System.Drawing.Size(24, 32);
			this.TermSessionLineLabel3.TabIndex = 8;
			// 
			// TermSessionLineLabel4
			// 
			this.TermSessionLineLabel4.AutoTextSize = false;
			this.FlowLayoutPanelJournalClassView.SetFlowBreak(this.TermSessionLineLabel4, true);
			this.TermSessionLineLabel4.LineType = TORMETO.Acc.UIParts.CondSetting.LineTypeEnum.UpperRightCorner;
			this.TermSessionLineLabel4.Location = new System.Drawing.Point(324, 62);
			this.TermSessionLineLabel4.MaxLine = 2;
			this.TermSessionLineLabel4.MaxTextLength = 4;
			this.TermSessionLineLabel4.Name = "TermSessionLineLabel4";
			this.TermSessionLineLabel4.Size = new System.Drawing.Size(24, 32);
			this.TermSessionLineLabel4.TabIndex = 10;
			// 
			// TermSessionLineLabel5
			// 
			this.TermSessionLineLabel5.AutoTextSize = false;
			this.FlowLayoutPanelJournalClassView.SetFlowBreak(this.TermSessionLineLabel5, true);
			this.TermSessionLineLabel5.Location = new System.Drawing.Point(0, 95);
			this.TermSessionLineLabel5.MaxLine = 2;
			this.TermSessionLineLabel5.MaxTextLength = 58;
			this.TermSessionLineLabel5.Name = "TermSessionLineLabel5";
			this.TermSessionLineLabel5.Size = new System.Drawing.Size(348, 32);
			this.TermSessionLineLabel5.TabIndex = 11;
			// 
			// TermSessionLineLabel6
			// 
			this.TermSessionLineLabel6.AutoTextSize = false;
			this.TermSessionLineLabel6.LineType = TORMETO.Acc.UIParts.CondSetting.LineTypeEnum.LowerLeftCorner;
			this.TermSessionLineLabel6.Location = new System.Drawing.Point(0, 126);
			this.TermSessionLineLabel6.MaxLine = 2;
			this.TermSessionLineLabel6.MaxTextLength = 4;
			this.TermSessionLineLabel6.Name = "TermSessionLineLabel6";
			this.TermSessionLineLabel6.Size = new System.Drawing.Size(24, 32);
			this.TermSessionLineLabel6.TabIndex = 12;
			// 
			// LabelFrom
			// 
            this.FlowLayoutPanelRangeDate.SetFlowBreak(this.LabelFrom, true);
			this.LabelFrom.Location = new System.Drawing.Point(0, 0);
			this.LabelFrom.Name = "LabelFrom";
			this.LabelFrom.Size = new System.Drawing.Size(120, 20);
			this.LabelFrom.TabIndex = 0;
			this.LabelFrom.Text = "集計開始仕訳(&F):";
			// 
			// LabeledComboBoxFrom
			// 
			this.LabeledComboBoxFrom.ClientProcess = null;
			this.LabeledComboBoxFrom.DropDownWidth = 120;
            this.FlowLayoutPanelRangeDate.SetFlowBreak(this.LabeledComboBoxFrom, true);
			this.LabeledComboBoxFrom.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LabeledComboBoxFrom.Items.AddRange(new object[] {
            "月初仕訳",
            "月次仕訳",
            "決算仕訳１",
            "決算仕訳２",
            "決算仕訳３"});
            this.LabeledComboBoxFrom.LabelText = "仕訳区分";
			this.LabeledComboBoxFrom.Location = new System.Drawing.Point(0, 40);
			this.LabeledComboBoxFrom.MaxLabelLength = 13;
			this.LabeledComboBoxFrom.Name = "LabeledComboBoxFrom";
			this.LabeledComboBoxFrom.SelectedIndex = -1;
			this.LabeledComboBoxFrom.SelectedItem = null;
			this.LabeledComboBoxFrom.SelectedText = "";
			this.LabeledComboBoxFrom.SelectedValue = null;
			this.LabeledComboBoxFrom.Size = new System.Drawing.Size(198, 20);
			this.LabeledComboBoxFrom.TabIndex = 2;
			this.LabeledComboBoxFrom.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBox_SelectedIndexChanged);
			// 
			// LabeledComboBoxTo
			// 
			this.LabeledComboBoxTo.ClientProcess = null;
			this.LabeledComboBoxTo.DropDownWidth = 120;
            this.FlowLayoutPanelRangeDate.SetFlowBreak(this.LabeledComboBoxTo, true);
			this.LabeledComboBoxTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
			this.LabeledComboBoxTo.Items.AddRange(new object[] {
            "月初仕訳",
            "月次仕訳",
            "決算仕訳１",
            "決算仕訳２",
            "決算仕訳３"});
            this.LabeledComboBoxTo.LabelText = "仕訳区分";
			this.LabeledComboBoxTo.Location = new System.Drawing.Point(0, 159);
			this.LabeledComboBoxTo.MaxLabelLength = 13;
			this.LabeledComboBoxTo.Name = "LabeledComboBoxTo";
			this.LabeledComboBoxTo.SelectedIndex = -1;
			this.LabeledComboBoxTo.SelectedItem = null;
			this.LabeledComboBoxTo.SelectedText = "";
			this.LabeledComboBoxTo.SelectedValue = null;
			this.LabeledComboBoxTo.Size = new System.Drawing.Size(198, 20);
			this.LabeledComboBoxTo.TabIndex = 8;
			this.LabeledComboBoxTo.SelectedIndexChanged += new System.EventHandler(this.LabeledComboBox_SelectedIndexChanged);
			// 
			// LabelTo
			// 
            this.FlowLayoutPanelRangeDate.SetFlowBreak(this.LabelTo, true);
			this.LabelTo.Location = new System.Drawing.Point(0, 119);
			this.LabelTo.Name = "LabelTo";
			this.LabelTo.Size = new System.Drawing.Size(120, 20);
			this.LabelTo.TabIndex = 6;
			this.LabelTo.Text = "集計終了仕訳(&T):";
			// 
			// TextBoxRangeDateFrom
			// 
			this.TextBoxRangeDateFrom.CellValue = "";
            this.FlowLayoutPanelRangeDate.SetFlowBreak(this.TextBoxRangeDateFrom, true);
			this.TextBoxRangeDateFrom.Location = new System.Drawing.Point(0, 79);
			this.TextBoxRangeDateFrom.Margin = new System.Windows.Forms.Padding(0, 19, 0, 0);
			this.TextBoxRangeDateFrom.MaxTextLength = 17;
			this.TextBoxRangeDateFrom.Name = "TextBoxRangeDateFrom";
			this.TextBoxRangeDateFrom.ReadOnly = true;
			this.TextBoxRangeDateFrom.Size = new System.Drawing.Size(102, 20);
			this.TextBoxRangeDateFrom.TabIndex = 3;
			this.TextBoxRangeDateFrom.TabStop = false;
			// 
			// LabelBlank
			// 
			this.LabelBlank.Location = new System.Drawing.Point(0, 99);
			this.LabelBlank.MaxTextLength = 15;
			this.LabelBlank.Name = "LabelBlank";
			this.LabelBlank.Size = new System.Drawing.Size(90, 20);
			this.LabelBlank.TabIndex = 4;
			this.LabelBlank.Text = "～";
			this.LabelBlank.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
			// 
			// TextBoxRangeDateTo
			// 
			this.TextBoxRangeDateTo.CellValue = "";
            this.FlowLayoutPanelRangeDate.SetFlowBreak(this.TextBoxRangeDateTo, true);
			this.TextBoxRangeDateTo.Location = new System.Drawing.Point(91, 99);
			this.TextBoxRangeDateTo.Margin = new System.Windows.Forms.Padding(1, 0, 0, 0);
			this.TextBoxRangeDateTo.MaxTextLength = 17;
			this.TextBoxRangeDateTo.Name = "TextBoxRangeDateTo";
			this.TextBoxRangeDateTo.ReadOnly = true;
			this.TextBoxRangeDateTo.Size = new System.Drawing.Size(102, 20);
			this.TextBoxRangeDateTo.TabIndex = 5;
			this.TextBoxRangeDateTo.TabStop = false;
			// 
			// LabeledTextBoxDateFrom
			// 
			this.LabeledTextBoxDateFrom.ClientProcess = null;
            this.FlowLayoutPanelRangeDate.SetFlowBreak(this.LabeledTextBoxDateFrom, true);
			this.LabeledTextBoxDateFrom.LabelText = "集計開始日";
			this.LabeledTextBoxDateFrom.Location = new System.Drawing.Point(0, 20);
			this.LabeledTextBoxDateFrom.MaxLabelLength = 13;
			this.LabeledTextBoxDateFrom.Name = "LabeledTextBoxDateFrom";
			this.LabeledTextBoxDateFrom.ReadOnly = true;
			this.LabeledTextBoxDateFrom.Size = new System.Drawing.Size(198, 20);
			this.LabeledTextBoxDateFrom.TabIndex = 1;
			this.LabeledTextBoxDateFrom.TabStop = false;
			this.LabeledTextBoxDateFrom.TextBackColor = System.Drawing.SystemColors.Control;
			// 
			// LabeledTextBoxDateTo
			// 
			this.LabeledTextBoxDateTo.ClientProcess = null;
            this.FlowLayoutPanelRangeDate.SetFlowBreak(this.LabeledTextBoxDateTo, true);
			this.LabeledTextBoxDateTo.LabelText = "集計終了日";
			this.LabeledTextBoxDateTo.Location = new System.Drawing.Point(0, 139);
			this.LabeledTextBoxDateTo.MaxLabelLength = 13;
			this.LabeledTextBoxDateTo.Name = "LabeledTextBoxDateTo";
			this.LabeledTextBoxDateTo.ReadOnly = true;
			this.LabeledTextBoxDateTo.Size = new System.Drawing.Size(198, 20);
			this.LabeledTextBoxDateTo.TabIndex = 7;
			this.LabeledTextBoxDateTo.TabStop = false;
			this.LabeledTextBoxDateTo.TextBackColor = System.Drawing.SystemColors.Control;
			// 
			// FlowLayoutPanelRangeDate
			// 
			this.FlowLayoutPanelRangeDate.AutoSize = true;
			this.FlowLayoutPanelRangeDate.Controls.Add(this.LabelFrom);
			this.FlowLayoutPanelRangeDate.Controls.Add(this.LabeledTextBoxDateFrom);
			this.FlowLayoutPanelRangeDate.Controls.Add(this.LabeledComboBoxFrom);
			this.FlowLayoutPanelRangeDate.Controls.Add(this.TextBoxRangeDateFrom);
			this.FlowLayoutPanelRangeDate.Controls.Add(this.LabelBlank);
			this.FlowLayoutPanelRangeDate.Controls.Add(this.TextBoxRangeDateTo);
			this.FlowLayoutPanelRangeDate.Controls.Add(this.LabelTo);
			this.FlowLayoutPanelRangeDate.Controls.Add(this.LabeledTextBoxDateTo);
			this.FlowLayoutPanelRangeDate.Controls.Add(this.LabeledComboBoxTo);
            this.FlowLayoutPanelRangeDate.EdgeOverSize = new System.Drawing.Size(0, 0);
			this.FlowLayoutPanelRangeDate.Location = new System.Drawing.Point(9, 9);
			this.FlowLayoutPanelRangeDate.Name = "FlowLayoutPanelRangeDate";
			this.FlowLayoutPanelRangeDate.Size = new System.Drawing.Size(198, 179);
			this.FlowLayoutPanelRangeDate.TabIndex = 0;
			// 
			// AccJournalClassSettingDialog_Period
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoStartPosition = false;
			this.ClientSize = new System.Drawing.Size(565, 241);
			this.Controls.Add(this.FlowLayoutPanelJournalClassView);
			this.Controls.Add(this.FlowLayoutPanelRangeDate);
			this.HelpVisible = false;
			this.Name = "AccJournalClassSettingDialog_Period";
			this.StatusBarVisible = false;
			this.Text = "仕訳区分の設定";
			this.Controls.SetChildIndex(this.FlowLayoutPanelRangeDate, 0);
			this.Controls.SetChildIndex(this.FlowLayoutPanelJournalClassView, 0);
			this.Controls.SetChildIndex(this.ButtonOK, 0);
			this.Controls.SetChildIndex(this.ButtonCancel, 0);
			this.Controls.SetChildIndex(this.ButtonHelp, 0);
			this.FlowLayoutPanelJournalClassView.ResumeLayout(false);
			this.FlowLayoutPanelRangeDate.ResumeLayout(false);
			this.ResumeLayout(false);

        }

		#endregion
		#endregion
	}
}
