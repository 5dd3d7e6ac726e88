/*
 * Holds search conditions for JournalKeiri on two columns, Id and HeaderId. Each column has a
 * single value, a value list and a WhereQueryOperator, which the setters default to Equal or In
 * while it is still None. Validate checks both columns by reusing the static BEJournalKeiri
 * validators, appends the error text from ValidateId and then ValidateHeaderId, and stores the
 * result for GetInvalidMessage. A second constructor builds a condition from an entity by copying
 * only its Id.
 */
#pragma warning disable 1591

namespace TORMETO.Acc.BusinessEntity
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using TORMETO.BaseFramework;

	/// <summary>
	/// 仕訳経理規程_検索条件(ヘッダー）(BEJournalKeiriCondition)
	/// </summary>
	[Serializable]
	public class BEJournalKeiriCondition : BusinessEntityBase, IBusinessEntityBase
	{
		private int m_Id;
		/// <summary>
		/// 仕訳経理規程ID(ヘッダー）(初期値:0)
		/// </summary>
		public int Id
		{
			get { return m_Id; }
			set
			{
				m_Id = value;
				if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.Equal;
			}
		}

		private List<int> m_IdCollection = new List<int>();
		/// <summary>
		/// 仕訳経理規程ID(ヘッダー）複数条件(初期値:null)
		/// </summary>
		public List<int> IdCollection
		{
			get { return m_IdCollection; }
			set { m_IdCollection = value; if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_IdOperator;
		/// <summary>
		/// 仕訳経理規程ID(ヘッダー）検索条件
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get { return m_IdOperator; }
			set { m_IdOperator = value; }
		}
		private int m_HeaderId;
		/// <summary>
		/// ヘッダーID(初期値:0)
		/// </summary>
		public int HeaderId
		{
			get { return m_HeaderId; }
			set
			{
				m_HeaderId = value;
				if (m_HeaderIdOperator == WhereQueryOperator.None) m_HeaderIdOperator = WhereQueryOperator.Equal;
			}
		}

		private List<int> m_HeaderIdCollection = new List<int>();
		/// <summary>
		/// ヘッダーID複数条件(初期値:null)
		/// </summary>
		public List<int> HeaderIdCollection
		{
			get { return m_HeaderIdCollection; }
			set { m_HeaderIdCollection = value; if (m_HeaderIdOperator == WhereQueryOperator.None) m_HeaderIdOperator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_HeaderIdOperator;
		/// <summary>
		/// ヘッダーID検索条件
		/// </summary>
		public WhereQueryOperator HeaderIdOperator
		{
			get { return m_HeaderIdOperator; }
			set { m_HeaderIdOperator = value; }
		}

		#region 検証メソッド

		private string m_InvalidMessage = string.Empty;
		/// <summary>
		/// 条件の検証を行い、不正な場合は例外をスローする。
		/// </summary>
		/// <returns>検証結果がOKならTrue、NGならFalse</returns>
		public bool Validate()
		{
			//--戻り値初期化
			m_InvalidMessage = string.Empty;
			//--チェック機能
			StringBuilder sbCheck = new StringBuilder();
			// Both checks always run and their messages are joined, Id first. Validate succeeds
			// only when both return empty text.
			sbCheck.Append(this.ValidateId());
			sbCheck.Append(this.ValidateHeaderId());
			if (0 < sbCheck.Length)
			{
				m_InvalidMessage = sbCheck.ToString();
				return false;
			}
			return true;
		}

		/// <summary>
		/// 検証メソッドの戻り値で、検証結果がNGだった項目の名前とメッセージを文字列で返します。
		/// </summary>
		/// <returns>検証結果がOKならString.Empty、NGなっら項目名＋メッセージが格納された文字列を返す</returns>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		#endregion // 検証メソッド
		#region 各プロパティのバリデート用メソッド
		/// <summary>
		/// 仕訳経理規程ID(ヘッダー）の入力チェックを行う。
		/// </summary>
		/// <returns>結果メッセージ（エラー時以外は空になる）</returns>
		private string ValidateId()
		{
			// Wraps the entity's static validator with throwOnError true and no tag, so a failing
			// value comes back as a TormetoBEException. The same delegate is passed to
			// ConditionValidator for the list entries.
			Action<int> checkItem = (int id) =>
			{
				BEJournalKeiri.ValidateId(id, true, null);
			};
			// 値入力時はそちらを優先
			if (this.Id != 0)
			{
				// 0 is treated as no single value. With Id = 0 this block is skipped and only
				// IdCollection is validated.
				try
				{
					checkItem(this.Id);
				}
				catch (TormetoBEException ex)
				{
					// A failing single value returns at once, so IdCollection is not checked in
					// that case. A passing value falls through, and the list is checked as well.
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}
			// 複数条件
			return ConditionValidator.ValidateCollection(this.IdCollection, checkItem);
		}

		/// <summary>
		/// ヘッダーIDの入力チェックを行う。
		/// </summary>
		/// <returns>結果メッセージ（エラー時以外は空になる）</returns>
		private string ValidateHeaderId()
		{
			// HeaderId follows the same rules as Id. A nonzero single value is checked first, and
			// then the list is checked unless the single value failed.
			Action<int> checkItem = (int headerId) =>
			{
				BEJournalKeiri.ValidateHeaderId(headerId, true, null);
			};
			// 値入力時はそちらを優先
			if (this.HeaderId != 0)
			{
				try
				{
					checkItem(this.HeaderId);
				}
				catch (TormetoBEException ex)
				{
					return MessageTool.CreateConditionErrorMessageSingle(ex);
				}
			}
			// 複数条件
			return ConditionValidator.ValidateCollection(this.HeaderIdCollection, checkItem);
		}
		#endregion // 各プロパティのバリデート用メソッド
		#region 汎用メソッド

		/// <summary>
		/// 空の条件クラスを作成する。
		/// </summary>
		public BEJournalKeiriCondition()
		{
		}

		/// <summary>
		/// 仕訳経理規程（ヘッダー）エンティティからの条件クラスを作成する。
		/// </summary>
		/// <param name="entityValue">条件にセットする仕訳経理規程（ヘッダー）エンティティ</param>
		public BEJournalKeiriCondition(BEJournalKeiri entityValue)
		{
			// Only Id is copied, and HeaderId stays unset. Going through the setter sets
			// IdOperator to Equal if it is still None. A null entityValue throws
			// NullReferenceException here.
			this.Id = entityValue.Id;
		}


		/// <summary>
		/// 自分自身のコピーをobjに行う。
		/// </summary>
		/// <param name="obj">コピー先</param>
		/// <remarks>ディープコピー</remarks>
		public void CopyTo(BEJournalKeiriCondition obj)
		{
			// Delegates entirely to BusinessEntityBase.CopyTo.
			base.CopyTo(obj);
		}

		/// <summary>
		/// 自分自身と同じ値を持つインスタンスを作成する。
		/// </summary>
		/// <returns>作成したコピー</returns>
		/// <remarks>ディープコピー</remarks>
		public new BEJournalKeiriCondition Clone()
		{
			return (BEJournalKeiriCondition)base.Clone();
		}

		#endregion // 汎用メソッド
	}
}
#pragma warning restore 1591
