namespace TORMETO.Acc.Client.Journal.AB61
{
	/// <summary>
	/// EBの仕訳化設定の編集で、項目値の取得と設定を提供します。
	/// </summary>
	/// <typeparam name="T">仕訳化設定の型</typeparam>
	internal interface IGetSetTargetValue<T> : ISetTargetValue<T>
	{
		#region 公開プロパティ/メソッド

		/// <summary>
		/// 対象の仕訳化値への値の格納
		/// </summary>
		/// <param name="target">仕訳化対象データ</param>
		T GetTargetValues(T target);
		#endregion
	}
}
