/*
 * Adjusts the payment list report's layout before output by scaling the horizontal positions and
 * widths of header items, body items and columns to three quarters. The header item named "Page"
 * keeps its position and instead gets its letter spacing from AdjustDesignValues. No cells are
 * named for hiding.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S6800
{
	/// <summary>
	/// 支払一覧レイアウトエディタ
	/// </summary>
	internal class S6800LayoutEditor : PelrinixReportLayoutEditor
	{
		/// <summary>支払一覧出力条件BE</summary>
		protected readonly BES6800Condition m_Condition;

		/// <summary>支払一覧レイアウトエディタ</summary>
		/// <param name="beCondition">印刷条件BE</param>
		public S6800LayoutEditor( BES6800Condition beCondition )
		{
			// Stored for the report, though OnEdit does not read it.
			m_Condition = beCondition;
		}

		/// <summary>帳票デザインを編集する</summary>
		/// <param name="builder">帳票デザインビルダ</param>
		protected override void OnEdit( OutputDesignLayoutBuilder builder )
		{
			//ヘッダー部分
			builder.HeaderItems.ForEach
			(
				( headerItem ) =>
				{
					float left = 0;
					if ( headerItem.Name != "Page" )
					{
						// Left and Width are strings. Numeric values are scaled, so "200" becomes
						// "150", and values that do not parse are kept unchanged.
						headerItem.Left = float.TryParse( headerItem.Left, out left ) ? ( left * 0.75f ).ToString() : headerItem.Left;
						headerItem.Width = float.TryParse( headerItem.Width, out left ) ? ( left * 0.75f ).ToString() : headerItem.Width;
					}
					else
					{
						// The page item is not scaled. Only its letter spacing is set.
						headerItem.LetterSpacing = AdjustDesignValues.GetGatherInterval();
					}
				}
			);

			//ボディー部分
			builder.BodyItems.ForEach
			(
				( bodyItem ) =>
				{
					float left = 0;
					bodyItem.Left = float.TryParse( bodyItem.Left, out left ) ? ( left * 0.75f ).ToString() : bodyItem.Left;
					bodyItem.Width = float.TryParse( bodyItem.Width, out left ) ? ( left * 0.75f ).ToString() : bodyItem.Width;
				}
			);

			//ReportDefinition部分
			builder.ColumnTypes.ForEach
			(
				( column ) =>
				{
					// Column widths are numeric, so they are scaled directly without parsing.
					column.Width = column.Width * 0.75f;
				}
			);
		}

		/// <summary>抹消する列名の一覧を取得します</summary>
		protected override IEnumerable<string> GetInvisibleCellNames()
		{
			// An empty list names no cells to hide.
			return new List<string>();
		}
	}
}
