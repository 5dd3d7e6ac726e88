namespace TORMETO.Acc.UIParts.CondSetting
{
	/// <summary>
	/// MultiCheckbox用　項目定義enum
	/// </summary>
	public enum MultiCheckBoxConditionItemType
	{
		/// <summary>
		/// 個別指定条件設定　項目
		/// </summary>
		ManageClass,
		/// <summary>
		/// 貸借対照表, 損益計算書, 製造原価報告書　項目
		/// </summary>
		OutputSheetType1,
		/// <summary>
		/// 損益計算書、製造原価報告書 項目
		/// </summary>
		OutputSheetType2,
		/// <summary>
		/// 損益一覧表、原価一覧表、経費一覧表 項目
		/// </summary>
		OutputSheetType3,
		/// <summary>
		/// 受取手形、支払手形、割引手形、裏書手形 項目
		/// </summary>
		OutputSheetType4,
		/// <summary>
		/// 全て（出力条件画面の財務諸表出力） 項目
		/// </summary>
		OutputSheetType5,
		/// <summary>
		/// 変動損益計算書、損益分岐点図表 項目
		/// </summary>
		OutputSheetType6,
		/// <summary>
		/// 転送条件設定（仕訳転送） 項目
		/// </summary>
		JournalSetting,
		/// <summary>
		/// 事業区分条件設定 項目
		/// </summary>
		BusinessType,
		/// <summary>
		/// 出力データ設定（データ出力条件設定）
		/// </summary>
		OutputData,
		/// <summary>
		/// 電子記録債権、電子記録債務、割引電子記録債権、裏書電子記録債権 項目
		/// </summary>
		OutputSheetType7,
		/// <summary>
		/// 内部取引区分（伝票検索）
		/// </summary>
		InTran
	}
}
