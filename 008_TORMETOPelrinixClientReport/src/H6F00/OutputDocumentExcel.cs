/*
 * Adapts the credit receivable detail report to Excel output. Each page's sheet name follows the
 * Key3 grouping of the first header condition. Date and data-kind detail cells are written as
 * plain integers. Fee tax amount cells are cancelled according to the fee tax type. Three caption
 * overrides build the code, name-1 and name-2 column headings for a key from the name the system
 * info gives for it, with trailing spaces trimmed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.OutputTools;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// クレジット債権管理、債権明細表の出力用プラグインToolクラスです。
	/// </summary>
	public class OutputDocumentExcel : OutputDocumentBase
	{
		#region " TORMETO 自動生成コード（削除したりその内容を編集するとプラグインエラーになる場合があります。） "

		protected override void OnBeginPage(DocumentContext context)
		{
			base.OnBeginPage(context);
			// Only customer, settlement company and settlement date groupings are accepted as
			// Key3. Any other value, such as None, stops output with an exception before anything
			// is written to the page.
			switch (((List<BEH6F00Condition>)context.Header).First().Key3)
			{
				case KomokuID.Tokuisaki:
					context.SheetName = "ｸﾚｼﾞｯﾄ債権明細表（得意先別）";
					break;
				case KomokuID.Kaisyabetu:
					context.SheetName = "ｸﾚｼﾞｯﾄ債権明細表（決済会社別）";
					break;
				case KomokuID.Kessaibi:
					context.SheetName = "ｸﾚｼﾞｯﾄ債権明細表（決済日別）";
					break;
				default:
					throw new TormetoArgumentException("不適切な値が設定されています。");
			}
		}

		protected override void OnBeginItemExcel(DocumentContext context)
		{
			base.OnBeginItemExcel(context);
			var entity = (OutputEntity)context.Record;
			if (context.Item.OutputClass == OutputClass.Detail)
			{
				switch (context.Item.Name)
				{
					case "Uriagebi":
						// These values are converted to int so the cell receives a number rather
						// than the entity's own typed value.
						context.Item.Value = (int)entity.Uriagebi;
						break;

					case "Kessaibi":
						context.Item.Value = (int)entity.Kessaibi;
						break;

					case "DataKubun":
						context.Item.Value = (int)entity.DataKubun;
						break;

					case "FeeSotoZeigaku":
						// 課税区分が「非課税」と「内税」の場合は、外税額を表示しない
						context.Item.Cancel = entity.FeeZeiType == BEH6F00.ZeiType.NotApplicable || entity.FeeZeiType == BEH6F00.ZeiType.InTax;
						break;

					case "FeeUchiZeigaku":
						// 課税区分が「非課税」と「外税」の場合は、内税額を表示しない
						context.Item.Cancel = entity.FeeZeiType == BEH6F00.ZeiType.NotApplicable || entity.FeeZeiType == BEH6F00.ZeiType.ExcludingTax;
						break;
				}
			}
		}

		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			// GetName is called before the switch, so it runs even for BumonGroup, whose heading
			// ignores the system name.
			var keyName = sysInfo.GetName(key).TrimEnd();
			switch (key)
			{
				// マスタなしの場合
				case KomokuID.Kikan:
				case KomokuID.Kessaibi:
					return keyName;

				// 得意先部門の場合
				case KomokuID.BumonGroup:
					return "部門グループコード";

				// マスタありの場合
				case KomokuID.Tokuisaki:
				case KomokuID.Bumon:
				case KomokuID.Tantosya:
				case KomokuID.Bunrui1:
				case KomokuID.Bunrui2:
				case KomokuID.Kaisyabetu:
				case KomokuID.BesshiBumon:
				case KomokuID.BesshiTantosya:
				case KomokuID.BesshiKaisyabetu:
				case KomokuID.KessaibiKaisyabetu:
				case KomokuID.KessaibiTokuisaki:
					return keyName + "コード";

				default:
					throw new TormetoArgumentException("想定外の値が渡されました。");
			}
		}

		/// <summary>
		/// Kikan and Kessaibi are not listed here, so unlike the code caption they fall to the
		/// default case and throw.
		/// </summary>
		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			var keyName = sysInfo.GetName(key).TrimEnd();
			switch (key)
			{
				// 得意先部門の場合
				case KomokuID.BumonGroup:
					return "部門グループ名";

				// マスタありの場合
				case KomokuID.Tokuisaki:
				case KomokuID.Kaisyabetu:
					return keyName + "名１";

				case KomokuID.Bumon:
				case KomokuID.Tantosya:
				case KomokuID.Bunrui1:
				case KomokuID.Bunrui2:
				case KomokuID.BesshiBumon:
				case KomokuID.BesshiTantosya:
				case KomokuID.BesshiKaisyabetu:
				case KomokuID.KessaibiKaisyabetu:
				case KomokuID.KessaibiTokuisaki:
					return keyName + "名";

				default:
					throw new TormetoArgumentException("想定外の値が渡されました。");
			}
		}

		protected override string SetExcelKeyMei2Caption(KomokuID key, BESysInfo sysInfo)
		{
			var keyName = sysInfo.GetName(key).TrimEnd();
			switch (key)
			{
				// マスタありの場合
				case KomokuID.Tokuisaki:
				case KomokuID.Kaisyabetu:
					return keyName + "名２";

				default:
					return string.Empty;
			}
		}
		
		#endregion
	}
}
