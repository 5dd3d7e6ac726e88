using TORMETO.BaseFramework;

namespace TORMETO.Acc.Client.Journal.AI40
{
	/// <summary>
	/// 次のセルへの移動種別です。
	/// </summary>
	public enum MoveType
	{
		/// <summary>
		/// 移動なし
		/// </summary>
		None = 0,

		/// <summary>
		/// 上矢印
		/// </summary>
		UpKey,

		/// <summary>
		/// 下矢印
		/// </summary>
		DownKey,

		/// <summary>
		/// 右矢印またはシフト+Tab以外
		/// </summary>
		RightDirectionKey,

		/// <summary>
		/// 左矢印またはシフト+Tabのみ
		/// </summary>
		LeftDirectionKey,

		/// <summary>
		/// マウスクリック
		/// </summary>
		MouseClick,
		
		/// <summary>
		/// タブ以外のフォーカスが当てられない移動
		/// </summary>
		Other,
	}
}
