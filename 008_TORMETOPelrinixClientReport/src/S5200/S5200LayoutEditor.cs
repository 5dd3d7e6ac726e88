/*
 * Edits the report layout from a BES5200Condition supplied at construction. It hides the columns
 * and cells whose output flags are off, chooses the purchase-amount columns from ShiredakaType,
 * and sets the width of ColShiharaisaki. It also sets a width on the lines in ColSashihikiZandaka
 * and can make RowDefault the default row type. Each method is an override that reads the shared
 * m_Condition.
 */
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.S5200
{
	internal class S5200LayoutEditor : PelrinixReportLayoutEditor
	{
		private readonly BES5200Condition m_Condition;

		public S5200LayoutEditor(BES5200Condition beCondition)
		{
			m_Condition = beCondition;
		}

		protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
		{
			// Only when IsInsatsuFlg is false does each "Line" item in the ColSashihikiZandaka
			// column get its Width set to "1/1".
			if (!m_Condition.IsInsatsuFlg)
			{
				List<OutputItem> list = editor.BodyItems.FindAll((OutputItem item) => item.Name == "Line" && item.ColumnType == "ColSashihikiZandaka");
				if (list != null)
				{
					list.ForEach(delegate(OutputItem line)
					{
						line.Width = "1/1";
					});
				}
			}
		}

		protected override IEnumerable<string> GetInvisibleColumnNames()
		{
			List<string> list = new List<string>();
			if (m_Condition.OutputTarget == OutputTargetRMSJ.Shiwake)
			{
				list.Add("ColSeisanbi");
			}
			if (!m_Condition.IsZengetsuZandaka)
			{
				list.Add("ColZengetsuZandaka");
			}
			// ColShiharaiChoseigaku is hidden whenever Shiharaigaku is off, whatever its own flag
			// says, which matches the dependency in the dialog.
			if (!m_Condition.IsShiharaigaku)
			{
				list.Add("ColShiharaigaku");
				list.Add("ColShiharaiChoseigaku");
			}
			else if (!m_Condition.IsShiharaiChoseigaku)
			{
				list.Add("ColShiharaiChoseigaku");
			}
			if (!m_Condition.IsKurikoshiKingaku)
			{
				list.Add("ColKurikoshiKingaku");
			}
			if (!m_Condition.IsZeiRitsuBetsuUchiwake)
			{
				list.Add("ColZeiRitsu");
			}
			// Example: with ZeikomiShiredaka, only ColZeikomiShiredaka of the amount columns
			// stays. With ShirenukiSyohizeiTo, the else branch leaves ColShiredaka and
			// ColSyohizeiTo. With any other value that reaches the else branch,
			// ColZeikomiShiredaka is kept as well.
			if (m_Condition.ShiredakaType == AmountDisplayType.ZeikomiShiredaka)
			{
				list.Add("ColShiredaka");
				list.Add("ColSyohizeiTo");
				list.Add("ColUchiSyohizeiTo");
			}
			else if (m_Condition.ShiredakaType == AmountDisplayType.ZeikomiUchiSyohizeiTo)
			{
				list.Add("ColShiredaka");
				list.Add("ColSyohizeiTo");
			}
			else
			{
				list.Add("ColUchiSyohizeiTo");
				if (m_Condition.ShiredakaType == AmountDisplayType.ShirenukiSyohizeiTo)
				{
					list.Add("ColZeikomiShiredaka");
				}
			}
			if (!m_Condition.IsZandakaChosei)
			{
				list.Add("ColZandakaChosei");
			}
			if (!m_Condition.IsShiharaiYoteibi)
			{
				list.Add("ColShiharaiYoteibi");
			}
			if (!m_Condition.IsShiharaiHoho)
			{
				list.Add("ColShiharaiHoho");
			}
			if (!m_Condition.IsDenpyoMaisu)
			{
				list.Add("ColDenpyoMaisu");
			}
			if (!m_Condition.IsSyohizeiChoseigaku)
			{
				list.Add("ColSyohizeiChoseigaku");
			}
			return list;
		}

		protected override IEnumerable<string> GetInvisibleCellNames()
		{
			List<string> list = new List<string>();
			// Key1Title is hidden when no first key item is chosen.
			if (m_Condition.Key1 == KomokuID.None)
			{
				list.Add("Key1Title");
			}
			if (!m_Condition.IsInsatsuFlg)
			{
				list.Add("InsatsuFlgCaption");
			}
			return list;
		}

		protected override void AdjustItems(OutputDesignLayoutBuilder editor)
		{
			// The width adds two to the name digits plus the ShireKeta code length; for example 20
			// + 6 + 2 = 28. The display digits are passed separately.
			int num = m_Condition.TorihikisakiWidthDigits + m_Condition.SysInfo.ShireKeta + 2;
			editor.SetColumnDigits("ColShiharaisaki", num, m_Condition.TorihikisakiDisplayDigits);
		}

		protected override void OnEdit(OutputDesignLayoutBuilder editor)
		{
			base.OnEdit(editor);
			RowType rowType = editor.RowTypes.Find("RowDefault");
			// RowDefault is marked as the default row only when the tax-rate breakdown is off and
			// the layout is not an Excel design.
			if (!m_Condition.IsZeiRitsuBetsuUchiwake && !editor.IsExcelDesign)
			{
				rowType.Default = true;
			}
		}
	}
}
