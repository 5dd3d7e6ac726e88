namespace TORMETO.Acc.Client.Journal.AB61
{
	/// <summary>
	/// EBの仕訳化設定の編集で、項目値の設定を提供します。
	/// </summary>
	/// <typeparam name="T">仕訳化設定の型</typeparam>
	internal interface ISetTargetValue<T>
	{
		#region 公開プロパティ/メソッド

		/// <summary>
		/// 指定した仕訳化から値を読み込みます。
		/// </summary>
		/// <param name="target">仕訳化対象データ</param>
		void SetTargetValues(T target);
		#endregion
	}
}
