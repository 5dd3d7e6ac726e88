/*
 * Carries search conditions for financial statements layout rows: a single value and a list for
 * each of ID, header ID and paper type, each with an operator, plus sort settings. Assigning a
 * single value sets its operator to EqualTo and assigning a list sets it to In, but only while the
 * operator is still None. Whichever of the two is assigned first therefore decides the operator,
 * unless the caller sets the operator directly. Sorting defaults to OrderNumber ascending through
 * field initializers.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>
	/// 決算書レイアウトの検索条件クラス
	/// </summary>
    [Serializable]
	public class BEFinancialStatementsLayoutAndEditCondition : BusinessEntityBase
	{

		#region enum

		/// <summary>
        /// OrderBy指定できる項目
		/// </summary>
		public enum OrderByType
		{
			/// <summary>
			/// 無し
			/// </summary>
			None = 0,
			/// <summary>
			/// 出力順位
			/// </summary>
			OrderNumber = 1,
		}
		#endregion enum


		#region コンストラクタ
		/// <summary>
		/// デフォルトコンストラクタ
		/// </summary>
		public BEFinancialStatementsLayoutAndEditCondition()
		{
		}

		/// <summary>
		/// 決算書レイアウトより初期化したインスタンスを返します。
		/// </summary>
		/// <param name="entityValue">決算書レイアウトBE</param>
		/// <remarks>BEのプロパティ型が(例:int)で検索条件がBE.Id型(例:string)のときBE.Id.ToString()を代入してると
		/// ResultEmpty==trueになってしまうのでこのController(BL)ではこの処理はやめておきます。</remarks>
		public BEFinancialStatementsLayoutAndEditCondition(BEFinancialStatementsLayout entityValue)
		{
			// Only the ID is copied, which also switches IdOperator from None to EqualTo through
			// the setter. All other conditions stay at their defaults.
			this.Id = entityValue.Id;
		}

		#endregion コンストラクタ


		#region プロパティ
		/// <summary>
		/// Id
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
				// The operator is filled in only while it is None. For example, assigning
				// IdCollection first sets In, and a later Id assignment leaves IdOperator at In.
				if (m_IdOperator == WhereQueryOperator.None)
					m_IdOperator = WhereQueryOperator.EqualTo;

			}
		}
		/// <summary>
		/// Idリスト
		/// </summary>
		public List<Int32> IdCollection
		{
			get
			{
				return m_IdCollection;
			}
			set
			{
				// The list is stored as given, null included, and replaces the empty list created
				// by the field initializer. IdOperator becomes In only if no operator was chosen
				// yet.
				m_IdCollection = value;
				if (m_IdOperator == WhereQueryOperator.None)
					m_IdOperator = WhereQueryOperator.In;

			}
		}

		/// <summary>
		/// 検索条件の演算子(Idに対する)
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get
			{
				return m_IdOperator;
			}
			set
			{
				// An explicit assignment overrides whatever the Id or IdCollection setters chose,
				// and stops those setters changing it afterwards unless it is set back to None.
				m_IdOperator = value;
			}
		}
		/// <summary>
		/// 決算書ヘッダーID
		/// </summary>
		public Int32 FinancialStatementsHeaderId
		{
			get
			{
				return m_FinancialStatementsHeaderId;
			}
			set
			{
				m_FinancialStatementsHeaderId = value;
				// Same rule as Id: EqualTo is chosen only if neither this value, its list nor an
				// explicit operator was set before.
				if (m_FinancialStatementsHeaderIdOperator == WhereQueryOperator.None)
					m_FinancialStatementsHeaderIdOperator = WhereQueryOperator.EqualTo;

			}
		}
		/// <summary>
		/// 決算書ヘッダーIDリスト
		/// </summary>
		public List<Int32> FinancialStatementsHeaderIdCollection
		{
			get
			{
				return m_FinancialStatementsHeaderIdCollection;
			}
			set
			{
				m_FinancialStatementsHeaderIdCollection = value;
				if (m_FinancialStatementsHeaderIdOperator == WhereQueryOperator.None)
					m_FinancialStatementsHeaderIdOperator = WhereQueryOperator.In;

			}
		}

		/// <summary>
		/// 検索条件の演算子(FinancialStatementsHeaderIdに対する)
		/// </summary>
		public WhereQueryOperator FinancialStatementsHeaderIdOperator
		{
			get
			{
				return m_FinancialStatementsHeaderIdOperator;
			}
			set
			{
				m_FinancialStatementsHeaderIdOperator = value;
			}
		}
		/// <summary>
		/// 帳票区分
		/// </summary>
        public NpcPaperType NpcPaperType
		{
			get
			{
				return m_PaperType;
			}
			set
			{
				m_PaperType = value;
				// The property is named NpcPaperType but drives m_PaperTypeOperator, which
				// PaperTypeOperator exposes. It is set to EqualTo only while that operator is
				// still None.
				if (m_PaperTypeOperator == WhereQueryOperator.None)
					m_PaperTypeOperator = WhereQueryOperator.EqualTo;

			}
		}
		/// <summary>
		/// 帳票区分リスト
		/// </summary>
		public List<NpcPaperType> NpcPaperTypeCollection
		{
			get
			{
				return m_PaperTypeCollection;
			}
			set
			{
				m_PaperTypeCollection = value;
				// Assigning the paper type list picks In only while PaperTypeOperator is None, so
				// an earlier single paper type assignment keeps EqualTo.
				if (m_PaperTypeOperator == WhereQueryOperator.None)
					m_PaperTypeOperator = WhereQueryOperator.In;

			}
		}

		/// <summary>
		/// 検索条件の演算子(PaperTypeに対する)
		/// </summary>
		public WhereQueryOperator PaperTypeOperator
		{
			get
			{
				return m_PaperTypeOperator;
			}
			set
			{
				m_PaperTypeOperator = value;
			}
		}
		/// <summary>
		/// 検索対象の項目名
		/// </summary>
		public OrderByType OrderBy
		{
			get
			{
				return m_OrderBy;
			}
			set
			{
				// Defaults to OrderByType.OrderNumber from the field initializer; None is the only
				// other value.
				m_OrderBy = value;
			}
		}
		/// <summary>
		/// 昇順か降順か？ true ならば昇順で、false ならば降順
		/// </summary>
		public Boolean OrderByDirection
		{
			get
			{
				return m_OrderByDirection;
			}
			set
			{
				// Defaults to true, meaning ascending, from the field initializer.
				m_OrderByDirection = value;
			}
		}

		#endregion プロパティ

		#region スタティックメンバ
		/// <summary>
		///  エラー情報を取得します。
		/// </summary>
		/// <returns>エラー情報</returns>
		public string GetInvalidMessage()
		{
			return m_InvalidMessage;
		}

		#endregion スタティックメンバ

		#region メソッド
		/// <summary>
        /// 自分のコピーを現在の値で上書きします。
        /// </summary>
        /// <param name="obj">決算書レイアウトの検索条件のオブジェクト</param>
        public void CopyTo(BEFinancialStatementsLayoutAndEditCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身のクローンを作ります。
        /// </summary>
        /// <returns>決算書レイアウトの検索条件のオブジェクト</returns>
        new public BEFinancialStatementsLayoutAndEditCondition Clone()
        {
            // The cast succeeds only when base.Clone returns an instance of this class; otherwise
            // it throws InvalidCastException.
            return (BEFinancialStatementsLayoutAndEditCondition)base.Clone();
        }

		#endregion メソッド

		#region 項目のチェック

		/// <summary>
		/// 各項目チェック時に使われるバリデート処理をします。
		/// </summary>
		/// <returns>エラーがなかったかどうか</returns> 
		/// <remarks>エラーをログに出力する機能とかをつければ各バリデート処理で共用になる。</remarks>
		public Boolean Validate()
		{
			StringBuilder errorMessage = new StringBuilder();
			m_InvalidMessage = String.Empty;
			// No checks add to errorMessage before this test, so the result is true and
			// m_InvalidMessage is left empty.
			if (0 < errorMessage.Length)
			{
				m_InvalidMessage = errorMessage.ToString();
				return false;
			}
			return true;
		}

		#endregion 項目のチェック

		#region メンバ変数


		/// <summary>
		/// Id
		/// </summary>
		private Int32 m_Id;

		/// <summary>
		/// 検索条件の演算子(Idの)
		/// </summary>
		private WhereQueryOperator m_IdOperator;

		/// <summary>
		/// 決算書ヘッダーID
		/// </summary>
		private Int32 m_FinancialStatementsHeaderId;

		/// <summary>
		/// 検索条件の演算子(FinancialStatementsHeaderIdの)
		/// </summary>
		private WhereQueryOperator m_FinancialStatementsHeaderIdOperator;

		/// <summary>
		/// 帳票区分
		/// </summary>
		private NpcPaperType m_PaperType;

		/// <summary>
		/// 検索条件の演算子(PaperTypeの)
		/// </summary>
		private WhereQueryOperator m_PaperTypeOperator;

		/// <summary>
		/// Id指定用のリスト
		/// </summary>
		private List<Int32> m_IdCollection = new List<Int32>();

		/// <summary>
		/// 決算書ヘッダーID指定用のリスト
		/// </summary>
		private List<Int32> m_FinancialStatementsHeaderIdCollection = new List<Int32>();

		/// <summary>
		/// 帳票区分指定用のリスト
		/// </summary>
		private List<NpcPaperType> m_PaperTypeCollection = new List<NpcPaperType>();
		/// <summary>
		/// OrderByプロパティに設定した項目
		/// </summary>
		private OrderByType m_OrderBy = OrderByType.OrderNumber;
		/// <summary>
		/// 検索順序
		/// </summary>
		private Boolean m_OrderByDirection = true;
		/// <summary>
		///  エラー情報
		/// </summary>
		private string m_InvalidMessage = string.Empty;

		#endregion メンバ変数
	}
}
