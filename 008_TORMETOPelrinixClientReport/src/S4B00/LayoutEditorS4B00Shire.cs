/*
 * Adjusts the purchase report layout from a saved condition. It sizes the third key column
 * according to which item is chosen as the third key. It also hides the amount and Komoku columns
 * the user did not select. Cells and rows are left unchanged.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using System.Collections.Generic;

namespace TORMETO.Pelrinix.Client.Report.S4B00
{
	internal class LayoutEditorS4B00Shire : PelrinixReportLayoutEditor
	{
		private BES4B00Condition m_Condition;

		public LayoutEditorS4B00Shire(BES4B00Condition condition)
		{
			m_Condition = condition;
		}

		/// <summary>
		/// ColKey3 width is the name width plus the code digit count plus 2. For example, with
		/// Komoku30, a TorihikisakiWidthDigits of 20 and a ShireKeta of 6 give 20 + 6 + 2 = 28.
		/// </summary>
		protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
		{
			switch (m_Condition.Key3)
			{
			case KomokuID.Komoku30:
				editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.ShireKeta + 2;
				break;
			case KomokuID.Komoku31:
			case KomokuID.Komoku32:
			case KomokuID.Komoku33:
			case KomokuID.Komoku34:
			case KomokuID.Komoku35:
				editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.TorihikisakiKubunWidthDigits + m_Condition.SysInfo.ShireKubunKeta + 2;
				break;
			case KomokuID.Komoku148:
				// Komoku148 adds one more digit to BumonKeta than Komoku51 and Komoku52 do. With a
				// BumonWidthDigits of 10 and a BumonKeta of 3, that gives 10 + 4 + 2 = 16.
				editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.BumonWidthDigits + (m_Condition.SysInfo.BumonKeta + 1) + 2;
				break;
			case KomokuID.Komoku51:
			case KomokuID.Komoku52:
				editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.BumonWidthDigits + m_Condition.SysInfo.BumonKeta + 2;
				break;
			case KomokuID.Komoku41:
			case KomokuID.Komoku42:
				editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.TantosyaWidthDigits + m_Condition.SysInfo.TantosyaKeta + 2;
				break;
			case KomokuID.Komoku130:
				// Komoku130 uses the Tekiyo name width alone, while Komoku60 also adds TekiyoKeta.
				editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.TekiyoWidthDigits + 2;
				break;
			case KomokuID.Komoku60:
				editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.TekiyoWidthDigits + m_Condition.SysInfo.TekiyoKeta + 2;
				break;
			case KomokuID.Komoku89:
				// Komoku89 uses a fixed 16 digits in place of a SysInfo digit count.
				editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.ProjectWidthDigits + 16 + 2;
				break;
			default:
				// Any third key not listed falls back to the Sonota width plus 2.
				editor.ColumnTypes["ColKey3"].WidthDigits = m_Condition.SonotaWidthDigits + 2;
				break;
			}
		}

		/// <summary>
		/// Each unchecked amount flag in the condition adds its column name to the list of hidden
		/// columns.
		/// </summary>
		protected override IEnumerable<string> GetInvisibleColumnNames()
		{
			List<string> list = new List<string>();
			if (!m_Condition.IsShire)
			{
				list.Add("ColShireShiresaki");
			}
			if (!m_Condition.IsHenpin)
			{
				list.Add("ColHenpin");
			}
			if (!m_Condition.IsTeiseiNebiki)
			{
				list.Add("ColTeiseiNebiki");
			}
			if (!m_Condition.IsZatsuShire)
			{
				list.Add("ColZatsuShire");
			}
			if (!m_Condition.IsJunShire)
			{
				list.Add("ColJunShire");
			}
			if (!m_Condition.IsSyozapi)
			{
				list.Add("ColSyozapi");
			}
			if (!m_Condition.IsTorihikiGokei)
			{
				list.Add("ColTorihikiGokei");
			}
			if (!m_Condition.IsSyohizei)
			{
				list.Add("ColSyohizeiTo");
			}
			// A Komoku column is hidden when either its Gokei setting is OFF or its flag is
			// unchecked, so it shows only when both allow it.
			if (m_Condition.SysInfo.SyohinKomoku1Gokei == OnOffType.OFF || !m_Condition.IsSyohinKomoku1)
			{
				list.Add("ColSyohinKomoku1");
			}
			if (m_Condition.SysInfo.SyohinKomoku2Gokei == OnOffType.OFF || !m_Condition.IsSyohinKomoku2)
			{
				list.Add("ColSyohinKomoku2");
			}
			if (m_Condition.SysInfo.SyohinKomoku3Gokei == OnOffType.OFF || !m_Condition.IsSyohinKomoku3)
			{
				list.Add("ColSyohinKomoku3");
			}
			if (m_Condition.SysInfo.ShireKomoku1Gokei == OnOffType.OFF || !m_Condition.IsShireKomoku1)
			{
				list.Add("ColShireKomoku1");
			}
			if (m_Condition.SysInfo.ShireKomoku2Gokei == OnOffType.OFF || !m_Condition.IsShireKomoku2)
			{
				list.Add("ColShireKomoku2");
			}
			if (m_Condition.SysInfo.ShireKomoku3Gokei == OnOffType.OFF || !m_Condition.IsShireKomoku3)
			{
				list.Add("ColShireKomoku3");
			}
			return list;
		}

		/// <summary>
		/// An empty list means no cells are hidden.
		/// </summary>
		protected override IEnumerable<string> GetInvisibleCellNames()
		{
			return new List<string>();
		}

		protected override IEnumerable<string> GetInvisibleRowNames()
		{
			return new List<string>();
		}

		/// <summary>
		/// No extra item adjustment is made for this layout.
		/// </summary>
		protected override void AdjustItems(OutputDesignLayoutBuilder editor)
		{
		}
	}
}
