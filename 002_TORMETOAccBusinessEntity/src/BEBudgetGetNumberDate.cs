/*
 * Carries one selectable budget round: its number, the text shown for it, a From/To date pair and
 * a flag for whether a budget is registered. BEBudgetReport.GetBudgetGetNumberDate builds lists of
 * these and fills only BudgetNumber and BudgetNumberText, so the dates and the flag keep their
 * defaults there. Copying and cloning go through BusinessEntityBase. The IMasterEntity members
 * return the fixed master name and treat every instance as valid.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 予算：予算回数と予算日付取得のビジネスエンティティ
	/// </summary>
    [Serializable()]
    public class BEBudgetGetNumberDate : BusinessEntityBase, IMasterEntity
	{
		//================================================================================
		#region 定数

		/// <summary>予算回数と予算日付取得</summary>
		public const string MasterName			= "予算回数と予算日付取得";

		/// <summary>予算回数</summary>
		public const string BudgetNumberCaption	= "予算回数"; 

		/// <summary>予算回数の表示文字列</summary>
		public const string BudgetNumberTextCaption	= "予算回数文字列"; 

		/// <summary>予算日付From</summary>
		public const string BudgetDateFromCaption	= "予算日付From"; 

		/// <summary>予算日付To</summary>
		public const string BudgetDateToCaption	= "予算日付To"; 

		/// <summary>予算有無</summary>
		public const string BudgetRegisterCaption	= "予算登録"; 
		#endregion

		//================================================================================
		#region	フィールドアクセス（プロパティ）
		/// <summary>予算回数</summary>
		public Int16 BudgetNumber { get; set; }

		/// <summary>予算回数の表示文字列</summary>
		public String BudgetNumberText { get; set; }

		/// <summary>予算日付From</summary>
		public IntDate BudgetDateFrom { get; set; }

		/// <summary>予算日付To</summary>
		public IntDate BudgetDateTo { get; set; }

		/// <summary>予算有無</summary>
		public bool BudgetRegister { get; set; }
		#endregion

		//================================================================================
		#region クローンの作成・内容の複製

		/// <summary>コピー</summary>
		public void CopyTo(BEBudgetGetNumberDate obj)	{	base.CopyTo(obj);	} 

		/// <summary>複製</summary>
		public new BEBudgetGetNumberDate Clone()	{	return (BEBudgetGetNumberDate)base.Clone();	} 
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
			 	// The builder only ever receives MasterName, so the display name is that fixed
			 	// text and never reflects the round shown.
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
		   	// Nothing in this class assigns m_InvalidMessage, so the result stays the empty string
		   	// it starts with.
		   	return m_InvalidMessage;
		}


		/// <summary>妥当性チェック</summary>
		public bool Validate()
		{
            // No property is checked, so every instance passes, whatever number, text or date pair
            // it holds.
            return true;


		}

		#endregion


    }
}
