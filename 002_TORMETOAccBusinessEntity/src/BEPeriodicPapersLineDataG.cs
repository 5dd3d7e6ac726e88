using System;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 月次集計表の各行で集計する内容を保持するクラスです。
	/// </summary>
	[Serializable]
	public class BEPeriodicPapersLineDataG
	{
		#region メンバ

		/// <summary>
		/// 帳票上の行番号（「ｓ」の列や番号枠などに表示される番号）
		/// </summary>
		public int LineNumber { get; set; }
		/// <summary>
		/// 集計データの種類
		/// </summary>
		public PeriodicPapersRank Rank { get; set; }
		/// <summary>
		/// 借方科目の種類
		/// </summary>
		public PeriodicPapersGLineKind GLineKind { get; set; }
		/// <summary>
		/// 科目属性連結番号
		/// </summary>
		public int KmkAttributeLinkNumber { get; set; }
		/// <summary>
		/// 借方の大見出し名（補助項の場合は“補助”で固定）
		/// </summary>
		public int Caption1Id { get; set; }
		/// <summary>
		/// 借方の中見出し名（主科目項の場合は“科目別”で固定）
		/// </summary>
		public int Caption2Id { get; set; }
		/// <summary>
		/// 借方科目
		/// </summary>
		public int KmkId { get; set; }
		/// <summary>
		/// 借方補助科目
		/// </summary>
		public int HojoId { get; set; }
		/// <summary>
		/// 借方小科目
		/// </summary>
		public int ShoId { get; set; }

		/// <summary>
		/// 貸借の動き
		/// </summary>
		public DrCrMode DrCrMode { get; set; }

		/// <summary>
		/// 項目名
		/// </summary>
		public string Text { get; set; }


		/// <summary>
		/// 初期化処理
		/// </summary>
		public BEPeriodicPapersLineDataG()
		{
			// A new line starts at Rank1. Every other property keeps its type default: the numbers
			// are 0, Text is null, and the enums are not set here.
			Rank = PeriodicPapersRank.Rank1;
		}

		#endregion
	}
}
