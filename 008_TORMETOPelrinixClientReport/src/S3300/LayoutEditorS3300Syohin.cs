/*
 * Shapes a report layout from a BES3300Condition and the output settings passed at construction.
 * For non-Excel tabular output, it makes either RowDefault_3Line or RowDefault the default row. It
 * sizes the ColKey3 column by Key3 and hides columns whose item is unchecked, or, for the six
 * Komoku columns, whose SysInfo setting is OFF. The TitleAnother cell is hidden when either date
 * in the condition is empty, and no rows are hidden.
 */
using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S3300
{
	/// <summary>
	/// S3300のレイアウトエディタです。
	/// </summary>
	class LayoutEditorS3300Syohin : PelrinixReportLayoutEditor
	{
		/// <summary>
		/// This object is read for the checked flags, Key3, per-item width digits and SysInfo digit
		/// counts.
		/// </summary>
		private BES3300Condition m_CheckedIndices;
		private readonly OutputConditionEx m_OutputCondition;
		/// <summary>
		/// When true, SetRowDigits leaves the row type defaults as they were before the base call.
		/// </summary>
		private readonly bool m_IsExcel;

		public LayoutEditorS3300Syohin(BES3300Condition checkedIndices ,OutputConditionEx outputCondition, bool isExcel)
		{
			m_CheckedIndices = checkedIndices;
			m_OutputCondition = outputCondition;
			m_IsExcel = isExcel;
		}

		protected override OutputDesignLayoutBuilder SetRowDigits(OutputDesignLayoutBuilder editor)
		{
			// Only non-Excel tabular output changes the defaults; in every branch inside, exactly
			// one of the two row types becomes the default.
			if ( !m_IsExcel && m_OutputCondition.OtherOutputCondition.IsTabular )
			{
				// The three-line row needs Kikaku, Color or Size checked together with SyohinMei2
				// checked and Key3 Syohin. For example, IsColor true with IsSyohinMei2 false gives
				// RowDefault.
				if (m_CheckedIndices.IsKikaku || m_CheckedIndices.IsColor || m_CheckedIndices.IsSize)
				{
					if ( m_CheckedIndices.IsSyohinMei2 && m_CheckedIndices.Key3 == KomokuID.Syohin )
					{
						editor.RowTypes["RowDefault_3Line"].Default = true;
						editor.RowTypes["RowDefault"].Default = false;
					}
					else
					{
						editor.RowTypes["RowDefault_3Line"].Default = false;
						editor.RowTypes["RowDefault"].Default = true;
					}
				}
				else
				{
					editor.RowTypes["RowDefault_3Line"].Default = false;
					editor.RowTypes["RowDefault"].Default = true;
				}
			}
			return base.SetRowDigits(editor);
		}

		/// <summary>
		/// ヘッダ、列幅に設定する
		/// </summary>
		/// <param name="editor"></param>
		protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
		{
			// Each case sets ColKey3 to the item's own width digits plus 2 and, where a code is
			// printed, the code's digit count from SysInfo. Key3 values not listed leave the width
			// unchanged. Convert.ToUInt16 throws if a digit count is negative or above 65535.
			switch( m_CheckedIndices.Key3 )
			{
				//部門
				case KomokuID.Bumon:
					// Bumon adds one more digit than the kubun cases below it. With a width of 10
					// and a BumonKeta of 4, this case gives 10+1+2+4 = 17, while BumonKubun1 gives
					// 16.
					editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.BumonWidthDigits + 1 + 2 + Convert.ToUInt16(m_CheckedIndices.SysInfo.BumonKeta);
					break;

				case KomokuID.BumonKubun1:
				case KomokuID.BumonKubun2:
					editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.BumonWidthDigits + 2 + Convert.ToUInt16(m_CheckedIndices.SysInfo.BumonKeta);
					break;

				//摘要
				case KomokuID.Tekiyo:
					editor.ColumnTypes["ColKey3"].WidthDigits =m_CheckedIndices.TekiyoWidthDigits + 2;
					break;

				case KomokuID.TekiyoCode:
					editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.TekiyoWidthDigits + 2 + Convert.ToUInt16(m_CheckedIndices.SysInfo.TekiyoKeta);
					break;

				//仕入先略名
				case KomokuID.Syokyakusaki:
					editor.ColumnTypes["ColKey3"].WidthDigits =m_CheckedIndices.TorihikisakiWidthDigits + 2 + Convert.ToUInt16(m_CheckedIndices.SysInfo.ShireKeta);
					break;

				//品番
				case KomokuID.Kikaku:
					editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.Key3KikakuKatabanWidthDigits + 2;
					break;

				//商品
				case KomokuID.Syohin:
					// Padding and code digits are added only when IsScd is set. With
					// SyohinInfoWidthDigits 20 and SyohinKeta 13, IsScd true gives 20+2+13 = 35,
					// and false gives 20.
					editor.ColumnTypes["ColKey3"].WidthDigits =m_CheckedIndices.SyohinInfoWidthDigits +   ((m_CheckedIndices.IsScd == true ) ?  2 + Convert.ToUInt16(m_CheckedIndices.SysInfo.SyohinKeta) : 0);
					break;

				//その他
				case KomokuID.Denku:
				case KomokuID.Color:
				case KomokuID.Size:
				case KomokuID.LotNo:
				case KomokuID.Sonota:
					editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.SonotaWidthDigits + 2;
					break;

				//商品区分
				case KomokuID.SyohinKubun1:
				case KomokuID.SyohinKubun2:
				case KomokuID.SyohinKubun3:
				case KomokuID.SyohinKubun4:
				case KomokuID.SyohinKubun5:
					editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.SyohinKubunWidthDigits + 2 + Convert.ToUInt16(m_CheckedIndices.SysInfo.SyohinKubunKeta);
					break;

				//取引先区分
				case KomokuID.TorihikisakiKubun1:
				case KomokuID.TorihikisakiKubun2:
				case KomokuID.TorihikisakiKubun3:
				case KomokuID.TorihikisakiKubun4:
				case KomokuID.TorihikisakiKubun5:
					editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.TorihikisakiKubunWidthDigits + 2 + Convert.ToUInt16(m_CheckedIndices.SysInfo.TokuisakiKubunKeta);
					break;

				//担当者
				case KomokuID.Tantousya:
				case KomokuID.ShireTantousya:
					editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.TantosyaWidthDigits + 2 + Convert.ToUInt16(m_CheckedIndices.SysInfo.TantosyaKeta);
					break;

				//プロジェクト
				case KomokuID.Project:
					// Project adds a fixed 18 rather than a SysInfo digit count.
					editor.ColumnTypes["ColKey3"].WidthDigits = m_CheckedIndices.ProjectWidthDigits + 18;
					break;
				default:
					break;
			}
			
		}

		protected override IEnumerable<string> GetInvisibleColumnNames()
		{
			// Plain columns are hidden only when unchecked, whereas a Komoku column is hidden when
			// its Gokei setting is OFF even if its flag is set. The names must match the layout's
			// column names; the tax item hides ColSyohizeiTo.
			List<string> names = new List<string>();

			if( !m_CheckedIndices.IsHacSu)
			{
				names.Add("ColHachusu");
			}
			if( !m_CheckedIndices.IsHacKingaku )
			{
				names.Add("ColHachuKingaku");
			}
			if( !m_CheckedIndices.IsZei)
			{
				names.Add("ColSyohizeiTo");
			}
			if( !m_CheckedIndices.IsNyukaSu )
			{
				names.Add("ColNyukasu");
			}
			if( !m_CheckedIndices.IsHacZansu)
			{
				names.Add("ColHachuZansu");
			}
			if( !m_CheckedIndices.IsHacZandaka )
			{
				names.Add("ColHachuZandaka");
			}
			if( m_CheckedIndices.SysInfo.SyohinKomoku1Gokei == OnOffType.OFF || !m_CheckedIndices.IsSKomoku1)
			{
				names.Add("ColSyohinKomoku1");
			}
			if( m_CheckedIndices.SysInfo.SyohinKomoku2Gokei == OnOffType.OFF || !m_CheckedIndices.IsSKomoku2)
			{
				names.Add("ColSyohinKomoku2");
			}
			if( m_CheckedIndices.SysInfo.SyohinKomoku3Gokei == OnOffType.OFF || !m_CheckedIndices.IsSKomoku3)
			{
				names.Add("ColSyohinKomoku3");
			}
			if( m_CheckedIndices.SysInfo.ShireKomoku1Gokei == OnOffType.OFF || !m_CheckedIndices.IsRKomoku1)
			{
				names.Add("ColShireKomoku1");
			}
			if( m_CheckedIndices.SysInfo.ShireKomoku2Gokei == OnOffType.OFF || !m_CheckedIndices.IsRKomoku2)
			{
				names.Add("ColShireKomoku2");
			}
			if( m_CheckedIndices.SysInfo.ShireKomoku3Gokei == OnOffType.OFF || !m_CheckedIndices.IsRKomoku3)
			{
				names.Add("ColShireKomoku3");
			}
			return names;
		}

		protected override IEnumerable<string> GetInvisibleCellNames()
		{
			List<string> names = new List<string>();

			// TitleAnother shows only when both dates are present.
			if ( m_CheckedIndices.IsCalcDateEmpty || m_CheckedIndices.IsNokiDateEmpty )
			{
				names.Add("TitleAnother");
			}
			return names;
		}

		protected override IEnumerable<string> GetInvisibleRowNames()
		{
			// No rows are hidden; an empty list is returned rather than null.
			List<string> names = new List<string>();
			return names;
		}

		protected override void AdjustItems(OutputDesignLayoutBuilder editor)
		{
		}
	}
}
