namespace TORMETO.Acc.Client.Journal.AF70
{
	/// <summary>
	/// メッセージを定義します。
	/// </summary>
	internal static class MessageDefine
	{
		#region 定数
		/// <summary>
		/// 指定した主科目は既に入力しています。
		/// </summary>
		public const string InputedKmk = "指定した主科目は{0}内で既に入力されています。";

		/// <summary>
		/// 指定した補助・中科目は既に入力しています。
		/// </summary>
		public const string InputedHojo ="指定した補助・中科目は{0}内で既に入力されています。";

		/// <summary>
		/// 指定した小科目は既に入力しています。
		/// </summary>
		public const string InputedSho = "指定した小科目は{0}内で既に入力されています。";
		
		/// <summary>
		/// 指定した項目に入力をしていません。
		/// </summary>
		public const string NotInputObject = "{0}に項目が入力されていません。";
		
		/// <summary>
		/// 何行目に補助中科目が入力されていません。
		/// </summary>
		public const string NotInputHojoCyu = "{0}行目に補助・中科目が入力されていません。";
		
		/// <summary>
		/// 何行目に小科目が入力されていません。
		/// </summary>
		public const string NotInputSho = "{0}行目に小科目が入力されていません。";

		/// <summary>
		/// 入力前の状態に戻すポップアップメッセージです。
		/// </summary>
		public const string ConfirmUndo = "入力前の状態に戻ります。編集中の給与仕訳を破棄してよろしいですか？";

		/// <summary>
		/// ファイルが存在するかを確認するポップアップメッセージです。
		/// </summary>
		public const string ConfirmExistFile = "指定したフォルダには、既に給与仕訳ファイルが存在します。\r\n上書きしてもよろしいですか？";
		#endregion
	}
}
