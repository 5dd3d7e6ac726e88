/*
 * Adjusts the SA700 output layout to the condition. It hides the warehouse title cell under
 * inventory management and, in tabular output, picks a single default row type. It also sets the
 * width of either the lot-number column or the product-name column, and caps each Key2Title width
 * at the summed width of the listed columns. Whether OrderKomoku equals Lot_No_Jun decides between
 * the lot-number and product-name paths throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.SA700
{
	/// <summary>
	/// 階層別出力レイアウト編集クラス
	/// </summary>
	internal class SA700LayoutEditor : PelrinixReportLayoutEditor
	{
		private readonly BESA700Condition m_Condition;
		private readonly bool m_IsTabular;

		/// <summary>
		/// 指定した条件になるように、出力レイアウトを編集する派生クラスを初期化する。
		/// </summary>
		/// <param name="beCondition">条件指示</param>
		/// <param name="isTabular">帳票表で出力する場合 = true</param>
		public SA700LayoutEditor(BESA700Condition beCondition, bool isTabular)
		{
			this.m_Condition = beCondition;
			this.m_IsTabular = isTabular;
		}

		protected override IEnumerable<string> GetInvisibleCellNames()
		{
			var result = new List<string>();

			// When ZaikoKanri is On, the SokoTitle cell is returned as invisible.
			if (this.m_Condition.SysInfo.ZaikoKanri == RevOnOffType.On)
			{
				// 在庫管理を行う場合
				result.Add("SokoTitle");
			}

			return result;
		}

		protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
		{
			if (this.m_IsTabular)
			{
				// In lot-number order the layout's own defaults are kept. Otherwise every row type
				// is first switched off so that exactly one default is set below.
				if ((int)this.m_Condition.OrderKomoku != (int)KomokuID.Lot_No_Jun)
				{
					// すべてOFF
					editor.RowTypes.ForEach((type) => type.Default = false);
					
					// デフォルト表示条件
					if (this.m_Condition.IsKikaku 
							|| this.m_Condition.IsColor 
							|| this.m_Condition.IsSize)
					{
						// Example: with IsColor and IsSyohinMei2 set, the default is
						// RowDefault_3Line. IsColor alone gives RowKikakuKataban, IsSyohinMei2
						// alone gives RowSyohinMei2, and neither gives RowDefault.
						if (this.m_Condition.IsSyohinMei2)
						{
							editor.RowTypes["RowDefault_3Line"].Default = true;
						}
						else
						{
							editor.RowTypes["RowKikakuKataban"].Default = true;
						}
					}
					else if (this.m_Condition.IsSyohinMei2)
					{
						editor.RowTypes["RowSyohinMei2"].Default = true;
					}
					else
					{
						editor.RowTypes["RowDefault"].Default = true;
					}
				}
			}

			// The base step runs after the default has been chosen.
			return base.SetRowDigits(editor);
		}

		protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
		{
			// Example: SonotaWidthDigits 20 gives ColLotNo a width of 22. With IsScd, SyohinKeta
			// 13 and SyohinInfoWidthDigits 40, ColSyohinMei gets 13 + 2 + 40 = 55. Without IsScd
			// it gets 40.
			if ((int)this.m_Condition.OrderKomoku == (int)KomokuID.Lot_No_Jun)
			{
				editor.ColumnTypes["ColLotNo"].WidthDigits = this.m_Condition.SonotaWidthDigits + 2;
			}
			else
			{
				// 商品間の幅
				editor.ColumnTypes["ColSyohinMei"].WidthDigits =
					(this.m_Condition.IsScd ? this.m_Condition.SysInfo.SyohinKeta + 2 : 0) + this.m_Condition.SyohinInfoWidthDigits;
			}
		}

		protected override void AdjustItems(OutputDesignLayoutBuilder editor)
		{
			List<OutputItem> items = editor.BodyItems.FindAll((item) => item.Name == "Key2Title");
			// Each Key2Title width becomes the sum of these column widths, capped at 273. Example:
			// widths summing to 300 give 273. The fifth column switches with the order.
			var colList = new List<string>() 
				{
					"ColSuryo", "ColTani", "ColHyokaTanka", "ColKingaku", "ColLocationNo",
				};
			if ((int)this.m_Condition.OrderKomoku == (int)KomokuID.Lot_No_Jun)
			{
				colList.Add("ColLotNo");
			}
			else
			{
				colList.Add("ColSyohinMei");
			}

			// 区分タイトル幅の調整
			items.ForEach(
				(key2Title) => key2Title.WidthDigits = Math.Min(
					colList.Sum((col) => editor.GetColumnWidthDigits(col)),
					273));
		}
	}
}
