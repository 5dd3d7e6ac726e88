/*
 * Adjusts the H7600 report layout from the user's output choices held in a BEH7600Condition. Code
 * columns widen the product and customer columns, and unticked options hide columns. For product
 * detail only, spare page width goes to the remarks column. The second-line product fields are
 * then sized to the full printed width. The base class calls these overrides; the condition is
 * only read here.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H7600
{
	class LayoutEditorH7600 : PelrinixReportLayoutEditor
	{
		private BEH7600Condition m_Condition;

		public LayoutEditorH7600(BEH7600Condition condition)
		{
			m_Condition = condition;
		}

		protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
		{
			// Adds the product-code digit count plus 2 only when codes are shown; e.g. name width
			// 30 and SyohinKeta 6 gives 40 and 38 for the two arguments.
			int skbCharCountUP = this.m_Condition.IsScd ? this.m_Condition.SysInfo.SyohinKeta + 2 : 0;
			editor.SetColumnDigits("ColSyohinMei",
				this.m_Condition.SyohinMeiWidthDigits + skbCharCountUP + 2,
				this.m_Condition.SyohinMeiWidthDigits + skbCharCountUP);

			//得意先(幅は１ポイントでは足りないので微妙に多めに取っています。
			int tokuiCharCountUP = this.m_Condition.IsTokuisakiCode ? this.m_Condition.SysInfo.TokuisakiKeta + 2 : 0;
			// Both arguments get the same value: name width, plus TokuisakiKeta + 2 when customer
			// codes are shown, plus 1.
			editor.SetColumnDigits("ColTokuisaki", this.m_Condition.TorihikisakiWidthDigits + tokuiCharCountUP + 1,
								   this.m_Condition.TorihikisakiWidthDigits + tokuiCharCountUP + 1);
		}

		protected override IEnumerable<string> GetInvisibleColumnNames()
		{
			var invisibles = new List<string>();

			if (!this.m_Condition.IsIriHako)
			{
				//表示しない
				invisibles.Add("ColIrisu");
				invisibles.Add("ColHakosu");
			}

			if (!this.m_Condition.IsZeiRitsu)
			{
				//表示しない
				invisibles.Add("ColZeiRitsu");
			}

			// Gross profit and its rate need both the system-level user flag and the user's own
			// choice; either one being off hides both columns.
			if (!this.m_Condition.SysInfo.IsArariekiUser || !this.m_Condition.IsArari)
			{
				// 表示しない
				invisibles.Add("ColArarieki");
				invisibles.Add("ColRiekiRitsu");
			}

			return invisibles;
		}

		protected override IEnumerable<string> GetInvisibleCellNames()
		{
			var invisibles = new List<string>();
			return invisibles;
		}

		protected override IEnumerable<string> GetInvisibleRowNames()
		{
			var invisibles = new List<string>();
			return invisibles;
		}

		protected override void OnEdit(OutputDesignLayoutBuilder editor)
		{
			//ページ幅フィット設定
			if (this.m_Condition.DetailType == DetailType.Syohin)
			{
				//同行項目列を除く印字項目列の幅﹦用紙幅
				float adjustWidth = editor.Page.MinWidth - editor.GetAllColumnsWidth();

				// Only a positive shortfall is handled; when the columns already reach or exceed
				// the page minimum width, nothing is resized.
				if (adjustWidth > 0.0)
				{
					//備考列で余りの幅を消化します
					editor.ColumnTypes.Find("ColBiko").WidthDigits = 0;
					// The digit count is cleared before the spare width is added to the remarks
					// column.
					editor.ColumnTypes.Find("ColBiko").Width += adjustWidth;
				}

				var printLayoutColumnNames = new List<string>
				{
					"ColSyohinMei",
					"ColIrisu",
					"ColHakosu",
					"ColSuryo",
					"ColTani",
					"ColTanka",
					"Colkingaku",
					"ColZeiRitsu",
					"ColSyohizei",
					"ColBiko",
					"ColArarieki",
					"ColRiekiRitsu"
				};

				// Runs after the remarks column has been widened, so the sum includes the spare
				// width; hidden columns in the list are still passed to GetColumnWidth.
				editor.GetBodyItem("SyohinMei2").Width = printLayoutColumnNames.Sum(col => editor.GetColumnWidth(col)).ToString();
				editor.GetBodyItem("KikakuKataban").Width = printLayoutColumnNames.Sum(col => editor.GetColumnWidth(col)).ToString();
			}
			// The base edit runs last, after all widths have been set.
			base.OnEdit(editor);
		}

	}
}
