using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// 一覧の状態の定義
	/// </summary>
	public enum ListMode
	{
		/// <summary>
		/// データ一覧
		/// </summary>
		DataList = 0,

		/// <summary>
		/// 重複データ一覧
		/// </summary>
		DuplicateData,
	    // AI40 の名前（別名・別の版の値）
	    DealData = DataList, Normal = DataList, DateFilter = DataList, List = DataList, ShiwakeData = DataList,
	}
}
