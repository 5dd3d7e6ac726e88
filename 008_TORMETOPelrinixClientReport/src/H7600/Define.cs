using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Client.Report.H7600
{
	static class Define
	{
		/// <summary>
		/// スペース
		/// </summary>
		public const string Space = " ";

		/// <summary>
		/// 掛売キャプション
		/// </summary>
		public const string KakeUriCaption = "掛  売";

		/// <summary>現収キャプション</summary>
		public const string GensyuCaption = "現  収";

		/// <summary>カードキャプション</summary>
		public const string CardCaption = "カード";

		/// <summary>その他キャプション</summary>
		public const string SonotaCaption = "その他";

		/// <summary>クレジットキャプション</summary>
		public const string KessaiCaption = "ｸﾚｼﾞｯﾄ";

		/// <summary>
		/// 日計メッセージ。
		/// </summary>
		public const string DateTotalCaption = "【日        計】";

		/// <summary>
		/// 集計キー1合計
		/// </summary>
		public const string Key1TotalCaption = "【期 間  合 計】";

		/// <summary>
		/// 総合計
		/// </summary>
		public const string TotalCaption = "【合計】";

		/// <summary>
		/// 来館メッセージ
		/// </summary>
		public const string RaikanMark = "*";

		/// <summary>
		/// 非課税
		/// </summary>
		public const string HiKazei = "非課税";

		/// <summary>
		/// 免税
		/// </summary>
		public const string MenZei = "免税";

		/// <summary>
		/// 端数調整額赤字フラグ
		/// </summary>
		public const string HasuCyoseiZeigakuFlaMark = "*";

		/// <summary>
		/// 消費税調整額
		/// </summary>
		public const string SyohizeiCyoseigaku = "消費税調整額";

		/// <summary>
		/// ％レス
		/// </summary>
		public const string NebikiTani = "％ﾚｽ";
		
		/// <summary>
		/// 電区分を、しおりの表示用に編集します。
		/// </summary>
		/// <param name="denku"></param>
		/// <returns></returns>
		public static string EditDenkuForBookmark(Denku denku)
		{
			// Any Denku value not listed below returns an empty string.
			string ret = string.Empty;

			switch (denku)
			{
				case Denku.KakeUri:
					// KakeUri and Gensyu use text without the inner spaces of KakeUriCaption and
					// GensyuCaption, so bookmarks show a compact label.
					ret = "掛売";
					break;
				case Denku.Gensyu:
					ret = "現収";
					break;
				case Denku.Card:
					ret = Define.CardCaption;
					break;
				case Denku.Sonota:
					ret = Define.SonotaCaption;
					break;
				case Denku.Kessai:
					ret = Define.KessaiCaption;
					break;
			}

			return ret;
		}
	}
}
