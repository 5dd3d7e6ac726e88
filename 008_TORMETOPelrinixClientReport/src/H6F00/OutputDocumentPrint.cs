/*
 * Inserts a blank row into the printed table after certain total rows by looking one record ahead.
 * After a Key2 total, a blank row is inserted only if a Kiji row follows. After a Key3 total, a
 * blank row is inserted if a Tokuisaki or Kiji row follows. The inherited table formatting runs
 * first through the base hook.
 */
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// クレジット債権管理、債権明細表の出力用プラグインToolクラスです。
	/// </summary>
	public class OutputDocumentPrint : OutputDocumentPrintTable
	{
		#region " TORMETO 自動生成コード（削除したりその内容を編集するとプラグインエラーになる場合があります。） "

		protected override void OnAfterRecordOutput(DocumentContext context)
		{
			base.OnAfterRecordOutput(context);
			
			// 改頁でブランク行を挿入
			var target = context.Record as OutputEntity;
			// nextTarget is null when no further OutputEntity record follows. In that case no
			// blank row is inserted, so none trails the last total.
			var nextTarget = context.PeekNextRecord() as OutputEntity;

			if (target.DataKubun == BEH6F00.DataKubunType.Key2Total ||	target.DataKubun == BEH6F00.DataKubunType.Key2Total2)
			{
				if (nextTarget != null && nextTarget.DataKubun == BEH6F00.DataKubunType.Kiji)
				{
					InsertRow(new OutputEntityBrank());
				}
			}
			else if (target.DataKubun == BEH6F00.DataKubunType.Key3Total || target.DataKubun == BEH6F00.DataKubunType.Key3Total2)
			{
				if (nextTarget != null)
				{
					if (nextTarget.DataKubun == BEH6F00.DataKubunType.Tokuisaki || nextTarget.DataKubun == BEH6F00.DataKubunType.Kiji)
					{
						InsertRow(new OutputEntityBrank());
					}
				}
			}
		}

		#endregion
	}
}
