/*
 * Fills the Key1 and Key2 total caption items on detail rows for both the Excel and print layouts
 * that derive from this class. It reads the first condition in the document header and formats the
 * matching key with KomokuEdit.EditBunruiId. The base hook runs first, and only those two named
 * items are overwritten.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// クレジット債権管理、債権明細表の出力用プラグインToolクラスです。
	/// </summary>
	public abstract class OutputDocumentBase : PelrinixReportOutputDocumentBase<BEH6F00Condition>
	{
		#region " TORMETO 自動生成コード（削除したりその内容を編集するとプラグインエラーになる場合があります。） "

		protected override void OnBeginItemCommon(DocumentContext context)
		{
			base.OnBeginItemCommon(context);
			if (context.Item.OutputClass == OutputClass.Detail)
			{
				// The header must be a List<BEH6F00Condition>; First throws if that list is empty.
				var condition = ((List<BEH6F00Condition>)context.Header).First();
				switch (context.Item.Name)
				{
					case "Key1TotalCaption":
						context.Item.Value = KomokuEdit.EditBunruiId(condition.Key1, condition.SysInfo);
						break;
					case "Key2TotalCaption":
						context.Item.Value = KomokuEdit.EditBunruiId(condition.Key2, condition.SysInfo);
						break;
				}
			}
		}

		#endregion
	}
}
