using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.N910
{
	/// <summary>
	/// 予振区分選択肢
	/// </summary>
	internal struct DistributionItemInfo
	{
		/// <summary>
		/// 予振区分
		/// </summary>
		public DistributionMode DistributionMode { get; set; }

		/// <summary>
		/// オブジェクトが等しいかどうかを判断する
		/// </summary>
		/// <param name="obj">評価対象のオブジェクト</param>
		/// <returns>このインスタンスが指定されたオブジェクトと等しい場合はtrue。それ以外の場合はfalse。</returns>
		public override bool Equals(object obj)
		{
			// Equality and the hash use only DistributionMode, so two items with the same mode are
			// treated as the same choice, for example in a list lookup.
			if (!(obj is DistributionItemInfo))
			{
				return false;
			}
			DistributionItemInfo val = (DistributionItemInfo)obj;
			return this.DistributionMode == val.DistributionMode;
		}

		/// <summary>
		/// ==演算子のオーバーロード
		/// </summary>
		/// <param name="d1">左辺</param>
		/// <param name="d2">右辺</param>
		/// <returns>等しければtrue。</returns>
		public static bool operator ==(DistributionItemInfo d1, DistributionItemInfo d2)
		{
			return d1.DistributionMode == d2.DistributionMode;
		}

		/// <summary>
		/// !=演算子のオーバーロード
		/// </summary>
		/// <param name="d1">左辺</param>
		/// <param name="d2">右辺</param>
		/// <returns>等しければfalse。</returns>
		public static bool operator !=(DistributionItemInfo d1, DistributionItemInfo d2)
		{
			return !(d1.DistributionMode == d2.DistributionMode);
		}

		/// <summary>
		/// オブジェクトを文字列に変換する
		/// </summary>
		/// <returns>オブジェクトを表す文字列</returns>
		public override string ToString()
		{
			// The text is the numeric enum value followed by its display name, such as "1:<name>",
			// so the code is visible in the list.
			return string.Format("{0}:{1}", (int)this.DistributionMode, TermTool.GetEnumFieldText(this.DistributionMode.GetType(), this.DistributionMode));
		}

		/// <summary>
		/// ハッシュ コードを取得します
		/// </summary>
		/// <returns>ハッシュ コード</returns>
		public override int GetHashCode()
		{
			// The hash matches Equals by hashing only the mode.
			return DistributionMode.GetHashCode();
		}
	}
}
