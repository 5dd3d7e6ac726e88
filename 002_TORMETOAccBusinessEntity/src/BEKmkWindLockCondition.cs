/*
 * Carries the search criteria for KmkWindLock rows. For each of Id, MgrId and KmkId it keeps a
 * single value, a list of values and a WhereQueryOperator, plus a sort order, a sort direction and
 * a cache flag. Setting a single value fills in that field's operator with Equal, and assigning a
 * whole list fills it in with IN, but only while the operator is still None. So whichever comes
 * first, the first assignment or an explicit operator, decides the operator. No check in Validate
 * appends anything, so Validate always clears the message and returns true.
 */
using System;
using System.Text;
using System.Collections.Generic;
namespace TORMETO.Acc.BusinessEntity
{
	/// 
	/// BEKmkWindLockCondition.cs
	/// 科目参照ロック検索条件
	///
	/// 科目参照ロック検索条件のビジネスエンティティのファイルを新規作成しました。
	[Serializable]
	public class BEKmkWindLockCondition :   
		TORMETO.BaseFramework.BusinessEntityBase
	{
		//並び順
		public enum OrderByType
		{
				/// <summary>
				/// None is the only sort choice offered, and it is also the field's default.
				/// </summary>
				None
		}

		#region プライベート変数
		/// <summary>
		/// Each list starts empty rather than null, but its setter accepts any reference, including
		/// null.
		/// </summary>
		private System.Collections.Generic.List<int>	m_IdCollection = new System.Collections.Generic.List<int>();
		private int m_Id;
		private TORMETO.BaseFramework.WhereQueryOperator m_IdOperator;
		private System.Collections.Generic.List<int>	m_MgrIdCollection = new System.Collections.Generic.List<int>();
		private int m_MgrId;
		private TORMETO.BaseFramework.WhereQueryOperator m_MgrIdOperator;
		private System.Collections.Generic.List<int>	m_KmkIdCollection = new System.Collections.Generic.List<int>();
		private int m_KmkId;
		private TORMETO.BaseFramework.WhereQueryOperator m_KmkIdOperator;
		private BEKmkWindLockCondition.OrderByType m_OrderBy;
		/// <summary>
		/// Defaults to true, while ByCache defaults to false.
		/// </summary>
		private bool m_OrderByDirection = true;
		private bool m_ByCache;
		private string m_InvalidMessage = string.Empty;
		#endregion


		#region IBusinessEntityBase メンバ
		public bool Validate()
		{
			//エラーメッセージ出力用
			System.Text.StringBuilder buffInvalidMessage = new  System.Text.StringBuilder();

			m_InvalidMessage = string.Empty;

			if(0 < buffInvalidMessage.Length) {
				m_InvalidMessage = buffInvalidMessage.ToString();
				return false;
			}
			return true;
		}
		#endregion

		#region BEKmkWindLockCondition
		public BEKmkWindLockCondition()
		{
		}

		/// <summary>
		/// Copies only Id from the entity, which also sets IdOperator to Equal; MgrId and KmkId
		/// stay unset with operator None. A null entityValue throws NullReferenceException.
		/// </summary>
		public BEKmkWindLockCondition(BEKmkWindLock entityValue)
		{
			this.Id = entityValue.Id;
		}
		#endregion

		#region property
		#region Id property
		public int Id
		{
			set 
			{ 
				m_Id = value;
				// Example: setting Id = 5 and then IdCollection = {1, 2} leaves IdOperator at
				// Equal, because the collection setter only fills in an operator that is still
				// None.
				if(m_IdOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_IdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
				}
			}
			get { return m_Id; }
		}
		/// <summary>
		/// Adding items to the returned list does not touch IdOperator; only assigning a new list
		/// through this setter can set it to IN.
		/// </summary>
		public System.Collections.Generic.List<int> IdCollection
		{
			set 
			{ 
				m_IdCollection = value; 
				if(m_IdOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_IdOperator = TORMETO.BaseFramework.WhereQueryOperator.IN;
				}
			}
			get { return m_IdCollection; }
		}
		public  TORMETO.BaseFramework.WhereQueryOperator IdOperator
		{
			// Setting the operator before any value keeps the automatic assignment in the value
			// setters from overriding it.
			set { m_IdOperator = value; }
			get { return m_IdOperator; }
		}
		#endregion

		#region MgrId property
		/// <summary>
		/// Follows the same operator rule as Id: Equal from the single value, IN from the list,
		/// each only while the operator is None. KmkId below works the same way.
		/// </summary>
		public int MgrId
		{
			set 
			{ 
				m_MgrId = value;
				if(m_MgrIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_MgrIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
				}
			}
			get { return m_MgrId; }
		}
		public System.Collections.Generic.List<int> MgrIdCollection
		{
			set 
			{ 
				m_MgrIdCollection = value; 
				if(m_MgrIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_MgrIdOperator = TORMETO.BaseFramework.WhereQueryOperator.IN;
				}
			}
			get { return m_MgrIdCollection; }
		}
		public  TORMETO.BaseFramework.WhereQueryOperator MgrIdOperator
		{
			set { m_MgrIdOperator = value; }
			get { return m_MgrIdOperator; }
		}
		#endregion

		#region KmkId property
		public int KmkId
		{
			set 
			{ 
				m_KmkId = value;
				if(m_KmkIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_KmkIdOperator = TORMETO.BaseFramework.WhereQueryOperator.Equal;
				}
			}
			get { return m_KmkId; }
		}
		public System.Collections.Generic.List<int> KmkIdCollection
		{
			set 
			{ 
				m_KmkIdCollection = value; 
				if(m_KmkIdOperator == TORMETO.BaseFramework.WhereQueryOperator.None){
					m_KmkIdOperator = TORMETO.BaseFramework.WhereQueryOperator.IN;
				}
			}
			get { return m_KmkIdCollection; }
		}
		public  TORMETO.BaseFramework.WhereQueryOperator KmkIdOperator
		{
			set { m_KmkIdOperator = value; }
			get { return m_KmkIdOperator; }
		}
		#endregion

		public BEKmkWindLockCondition.OrderByType OrderBy
		{
			get { return m_OrderBy; }
			set { m_OrderBy = value; }
		}
		public bool OrderByDirection
		{
			get { return m_OrderByDirection; }
			set { m_OrderByDirection = value; }
		}
		public bool ByCache
		{
			get { return m_ByCache; }
			set { m_ByCache = value; }
		}
		#endregion

		#region IGetInvalidMessageImplメンバ
		public string GetInvalidMessage ()
		{
			return m_InvalidMessage;
		}

		/// <summary>
		/// Delegates entirely to the base class; this class copies none of its own fields here.
		/// </summary>
		public void CopyTo (BEKmkWindLockCondition obj)
		{
			base.CopyTo (obj);
		}

		public new BEKmkWindLockCondition Clone ()
		{
			return (BEKmkWindLockCondition)base.Clone();
		}
		#endregion

	}
}
