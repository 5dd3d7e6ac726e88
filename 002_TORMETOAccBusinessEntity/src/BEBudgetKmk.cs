/*
 * Holds one row of a budget account table. The row carries the KmkId, CyuId and ShoId that place
 * it in the hierarchy, its display type and indent, and whether its amounts are typed in
 * (InputItem) or derived. It also holds its debit/credit side, the calculation items an aggregate
 * row sums, its monthly and itemized lines, and the linked account, sub-account and footnote
 * entities. BEBudgetReport's calculation treats rows that have InputItem set and
 * DisplayItemType.Kmk as sources. It rewrites the monthly amounts of derived Kmk rows and
 * Calculation rows from those sources, flips the sign when DrCrMode differs, and uses KmkLockType
 * to decide whether amounts and ItemName are kept or blanked. Those helpers read Kmk,
 * BudgetMonthlyItemList and, for Calculation rows, CalculationItemList directly, so rows passed to
 * them need these set.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 予算：「科目情報」マスタ
	/// </summary>
	[Serializable()]
	public class BEBudgetKmk : BusinessEntityBase , IMasterEntity
	{
		//================================================================================
		#region 定数

		 /// <summary>科目情報</summary>
 		public const string MasterName			= "科目情報";

		/// <summary>主科目ID</summary>
		public const string KmkIdCaption        = "主科目ID"; 

		/// <summary>中科目ID</summary>
		public const string CyuIdCaption        = "中科目ID"; 

		/// <summary>小科目ID</summary>
		public const string ShoIdCaption        = "小科目ID"; 

		/// <summary>インデント</summary>
		public const string IndentCountCaption  = "インデント"; 

		/// <summary>項目タイプ</summary>
		public const string DisplayItemTypeCaption  = "項目タイプ"; 

		/// <summary>入力項目</summary>
		public const string InputItemCaption    = "入力項目"; 

		/// <summary>項目名</summary>
		public const string ItemNameCaption     = "項目名"; 

		/// <summary>項目名プレフィックス</summary>
		public const string ItemNamePrefixCaption  = "項目名プレフィックス"; 

		/// <summary>貸借区分</summary>
		public const string DrCrModeCaption     = "貸借区分"; 

		/// <summary>出力レイアウトと不一致である科目かどうか</summary>
		public const string IsMismatchKmkCaption  = "出力レイアウトと不一致である科目かどうか"; 

		/// <summary>集計対象リスト</summary>
		public const string CalculationItemListCaption  = "集計対象リスト"; 

		/// <summary>配分区分</summary>
		public const string DistributionModeCaption  = "配分区分"; 

		/// <summary>親階層内容</summary>
		public const string PreNameCaption      = "親階層内容"; 

		/// <summary>月次項目</summary>
		public const string BudgetMonthlyItemListCaption  = "月次項目"; 

		/// <summary>内訳項目</summary>
		public const string BudgetItemizeItemListCaption  = "内訳項目"; 

		/// <summary>科目</summary>
		public const string KmkCaption          = "科目";

		/// <summary>補助</summary>
		public const string HojoCaption         = "補助";

		/// <summary>脚注・備考</summary>
		public const string FootNotesCaption    = "脚注・備考";
		#endregion

		//================================================================================
		#region フィールドアクセス（プロパティ）

        /// <summary>主科目ID</summary>
		public int KmkId { get; set; }

        /// <summary>中科目ID</summary>
		public int CyuId { get; set; }

        /// <summary>小科目ID</summary>
		public int ShoId { get; set; }

        /// <summary>インデント</summary>
		public IndentCount IndentCount { get; set; }

        /// <summary>項目タイプ</summary>
		public DisplayItemType DisplayItemType { get; set; }

        /// <summary>入力項目</summary>
		public bool InputItem { get; set; }

        /// <summary>項目名</summary>
		public string ItemName { get; set; }

        /// <summary>項目名プレフィックス</summary>
		public string ItemNamePrefix { get; set; }

        /// <summary>貸借区分</summary>
		public DrCrMode DrCrMode { get; set; }

        /// <summary>出力レイアウトと不一致である科目かどうか</summary>
		public bool IsMismatchKmk { get; set; }

        /// <summary>集計対象リスト</summary>
		public List<BECalculationItem> CalculationItemList { get; set; }

        /// <summary>配分区分</summary>
		public DistributionMode DistributionMode { get; set; }

        /// <summary>親階層内容</summary>
		public string PreName { get; set; }

        /// <summary>月次項目</summary>
		public List<BEBudgetMonthlyItem> BudgetMonthlyItemList { get; set; }

        /// <summary>内訳項目</summary>
		public List<BEBudgetItemizeItem> BudgetItemizeItemList { get; set; }

        /// <summary>科目</summary>
		public BEKmk Kmk { get; set; }

        /// <summary>補助</summary>
		public BEHojo Hojo { get; set; }

        /// <summary>脚注・備考</summary>
		public BEFootNotes FootNotes { get; set; }

        /// <summary>科目行のロック情報</summary>
         public MasterLockType KmkLockType { get; set; }
		#endregion

		//================================================================================
		#region クローンの作成・内容の複製

		/// <summary>コピー</summary>
		public void CopyTo(BEBudgetKmk obj)	{	base.CopyTo(obj);	} 

		/// <summary>複製</summary>
		public new BEBudgetKmk Clone()	{	return (BEBudgetKmk)base.Clone();	} 
		#endregion
		//================================================================================
		#region 枠の表示名

		/// <summary>
		/// 枠の表示名を取得する。
		/// </summary>
		/// <returns></returns>
		public String DisplayEntity
		{
			get
			{
			 	// The display name is just MasterName passed through a StringBuilder. No row data
			 	// such as ItemName is included, so every row gives the same text.
			 	StringBuilder	buf	=	new StringBuilder();
				buf.Append(MasterName);
				return buf.ToString();
			}
		}

		#endregion
		//================================================================================
		#region	妥当性チェック					//

		string	m_InvalidMessage	=	string.Empty;

        /// <summary>
		/// エラーメッセージを返す
		/// </summary>
		/// <returns></returns>
		public string GetInvalidMessage()
		{
		   	// Nothing in this class assigns m_InvalidMessage, so this returns the empty string for
		   	// every row.
		   	return m_InvalidMessage;
		}


		/// <summary>妥当性チェック</summary>
		public bool Validate()
		{
            // No field is checked: rows with zero IDs, null lists or no Kmk also return true. The
            // requirements of BEBudgetReport's calculation are therefore not enforced here.
            return true;


		}

		#endregion


    }
}
