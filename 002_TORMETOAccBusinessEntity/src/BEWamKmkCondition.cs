using System;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	#region BEWamKmkCondition(電子開示システム勘定科目 検索条件)
	/// <summary>
	/// 電子開示システム勘定科目 検索条件
	/// </summary>
	[Serializable()]
	public class BEWamKmkCondition
		: BusinessEntityBase
	{
		#region 並び替え条件の種類
		/// <summary>
		/// 並び替え条件の種類
		/// </summary>
		public enum OrderByType : int
		{
			/// <summary>
			/// 指定なし
			/// </summary>
			None = 0,
		}
		#endregion

		#region メンバ変数
		#region ID
		/// <summary>
		/// ID
		/// </summary>
		private int m_Id;

		/// <summary>
		/// ID 比較タイプ
		/// </summary>
		private WhereQueryOperator m_IdOperator = WhereQueryOperator.None;
		#endregion
		#region ID コレクション
		/// <summary>
		/// ID コレクション
		/// </summary>
		private System.Collections.Generic.List<int> m_IdCollection = new System.Collections.Generic.List<int>();
		#endregion
		#region 主科目ID
		/// <summary>
		/// 主科目ID
		/// </summary>
		private int m_KmkId;

		/// <summary>
		/// 主科目ID 比較タイプ
		/// </summary>
		private WhereQueryOperator m_KmkIdOperator = WhereQueryOperator.None;
		#endregion
		#region 主科目ID コレクション
		/// <summary>
		/// 主科目ID コレクション
		/// </summary>
		private System.Collections.Generic.List<int> m_KmkIdCollection = new System.Collections.Generic.List<int>();
		#endregion
		#region 補助中小科目ID
		/// <summary>
		/// 補助中小科目ID
		/// </summary>
		private int m_HojoId;

		/// <summary>
		/// 補助中小科目ID 比較タイプ
		/// </summary>
		private WhereQueryOperator m_HojoIdOperator = WhereQueryOperator.None;
		#endregion
		#region 補助中小科目ID コレクション
		/// <summary>
		/// 補助中小科目ID コレクション
		/// </summary>
		private System.Collections.Generic.List<int> m_HojoIdCollection = new System.Collections.Generic.List<int>();
		#endregion
		#region 集計項目コード
		/// <summary>
		/// 集計項目コード
		/// </summary>
		private string m_ItemCode;

		/// <summary>
		/// 集計項目コード 比較タイプ
		/// </summary>
		private WhereQueryOperator m_ItemCodeOperator = WhereQueryOperator.None;
		#endregion
		#region 集計項目コード コレクション
		/// <summary>
		/// 集計項目コード コレクション
		/// </summary>
		private System.Collections.Generic.List<string> m_ItemCodeCollection = new System.Collections.Generic.List<string>();
		#endregion
		#region 並び替え条件: 値に付いて
		/// <summary>
		/// 並び替え条件
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.None;

		/// <summary>
		/// 並び替え順
		/// </summary>
		private bool m_OrderByDirection = true;
		#endregion

		/// <summary>
		/// 検証エラーメッセージ
		/// </summary>
		private string m_InvalidMessage = string.Empty;
		#endregion

		#region プロパティ
		#region ID
		/// <summary>
		/// ID
		/// </summary>
		public int Id
		{
			get
			{
				return m_Id;
			}
			set
			{
				m_Id = value;
				// Assigning a value sets the operator to Equal only while it is still None. An
				// operator chosen earlier is kept, whichever of the value and the operator is set
				// first.
				if (m_IdOperator == WhereQueryOperator.None)
				{
					m_IdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// ID 比較タイプ
		/// </summary>
		public WhereQueryOperator IdOperator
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
		#endregion
		#region ID コレクション
		/// <summary>
		/// ID コレクション
		/// </summary>
		public System.Collections.Generic.List<int> IdCollection
		{
			get
			{
				return m_IdCollection;
			}
			set
			{
				m_IdCollection = value;
				// Assigning a collection defaults the operator to ContainList only when none is
				// set. If the single value was assigned first, the operator stays Equal.
				if (m_IdOperator == WhereQueryOperator.None)
				{
					m_IdOperator = WhereQueryOperator.ContainList;
				}
			}
		}
		#endregion
		#region 主科目ID
		/// <summary>
		/// 主科目ID
		/// </summary>
		public int KmkId
		{
			get
			{
				return m_KmkId;
			}
			set
			{
				m_KmkId = value;
				if (m_KmkIdOperator == WhereQueryOperator.None)
				{
					m_KmkIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 主科目ID 比較タイプ
		/// </summary>
		public WhereQueryOperator KmkIdOperator
		{
			get
			{
				return m_KmkIdOperator;
			}
			set
			{
				m_KmkIdOperator = value;
			}
		}
		#endregion
		#region 主科目ID コレクション
		/// <summary>
		/// 主科目ID コレクション
		/// </summary>
		public System.Collections.Generic.List<int> KmkIdCollection
		{
			get
			{
				return m_KmkIdCollection;
			}
			set
			{
				m_KmkIdCollection = value;
				if (m_KmkIdOperator == WhereQueryOperator.None)
				{
					m_KmkIdOperator = WhereQueryOperator.ContainList;
				}
			}
		}
		#endregion
		#region 補助中小科目ID
		/// <summary>
		/// 補助中小科目ID
		/// </summary>
		public int HojoId
		{
			get
			{
				return m_HojoId;
			}
			set
			{
				m_HojoId = value;
				if (m_HojoIdOperator == WhereQueryOperator.None)
				{
					m_HojoIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 補助中小科目ID 比較タイプ
		/// </summary>
		public WhereQueryOperator HojoIdOperator
		{
			get
			{
				return m_HojoIdOperator;
			}
			set
			{
				m_HojoIdOperator = value;
			}
		}
		#endregion
		#region 補助中小科目ID コレクション
		/// <summary>
		/// 補助中小科目ID コレクション
		/// </summary>
		public System.Collections.Generic.List<int> HojoIdCollection
		{
			get
			{
				return m_HojoIdCollection;
			}
			set
			{
				m_HojoIdCollection = value;
				if (m_HojoIdOperator == WhereQueryOperator.None)
				{
					m_HojoIdOperator = WhereQueryOperator.ContainList;
				}
			}
		}
		#endregion
		#region 集計項目コード
		/// <summary>
		/// 集計項目コード
		/// </summary>
		public string ItemCode
		{
			get
			{
				// The getter turns a null backing field into an empty string, so ValidateCode
				// treats an unset code as "no condition".
				return m_ItemCode ?? string.Empty;
			}
			set
			{
				m_ItemCode = value;
				// Assigning null still switches the operator from None to Equal.
				if (m_ItemCodeOperator == WhereQueryOperator.None)
				{
					m_ItemCodeOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>
		/// 集計項目コード 比較タイプ
		/// </summary>
		public WhereQueryOperator ItemCodeOperator
		{
			get
			{
				return m_ItemCodeOperator;
			}
			set
			{
				m_ItemCodeOperator = value;
			}
		}
		#endregion
		#region 集計項目コード コレクション
		/// <summary>
		/// 集計項目コード コレクション
		/// </summary>
		public System.Collections.Generic.List<string> ItemCodeCollection
		{
			get
			{
				return m_ItemCodeCollection;
			}
			set
			{
				m_ItemCodeCollection = value;
				if (m_ItemCodeOperator == WhereQueryOperator.None)
				{
					m_ItemCodeOperator = WhereQueryOperator.ContainList;
				}
			}
		}
		#endregion
		#region 並び替え条件: 値に付いて
		/// <summary>
		/// 並び替え条件
		/// </summary>
		public OrderByType OrderBy
		{
			get
			{
				return m_OrderBy;
			}
			set
			{
				m_OrderBy = value;
			}
		}

		/// <summary>
		/// 並び替え順
		/// </summary>
		/// <value>True : 昇順 <para/> False : 降順</value>
		/// <returns></returns>
		public bool OrderByDirection
		{
			get
			{
				return m_OrderByDirection;
			}
			set
			{
				m_OrderByDirection = value;
			}
		}
		#endregion
		#endregion
		/// <summary>
		/// インスタンスを初期化
		/// </summary>
		public BEWamKmkCondition()
        {
        }

		/// <summary>
		/// エオティティを指定してインスタンスを初期化
		/// </summary>
		/// <param name="entityValue">検索条件に揃えるエンティティ</param>
		/// <remarks>検索条件のIdに交換する</remarks>
		public BEWamKmkCondition(BEWamKmk entityValue)
		{
			// Only the ID is taken from the entity, and the ID operator becomes Equal through the
			// Id setter. A null entity throws NullReferenceException.
			Id = entityValue.Id;
		}
		public void CopyTo(BEWamKmkCondition obj)
		{
			base.CopyTo(obj);
		}

		public new BEWamKmkCondition Clone()
		{
			return (BEWamKmkCondition)base.Clone();
		}

		/// <summary>
		/// 検証エラーメッセージ取得
		/// </summary>
		/// <returns>検証エラーメッセージ（検証済みでない場合は empty）</returns>
		/// <remarks>メソッド Validate を実行後に取得できるメッセージ</remarks>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}
		#region 検索条件の検証
		#region ID
		/// <summary>
		/// Returns the error text, or the result of ValidateCollection when the single value
		/// passes. A single value of 0 means "not set" and is skipped, so a 0 condition is never
		/// reported.
		/// </summary>
		private static string ValidateId(int id, System.Collections.Generic.List<int> idCollection, Func<int, bool, object, bool> validate)
		{
			Action<int> act = delegate (int target)
			{
				// The entity validator is called with throwOnError true and a null tag, so every
				// failure arrives as a TormetoBEException for the catch below.
				validate(target, true, null);
			};

			if (id != 0)
			{
				try
				{
					act(id);
				}
				catch (TormetoBEException tormetoEX)
				{
					// A failing single value returns immediately, so the collection is not checked
					// and only one message is produced for this field.
					return MessageTool.CreateConditionErrorMessageSingle(tormetoEX);
				}
			}

			// The collection is always checked when the single value is 0 or passes. A null
			// collection is handed to ValidateCollection unchanged.
			return ConditionValidator.ValidateCollection(idCollection, act);
		}
		#endregion
		#region コード
		private static string ValidateCode(string code, System.Collections.Generic.List<string> codeCollection, Func<string, bool, object, bool> validate)
		{
			Action<string> act = delegate (string target)
			{
				validate(target, true, null);
			};

			// Only a non-empty code is checked on its own. An empty code moves straight on to the
			// collection check.
			if (!String.IsNullOrEmpty(code))
			{
				try
				{
					act(code);
				}
				catch (TormetoBEException tormetoEX)
				{
					return MessageTool.CreateConditionErrorMessageSingle(tormetoEX);
				}
			}

			return ConditionValidator.ValidateCollection(codeCollection, act);
		}
		#endregion
		/// <summary>
		/// 検証
		/// </summary>
		/// <returns>検証結果</returns>
		/// <remarks>検証エラーは GetInvalidMessage で取得可能</remarks>
		public bool Validate()
		{
			// 検証エラーメッセージ初期化
			var messageBuilder = new System.Text.StringBuilder();
			// The condition validators return message strings instead of throwing, so each result
			// is appended directly and an empty string adds nothing.
			m_InvalidMessage = string.Empty;

			// ID 検証
			messageBuilder.Append(ValidateId(Id, IdCollection, BEWamKmk.ValidateId));

			// 主科目ID 検証
			messageBuilder.Append(ValidateId(KmkId, KmkIdCollection, BEWamKmk.ValidateKmkId));

			// 補助中小科目ID 検証
			messageBuilder.Append(ValidateId(HojoId, HojoIdCollection, BEWamKmk.ValidateHojoId));

			// 集計項目コード 検証
			messageBuilder.Append(ValidateCode(ItemCode, ItemCodeCollection, BEWamKmk.ValidateItemCode));

			// 並び替え条件検証
			//如何に、値が定義済みEnumの値かをチェック
			messageBuilder.Append(ConditionValidator.ValidateEnumMember(OrderBy, "並び替え順"));

			// 検証エラーが有ればエラーを返す
			if (messageBuilder.Length > 0)
			{
				m_InvalidMessage = messageBuilder.ToString();
				return false;
			}

			return true;
		}
		#endregion
	}
	#endregion
}
