/*
 * Sizes and hides parts of a report layout from the BES3300Condition passed to the constructor.
 * SetColumnDigits picks the width of "ColKey3" from whichever item is selected as Key3. The
 * GetInvisible overrides return the names of columns and cells to hide, built from flags on the
 * condition and on its SysInfo. Every override reads the same condition object, so it must be
 * non-null before any of them runs.
 */
using System.Collections.Generic;
using TORMETO.OutputTools;

using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.S3300
{
	class LayoutEditorS3300Shire : PelrinixReportLayoutEditor
	{
		/// <summary>
		/// Held by reference and read, never changed, by each override.
		/// </summary>
		private BES3300Condition m_CheckedIndices;

		public LayoutEditorS3300Shire( BES3300Condition checkedIndices )
		{
			this.m_CheckedIndices = checkedIndices;
		}

		protected override void SetColumnDigits( OutputDesignLayoutBuilder editor )
		{
			// A Key3 value not listed here leaves the width of "ColKey3" unchanged. Most cases add
			// a digit count from SysInfo, a fixed 2 and a width from the condition.
			switch ( this.m_CheckedIndices.Key3 )
			{
				case KomokuID.Tekiyo:
					editor.ColumnTypes[ "ColKey3" ].WidthDigits =
						this.m_CheckedIndices.TekiyoWidthDigits + 2;
					break;
				case KomokuID.Sonota:
				case KomokuID.ProjectSonota:
				case KomokuID.SeikyuSaki:
					editor.ColumnTypes[ "ColKey3" ].WidthDigits =
						this.m_CheckedIndices.SonotaWidthDigits + 2;
					break;
				case KomokuID.SiireSaki:
					editor.ColumnTypes[ "ColKey3" ].WidthDigits =
						this.m_CheckedIndices.SysInfo.ShireKeta + 2
						+ this.m_CheckedIndices.TorihikisakiWidthDigits;
					break;
				case KomokuID.Bumon:
					// Unlike Busyo1 and Busyo2, this case adds one extra digit: with BumonKeta 4
					// and BumonWidthDigits 20, Bumon gives 4 + 1 + 2 + 20 = 27, while Busyo1 gives
					// 26.
					editor.ColumnTypes[ "ColKey3" ].WidthDigits =
						this.m_CheckedIndices.SysInfo.BumonKeta + 1 + 2
						+ this.m_CheckedIndices.BumonWidthDigits;
					break;
				case KomokuID.Busyo1:
				case KomokuID.Busyo2:
					editor.ColumnTypes[ "ColKey3" ].WidthDigits =
						this.m_CheckedIndices.SysInfo.BumonKeta + 2
						+ this.m_CheckedIndices.BumonWidthDigits;
					break;
				case KomokuID.Tantosya1:
				case KomokuID.Tantosya2:
					editor.ColumnTypes[ "ColKey3" ].WidthDigits =
						this.m_CheckedIndices.SysInfo.TantosyaKeta + 2
						+ this.m_CheckedIndices.TantosyaWidthDigits;
					break;
				case KomokuID.TokuisakiKbn1:
				case KomokuID.TokuisakiKbn2:
				case KomokuID.TokuisakiKbn3:
				case KomokuID.TokuisakiKbn4:
				case KomokuID.TokuisakiKbn5:
					editor.ColumnTypes[ "ColKey3" ].WidthDigits =
						this.m_CheckedIndices.SysInfo.TokuisakiKubunKeta + 2
						+ this.m_CheckedIndices.TorihikisakiKubunWidthDigits;
					break;
				case KomokuID.Tekiyo2:
					editor.ColumnTypes[ "ColKey3" ].WidthDigits =
						this.m_CheckedIndices.SysInfo.TekiyoKeta + 2
						+ this.m_CheckedIndices.TekiyoWidthDigits;
					break;
				case KomokuID.Project:
					// Uses a fixed 18 instead of a SysInfo digit count, so ProjectWidthDigits 30
					// gives 48.
					editor.ColumnTypes[ "ColKey3" ].WidthDigits =
						18 + this.m_CheckedIndices.ProjectWidthDigits;
					break;
			}
		}

		protected override IEnumerable<string> GetInvisibleColumnNames()
		{
			var list = new List<string>();
			if ( !this.m_CheckedIndices.IsHacKingaku )
			{
				list.Add( "ColHachuKingaku" );
			}
			if ( !this.m_CheckedIndices.IsZei )
			{
				list.Add( "ColSyohizeiTo" );
			}
			if ( !this.m_CheckedIndices.IsHacZandaka )
			{
				list.Add( "ColHachuZandaka" );
			}
			// Each item column stays visible only when its SysInfo total flag is not OFF and its
			// own check is set. Either one failing hides it.
			if ( this.m_CheckedIndices.SysInfo.SyohinKomoku1Gokei == OnOffType.OFF
				|| !this.m_CheckedIndices.IsSKomoku1 )
			{
				list.Add( "ColSyohinKomoku1" );
			}
			if ( this.m_CheckedIndices.SysInfo.SyohinKomoku2Gokei == OnOffType.OFF
				|| !this.m_CheckedIndices.IsSKomoku2 )
			{
				list.Add( "ColSyohinKomoku2" );
			}
			if ( this.m_CheckedIndices.SysInfo.SyohinKomoku3Gokei == OnOffType.OFF
				|| !this.m_CheckedIndices.IsSKomoku3 )
			{
				list.Add( "ColSyohinKomoku3" );
			}
			if ( this.m_CheckedIndices.SysInfo.ShireKomoku1Gokei == OnOffType.OFF
				|| !this.m_CheckedIndices.IsRKomoku1 )
			{
				list.Add( "ColShireKomoku1" );
			}
			if ( this.m_CheckedIndices.SysInfo.ShireKomoku2Gokei == OnOffType.OFF
				|| !this.m_CheckedIndices.IsRKomoku2 )
			{
				list.Add( "ColShireKomoku2" );
			}
			if ( this.m_CheckedIndices.SysInfo.ShireKomoku3Gokei == OnOffType.OFF
				|| !this.m_CheckedIndices.IsRKomoku3 )
			{
				list.Add( "ColShireKomoku3" );
			}
			return list;
		}

		protected override IEnumerable<string> GetInvisibleCellNames()
		{
			var list = new List<string>();
			
			// One empty date is enough to hide "TitleAnother".
			if (this.m_CheckedIndices.IsCalcDateEmpty || this.m_CheckedIndices.IsNokiDateEmpty)
			{
				list.Add( "TitleAnother" );
			}
			return list;
		}

		protected override IEnumerable<string> GetInvisibleRowNames()
		{
			// Returns an empty list, so no rows are hidden.
			return new List<string>();
		}

		protected override void AdjustItems( OutputDesignLayoutBuilder editor )
		{
		}
	}
}
