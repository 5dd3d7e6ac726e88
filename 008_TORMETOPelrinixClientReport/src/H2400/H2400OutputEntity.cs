using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;
using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Client.Report.H2400
{
	/// <summary>
	/// H2400:締済一覧表
	/// 出力用エンティティ
	/// </summary>
	class H2400OutputEntity : BEH2400, IPelrinixBookMarkOutputEntity
	{
		#region 初期化

		/// <summary>
		/// コンストラクタ
		/// </summary>
		/// <param name="target">ソースエンティティ</param>
		public H2400OutputEntity(BEH2400 target)
		{
			// Fills the inherited fields from the source record, so this entity starts as a copy
			// of it; the source must not be null.
			target.CopyTo(this);
		}

		#endregion

		#region プロパティ

		/// <summary>
		/// 行タイプ(ヘッダ部/明細部)
		/// </summary>
		public string RowType { get; set; }

		#endregion

		#region IPelrinixBookMarkOutputEntity メンバ

		/// <summary>
		/// しおりに設定するキーに対応する項目のコード値
		/// </summary>
		public string BookMarkCode
		{
			get
			{
				// The bookmark key is the first key field, so every row sharing Key1Code falls
				// under one bookmark.
				return Key1Code;
			}
		}

		/// <summary>
		/// しおりに設定するキーに対応する項目の表示名称①
		/// </summary>
		public string BookMarkMei1
		{
			get
			{
				return Key1Mei1;
			}
		}

		/// <summary>
		/// しおりに設定するキーに対応する項目の表示名称②
		/// </summary>
		public string BookMarkMei2
		{
			get
			{
				// No second display name is used here; an empty string is always returned.
				return "";
			}
		}

		#endregion
	}
}
