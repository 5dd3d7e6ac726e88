using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Client.Report.Common;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.H6F00
{
	/// <summary>
	/// 決済日別帳票用レイアウトエディタークラスです。
	/// </summary>
	public class LayoutEditorPrintKessaibiTable : LayoutEditorPrintKessaibi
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
		public LayoutEditorPrintKessaibiTable(BEH6F00Condition condition, string callerId)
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
				// Only the layout file differs from the list form. Column widths are inherited,
				// including the +3 customer width.
				return "TORMETO.Pelrinix.H6F00.KessaibiBetsu.Table.OutputDesign";
			}
		}
		#endregion
	}
}
