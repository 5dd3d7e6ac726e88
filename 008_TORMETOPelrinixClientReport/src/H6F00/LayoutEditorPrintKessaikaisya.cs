/*
 * Picks the layout design for the H6F00 report grouped by Kessaikaisya and resizes two of its
 * columns after the base column setup. Both widths add the relevant SysInfo code length plus 2 to
 * the Torihikisaki width, and display digits come from the condition. Compared with the other two
 * report types, ColKessaikaisya is set first here. LayoutEditorPrintKessaikaisyaTable keeps these
 * widths and only swaps the layout name.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.Common;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// 決済会社別帳票用レイアウトエディタークラスです。
	/// </summary>
	public class LayoutEditorPrintKessaikaisya : LayoutEditorPrint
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
		public LayoutEditorPrintKessaikaisya(BEH6F00Condition condition, string callerId)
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
				return "TORMETO.Pelrinix.H6F00.KessaikaisyaBetsu.OutputDesign";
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
			// Base column settings are applied before the overrides below.
			base.SetColumnDigits(editor);

			// For example, a Torihikisaki width of 20 with a KessaikaisyaKeta of 4 gives 20 + 4 +
			// 2 = 26.
			int widthDigits = Condition.TorihikisakiWidthDigits + ((BEPelrinixConditionBase)Condition).SysInfo.KessaikaisyaKeta + 2;
			int displayDigits = Condition.TorihikisakiDisplayDigits;
			editor.SetColumnDigits("ColKessaikaisya", widthDigits, displayDigits);

			// ColTokuisaki uses the same rule with TokuisakiKeta, so its width is also the code
			// length plus 2, not plus 3 as in the settlement-date report.
			widthDigits = Condition.TorihikisakiWidthDigits + ((BEPelrinixConditionBase)Condition).SysInfo.TokuisakiKeta + 2;
			displayDigits = Condition.TorihikisakiDisplayDigits;
			editor.SetColumnDigits("ColTokuisaki", widthDigits, displayDigits);
		}

		#endregion
	}
}
