/*
 * Decides row layouts and fills cell values for a report whose header is a list of
 * BEH4G00Condition and whose records are H4G00OutputEntity. Per record, SetRowType clears the
 * extra row list, then picks a key-2 row or hands off to SetMeisaiRowType for detail rows.
 * OnBeginItemCommon fills titles and captions from the first condition's SysInfo plus two
 * Excel-only fields, and OnBeginItemPrint rewrites Excel cells with width-limited text.
 * NeedToNextPage starts a new page when Key1Code changes, except in Excel. Each method reads
 * list[0], so the header must be a non-empty List<BEH4G00Condition>.
 */
using System.Collections.Generic;
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H4G00
{
	internal class H4G00OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH4G00Condition>
	{
		public H4G00OutputDocumentBase()
		{
		}

		protected override void OnBeginPage(DocumentContext context)
		{
			base.OnBeginPage(context);
			// Only Excel output gets the fixed sheet name; other output types keep what the base
			// set.
			if (context.OutputType == OutputType.Excel)
			{
				context.SheetName = "無実績一覧表";
			}
		}

		protected virtual void SetMeisaiRowType(DocumentContext context)
		{
			// A header that is not this list type makes list null, and an empty list makes list[0]
			// throw.
			List<BEH4G00Condition> list = context.Header as List<BEH4G00Condition>;
			H4G00OutputEntity h4G00OutputEntity = context.Record as H4G00OutputEntity;
			BEH4G00Condition bEH4G00Condition = list[0];
			// The multi-line layout needs three things: key3 is the product key, at least one of
			// the four extra fields is enabled, and output is not Excel. Every other case gets the
			// single RowDefault.
			if (bEH4G00Condition.Key3 == KomokuID.SyohinKey && ((bEH4G00Condition.IsSyohinMei2 || bEH4G00Condition.IsKikaku || bEH4G00Condition.IsColor || bEH4G00Condition.IsSize) && context.OutputType != OutputType.Excel))
			{
				h4G00OutputEntity.RowType = "RowDefault_1Line";
				if (bEH4G00Condition.IsSyohinMei2 && !string.IsNullOrEmpty(h4G00OutputEntity.SyohinMei2))
				{
					h4G00OutputEntity.AnyRowTypes.Add("RowSyohinMei2");
				}
				// Spec, colour and size share one extra row. For example, IsColor on with Color
				// "Red" and IsKikaku on with an empty KikakuKataban adds RowKikakuKataban once.
				if (bEH4G00Condition.IsKikaku && !string.IsNullOrEmpty(h4G00OutputEntity.KikakuKataban) || bEH4G00Condition.IsColor && !string.IsNullOrEmpty(h4G00OutputEntity.Color) || bEH4G00Condition.IsSize && !string.IsNullOrEmpty(h4G00OutputEntity.Size))
				{
					h4G00OutputEntity.AnyRowTypes.Add("RowKikakuKataban");
				}
				// When neither extra row has text, a blank row is added so the record still
				// carries one extra row.
				if (h4G00OutputEntity.AnyRowTypes.Count == 0)
				{
					h4G00OutputEntity.AnyRowTypes.Add("RowBlank");
				}
			}
			else
			{
				h4G00OutputEntity.RowType = "RowDefault";
			}
		}

		protected override void SetRowType(DocumentContext context)
		{
			H4G00OutputEntity h4G00OutputEntity = context.Record as H4G00OutputEntity;
			// Clearing first keeps repeated calls on the same record from piling up extra rows.
			h4G00OutputEntity.AnyRowTypes.Clear();
			// Any DataKubun other than the two handled values throws TormetoArgumentException.
			switch (h4G00OutputEntity.DataKubun)
			{
			case BEH4G00.DataKubunType.汎用キー2数字コード:
				h4G00OutputEntity.RowType = "RowKey2";
				return;
			default:
				throw new TormetoArgumentException();
			case BEH4G00.DataKubunType.Default:
				SetMeisaiRowType(context);
				return;
			}
		}

		protected override void OnBeginItemCommon(DocumentContext context)
		{
			base.OnBeginItemCommon(context);
			// Unnamed items keep whatever the base assigned.
			if (string.IsNullOrEmpty(context.Item.Name))
			{
				return;
			}
			List<BEH4G00Condition> list = context.Header as List<BEH4G00Condition>;
			H4G00OutputEntity h4G00OutputEntity = context.Record as H4G00OutputEntity;
			switch (context.Item.OutputClass)
			{
			default:
				return;
			case OutputClass.Value:
				switch (context.Item.Name)
				{
				case "Key1Title":
				{
					// With no key1 the title is left unchanged.
					if (list[0].Key1 == KomokuID.None)
					{
						break;
					}
					string value = KomokuEdit.EditBunruiId(list[0].Key1, list[0].SysInfo, true);
					string value2 = string.Empty;
					// Key 148 formats its code with EditFormBumonGroupCode and SysInfo.BumonKeta.
					// Every other key uses EditCode with its code and name.
					value2 = (int)list[0].Key1 != 148 ? KomokuEdit.EditCode(list[0].Key1, list[0].SysInfo, h4G00OutputEntity.Key1Code, h4G00OutputEntity.Key1Mei1) : KomokuEdit.EditFormBumonGroupCode(list[0].SysInfo.BumonKeta, h4G00OutputEntity.Key1Code, h4G00OutputEntity.Key1Mei1);
					context.Item.Value = value + "：" + value2;
					break;
				}
				case "TitleOther":
				{
					KoyomiMode nengo = list[0].SysInfo.Nengo;
					DateDisplayStyle dateDisplayStyle = default(DateDisplayStyle);
					IntDate calcDate = list[0].CalcDate;
					// The date comes from the condition's CalcDate, shown in the SysInfo era mode
					// with a default display style.
					context.Item.Value = KomokuEdit.EditDate(nengo, 0, calcDate, dateDisplayStyle, true, true);
					break;
				}
				// Each caption item shows the matching name configured in SysInfo.
				case "TokuisakiKubun1Caption":
					context.Item.Value = list[0].SysInfo.TokuisakiKubun1Mei;
					break;
				case "TokuisakiKubun2Caption":
					context.Item.Value = list[0].SysInfo.TokuisakiKubun2Mei;
					break;
				case "TokuisakiKubun3Caption":
					context.Item.Value = list[0].SysInfo.TokuisakiKubun3Mei;
					break;
				case "TokuisakiKubun4Caption":
					context.Item.Value = list[0].SysInfo.TokuisakiKubun4Mei;
					break;
				case "TokuisakiKubun5Caption":
					context.Item.Value = list[0].SysInfo.TokuisakiKubun5Mei;
					break;
				case "IrisuCapition":
					context.Item.Value = list[0].SysInfo.IrisuMei;
					break;
				case "SyohinKubun1Caption":
					context.Item.Value = list[0].SysInfo.SyohinKubun1Mei;
					break;
				case "SyohinKubun2Caption":
					context.Item.Value = list[0].SysInfo.SyohinKubun2Mei;
					break;
				case "SyohinKubun3Caption":
					context.Item.Value = list[0].SysInfo.SyohinKubun3Mei;
					break;
				case "SyohinKubun4Caption":
					context.Item.Value = list[0].SysInfo.SyohinKubun4Mei;
					break;
				case "SyohinKubun5Caption":
					context.Item.Value = list[0].SysInfo.SyohinKubun5Mei;
					break;
				case "KikakuKatabanCaption":
					context.Item.Value = list[0].SysInfo.KikakuMei;
					break;
				case "ColorCaption":
					context.Item.Value = list[0].SysInfo.ColorMei;
					break;
				case "SizeCaption":
					context.Item.Value = list[0].SysInfo.SizeMei;
					break;
				}
				break;
			case OutputClass.ExcelOutput:
			{
				string name = context.Item.Name;
				// Only MasterKubun and Irisu are handled here. MasterKubun is written as its
				// integer value, and Irisu gets a digit format from IrisuKeta.
				if (!(name == "MasterKubun"))
				{
					if (!(name == "Irisu"))
					{
						break;
					}
				}
				else
				{
					context.Item.Value = (int)h4G00OutputEntity.MasterKubun;
					break;
				}
				SetDigitFormat(context, h4G00OutputEntity.IrisuKeta);
				break;
			}
			}
		}

		protected override void OnBeginItemPrint(DocumentContext context)
		{
			base.OnBeginItemPrint(context);
			if (string.IsNullOrEmpty(context.Item.Name))
			{
				return;
			}
			List<BEH4G00Condition> list = context.Header as List<BEH4G00Condition>;
			H4G00OutputEntity h4G00OutputEntity = context.Record as H4G00OutputEntity;
			string text = string.Empty;
			// Only Excel output items are rewritten; printed items keep their base values.
			if (context.Item.OutputClass != OutputClass.ExcelOutput)
			{
				return;
			}
			switch (context.Item.Name)
			{
			case "Code_Mei1":
			{
				if (list[0].Key3 == KomokuID.SyohinKey)
				{
					// The text limit adds SyohinKeta + 2 when IsScd is set. For example,
					// SyohinKeta 6 and SyohinMeiDisplayDigits 30 give a 38-character limit, or 30
					// without IsScd.
					int num3 = list[0].IsScd ? (list[0].SysInfo.SyohinKeta + 2) : 0;
					context.Item.Value = KomokuEdit.GetDisplayDigitText(h4G00OutputEntity.Code_Mei1, list[0].SyohinMeiDisplayDigits + num3);
				}
				else if (list[0].Key3 == KomokuID.TokuisakiKey)
				{
					int num3 = list[0].SysInfo.TokuisakiKeta + 2;
					context.Item.Value = KomokuEdit.GetDisplayDigitText(h4G00OutputEntity.Code_Mei1, list[0].TorihikisakiDisplayDigits + num3);
				}
				break;
			}
			case "Mei2":
			{
				if (list[0].Key3 == KomokuID.TokuisakiKey)
				{
					int num4 = list[0].SysInfo.TokuisakiKeta + 2;
					context.Item.Value = KomokuEdit.GetDisplayDigitText(h4G00OutputEntity.Mei2, list[0].TorihikisakiDisplayDigits + num4);
				}
				break;
			}
			case "SyohinMei2":
				// With IsScd the text is prefixed by SyohinKeta + 2 spaces, so SyohinKeta 6 gives
				// 8 spaces.
				text = (list[0].IsScd ? string.Empty.PadLeft(list[0].SysInfo.SyohinKeta + 2) : string.Empty);
				context.Item.Value = text + KomokuEdit.GetDisplayDigitText(h4G00OutputEntity.SyohinMei2, list[0].SyohinMei2DisplayDigits);
				break;
			case "Kikaku_Color_Size":
				text = (list[0].IsScd ? string.Empty.PadLeft(list[0].SysInfo.SyohinKeta + 2) : string.Empty);
				// Only KikakuKataban is trimmed to its display width before being combined with
				// colour and size.
				context.Item.Value = text + KomokuEdit.EditKikakuColorSize(KomokuEdit.GetDisplayDigitText(h4G00OutputEntity.KikakuKataban, list[0].KikakuKatabanDisplayDigits), h4G00OutputEntity.Color, h4G00OutputEntity.Size, list[0]);
				break;
			}
		}

		protected override bool NeedToNextPage(DocumentContext context)
		{
			// Excel output never breaks pages.
			if (context.OutputType == OutputType.Excel)
			{
				return false;
			}
			H4G00OutputEntity record = context.Record as H4G00OutputEntity;
			H4G00OutputEntity record2 = context.PeekNextRecord() as H4G00OutputEntity;
			// On the last record there is no next record, so no break is requested.
			if (record != null && record2 != null)
			{
				if (record.Key1Code != record2.Key1Code)
				{
					return true;
				}
			}
			return false;
		}

		protected override string SetExcelKeyCodeCaption(KomokuID key, BESysInfo sysInfo)
		{
			string text = string.Empty;
			text = (((int)key != 148) ? sysInfo.GetName(key, false) : "部門グループ");
			// The unsigned cast makes this true only for keys 78 to 80, which get no suffix. For
			// example, key 77 gives -1, which wraps to 4294967295, so "コード" is appended, while key
			// 80 gives 2 and keeps the bare name.
			return ((uint)((int)key - 78) <= 2u) ? text : (text + "コード");
		}

		protected override string SetExcelKeyMei1Caption(KomokuID key, BESysInfo sysInfo)
		{
			string text = string.Empty;
			text = (((int)key != 148) ? sysInfo.GetName(key, false) : "部門グループ");
			// Unlike the code caption, this one appends the name suffix for every key.
			return text + "名";
		}

		protected bool Has3LineRow(BEH4G00Condition condition)
		{
			// True only for the product key with product name 2 and at least one of spec, colour
			// or size enabled. Unlike SetMeisaiRowType, output type is not checked.
			if (condition.IsSyohinMei2 && ((condition.IsKikaku || condition.IsColor || condition.IsSize) && condition.Key3 == KomokuID.SyohinKey))
			{
				return true;
			}
			return false;
		}
	}
}
