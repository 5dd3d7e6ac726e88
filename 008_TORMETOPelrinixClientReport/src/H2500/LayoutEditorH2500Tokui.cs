/*
 * Configures the customer-facing estimate detail layout from a condition object supplied at
 * construction. Four override hooks of the base layout editor use it. SetColumnDigits sizes the
 * code and product columns from system digit settings. The two name-list methods report which
 * columns and cells to hide, based on the condition's flags. AdjustItems places the
 * spec/color/size, second product name and total items using the measured column widths. Every
 * method reads only the stored condition and the editor passed in.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H2500
{
	/// <summary>
	/// 見積書 明細様式設定のレイアウトフィールド編集クラス(得意先用)
	/// </summary>
	internal class LayoutEditorH2500Tokui : PelrinixReportLayoutEditor
	{
		/// <summary>
		/// Set once by the constructor and never reassigned; every override reads its flags and
		/// system settings.
		/// </summary>
		private readonly BEH2500Condition m_Condition;


		public LayoutEditorH2500Tokui(BEH2500Condition beCondition)
		{
			m_Condition = beCondition;
		}


		protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
		{
			// Six digits for the normal slip-number setting, eight otherwise. The column width is
			// one more than the display digits, so the normal setting gives width 7 and display 6.
			int mitsumoriNoDigits = m_Condition.SysInfo.DenpyoNoKeta == DenpyoNoKetaType.Normal ? 6 : 8;
			editor.SetColumnDigits("ColMitsumoriNo", mitsumoriNoDigits + 1, mitsumoriNoDigits);
			// Code columns follow the same pattern: the display is the configured digit count and
			// the width is one more.
			editor.SetColumnDigits("ColBumonCode", m_Condition.SysInfo.BumonKeta + 1, m_Condition.SysInfo.BumonKeta);
			editor.SetColumnDigits("ColTantosyaCode", m_Condition.SysInfo.TantosyaKeta + 1, m_Condition.SysInfo.TantosyaKeta);
			editor.SetColumnDigits("ColSokoCode", m_Condition.SysInfo.SokoKeta + 1, m_Condition.SysInfo.SokoKeta);

			// When product codes are shown, the Key3 column grows by the product code digits plus
			// two. For example, 13 code digits add 15; without codes it adds 0.
			int scdKeta = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 : 0;
			// Width is name width + code extra + 2 and display is name display + code extra. With
			// name digits 20/20 and extra 15, this gives width 37 and display 35.
			editor.SetColumnDigits("ColKey3", m_Condition.SyohinMeiWidthDigits + scdKeta + 2, m_Condition.SyohinMeiDisplayDigits + scdKeta);
		}


		protected override IEnumerable<string> GetInvisibleColumnNames()
		{
			var invisibleItemNames = new List<string>();
			// The cost and profit columns below stay visible only when this user flag and the
			// matching condition flag are both set.
			var isArariek = m_Condition.SysInfo.IsArariekiUser;

			if (!m_Condition.IsKeteibi)
			{
				invisibleItemNames.Add("ColKeteibi");
				invisibleItemNames.Add("ColKeteiMark");
			}

			if (!m_Condition.IsBmnTan)
			{
				invisibleItemNames.Add("ColBumonCode");
				invisibleItemNames.Add("ColTantosyaCode");
			}

			if (!m_Condition.IsTaniKubun)
			{
				invisibleItemNames.Add("ColTaniKubun");
			}

			// The warehouse code is hidden when it is not requested, or whenever inventory
			// management is set to Hold, even if it was requested.
			if (!m_Condition.IsSoko || m_Condition.SysInfo.ZaikoKanri == RevOnOffType.Hold)
			{
				invisibleItemNames.Add("ColSokoCode");
			}

			if (!m_Condition.IsIriHako)
			{
				invisibleItemNames.Add("ColIrisu");
				invisibleItemNames.Add("ColHakosu");
			}

			if (!m_Condition.IsTani)
			{
				invisibleItemNames.Add("ColTani");
			}

			if (!m_Condition.IsTaniKubun1SuryoTani)
			{
				invisibleItemNames.Add("ColTaniKubun1Suryo");
				invisibleItemNames.Add("ColTaniKubun1Tani");
			}

			if (!m_Condition.IsZeikomiKingakuMark)
			{
				invisibleItemNames.Add("ColMitsumoriKingakuZeikomiMark");
			}

			if (!m_Condition.IsZeiRitsu)
			{
				invisibleItemNames.Add("ColZeiRitsu_KeigenZeiRitsuMark");
				invisibleItemNames.Add("ColZeiRitsuMark");
			}

			if (!m_Condition.IsZei)
			{
				invisibleItemNames.Add("ColSyohiZeiTo");
			}

			if (!m_Condition.IsHyo)
			{
				invisibleItemNames.Add("ColHyojunKakaku");
			}

			if (!(isArariek && m_Condition.IsGenka))
			{
				invisibleItemNames.Add("ColGenka_ZeikomiMark");
				invisibleItemNames.Add("ColGenkaZeikomiMark");
			}
			
			// ColGenkaZeikomiMark is also added by the check above, so it can appear twice in the
			// returned list.
			if (!(isArariek && m_Condition.IsZeikomiGenkaMark))
			{
				invisibleItemNames.Add("ColGenkaZeikomiMark");
			}

			if (!(isArariek && m_Condition.IsGenkaZeiRitsu))
			{
				invisibleItemNames.Add("ColGenkaZeiRitsu_KeigenZeiRitsuMark");
				invisibleItemNames.Add("ColGenkaZeiRitsuMark");
			}

			if (!(isArariek && m_Condition.IsArari))
			{
				invisibleItemNames.Add("ColArarieki");
			}

			if (!(isArariek && m_Condition.IsRitsu))
			{
				invisibleItemNames.Add("ColRiekiritsu");
			}

			if (!m_Condition.IsBaitan)
			{
				invisibleItemNames.Add("ColBaiTanka");
			}

			if (!m_Condition.IsBaika)
			{
				invisibleItemNames.Add("ColBaikaKingaku");
			}

			if (!m_Condition.IsSKomoku1)
			{
				invisibleItemNames.Add("ColSyohinKomoku1");
			}

			if (!m_Condition.IsSKomoku2)
			{
				invisibleItemNames.Add("ColSyohinKomoku2");
			}

			if (!m_Condition.IsSKomoku3)
			{
				invisibleItemNames.Add("ColSyohinKomoku3");
			}

			if (!m_Condition.IsUKomoku1)
			{
				invisibleItemNames.Add("ColUriageKomoku1");
			}

			if (!m_Condition.IsUKomoku2)
			{
				invisibleItemNames.Add("ColUriageKomoku2");
			}

			if (!m_Condition.IsUKomoku3)
			{
				invisibleItemNames.Add("ColUriageKomoku3");
			}

			if (!m_Condition.IsBiko)
			{
				invisibleItemNames.Add("ColBiko");
			}

			// Names appear in the order the checks run; the list is empty when every option is on.
			return invisibleItemNames;
		}


		protected override IEnumerable<string> GetInvisibleCellNames()
		{
			var invisibleItemNames = new List<string>();

			// The Key1 title cell is hidden when no item is chosen for the first key.
			if (m_Condition.Key1 == KomokuID.None)
			{
				invisibleItemNames.Add("Key1Title");
			}

			// The shared caption and value cells are hidden only when spec, color and size are all
			// off.
			if (!m_Condition.IsKikaku && !m_Condition.IsColor && !m_Condition.IsSize)
			{
				invisibleItemNames.Add("Kikaku_Color_SizeCaption");
				invisibleItemNames.Add("Kikaku_Color_Size");
			}

			if (!m_Condition.IsSyohinMei2)
			{
				invisibleItemNames.Add("SyohinMei2Caption");
				invisibleItemNames.Add("SyohinMei2");
			}

			return invisibleItemNames;
		}


		protected override void AdjustItems(OutputDesignLayoutBuilder editor)
		{
			// C2の横位置をC1基準で決定
			float c1Width = 0;
			c1Width += editor.GetColumnWidth("ColMitsumoribi");
			c1Width += editor.GetColumnWidth("ColKeteibi");
			c1Width += editor.GetColumnWidth("ColKeteiMark");
			c1Width += editor.GetColumnWidth("ColMitsumoriNo");
			c1Width += editor.GetColumnWidth("ColBumonCode");
			c1Width += editor.GetColumnWidth("ColTantosyaCode");
			c1Width += editor.GetColumnWidth("ColSokoCode");

			// Item positions and widths are set as strings, so the summed width is converted once
			// and reused for every item placed at the second column.
			var c2Left = c1Width.ToString();
			var kikakuCaptionItem = editor.GetHeaderItem("Kikaku_Color_SizeCaption");
			kikakuCaptionItem.Left = c2Left;

			var kikakuColorSizeItem = editor.GetBodyItem("Kikaku_Color_Size");

			// Digits start from the spec display digits, plus the product code digits and two when
			// codes are shown.
			var scdKeta = m_Condition.IsScd ? m_Condition.SysInfo.SyohinKeta + 2 + m_Condition.KikakuKatabanDisplayDigits : m_Condition.KikakuKatabanDisplayDigits;
			// Adds fixed room of 2, 7 and 5 digits, with two more for the width. For spec 20
			// without codes, display is 34 and width 36.
			kikakuColorSizeItem.DisplayDigits = scdKeta + 2 + 7 + 5;
			kikakuColorSizeItem.WidthDigits = scdKeta + 2 + 7 + 5 + 2;

			// 商品名2のWidthをKey3からBiko列までのWidthの合計で決定
			var widthColumns = new List<string>
				{
					"ColKey3",
					"ColTaniKubun",
					"ColIrisu",
					"ColHakosu",
					"ColSuryo",
					"ColTani",
					"ColTaniKubun1Suryo",
					"ColTaniKubun1Tani",
					"ColTanka",
					"ColMitsumoriKingaku_ZeikomiMark",
					"ColMitsumoriKingakuZeikomiMark",
					"ColZeiRitsu_KeigenZeiRitsuMark",
					"ColZeiRitsuMark",
					"ColSyohiZeiTo",
					"ColHyojunKakaku",
					"ColGenka_ZeikomiMark",
					"ColGenkaZeikomiMark",
					"ColGenkaZeiRitsu_KeigenZeiRitsuMark",
					"ColGenkaZeiRitsuMark",
					"ColArarieki",
					"ColRiekiritsu",
					"ColBaiTanka",
					"ColBaikaKingaku",
					"ColSyohinKomoku1",
					"ColSyohinKomoku2",
					"ColSyohinKomoku3",
					"ColUriageKomoku1",
					"ColUriageKomoku2",
					"ColUriageKomoku3",
					"ColBiko"
				};

			// The second product name spans the summed widths of every listed column, from ColKey3
			// through ColBiko.
			editor.GetBodyItem("SyohinMei2").Width = widthColumns.Sum(col => editor.GetColumnWidth(col)).ToString();

			// 規格型番・カラー・サイズ,商品名(2行目),合計の横位置をCOL２位置にする
			var items = editor.BodyItems.FindAll(item =>
				item.Name == "Kikaku_Color_Size" ||
				item.Name == "SyohinMei2"
				);

			if (items != null)
			{
				items.ForEach(item => item.Left = c2Left);
			}

			// The first nine names run from ColKey3 to ColTanka, so the total spans only up to the
			// unit price column.
			var denpyoTotalWidth = widthColumns.Take(9).Sum(col => editor.GetColumnWidth(col)).ToString();
			// Each DenpyoTotal item starts at the second column and gets the same width.
			foreach (var item in editor.BodyItems.FindAll(item => item.Name == "DenpyoTotal"))
			{
				item.Left = c2Left;
				item.Width = denpyoTotalWidth;
			}
		}
	}
}
