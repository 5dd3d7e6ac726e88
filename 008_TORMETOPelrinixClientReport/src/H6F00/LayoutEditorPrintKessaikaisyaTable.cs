using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.Common;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// 決済会社別帳票用レイアウトエディタークラスです。
	/// </summary>
	public class LayoutEditorPrintKessaikaisyaTable : LayoutEditorPrintKessaikaisya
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
		public LayoutEditorPrintKessaikaisyaTable(BEH6F00Condition condition, string callerId)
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
				// Only the layout file differs from the list form. Column widths are inherited
				// from the settlement company layout.
				return "TORMETO.Pelrinix.H6F00.KessaikaisyaBetsu.Table.OutputDesign";
			}
		}
		#endregion
	}
}
