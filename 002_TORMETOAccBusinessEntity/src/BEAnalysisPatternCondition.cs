/*
 * Holds a search condition for analysis patterns: an id, a program id and a name, each as a single
 * value or as a list, with a WhereQueryOperator per item plus an ordering choice. Setting a single
 * value or a list through its property also picks Equal or In for that item, but only while that
 * item's operator is still Default. Validate reads each operator to decide whether the single
 * value, the list or nothing is checked. It passes the values to BEAnalysisPattern's static
 * validators with throwOnError set, gathers the caught messages and keeps them for
 * GetInvalidMessage, so Validate must run before that message means anything.
 */
using System;
using System.Collections.Generic;
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 内訳パターンの条件を管理します。
    /// </summary>
    [Serializable]
    public class BEAnalysisPatternCondition : TORMETO.BaseFramework.BusinessEntityBase
    {
        #region フィールド

        /// <summary>
        /// Single id value, read by Validate only when IdOperator is Equal; writing it through Id
        /// also fills in Equal as the operator if none was chosen yet.
        /// </summary>
        private System.Int32 m_Id;

        /// <summary>
        /// Operator for the id item; it starts at the enum's zero value, and the Id and
        /// IdCollection setters only overwrite it while it equals Default, so an operator set
        /// explicitly earlier is kept.
        /// </summary>
        private BaseFramework.WhereQueryOperator m_IdOperator;

		private System.String m_ProgramId;

		private BaseFramework.WhereQueryOperator m_ProgramIdOperator;

		private System.String m_Name;

		private BaseFramework.WhereQueryOperator m_NameOperator;

        #endregion フィールド

        #region メソッド

		/// <summary>
		/// パターンID
		/// </summary>
		/// <param name="id"></param>
		/// <param name="throwOnError"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		public static bool ValidateId(System.Int32 id, bool throwOnError, object tag)
		{
			// Delegates to BEAnalysisPattern so a condition value is held to the same rules as a
			// stored pattern id.
			return BEAnalysisPattern.ValidateId(id, throwOnError, tag);
		}

		/// <summary>
		/// パターンIDの集合
		/// </summary>
		/// <param name="idCollection"></param>
		/// <param name="throwOnError"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		public static bool ValidateIdCollection(List<Int32> idCollection, bool throwOnError, object tag)
		{
		    // A null list passes, and so does an empty one, since the loop body then never runs.
		    if (idCollection == null)
		    {
		        return true;
		    }
		    // Each id goes through the single-value check in list order; the first one that fails
		    // ends the loop, by returning false or, when throwOnError is true, by the exception,
		    // so the ids after it are never examined.
		    foreach (Int32 id in idCollection)
		    {
				if (BEAnalysisPattern.ValidateId(id, throwOnError, tag) == false)
				{
					return false;
				}
		    }
		    return true;
		}

		/// <summary>
		/// プログラムID
		/// </summary>
		/// <param name="programId"></param>
		/// <param name="throwOnError"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		public static bool ValidateProgramId(System.String programId, bool throwOnError, object tag)
		{
			return BEAnalysisPattern.ValidateProgramId(programId, throwOnError, tag);
		}

		/// <summary>
		/// プログラムIDの集合
		/// </summary>
		/// <param name="programIdCollection"></param>
		/// <param name="throwOnError"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		public static bool ValidateProgramIdCollection(List<String> programIdCollection, bool throwOnError, object tag)
		{
		    if (programIdCollection == null)
		    {
		        return true;
		    }
		    // Same walk as the id list: null or empty passes, and the first failing program id
		    // stops the check.
		    foreach (String programId in programIdCollection)
		    {
				if (BEAnalysisPattern.ValidateProgramId(programId, throwOnError, tag) == false)
				{
					return false;
				}
		    }
		    return true;
		}

		/// <summary>
		/// パターン名称
		/// </summary>
		/// <param name="name"></param>
		/// <param name="throwOnError"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		public static bool ValidateName(System.String name, bool throwOnError, object tag)
		{
			return BEAnalysisPattern.ValidateName(name, throwOnError, tag);
		}

		/// <summary>
		/// パターン名称の集合
		/// </summary>
		/// <param name="nameCollection"></param>
		/// <param name="throwOnError"></param>
		/// <param name="tag"></param>
		/// <returns></returns>
		public static bool ValidateNameCollection(List<String> nameCollection, bool throwOnError, object tag)
		{
		    if (nameCollection == null)
		    {
		        return true;
		    }
		    // Names are checked in list order and the first failure ends the loop, so at most one
		    // message per list reaches Validate.
		    foreach (String name in nameCollection)
		    {
				if (BEAnalysisPattern.ValidateName(name, throwOnError, tag) == false)
				{
					return false;
				}
		    }
		    return true;
		}

		/// <summary>
		/// 内訳パターンの条件を検証します。
		/// </summary>
		/// <returns></returns>
		public bool Validate()
		{
            // エラーメッセージ作成用のStringBuilderを作成
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
			// Cleared first so a message from an earlier failing call does not survive a call that
			// now passes.
			m_InvalidMessage = string.Empty;

			// 最終的にチェック出来たことにしたので、全てのエラーメッセージを表示するようにする



			// パターンID
			if (this.IdOperator == BaseFramework.WhereQueryOperator.Equal)
			{
				try
				{
					// throwOnError is true here, so a failure arrives as a TormetoBEException
					// whose Message is collected. The id itself is passed as the tag.
					ValidateId(this.Id, true, this.Id);
				}
				catch (BaseFramework.TormetoBEException tiex)
				{
					// Collected rather than rethrown, so the program id and name items are still
					// checked after an id failure; exception types other than TormetoBEException
					// are not caught and leave Validate.
					sb.AppendLine(tiex.Message);
				}
			}
			else if (this.IdOperator == BaseFramework.WhereQueryOperator.NotIn || this.IdOperator == BaseFramework.WhereQueryOperator.In)
			{
				try
				{
					// Both In, which the IdCollection setter picks, and NotIn are checked against
					// the list.
					ValidateIdCollection(IdCollection, true, IdCollection);
				}
				catch (BaseFramework.TormetoBEException tiex)
				{
					sb.AppendLine(tiex.Message);
				}
			}
		
			// プログラムID
			if (this.ProgramIdOperator == BaseFramework.WhereQueryOperator.Equal)
			{
				try
				{
					// ProgramId never passes null here, because its getter returns an empty string
					// for a null field.
					ValidateProgramId(this.ProgramId, true, this.ProgramId);
				}
				catch (BaseFramework.TormetoBEException tiex)
				{
					sb.AppendLine(tiex.Message);
				}
			}
			else if (this.ProgramIdOperator == BaseFramework.WhereQueryOperator.NotIn)
			{
				try
				{
					// In conditions on program ids skip this list check, and only
					// NotIn is validated.
					ValidateProgramIdCollection(ProgramIdCollection, true, ProgramIdCollection);
				}
				catch (BaseFramework.TormetoBEException tiex)
				{
					sb.AppendLine(tiex.Message);
				}
			}
		
			// パターン名称
			if (this.NameOperator == BaseFramework.WhereQueryOperator.Equal)
			{
				try
				{
					// The Name getter also turns null into an empty string, so the validator sees
					// "" for an unset name.
					ValidateName(this.Name, true, this.Name);
				}
				catch (BaseFramework.TormetoBEException tiex)
				{
					sb.AppendLine(tiex.Message);
				}
			}
			else if (this.NameOperator == BaseFramework.WhereQueryOperator.NotIn)
			{
				try
				{
					// In conditions on names skip this list check, and only NotIn is
					// validated.
					ValidateNameCollection(NameCollection, true, NameCollection);
				}
				catch (BaseFramework.TormetoBEException tiex)
				{
					sb.AppendLine(tiex.Message);
				}
			}
		
            // エラーが出てたら
            if (0 < sb.Length)
            {
                // Any appended message makes the builder non-empty, so one failing item is enough
                // for false; the messages, one per line, stay in m_InvalidMessage.
                m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
		}



		#endregion メソッド

        #region プロパティ

		/// <summary>
		/// These lists start empty, not null. Their getters hand out the live list, so adding items
		/// to a returned list bypasses the setter and leaves the operator at Default unless the
		/// matching operator property is also set.
		/// </summary>
		private System.Collections.Generic.List<System.Int32> m_IdCollection = new System.Collections.Generic.List<System.Int32>();

		private System.Collections.Generic.List<System.String> m_ProgramIdCollection = new System.Collections.Generic.List<System.String>();

		private System.Collections.Generic.List<System.String> m_NameCollection = new System.Collections.Generic.List<System.String>();

		/// <summary>
		/// Ordering defaults to program id then name, and m_OrderByDirection true means ascending,
		/// as its property's doc states.
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.ProgramIdName;

		private bool m_OrderByDirection = true;

		#region H-  並び順

		/// <summary>
		/// エラーメッセージフィールド
		/// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion H-


		#region 絞込み項目

		/// <summary>
		/// 内訳パターンの条件を初期化します。
		/// </summary>
		public BEAnalysisPatternCondition() : base()
		{
		}

		/// <summary>
		/// 内訳パターンの条件を初期化します。
		/// </summary>
		/// <param name="entityValue">フィールドの値に使用する内訳パターンオブジェクト。</param>
		public BEAnalysisPatternCondition(BEAnalysisPattern entityValue) : base()
		{
			// Only the id is taken from the pattern; since the operator is still Default in a new
			// instance, this assignment also sets IdOperator to Equal. A null entityValue throws
			// NullReferenceException here.
			this.Id = entityValue.Id;
		}


		/// <summary>
		/// パターンIDプロパティ
		/// </summary>
		public Int32 Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				m_Id = value;
				// Order of calls matters: setting IdOperator to NotIn and then Id keeps NotIn,
				// while setting Id first picks Equal and a later IdOperator assignment replaces
				// it.
				if (this.m_IdOperator == BaseFramework.WhereQueryOperator.Default)
				{
					this.m_IdOperator = BaseFramework.WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// パターンIDプロパティ
		/// </summary>
		public List<Int32> IdCollection
		{
			get
			{
				return m_IdCollection;
			}
			set
			{
				// A null list may be stored; ValidateIdCollection then treats it as passing.
				m_IdCollection = value;
				if (this.m_IdOperator == BaseFramework.WhereQueryOperator.Default)
				{
					this.m_IdOperator = BaseFramework.WhereQueryOperator.In;
				}
			}
		}

		public BaseFramework.WhereQueryOperator IdOperator
		{
			get
			{
				return m_IdOperator;
			}
			set
			{
				m_IdOperator = value;
			}
		}

		/// <summary>
		/// プログラムIDプロパティ
		/// </summary>
		public String ProgramId
		{
			get
			{
				// Null is stored as given but read back as an empty string, so callers never get
				// null from this getter.
				if (this.m_ProgramId != null)
				{
					return m_ProgramId;
				}
				return string.Empty;
			}
			set
			{
				m_ProgramId = value;
				if (this.m_ProgramIdOperator == BaseFramework.WhereQueryOperator.Default)
				{
					this.m_ProgramIdOperator = BaseFramework.WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// プログラムIDプロパティ
		/// </summary>
		public List<String> ProgramIdCollection
		{
			get
			{
				return m_ProgramIdCollection;
			}
			set
			{
				m_ProgramIdCollection = value;
				// In is picked only if no program id operator was chosen yet; an explicit Equal or
				// NotIn stays.
				if (this.m_ProgramIdOperator == BaseFramework.WhereQueryOperator.Default)
				{
					this.m_ProgramIdOperator = BaseFramework.WhereQueryOperator.In;
				}
			}
		}

		public BaseFramework.WhereQueryOperator ProgramIdOperator
		{
			get
			{
				return m_ProgramIdOperator;
			}
			set
			{
				m_ProgramIdOperator = value;
			}
		}

		/// <summary>
		/// パターン名称プロパティ
		/// </summary>
		public String Name
		{
			get
			{
				if (this.m_Name != null)
				{
					return m_Name;
				}
				return string.Empty;
			}
			set
			{
				m_Name = value;
				if (this.m_NameOperator == BaseFramework.WhereQueryOperator.Default)
				{
					this.m_NameOperator = BaseFramework.WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// パターン名称プロパティ
		/// </summary>
		public List<String> NameCollection
		{
			get
			{
				return m_NameCollection;
			}
			set
			{
				m_NameCollection = value;
				// Like the other list setters, this only chooses In while NameOperator is still
				// Default.
				if (this.m_NameOperator == BaseFramework.WhereQueryOperator.Default)
				{
					this.m_NameOperator = BaseFramework.WhereQueryOperator.In;
				}
			}
		}

		public BaseFramework.WhereQueryOperator NameOperator
		{
			get
			{
				return m_NameOperator;
			}
			set
			{
				m_NameOperator = value;
			}
		}

		#endregion 絞込み項目

		#region H-  並び順

        /// <summary>
        /// 内訳パターンの条件。プログラムIDパターン名称
        /// </summary>
		public OrderByType OrderBy
        {
            get
            {
                return this.m_OrderBy;
            }
            set
            {
                this.m_OrderBy = value;
            }
        }

        /// <summary>
        /// 内訳パターンの条件。
		/// true:昇順 false:降順の取得、設定を行います。
        /// </summary>
		public bool OrderByDirection
        {
            get
            {
                return this.m_OrderByDirection;
            }
            set
            {
                this.m_OrderByDirection = value;
            }
        }

		/// <summary>
		/// このインスタンスを検証し、検証の失敗があった場合には振られた名称の項目が、
		/// 検証の失敗理由があれば検証の失敗理由が、検証の失敗が無く警告があれば
		/// 検証の失敗理由として警告を返します。
		/// </summary>
		/// <returns></returns>
		public string GetInvalidMessage()
		{
			// Returns the text stored by the last Validate call: empty before any call and after a
			// passing call, otherwise one line per failed item.
			return m_InvalidMessage;
		}
		#endregion H-
        #endregion プロパティ

		#region コピー

		/// <summary>
		/// このインスタンスのデータをコピーします。
		/// </summary>
		/// <param name="obj"></param>
		public void CopyTo(BEAnalysisPatternCondition obj)
		{
			// Delegates entirely to the base class; this type adds no copying of its own fields
			// here.
			base.CopyTo(obj);
		}


		/// <summary>
		/// このインスタンスの内容と等しい、値を保持する新しいBEAnalysisPatternCondition型オブジェクトを返します。
		/// </summary>
		/// <returns></returns>
		public new BEAnalysisPatternCondition Clone()
		{
			// Hides the base Clone with new, so a caller holding a base-typed reference gets the
			// base method; the cast narrows the base result and throws InvalidCastException if it
			// is of another type.
			return (BEAnalysisPatternCondition)base.Clone();
		}

		#endregion コピー

		#region 並び順の種類

		/// <summary>
		/// 内訳パターンの条件の並び順の種類
		/// </summary>
		public enum OrderByType : int
		{
			/// <summary>
			/// 指定なし
			/// </summary>
			None = 0,

			/// <summary>
			/// プログラムID、パターン名称
			/// </summary>
			ProgramIdName = 1,
			/// <summary>
			/// Alias with the same value 1 as ProgramIdName, so either name selects the same
			/// ordering and the two compare equal.
			/// </summary>
			ProgramId = ProgramIdName,
		}

		#endregion 並び順の種類
		
    }
}
