/*
 * Formats the printed table layout of the credit receivable detail report and decides its page
 * breaks. Each item reads the first header condition along with the current and previous records.
 * Header items get the Key1 heading and the settlement-date range. Detail items get the Key2
 * heading, blanked dates, truncated customer and settlement-company text, tax formats and a count
 * label. When Key3 groups by customer or settlement company, only the group's top row shows that
 * name. A Key1 or period total forces a page break unless a Key1 second total or a period total
 * follows.
 */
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
	public class OutputDocumentPrintTable : OutputDocumentBase
	{
		#region " TORMETO 自動生成コード（削除したりその内容を編集するとプラグインエラーになる場合があります。） "

		protected override void OnBeginItemPrint(DocumentContext context)
		{
			base.OnBeginItemPrint(context);
			var condition = ((List<BEH6F00Condition>)context.Header).First();
			var target = (OutputEntity)context.Record;
			// The previous record is only used by IsOutputSpot, which checks it for null.
			var previousTarget = (OutputEntity)context.PeekPreviousRecord();
			if (context.Item.OutputClass == OutputClass.Header)
			{
				switch (context.Item.Name)
				{
					// The heading is the key's display name, a full-width colon, then the record's
					// Key1 code and names. BumonGroup uses its own formatter driven by
					// SysInfo.BumonKeta, and every other key goes through the generic EditCode.
					case "Key1Title":
						// 1重指定の内容
						var keyName = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo);
						var keyValue = string.Empty;
						if (condition.Key1 == KomokuID.BumonGroup)
							keyValue = KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, target.Key1Code, target.Key1Mei1);
						else
							keyValue = KomokuEdit.EditCode(condition.Key1, condition.SysInfo, target.Key1Code, target.Key1Mei1, target.Key1Mei2);
						context.Item.Value = keyName + "：" + keyValue;
						break;

					case "TitleOther":
						// 日付条件の内容
						context.Item.Value = "決済日　" + KomokuEdit.EditDateFromTo(condition.SysInfo.Nengo, condition.KessaibiFrom, condition.KessaibiTo);
						break;
				}
				// Header items return here, so the detail switch below never runs for them.
				return;
			}
			if (context.Item.OutputClass == OutputClass.Detail)
			{
				switch (context.Item.Name)
				{
					case "Key2Title":
						// 2重指定の内容
						var key2Value = string.Empty;
						// Same BumonGroup split as the Key1 heading; the result is prefixed with a
						// square mark.
						if (condition.Key2 == KomokuID.BumonGroup)
							key2Value = KomokuEdit.EditFormBumonGroupCode(condition.SysInfo.BumonKeta, target.Key2Code, target.Key2Mei1);
						else
							key2Value = KomokuEdit.EditCode(condition.Key2, condition.SysInfo, target.Key2Code, target.Key2Mei1, target.Key2Mei2);
						context.Item.Value = "■" + key2Value;
						break;

					case "Kessaibi":
						// 決済日がゼロか、決済日別の3重指定の2行目以降ならば出力しない
						if (target.Kessaibi == 0 || condition.Key3 == KomokuID.Kessaibi && target.IsKey3TopRow == false)
							context.Item.Value = null;
						break;

					case "Uriagebi":
						// 売掛日が0ならば出力しない
						if (target.Uriagebi == 0)
							context.Item.Value = null;
						break;

					case "Tokuisaki1":
						// 得意先チェックコードが0の場合は異なる出力を行う
						context.Item.Value = GetTokuisaki1Value(condition, previousTarget, target);
						break;

					case "Tokuisaki2":
						context.Item.Value = GetTokuisaki2Value(condition, previousTarget, target);
						break;

					case "Kessaikaisya1":
						context.Item.Value = GetKessaikaisya1Value(condition, target);
						break;

					case "Kessaikaisya2":
						context.Item.Value = GetKessaikaisya2Value(condition, target);
						break;

					// The format depends on the fee tax type. NotApplicable replaces the value
					// with a label and clears both the format and the minus colouring.
					// ExcludingTax and ExemptExcludingTax use the angle-bracket format. Every
					// other type uses the parenthesised one.
					case "Syohizei1":
						// 課税区分
						if (target.FeeZeiType == BEH6F00.ZeiType.NotApplicable)
						{
							// 非課税
							context.Item.Format = string.Empty;
							context.Item.Value = "非課税";
							context.Item.UseMinusColor = false;
						}
						else if (target.FeeZeiType == BEH6F00.ZeiType.ExcludingTax || target.FeeZeiType == BEH6F00.ZeiType.ExemptExcludingTax)
						{
							context.Item.Format = "<S,SSS,SSS,SS9>";
						}
						else
						{
							context.Item.Format = "(S,SSS,SSS,SS9)";
						}
						break;

					case "Syohizei2":
						// Printed only for ExemptExcludingTax, which matches
						// OutputEntity.Syohizei2, the only case where that value is non-zero.
						if (target.FeeZeiType != BEH6F00.ZeiType.ExemptExcludingTax)
							context.Item.Cancel = true;
						else
							context.Item.Format = "(S,SSS,SSS,SS9)";
						break;

					case "Kensu":
						// Example: 1234 becomes "1,234 件".
						context.Item.Value = string.Format("{0:#,0} 件", target.Kensu);
						break;
				}
			}
		}

		/// <summary>
		/// The width passed to GetStartSubString is TorihikisakiDisplayDigits + TokuisakiKeta + 2;
		/// for instance, 40 + 6 + 2 = 48.
		/// </summary>
		private string GetTokuisaki1Value(BEH6F00Condition condition, OutputEntity previousTarget, OutputEntity target)
		{
			if (IsOutputSpot(condition, previousTarget, target))
			{
				// A spot row uses SpotTokuisaki1, which leaves the code column blank and shows
				// only name 1. It is shown even when the row is not the group's top row.
				return StringTool.GetStartSubString(target.SpotTokuisaki1,
					(condition.TorihikisakiDisplayDigits + condition.SysInfo.TokuisakiKeta + 2));
			}
			else
			{
				// Under customer grouping, rows after the group's top row leave the customer
				// blank.
				if (condition.Key3 == KomokuID.Tokuisaki && target.IsKey3TopRow == false)
				{
					return string.Empty;
				}
				return StringTool.GetStartSubString(target.Tokuisaki1,
					condition.TorihikisakiDisplayDigits + condition.SysInfo.TokuisakiKeta + 2);
			}
		}

		private string GetTokuisaki2Value(BEH6F00Condition condition, OutputEntity previousTarget, OutputEntity target)
		{
			// Spot rows always show the second name line. Other rows follow the same top-row rule
			// as line one.
			if (IsOutputSpot(condition, previousTarget, target) == false)
			{
				if (condition.Key3 == KomokuID.Tokuisaki && target.IsKey3TopRow == false)
				{
					return string.Empty;
				}
			}
			return StringTool.GetStartSubString(target.Tokuisaki2, condition.TorihikisakiDisplayDigits + condition.SysInfo.TokuisakiKeta + 2);
		}

		/// <summary>
		/// A spot row needs all of the following: customer Key3 grouping, the Tokuisaki calculation
		/// choice, a customer code made of TokuisakiKeta '0' characters, and a directly preceding
		/// Tokuisaki-kind record with the same code. If there is no previous record, the row is
		/// never a spot row.
		/// </summary>
		private bool IsOutputSpot(BEH6F00Condition condition, OutputEntity previousTarget, OutputEntity target)
		{
			return (condition.Key3 == KomokuID.Tokuisaki
					&& condition.CalculateTokuisaki == BEH6F00Condition.SelectedTokuisaki.Tokuisaki
					&& target.TokuisakiCode == new string('0', condition.SysInfo.TokuisakiKeta)
					&& previousTarget != null
					&& previousTarget.DataKubun == BEH6F00.DataKubunType.Tokuisaki
					&& previousTarget.TokuisakiCode == target.TokuisakiCode);
		}

		/// <summary>
		/// Both settlement-company lines blank every non-top row under settlement-company Key3
		/// grouping. They are truncated to TorihikisakiDisplayDigits + KessaikaisyaKeta + 2.
		/// </summary>
		private string GetKessaikaisya1Value(BEH6F00Condition condition, OutputEntity target)
		{
			if (condition.Key3 == KomokuID.Kaisyabetu && target.IsKey3TopRow == false)
			{
				return string.Empty;
			}
			return StringTool.GetStartSubString(target.Kessaikaisya1,
				condition.TorihikisakiDisplayDigits + condition.SysInfo.KessaikaisyaKeta + 2);
		}

		private string GetKessaikaisya2Value(BEH6F00Condition condition, OutputEntity target)
		{
			if (condition.Key3 == KomokuID.Kaisyabetu && target.IsKey3TopRow == false)
			{
				return string.Empty;
			}
			return StringTool.GetStartSubString(target.Kessaikaisya2,
				condition.TorihikisakiDisplayDigits + condition.SysInfo.KessaikaisyaKeta + 2);
		}

		protected override bool NeedToNextPage(DocumentContext context)
		{
			// The base decision is computed first. It is returned whenever the Key1 rule below
			// does not apply, including when there is no current or next record.
			var tormetoNeedToNextPage = base.NeedToNextPage(context);
			var condition = ((List<BEH6F00Condition>)context.Header).First();
			var target = context.Record as OutputEntity;
			var nextTarget = context.PeekNextRecord() as OutputEntity;

			// １重指定がなしの場合は標準の改頁とする
			if (condition.Key1 == KomokuID.None)
				return tormetoNeedToNextPage;

			// 現在のレコードが1重指定または期間の合計行の場合のみ
			if (target != null && nextTarget != null &&
				(target.DataKubun == BEH6F00.DataKubunType.Key1Total ||
				target.DataKubun == BEH6F00.DataKubunType.Key1Total2 ||
				target.DataKubun == BEH6F00.DataKubunType.KikanTotal ||
				target.DataKubun == BEH6F00.DataKubunType.KikanTotal2))
			{
				// This overrides the base decision in both directions. Example: a Key1Total
				// followed by KikanTotal gives no break, so the period total stays on the same
				// page. A KikanTotal followed by a Kiji row gives a break, so the next group
				// starts a new page.
				return nextTarget.DataKubun != BEH6F00.DataKubunType.Key1Total2
					&& nextTarget.DataKubun != BEH6F00.DataKubunType.KikanTotal
					&& nextTarget.DataKubun != BEH6F00.DataKubunType.KikanTotal2;
			}

			return tormetoNeedToNextPage;
		}

		#endregion
	}
}
