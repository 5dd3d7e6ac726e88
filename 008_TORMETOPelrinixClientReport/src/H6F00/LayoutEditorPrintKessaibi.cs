/*
 * Picks the layout design for the H6F00 settlement-date report and resizes its ColTokuisaki and
 * ColKessaikaisya columns. SetColumnDigits applies the base column setup first and then overrides
 * these two columns, with widths built from the condition and SysInfo.
 * LayoutEditorPrintKessaibiTable inherits these widths and only changes the layout name.
 */
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.Common;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// 決済日別帳票用レイアウトエディタークラスです。
	/// </summary>
	public class LayoutEditorPrintKessaibi : LayoutEditorPrint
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
		public LayoutEditorPrintKessaibi(BEH6F00Condition condition, string callerId)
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
				return "TORMETO.Pelrinix.H6F00.KessaibiBetsu.OutputDesign";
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
			// The base settings run first, so the two columns below are set after anything the
			// base configures.
			base.SetColumnDigits(editor);

			// The width is the Torihikisaki width plus TokuisakiKeta plus 3. For example, 20 + 6 +
			// 3 gives 29. Condition is cast to reach SysInfo.
			int widthDigits = Condition.TorihikisakiWidthDigits + ((BEPelrinixConditionBase)Condition).SysInfo.TokuisakiKeta + 3;
			int displayDigits = Condition.TorihikisakiDisplayDigits;
			editor.SetColumnDigits("ColTokuisaki", widthDigits, displayDigits);

			// This column adds KessaikaisyaKeta plus 2. Both columns keep
			// TorihikisakiDisplayDigits as their display digits.
			widthDigits = Condition.TorihikisakiWidthDigits + ((BEPelrinixConditionBase)Condition).SysInfo.KessaikaisyaKeta + 2;
			displayDigits = Condition.TorihikisakiDisplayDigits;
			editor.SetColumnDigits("ColKessaikaisya", widthDigits, displayDigits);
		}

		#endregion
	}
}
