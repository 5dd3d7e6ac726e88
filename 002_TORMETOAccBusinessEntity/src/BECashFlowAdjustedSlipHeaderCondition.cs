/*
 * Holds search conditions for adjusted slip headers over ten columns: Id, MgrId, Date, Number,
 * InputAreaUserId and ApprovalAreaUserId1 to 5. Each column has three properties: a single value,
 * a value list and a WhereQueryOperator. Setting the single value defaults that column's operator
 * to Equal, and assigning a list defaults it to In, but only while the operator is still None. So
 * whichever of the two setters runs first fixes the operator, unless the operator property is set
 * directly. Validate and GetInvalidMessage share m_InvalidMessage, and copying and cloning are
 * left to BusinessEntityBase.
 */
#pragma warning disable 1591

namespace TORMETO.Acc.BusinessEntity
{
	using System;
	using System.Text;
	using System.Collections.Generic;
	using TORMETO.BaseFramework;

	/// <summary>
	/// 資支調整伝票ヘッダ(BECashFlowAdjustedSlipHeaderCondition)
	/// </summary>
	[Serializable]
	public class BECashFlowAdjustedSlipHeaderCondition : BusinessEntityBase, IBusinessEntityBase
	{
		/// <summary>
		/// The unset value is 0, but the setter treats 0 like any other value, so assigning Id = 0
		/// still switches IdOperator to Equal.
		/// </summary>
		private int m_Id;
		/// <summary>
		/// ID(初期値:0)
		/// </summary>
		public int Id
		{
			get { return m_Id; }
			set
			{
				m_Id = value;
				// Only a None operator is replaced, so an operator chosen earlier survives,
				// whether it was set directly or by IdCollection. For example, setting
				// IdCollection = {3, 5} and then Id = 7 leaves IdOperator at In.
				if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.Equal;
			}
		}

		/// <summary>
		/// The field starts as an empty list, so the getter returns a list that callers can add to.
		/// Adding items through the getter does not touch IdOperator; only assigning a new list
		/// does.
		/// </summary>
		private List<int> m_IdCollection = new List<int>();
		/// <summary>
		/// ID複数条件(初期値:null)
		/// </summary>
		public List<int> IdCollection
		{
			get { return m_IdCollection; }
			// Assigning any list, including an empty one or null, sets the operator to In when it
			// is still None.
			set { m_IdCollection = value; if (m_IdOperator == WhereQueryOperator.None) m_IdOperator = WhereQueryOperator.In; }
		}

		/// <summary>
		/// Holds the comparison for the Id column. The value and list setters only fill it in while
		/// it is None and never reset it, so changing an already chosen operator means setting
		/// IdOperator directly.
		/// </summary>
		private WhereQueryOperator m_IdOperator;
		/// <summary>
		/// ID検索条件
		/// </summary>
		public WhereQueryOperator IdOperator
		{
			get { return m_IdOperator; }
			set { m_IdOperator = value; }
		}
		/// <summary>
		/// MgrId, Date, Number, InputAreaUserId and the five approval columns repeat the Id
		/// pattern. Each has a value setter that picks Equal and a list setter that picks In, and
		/// each acts only while its own operator is None.
		/// </summary>
		private int m_MgrId;
		/// <summary>
		/// 管理ID(初期値:0)
		/// </summary>
		public int MgrId
		{
			get { return m_MgrId; }
			set
			{
				m_MgrId = value;
				if (m_MgrIdOperator == WhereQueryOperator.None) m_MgrIdOperator = WhereQueryOperator.Equal;
			}
		}

		private List<int> m_MgrIdCollection = new List<int>();
		/// <summary>
		/// 管理ID複数条件(初期値:null)
		/// </summary>
		public List<int> MgrIdCollection
		{
			get { return m_MgrIdCollection; }
			set { m_MgrIdCollection = value; if (m_MgrIdOperator == WhereQueryOperator.None) m_MgrIdOperator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_MgrIdOperator;
		/// <summary>
		/// 管理ID検索条件
		/// </summary>
		public WhereQueryOperator MgrIdOperator
		{
			get { return m_MgrIdOperator; }
			set { m_MgrIdOperator = value; }
		}
		/// <summary>
		/// The same None check applies to the date. If a date is assigned after DateCollection,
		/// DateOperator stays at In.
		/// </summary>
		private IntDate m_Date;
		/// <summary>
		/// 伝票日付
		/// </summary>
		public IntDate Date
		{
			get { return m_Date; }
			set
			{
				m_Date = value;
				if (m_DateOperator == WhereQueryOperator.None) m_DateOperator = WhereQueryOperator.Equal;
			}
		}

		/// <summary>
		/// Like the other list fields, this starts empty. A freshly created condition therefore
		/// exposes an empty DateCollection, and DateOperator keeps its default until a setter or
		/// the caller changes it.
		/// </summary>
		private List<IntDate> m_DateCollection = new List<IntDate>();
		/// <summary>
		/// 伝票日付複数条件(初期値:null)
		/// </summary>
		public List<IntDate> DateCollection
		{
			get { return m_DateCollection; }
			set { m_DateCollection = value; if (m_DateOperator == WhereQueryOperator.None) m_DateOperator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_DateOperator;
		/// <summary>
		/// 伝票日付検索条件
		/// </summary>
		public WhereQueryOperator DateOperator
		{
			get { return m_DateOperator; }
			set { m_DateOperator = value; }
		}
		private int m_Number;
		/// <summary>
		/// 伝票No(初期値:0)
		/// </summary>
		public int Number
		{
			get { return m_Number; }
			set
			{
				m_Number = value;
				if (m_NumberOperator == WhereQueryOperator.None) m_NumberOperator = WhereQueryOperator.Equal;
			}
		}

		private List<int> m_NumberCollection = new List<int>();
		/// <summary>
		/// 伝票No複数条件(初期値:null)
		/// </summary>
		public List<int> NumberCollection
		{
			get { return m_NumberCollection; }
			set { m_NumberCollection = value; if (m_NumberOperator == WhereQueryOperator.None) m_NumberOperator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_NumberOperator;
		/// <summary>
		/// 伝票No検索条件
		/// </summary>
		public WhereQueryOperator NumberOperator
		{
			get { return m_NumberOperator; }
			set { m_NumberOperator = value; }
		}
		private int m_InputAreaUserId;
		/// <summary>
		/// 起票者ID(初期値:0)
		/// </summary>
		public int InputAreaUserId
		{
			get { return m_InputAreaUserId; }
			set
			{
				m_InputAreaUserId = value;
				if (m_InputAreaUserIdOperator == WhereQueryOperator.None) m_InputAreaUserIdOperator = WhereQueryOperator.Equal;
			}
		}

		private List<int> m_InputAreaUserIdCollection = new List<int>();
		/// <summary>
		/// 起票者ID複数条件(初期値:null)
		/// </summary>
		public List<int> InputAreaUserIdCollection
		{
			get { return m_InputAreaUserIdCollection; }
			set { m_InputAreaUserIdCollection = value; if (m_InputAreaUserIdOperator == WhereQueryOperator.None) m_InputAreaUserIdOperator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_InputAreaUserIdOperator;
		/// <summary>
		/// 起票者ID検索条件
		/// </summary>
		public WhereQueryOperator InputAreaUserIdOperator
		{
			get { return m_InputAreaUserIdOperator; }
			set { m_InputAreaUserIdOperator = value; }
		}
		/// <summary>
		/// The five approval user columns are independent of each other. Each has its own operator
		/// field, so setting ApprovalAreaUserId1 leaves ApprovalAreaUserId2Operator and the others
		/// unchanged.
		/// </summary>
		private int m_ApprovalAreaUserId1;
		/// <summary>
		/// 承認者１ID(初期値:0)
		/// </summary>
		public int ApprovalAreaUserId1
		{
			get { return m_ApprovalAreaUserId1; }
			set
			{
				m_ApprovalAreaUserId1 = value;
				if (m_ApprovalAreaUserId1Operator == WhereQueryOperator.None) m_ApprovalAreaUserId1Operator = WhereQueryOperator.Equal;
			}
		}

		private List<int> m_ApprovalAreaUserId1Collection = new List<int>();
		/// <summary>
		/// 承認者１ID複数条件(初期値:null)
		/// </summary>
		public List<int> ApprovalAreaUserId1Collection
		{
			get { return m_ApprovalAreaUserId1Collection; }
			set { m_ApprovalAreaUserId1Collection = value; if (m_ApprovalAreaUserId1Operator == WhereQueryOperator.None) m_ApprovalAreaUserId1Operator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_ApprovalAreaUserId1Operator;
		/// <summary>
		/// 承認者１ID検索条件
		/// </summary>
		public WhereQueryOperator ApprovalAreaUserId1Operator
		{
			get { return m_ApprovalAreaUserId1Operator; }
			set { m_ApprovalAreaUserId1Operator = value; }
		}
		private int m_ApprovalAreaUserId2;
		/// <summary>
		/// 承認者２ID(初期値:0)
		/// </summary>
		public int ApprovalAreaUserId2
		{
			get { return m_ApprovalAreaUserId2; }
			set
			{
				m_ApprovalAreaUserId2 = value;
				if (m_ApprovalAreaUserId2Operator == WhereQueryOperator.None) m_ApprovalAreaUserId2Operator = WhereQueryOperator.Equal;
			}
		}

		private List<int> m_ApprovalAreaUserId2Collection = new List<int>();
		/// <summary>
		/// 承認者２ID複数条件(初期値:null)
		/// </summary>
		public List<int> ApprovalAreaUserId2Collection
		{
			get { return m_ApprovalAreaUserId2Collection; }
			set { m_ApprovalAreaUserId2Collection = value; if (m_ApprovalAreaUserId2Operator == WhereQueryOperator.None) m_ApprovalAreaUserId2Operator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_ApprovalAreaUserId2Operator;
		/// <summary>
		/// 承認者２ID検索条件
		/// </summary>
		public WhereQueryOperator ApprovalAreaUserId2Operator
		{
			get { return m_ApprovalAreaUserId2Operator; }
			set { m_ApprovalAreaUserId2Operator = value; }
		}
		private int m_ApprovalAreaUserId3;
		/// <summary>
		/// 承認者３ID(初期値:0)
		/// </summary>
		public int ApprovalAreaUserId3
		{
			get { return m_ApprovalAreaUserId3; }
			set
			{
				m_ApprovalAreaUserId3 = value;
				if (m_ApprovalAreaUserId3Operator == WhereQueryOperator.None) m_ApprovalAreaUserId3Operator = WhereQueryOperator.Equal;
			}
		}

		private List<int> m_ApprovalAreaUserId3Collection = new List<int>();
		/// <summary>
		/// 承認者３ID複数条件(初期値:null)
		/// </summary>
		public List<int> ApprovalAreaUserId3Collection
		{
			get { return m_ApprovalAreaUserId3Collection; }
			set { m_ApprovalAreaUserId3Collection = value; if (m_ApprovalAreaUserId3Operator == WhereQueryOperator.None) m_ApprovalAreaUserId3Operator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_ApprovalAreaUserId3Operator;
		/// <summary>
		/// 承認者３ID検索条件
		/// </summary>
		public WhereQueryOperator ApprovalAreaUserId3Operator
		{
			get { return m_ApprovalAreaUserId3Operator; }
			set { m_ApprovalAreaUserId3Operator = value; }
		}
		private int m_ApprovalAreaUserId4;
		/// <summary>
		/// 承認者４ID(初期値:0)
		/// </summary>
		public int ApprovalAreaUserId4
		{
			get { return m_ApprovalAreaUserId4; }
			set
			{
				m_ApprovalAreaUserId4 = value;
				if (m_ApprovalAreaUserId4Operator == WhereQueryOperator.None) m_ApprovalAreaUserId4Operator = WhereQueryOperator.Equal;
			}
		}

		private List<int> m_ApprovalAreaUserId4Collection = new List<int>();
		/// <summary>
		/// 承認者４ID複数条件(初期値:null)
		/// </summary>
		public List<int> ApprovalAreaUserId4Collection
		{
			get { return m_ApprovalAreaUserId4Collection; }
			set { m_ApprovalAreaUserId4Collection = value; if (m_ApprovalAreaUserId4Operator == WhereQueryOperator.None) m_ApprovalAreaUserId4Operator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_ApprovalAreaUserId4Operator;
		/// <summary>
		/// 承認者４ID検索条件
		/// </summary>
		public WhereQueryOperator ApprovalAreaUserId4Operator
		{
			get { return m_ApprovalAreaUserId4Operator; }
			set { m_ApprovalAreaUserId4Operator = value; }
		}
		private int m_ApprovalAreaUserId5;
		/// <summary>
		/// 承認者５ID(初期値:0)
		/// </summary>
		public int ApprovalAreaUserId5
		{
			get { return m_ApprovalAreaUserId5; }
			set
			{
				m_ApprovalAreaUserId5 = value;
				if (m_ApprovalAreaUserId5Operator == WhereQueryOperator.None) m_ApprovalAreaUserId5Operator = WhereQueryOperator.Equal;
			}
		}

		private List<int> m_ApprovalAreaUserId5Collection = new List<int>();
		/// <summary>
		/// 承認者５ID複数条件(初期値:null)
		/// </summary>
		public List<int> ApprovalAreaUserId5Collection
		{
			get { return m_ApprovalAreaUserId5Collection; }
			set { m_ApprovalAreaUserId5Collection = value; if (m_ApprovalAreaUserId5Operator == WhereQueryOperator.None) m_ApprovalAreaUserId5Operator = WhereQueryOperator.In; }
		}

		private WhereQueryOperator m_ApprovalAreaUserId5Operator;
		/// <summary>
		/// 承認者５ID検索条件
		/// </summary>
		public WhereQueryOperator ApprovalAreaUserId5Operator
		{
			get { return m_ApprovalAreaUserId5Operator; }
			set { m_ApprovalAreaUserId5Operator = value; }
		}

		#region 検証メソッド

		/// <summary>
		/// Only Validate writes this field and only GetInvalidMessage reads it. It is cleared at
		/// the start of each Validate call, so it always reflects the most recent call.
		/// </summary>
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
			// A message is stored and false returned only when the builder holds text. This class
			// appends no checks to the builder, so it stays empty and Validate returns true.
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
			// Returns the text stored by the last failing Validate call, or empty if that call
			// passed or none has run. Nothing is recomputed here.
			return m_InvalidMessage;
		}

		#endregion // 検証メソッド
		#region 各プロパティのバリデート用メソッド

		#endregion // 各プロパティのバリデート用メソッド
		#region 汎用メソッド

		/// <summary>
		/// 自分自身のコピーをobjに行う。
		/// </summary>
		/// <param name="obj">コピー先</param>
		/// <remarks>ディープコピー</remarks>
		public void CopyTo(BECashFlowAdjustedSlipHeaderCondition obj)
		{
			// The copy is done entirely by BusinessEntityBase.CopyTo; this overload only narrows
			// the parameter type.
			base.CopyTo(obj);
		}

		/// <summary>
		/// 自分自身と同じ値を持つインスタンスを作成する。
		/// </summary>
		/// <returns>作成したコピー</returns>
		/// <remarks>ディープコピー</remarks>
		public new BECashFlowAdjustedSlipHeaderCondition Clone()
		{
			// The cast requires base.Clone to return an instance of this class. Because new hides
			// the base Clone instead of overriding it, a call through a base-typed reference runs
			// the base method.
			return (BECashFlowAdjustedSlipHeaderCondition)base.Clone();
		}

		#endregion // 汎用メソッド
	}
}
#pragma warning restore 1591
