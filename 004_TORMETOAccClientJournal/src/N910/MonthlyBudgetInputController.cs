/*
 * Builds the TormetoCell objects for the monthly budget input grid: header and title labels,
 * money, selection, remark, unit and quantity input cells, blank labels and footer titles. Each
 * factory sets type, style and input limits, taking length limits and Partner table names from
 * TableDefine. The conversion helpers turn budget numbers and cell values into numbers and check
 * amounts against TableDefine.MinLimit and MaxLimit. The class holds no fields, so its methods can
 * be called in any order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using TORMETO.Controls;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.BusinessEntity.Batch;

namespace TORMETO.Acc.Client.Journal.N910
{
	/// <summary>
	/// ジャーナル入力［予算管理］の入力部分のデータ管理を扱うクラスです。
	/// </summary>
	public class MonthlyBudgetInputController
	{
		#region セル作成

		/// <summary>
		/// ヘータセルを作成します。
		/// </summary>
		/// <param name="cellname">セル名</param>
		/// <returns>作成したセル</returns>
		public TormetoCell CreateHeaderCell(string cellname)
		{
			// Header cells get no position here; only the centered label style is set.
			TormetoCell cell = new TormetoCell(cellname, CellType.Label);
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			return cell;
		}

		/// <summary>
		/// データ部のセルを作成します。
		/// </summary>
		/// <param name="cellName">セル名</param>
		/// <param name="left">左位置</param>
		/// <param name="top">上位置</param>
		/// <returns>作成したセル</returns>
		public TormetoCell CreateBodyTitleCell(string cellName, float left, float top)
		{
			// Fixed-size, one-line centered label with a 3D border; CreateBodyBlankCell sets
			// exactly the same style.
			TormetoCell cell = new TormetoCell(cellName, CellType.Label, left, top);
			cell.CanResize = false;
			cell.TextHeight = 1.0f;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.Border = BorderStyle.Fixed3D;

			return cell;
		}

		/// <summary>
		/// 金額セルを作成します。
		/// </summary>
		/// <param name="cellName">セル名</param>
		/// <param name="left">左位置</param>
		/// <param name="top">上位置</param>
		/// <param name="enable">編集可能か</param>
		/// <param name="suppressF8Key">F8キーを押して入力補助ダイアログを表示するか</param>
		/// <returns>作成したセル</returns>
		public TormetoCell CreateBodyMoneyCell(string cellName, float left, float top, bool enable, bool suppressF8Key)
		{
			// The value is typed as decimal, and the caller's flag decides whether the cell can be
			// edited.
			TormetoCell cell = new TormetoCell(cellName, CellType.Money, left, top)
			{
				TableType = typeof(decimal),
				TextHeight = 1,
				EditMode = true,
				Enabled = enable,
			};
			// An editable cell gets ImeMode.Disable and a read-only one ImeMode.Off.
			cell.ImeMode = enable ? ImeMode.Disable : ImeMode.Off;
			cell.CellStyle.Alignment = StringAlignment.Far;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.AllowMinus = true;
			cell.SuppressF8Key = suppressF8Key;
			// A positive amount may have up to 12 digits and a negative one up to 11, the same
			// digit counts as MaxLimit 999999999999 and MinLimit -99999999999.
			cell.LimitLength = TableDefine.MaxMoneyLength;
			cell.MinusLimitLength = TableDefine.MaxMoneyMinusLength;
			cell.CellStyle.LockText = "**,***,***,***";

			return cell;
		}

		/// <summary>
		/// コンボセルを作成します。
		/// </summary>
		/// <param name="cellName">セル名</param>
		/// <param name="textWidth">セルの幅</param>
		/// <returns>作成したセル</returns>
		public TormetoCell CreateBodyComboCell(string cellName, float textHeight, float textWidth)
		{
			// The selection cell is a RefText cell that picks items by index and stores an object
			// value, tied to the Monthly table through Partner.
			TormetoCell cell = new TormetoCell(cellName, CellType.RefText);
			cell.EditMode = true;
			cell.CanResize = true;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.TextHeight = textHeight;
			cell.TextWidth = textWidth;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.CellStyle.Anchor = CellAnchorStyles.RightBottom;
			cell.ImeMode = ImeMode.Disable;
			cell.InputTextBounds = new RectangleF(0, 0, 0, 0);
			cell.InsideRefButton = true;
			cell.ToolTipVisible = true;
			cell.ToolTipBehaviour = ToolTipBehaviour.RefButton;
			cell.HideSelection = true;
			cell.ItemSelectMode = ItemSelectMode.Index;
			cell.TableType = typeof(object);
			// Carriage return and line feed are rejected, so the entered text stays on one line.
			cell.DenyChars = new char[] { '\r', '\n' };
			cell.Partner = TableDefine.Monthly;

			return cell;
		}

		/// <summary>
		/// 摘要セルを作成します。
		/// </summary>
		/// <param name="cellName">セル名</param>
		/// <returns>作成したセル</returns>
		public TormetoCell CreateBodyRemCell(string cellName)
		{
			TormetoCell cell = new TormetoCell(cellName, CellType.Text);
			cell.EditMode = true;
			cell.CanResize = true;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.TextHeight = 1;
			// Remarks are limited to 36 characters. Unlike the unit and selection cells, this cell
			// sets HasRefButton and points Partner at the RemText table.
			cell.LimitLength = 36;
			cell.ImeMode = ImeMode.Hiragana;
			cell.InputTextBounds = new RectangleF(0, 0, 0, 0);
			cell.ToolTipVisible = true;
			cell.ToolTipBehaviour = ToolTipBehaviour.RefButton;
			cell.HasRefButton = true;
			cell.InsideRefButton = true;
			cell.HideSelection = false;
			cell.DenyChars = new char[] { '\r', '\n' };
			cell.Partner = TableDefine.RemText;

			return cell;
		}

		/// <summary>
		/// 単位セルを作成します。
		/// </summary>
		/// <param name="cellName">セル名</param>
		/// <param name="left">左位置</param>
		/// <param name="top">上位置</param>
		/// <returns>作成したセル</returns>
		public TormetoCell CreateTaniCell(string cellName, float left, float top)
		{
			// Unit text is limited to 4 characters in a cell 7 units wide.
			TormetoCell cell = new TormetoCell(cellName, CellType.Text, left, top);
			cell.EditMode = true;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.TextHeight = 1;
			cell.TextWidth = 7;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.CellStyle.Alignment = StringAlignment.Near;
			cell.LimitLength = 4;
			cell.ImeMode = ImeMode.Hiragana;
			cell.InputTextBounds = new RectangleF(0, 0, 0, 0);
			cell.ToolTipVisible = true;
			cell.ToolTipBehaviour = ToolTipBehaviour.RefButton;
			cell.InsideRefButton = true;
			cell.HideSelection = false;
			cell.DenyChars = new char[] { '\r', '\n' };
			cell.Partner = TableDefine.Monthly;

			return cell;
		}

		/// <summary>
		/// 数量セルを作成します。
		/// </summary>
		/// <param name="cellName">セル名</param>
		/// <param name="left">左位置</param>
		/// <param name="top">上位置</param>
		/// <returns>作成したセル</returns>
		public TormetoCell CreateBodySuryoCell(string cellName, float left, float top)
		{
			// Quantity allows 4 digits, 2 decimal places and 3 digits when negative; spaces are
			// denied and the display uses comma grouping.
			TormetoCell cell = new TormetoCell(cellName, CellType.Suuryou, left, top);
			cell.EditMode = true;
			cell.TextHeight = 1;
			cell.TextWidth = 10;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			cell.CellStyle.Alignment = StringAlignment.Far;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.AllowMinus = true;
			cell.LimitLength = TableDefine.MaxQuantityLimit;
			cell.DecimalDigit = TableDefine.MaxQuantityDigitLimit;
			cell.MinusLimitLength = TableDefine.MaxQuantityMinusLimit;
			cell.AllowTextFlags = TORMETO.Controls.AllowTextFlags.EntityName;
			cell.DenyChars = new char[] { ' ' };
			cell.ImeMode = ImeMode.Off;
			cell.Partner = TableDefine.Monthly;
			cell.FormatComma = true;

			return cell;
		}

		/// <summary>
		/// データ部のセルを作成します。
		/// </summary>
		/// <param name="cellName">セル名</param>
		/// <param name="left">左位置</param>
		/// <param name="top">上位置</param>
		/// <returns>作成したセル</returns>
		public TormetoCell CreateBodyBlankCell(string cellName, float left, float top)
		{
			TormetoCell cell = new TormetoCell(cellName, CellType.Label, left, top);
			cell.CanResize = false;
			cell.TextHeight = 1.0f;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.CellStyle.Alignment = StringAlignment.Center;
			cell.CellStyle.Border = BorderStyle.Fixed3D;
			return cell;
		}

		/// <summary>
		/// 合計行タイトルセルを作成します。
		/// </summary>
		/// <param name="cellName">セル名</param>
		/// <param name="left">左位置</param>
		/// <param name="top">上位置</param>
		/// <param name="alignment">水平方向の書式</param>
		/// <param name="border">枠あり</param>
		/// <returns>作成したセル</returns>
		public TormetoCell CreateFooterTitleCell(string cellName, float left, float top, StringAlignment alignment, bool border)
		{
			// The 3D border is applied on all sides only when border is true; otherwise the label
			// has no border style set.
			TormetoCell cell = new TormetoCell(cellName, CellType.Label, left, top);
			if (border)
			{
				cell.CellStyle.Border = BorderStyle.Fixed3D;
				cell.CellStyle.BorderSide = CellBorderSide.All;
			}
			cell.CellStyle.Alignment = alignment;
			cell.CellStyle.LineAlignment = StringAlignment.Center;
			cell.TextHeight = 1.0f;
			return cell;
		}

		#endregion

		#region 変換関連処理

		/// <summary>
		/// 予算Noを数値化します。
		/// </summary>
		/// <param name="strvalue">予算No</param>
		/// <returns>数値化した値</returns>
		/// <remarks>
		/// 予算No能の数字部分のみを取得します。
		/// </remarks>
		public int ConvertCharToNum(string strvalue)
		{
			// Keeps only the digit characters, in order, and parses them; for example "A-01B23"
			// gives "0123" and returns 123.
			string wk = "";

			string asciival = strvalue;
			for (int i = 0; i < asciival.Length; i++)
			{
				// Char.CompareTo compares by code, so only ASCII '0' to '9' pass and full-width
				// digits are skipped.
				if (0 <= asciival[i].CompareTo('0') && asciival[i].CompareTo('9') <= 0)
				{
					wk += asciival[i].ToString();
				}
			}

			// A string with no digits returns 0 instead of parsing an empty string.
			if (string.IsNullOrEmpty(wk))
			{
				return 0;
			}

			// More digits than an int can hold make int.Parse throw OverflowException.
			return int.Parse(wk);
		}

		/// <summary>
		/// 文字列からDecimalへ変換を行います。
		/// </summary>
		/// <param name="value">変換対象文字列</param>
		/// <returns>変換結果</returns>
		public decimal ConvertToDecimal(object value)
		{
			Decimal wkMoney;

			wkMoney = 0;
			// A null value becomes an empty string and returns 0, and text that does not parse,
			// such as "abc", also returns 0.
			string strWkMoney = (value == null ? string.Empty : value.ToString());
			if (!string.IsNullOrEmpty(strWkMoney))
			{
				if (!Decimal.TryParse(strWkMoney, out wkMoney))
				{
					wkMoney = 0;
				}
			}
			return wkMoney;
		}

		/// <summary>
		/// あふれたら補正します。
		/// </summary>
		/// <param name="money"> 補正前金額</param>
		/// <param name="setLimit">補正フラグ</param>
		/// <returns>補正された金額</returns>
		public decimal ChangeOverflowMoney(decimal money , bool setLimit)
		{
			// Truncation drops the fraction toward zero, so 12.9 becomes 12 and -12.9 becomes -12.
			decimal wkQuantity = decimal.Truncate(money);

			// The length counts the minus sign, so -99999999999 is 12 characters and still passes
			// the check.
			int wkLength = (wkQuantity.ToString()).Length;

			// Clamping happens only when the text is longer than 12 characters and setLimit is
			// true. Otherwise the truncated value comes back unchanged, even when it is too long.
			if (TableDefine.MaxMoneyLength < wkLength)
			{
				if (setLimit)
				{
					// The bounds are compared against the untruncated money. For example,
					// 1234567890123 has 13 characters and is above MaxLimit, so it becomes
					// 999999999999.
					if (money < TableDefine.MinLimit)
					{
						wkQuantity = TableDefine.MinLimit;
					}
					else if (money > TableDefine.MaxLimit)
					{
						wkQuantity = TableDefine.MaxLimit;
					}
				}
			}

			return wkQuantity;
		}

		/// <summary>
		/// あふれ状態を返します。
		/// </summary>
		/// <param name="money">金額</param>
		/// <returns>あふれ状態</returns>
		public OverFlowType GetOverFlowType(decimal money)
		{
			// The bounds are inclusive and the value is not truncated first, so 999999999999 is
			// Nomal while 999999999999.5 is Max.
			if (money < TableDefine.MinLimit)
			{
				return OverFlowType.Min;
			}
			else if (money > TableDefine.MaxLimit)
			{
				return OverFlowType.Max;
			}
			else
			{
				return OverFlowType.Nomal;
			}
		}

		#endregion
	}
}
