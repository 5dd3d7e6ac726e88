namespace TORMETO.Acc.Client.Journal.AB50
{
	/// <summary>
	/// EBデータの入力出力区分を定義します
	/// </summary>
	public enum InputOutputType
	{
		/// <summary>
		/// ファイル入力
		/// </summary>
		Input,

		/// <summary>
		/// ファイル出力
		/// </summary>
		Output,
	}
}
