/*
 * Pairs a budget input (BEBudget) with the NotesOver flag so that both travel together as one
 * serializable entity. Copying and cloning go through BusinessEntityBase. The display name is the
 * fixed MasterName, and validation accepts every instance.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 予算：備考桁数オーバー月予算入力
	/// </summary>
	[Serializable()]
	public class BEBudgetWithNotesOver : BusinessEntityBase , IMasterEntity
	{
		//================================================================================
		#region 定数

		 /// <summary>備考桁数オーバー月予算入力</summary>
 		public const string MasterName		    = "備考桁数オーバー月予算入力";

		/// <summary>備考桁数オーバー</summary>
		public const string NotesOverCaption    = "備考桁数オーバー"; 

		/// <summary>予算入力</summary>
		public const string BudgetCaption		= "予算入力";
		#endregion

		//================================================================================
		#region フィールドアクセス（プロパティ）

        /// <summary>
        /// 備考桁数オーバーフラグ
        /// </summary>
		public bool NotesOver { get; set; }

        /// <summary>
        /// 予算入力
        /// </summary>
        public BEBudget Budget { get; set; }
		#endregion

		//================================================================================
		#region クローンの作成・内容の複製

		/// <summary>コピー</summary>
		public void CopyTo(BEBudgetWithNotesOver obj)	{	base.CopyTo(obj);	} 

		/// <summary>複製</summary>
		public new BEBudgetWithNotesOver Clone()	{	return (BEBudgetWithNotesOver)base.Clone();	} 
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
			 	// Only MasterName is appended, so the text does not change with NotesOver or
			 	// Budget.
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
		    // m_InvalidMessage is never set in this class, so this always returns an empty string.
		    return this.m_InvalidMessage;
		}

        /// <summary>妥当性チェック</summary>
		public bool Validate()
		{
            // Neither the flag nor Budget is examined, so an instance with a null Budget also
            // passes.
            return true;
		}

		#endregion
    }
}
