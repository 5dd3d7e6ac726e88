/*
 * Picks the layout design for the H6F00 report grouped by Tokuisaki and resizes its ColTokuisaki
 * and ColKessaikaisya columns. SetColumnDigits first lets the base class configure columns, then
 * widens each column by its SysInfo code length plus 2. LayoutEditorPrintTokuisakiTable reuses
 * these widths with its own layout name.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.Common;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// 得意先別帳票用レイアウトエディタークラスです。
	/// </summary>
	public class LayoutEditorPrintTokuisaki : LayoutEditorPrint
	{
		#region コンストラクタ

		/// <summary>
		/// コンストラクタです。
		/// </summary>
		/// <param name="condition">
		/// レポート条件エンティティクラスです。
		/// </param>
		/// <param name="callerId">
		/// 呼び出し元の帳票の識別子です。
		/// </param>
		public LayoutEditorPrintTokuisaki(BEH6F00Condition condition, string callerId)
			: base(condition, callerId)
		{
		}
		
		#endregion

		#region 抽象メソッド実装

		/// <summary>
		/// レイアウトファイル名を取得します。
		/// </summary>
		protected override string FileName
		{
			get
			{
				// Name of the layout design this editor builds from.
				return "TORMETO.Pelrinix.H6F00.TokuisakiBetsu.OutputDesign";
			}
		}
		#endregion

		#region 共通メソッド

		/// <summary>
		/// レイアウト作成時の列桁数設定を行います。
		/// </summary>
		/// <param name="editor">
		/// レイアウトビルダーです。
		/// </param>
		protected override void SetColumnDigits(OutputDesignLayoutBuilder editor)
		{
			// Runs the base column setup before the overrides below.
			base.SetColumnDigits(editor);

			// The width is the Torihikisaki width plus TokuisakiKeta plus 2. For example, 18 + 8 +
			// 2 gives 28.
			int widthDigits = Condition.TorihikisakiWidthDigits + ((BEPelrinixConditionBase)Condition).SysInfo.TokuisakiKeta + 2;
			int displayDigits = Condition.TorihikisakiDisplayDigits;
			editor.SetColumnDigits("ColTokuisaki", widthDigits, displayDigits);

			// Uses the same formula with KessaikaisyaKeta, and the display digits again come
			// unchanged from the condition.
			widthDigits = Condition.TorihikisakiWidthDigits + ((BEPelrinixConditionBase)Condition).SysInfo.KessaikaisyaKeta + 2;
			displayDigits = Condition.TorihikisakiDisplayDigits;
			editor.SetColumnDigits("ColKessaikaisya", widthDigits, displayDigits);
		}

		#endregion
	}
}
