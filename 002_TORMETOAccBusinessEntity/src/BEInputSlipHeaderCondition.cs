/*
 * Collects search conditions for input slip headers. Each searchable field has a single value, a
 * list of values and a WhereQueryOperator that says how the value is compared. Assigning a single
 * value defaults that field's operator to Equal, and assigning a list defaults it to In, but only
 * while the operator is still UnKnown. So an operator set explicitly, or set by whichever of the
 * two assignments came first, is kept. Validate records its outcome in m_InvalidMessage, which
 * GetInvalidMessage returns afterwards. CopyTo and Clone give typed entry points to the copying
 * done by BusinessEntityBase.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
	/// <summary> 会計伝票ヘッダーConditionクラスVer3.4.0.</summary>
	[Serializable]
	public class BEInputSlipHeaderCondition : BusinessEntityBase
	{
		#region インスタンス変数

		/// <summary>仕訳ID</summary>
		private Int32 m_Id;

		/// <summary>仕訳ID比較演算子</summary>
		private WhereQueryOperator m_IdOperator;

		/// <summary>管理コード</summary>
		private Int32 m_MgrId;

		/// <summary>管理コード比較演算子</summary>
		private WhereQueryOperator m_MgrIdOperator;

		/// <summary>日付</summary>
		private IntDate m_Date;

		/// <summary>日付比較演算子</summary>
		private WhereQueryOperator m_DateOperator;

		/// <summary>伝票番号</summary>
		private Int32 m_Number;

		/// <summary>伝票番号比較演算子</summary>
		private WhereQueryOperator m_NumberOperator;

		/// <summary>入力上.プログラム区分</summary>
		private InputProgramClass m_InputProgramClass;

		/// <summary>入力上.プログラム区分比較演算子</summary>
		private WhereQueryOperator m_InputProgramClassOperator;

		/// <summary>仕訳入力形態</summary>
		private JournalInputMode m_InputMode;

		/// <summary>仕訳入力形態比較演算子</summary>
		private WhereQueryOperator m_InputModeOperator;

		/// <summary>補助入力形態</summary>
		private AuxiliaryInputMode m_AuxiliaryInputMode;

		/// <summary>補助入力形態比較演算子</summary>
		private WhereQueryOperator m_AuxiliaryInputModeOperator;

		/// <summary>入力上.プログラム名称</summary>
		private string m_InputModuleName;

		/// <summary>入力上.プログラム名称比較演算子</summary>
		private WhereQueryOperator m_InputModuleNameOperator;

		/// <summary>入力者ID</summary>
		private Int32 m_InputAreaUserId;

		/// <summary>入力者ID比較演算子</summary>
		private WhereQueryOperator m_InputAreaUserIdOperator;

		/// <summary>承認者ID1</summary>
		private Int32 m_ApprovalAreaUserId1;

		/// <summary>承認者ID1比較演算子</summary>
		private WhereQueryOperator m_ApprovalAreaUserId1Operator;

		/// <summary>承認者ID2</summary>
		private Int32 m_ApprovalAreaUserId2;

		/// <summary>承認者ID2比較演算子</summary>
		private WhereQueryOperator m_ApprovalAreaUserId2Operator;

		/// <summary>承認者ID3</summary>
		private Int32 m_ApprovalAreaUserId3;

		/// <summary>承認者ID3比較演算子</summary>
		private WhereQueryOperator m_ApprovalAreaUserId3Operator;

		/// <summary>承認者ID4</summary>
		private Int32 m_ApprovalAreaUserId4;

		/// <summary>承認者ID4比較演算子</summary>
		private WhereQueryOperator m_ApprovalAreaUserId4Operator;

		/// <summary>承認者ID5</summary>
		private Int32 m_ApprovalAreaUserId5;

		/// <summary>承認者ID5比較演算子</summary>
		private WhereQueryOperator m_ApprovalAreaUserId5Operator;

		#endregion

		#region プロパティ
		///<summary>Condition情報を検証します。</summary>
		///<remarks>
		/// 検証に合格したかどうかを返します。
		/// 検証に合格しなかった場合、GetInvalidMessageメソッドでメッセージを取得できます。
		/// </remarks>
		/// <returns>検証OKならtrue,検証NGならfalse</returns>
		public bool Validate()
		{
			StringBuilder message = new StringBuilder();
			// The message from any earlier call is cleared first, so a later passing call does not
			// leave an old failure text behind for GetInvalidMessage.
			m_InvalidMessage = string.Empty;

			// Only a non-empty message turns the result into false; the text is then kept in
			// m_InvalidMessage for GetInvalidMessage.
			if (0 < message.Length)
			{
				m_InvalidMessage = message.ToString();
				return false;
			}
			return true;
		}

		/// <summary>異なる複数の仕訳IDを使用して検索を行う場合に設定してください。</summary>
		private List<Int32> m_IdCollection = new List<Int32>();

		/// <summary>異なる複数の管理コードを使用して検索を行う場合に設定してください。</summary>
		private List<Int32> m_MgrIdCollection = new List<Int32>();

		/// <summary>異なる複数の日付を使用して検索を行う場合に設定してください。</summary>
		private List<IntDate> m_DateCollection = new List<IntDate>();

		/// <summary>異なる複数の伝票番号を使用して検索を行う場合に設定してください。</summary>
		private List<Int32> m_NumberCollection = new List<Int32>();

		/// <summary>異なる複数の入力上.プログラム区分を使用して検索を行う場合に設定してください。</summary>
		private List<InputProgramClass> m_InputProgramClassCollection = new List<InputProgramClass>();

		/// <summary>異なる複数の仕訳入力形態を使用して検索を行う場合に設定してください。</summary>
		private List<JournalInputMode> m_InputModeCollection = new List<JournalInputMode>();

		/// <summary>異なる複数の補助入力形態を使用して検索を行う場合に設定してください。</summary>
		private List<AuxiliaryInputMode> m_AuxiliaryInputModeCollection = new List<AuxiliaryInputMode>();

		/// <summary>異なる複数の入力上.プログラム名称を使用して検索を行う場合に設定してください。</summary>
		private List<string> m_InputModuleNameCollection = new List<string>();

		/// <summary>異なる複数の入力者IDを使用して検索を行う場合に設定してください。</summary>
		private List<Int32> m_InputAreaUserIdCollection = new List<Int32>();

		/// <summary>異なる複数の承認者ID1を使用して検索を行う場合に設定してください。</summary>
		private List<Int32> m_ApprovalAreaUserId1Collection = new List<Int32>();

		/// <summary>異なる複数の承認者ID2を使用して検索を行う場合に設定してください。</summary>
		private List<Int32> m_ApprovalAreaUserId2Collection = new List<Int32>();

		/// <summary>異なる複数の承認者ID3を使用して検索を行う場合に設定してください。</summary>
		private List<Int32> m_ApprovalAreaUserId3Collection = new List<Int32>();

		/// <summary>異なる複数の承認者ID4を使用して検索を行う場合に設定してください。</summary>
		private List<Int32> m_ApprovalAreaUserId4Collection = new List<Int32>();

		/// <summary>異なる複数の承認者ID5を使用して検索を行う場合に設定してください。</summary>
		private List<Int32> m_ApprovalAreaUserId5Collection = new List<Int32>();

		/// <summary>検証に失敗した場合のメッセージを保持します。</summary>
		private string m_InvalidMessage = string.Empty;

		#endregion

		#region インスタンス変数ACCESSORS

		/// <summary>仕訳ID</summary>
		public Int32 Id
		{
			get
			{
				return m_Id;
			}
			// Setting Id picks Equal as its comparison only when IdOperator has not been chosen
			// yet. For example, with IdOperator = In, assigning Id = 5 stores 5 and leaves In in
			// place.
			set
			{
				m_Id = value;
				if (m_IdOperator == WhereQueryOperator.UnKnown)
					m_IdOperator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>仕訳IDの検索条件コレクション</summary>
		public List<Int32> IdCollection
		{
			// Returns the live list, so adding items through this getter, for example
			// IdCollection.Add(7), leaves IdOperator unchanged; only the setter applies the In
			// default.
			get
			{
				return m_IdCollection;
			}
			set
			{
				// Whatever list is assigned, including an empty list or null, is stored as is and
				// still turns an UnKnown operator into In.
				m_IdCollection = value;
				if (m_IdOperator == WhereQueryOperator.UnKnown)
					m_IdOperator = WhereQueryOperator.In;
			}
		}
		/// <summary>仕訳ID検索条件演算子</summary>
		public WhereQueryOperator IdOperator
		{
			get
			{
				return m_IdOperator;
			}
			// Overwrites the operator with no check. Setting it back to UnKnown lets the next Id
			// or IdCollection assignment choose Equal or In again.
			set
			{
				m_IdOperator = value;
			}
		}
		/// <summary>管理コード</summary>
		public Int32 MgrId
		{
			get
			{
				return m_MgrId;
			}
			set
			{
				// Zero is stored like any other value and still sets an UnKnown operator to Equal;
				// the value is not range-checked here.
				m_MgrId = value;
				if (m_MgrIdOperator == WhereQueryOperator.UnKnown)
					m_MgrIdOperator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>管理コードの検索条件コレクション</summary>
		public List<Int32> MgrIdCollection
		{
			get
			{
				return m_MgrIdCollection;
			}
			set
			{
				// Trace: MgrId = 3 makes the operator Equal. A later MgrIdCollection = {3, 4}
				// stores the list, but the operator stays Equal because it is no longer UnKnown.
				m_MgrIdCollection = value;
				if (m_MgrIdOperator == WhereQueryOperator.UnKnown)
					m_MgrIdOperator = WhereQueryOperator.In;
			}
		}
		/// <summary>管理コード検索条件演算子</summary>
		public WhereQueryOperator MgrIdOperator
		{
			get
			{
				return m_MgrIdOperator;
			}
			set
			{
				m_MgrIdOperator = value;
			}
		}
		/// <summary>日付</summary>
		public IntDate Date
		{
			get
			{
				return m_Date;
			}
			set
			{
				// The date is stored as given; this setter does no calendar or range check on the
				// IntDate.
				m_Date = value;
				if (m_DateOperator == WhereQueryOperator.UnKnown)
					m_DateOperator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>日付の検索条件コレクション</summary>
		public List<IntDate> DateCollection
		{
			get
			{
				return m_DateCollection;
			}
			set
			{
				// Trace of the reverse order: DateCollection = {d1, d2} makes the operator In. A
				// later Date = d3 replaces m_Date but keeps In, so both the single date and the
				// list sit under that one operator.
				m_DateCollection = value;
				if (m_DateOperator == WhereQueryOperator.UnKnown)
					m_DateOperator = WhereQueryOperator.In;
			}
		}
		/// <summary>日付検索条件演算子</summary>
		public WhereQueryOperator DateOperator
		{
			get
			{
				return m_DateOperator;
			}
			// The single Date and the DateCollection share this one operator; there is no separate
			// operator for each of them.
			set
			{
				m_DateOperator = value;
			}
		}
		/// <summary>伝票番号</summary>
		public Int32 Number
		{
			get
			{
				return m_Number;
			}
			set
			{
				m_Number = value;
				if (m_NumberOperator == WhereQueryOperator.UnKnown)
					m_NumberOperator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>伝票番号の検索条件コレクション</summary>
		public List<Int32> NumberCollection
		{
			get
			{
				return m_NumberCollection;
			}
			set
			{
				// Assignment swaps the whole reference. A list the caller had obtained from the
				// getter before this assignment is no longer the one this object holds.
				m_NumberCollection = value;
				if (m_NumberOperator == WhereQueryOperator.UnKnown)
					m_NumberOperator = WhereQueryOperator.In;
			}
		}
		/// <summary>伝票番号検索条件演算子</summary>
		public WhereQueryOperator NumberOperator
		{
			get
			{
				return m_NumberOperator;
			}
			set
			{
				m_NumberOperator = value;
			}
		}
		/// <summary>入力上.プログラム区分</summary>
		public InputProgramClass InputProgramClass
		{
			get
			{
				return m_InputProgramClass;
			}
			set
			{
				// Any value of the enum's underlying type is stored, including one that matches no
				// declared member, and it still turns an UnKnown operator into Equal.
				m_InputProgramClass = value;
				if (m_InputProgramClassOperator == WhereQueryOperator.UnKnown)
					m_InputProgramClassOperator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>入力上.プログラム区分の検索条件コレクション</summary>
		public List<InputProgramClass> InputProgramClassCollection
		{
			get
			{
				return m_InputProgramClassCollection;
			}
			set
			{
				// Duplicate entries in the assigned list are kept; nothing here removes or sorts
				// them.
				m_InputProgramClassCollection = value;
				if (m_InputProgramClassOperator == WhereQueryOperator.UnKnown)
					m_InputProgramClassOperator = WhereQueryOperator.In;
			}
		}
		/// <summary>入力上.プログラム区分検索条件演算子</summary>
		public WhereQueryOperator InputProgramClassOperator
		{
			get
			{
				return m_InputProgramClassOperator;
			}
			set
			{
				m_InputProgramClassOperator = value;
			}
		}
		/// <summary>仕訳入力形態</summary>
		public JournalInputMode InputMode
		{
			get
			{
				return m_InputMode;
			}
			set
			{
				// Only this field's own operator is touched; InputProgramClassOperator and
				// AuxiliaryInputModeOperator keep whatever they held.
				m_InputMode = value;
				if (m_InputModeOperator == WhereQueryOperator.UnKnown)
					m_InputModeOperator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>仕訳入力形態の検索条件コレクション</summary>
		public List<JournalInputMode> InputModeCollection
		{
			get
			{
				return m_InputModeCollection;
			}
			set
			{
				m_InputModeCollection = value;
				if (m_InputModeOperator == WhereQueryOperator.UnKnown)
					m_InputModeOperator = WhereQueryOperator.In;
			}
		}
		/// <summary>仕訳入力形態検索条件演算子</summary>
		public WhereQueryOperator InputModeOperator
		{
			get
			{
				return m_InputModeOperator;
			}
			set
			{
				m_InputModeOperator = value;
			}
		}
		/// <summary>補助入力形態</summary>
		public AuxiliaryInputMode AuxiliaryInputMode
		{
			get
			{
				return m_AuxiliaryInputMode;
			}
			set
			{
				m_AuxiliaryInputMode = value;
				if (m_AuxiliaryInputModeOperator == WhereQueryOperator.UnKnown)
					m_AuxiliaryInputModeOperator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>補助入力形態の検索条件コレクション</summary>
		public List<AuxiliaryInputMode> AuxiliaryInputModeCollection
		{
			get
			{
				return m_AuxiliaryInputModeCollection;
			}
			set
			{
				// As with the other lists, the order of calls decides the default. Assigning
				// AuxiliaryInputMode first and this list second leaves Equal in place.
				m_AuxiliaryInputModeCollection = value;
				if (m_AuxiliaryInputModeOperator == WhereQueryOperator.UnKnown)
					m_AuxiliaryInputModeOperator = WhereQueryOperator.In;
			}
		}
		/// <summary>補助入力形態検索条件演算子</summary>
		public WhereQueryOperator AuxiliaryInputModeOperator
		{
			get
			{
				return m_AuxiliaryInputModeOperator;
			}
			set
			{
				m_AuxiliaryInputModeOperator = value;
			}
		}
		/// <summary>入力上.プログラム名称</summary>
		public string InputModuleName
		{
			get
			{
				// A null stored by the setter is reported as string.Empty, so readers never get
				// null from this property even though the field may hold it.
				if (null != m_InputModuleName)
				{
					return m_InputModuleName;
				}
				else
				{
					return string.Empty;
				}
			}
			set
			{
				// null is stored as given and still sets an UnKnown operator to Equal; only the
				// getter masks it.
				m_InputModuleName = value;
				if (m_InputModuleNameOperator == WhereQueryOperator.UnKnown)
					m_InputModuleNameOperator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>入力上.プログラム名称の検索条件コレクション</summary>
		public List<string> InputModuleNameCollection
		{
			get
			{
				return m_InputModuleNameCollection;
			}
			set
			{
				// Empty or null strings inside the list are kept unchanged. Unlike the single
				// InputModuleName, the list is returned exactly as stored.
				m_InputModuleNameCollection = value;
				if (m_InputModuleNameOperator == WhereQueryOperator.UnKnown)
					m_InputModuleNameOperator = WhereQueryOperator.In;
			}
		}
		/// <summary>入力上.プログラム名称検索条件演算子</summary>
		public WhereQueryOperator InputModuleNameOperator
		{
			get
			{
				return m_InputModuleNameOperator;
			}
			set
			{
				m_InputModuleNameOperator = value;
			}
		}
		/// <summary>入力者ID</summary>
		public Int32 InputAreaUserId
		{
			get
			{
				return m_InputAreaUserId;
			}
			set
			{
				// The input user ID follows the same first-assignment-wins rule; reassigning it
				// after InputAreaUserIdCollection was set keeps the operator In.
				m_InputAreaUserId = value;
				if (m_InputAreaUserIdOperator == WhereQueryOperator.UnKnown)
					m_InputAreaUserIdOperator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>入力者IDの検索条件コレクション</summary>
		public List<Int32> InputAreaUserIdCollection
		{
			get
			{
				return m_InputAreaUserIdCollection;
			}
			set
			{
				m_InputAreaUserIdCollection = value;
				if (m_InputAreaUserIdOperator == WhereQueryOperator.UnKnown)
					m_InputAreaUserIdOperator = WhereQueryOperator.In;
			}
		}
		/// <summary>入力者ID検索条件演算子</summary>
		public WhereQueryOperator InputAreaUserIdOperator
		{
			get
			{
				return m_InputAreaUserIdOperator;
			}
			set
			{
				m_InputAreaUserIdOperator = value;
			}
		}
		/// <summary>承認者ID1</summary>
		public Int32 ApprovalAreaUserId1
		{
			get
			{
				return m_ApprovalAreaUserId1;
			}
			set
			{
				// Each of the five approver slots has its own value, list and operator. Setting
				// ApprovalAreaUserId1 leaves the operators of slots 2 to 5 as they were.
				m_ApprovalAreaUserId1 = value;
				if (m_ApprovalAreaUserId1Operator == WhereQueryOperator.UnKnown)
					m_ApprovalAreaUserId1Operator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>承認者ID1の検索条件コレクション</summary>
		public List<Int32> ApprovalAreaUserId1Collection
		{
			get
			{
				return m_ApprovalAreaUserId1Collection;
			}
			set
			{
				m_ApprovalAreaUserId1Collection = value;
				if (m_ApprovalAreaUserId1Operator == WhereQueryOperator.UnKnown)
					m_ApprovalAreaUserId1Operator = WhereQueryOperator.In;
			}
		}
		/// <summary>承認者ID1検索条件演算子</summary>
		public WhereQueryOperator ApprovalAreaUserId1Operator
		{
			get
			{
				return m_ApprovalAreaUserId1Operator;
			}
			set
			{
				m_ApprovalAreaUserId1Operator = value;
			}
		}
		/// <summary>承認者ID2</summary>
		public Int32 ApprovalAreaUserId2
		{
			get
			{
				return m_ApprovalAreaUserId2;
			}
			set
			{
				m_ApprovalAreaUserId2 = value;
				if (m_ApprovalAreaUserId2Operator == WhereQueryOperator.UnKnown)
					m_ApprovalAreaUserId2Operator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>承認者ID2の検索条件コレクション</summary>
		public List<Int32> ApprovalAreaUserId2Collection
		{
			get
			{
				return m_ApprovalAreaUserId2Collection;
			}
			set
			{
				// Setting this list does not touch the approver slot 1 or slot 3 operators, even
				// if they are still UnKnown.
				m_ApprovalAreaUserId2Collection = value;
				if (m_ApprovalAreaUserId2Operator == WhereQueryOperator.UnKnown)
					m_ApprovalAreaUserId2Operator = WhereQueryOperator.In;
			}
		}
		/// <summary>承認者ID2検索条件演算子</summary>
		public WhereQueryOperator ApprovalAreaUserId2Operator
		{
			get
			{
				return m_ApprovalAreaUserId2Operator;
			}
			set
			{
				m_ApprovalAreaUserId2Operator = value;
			}
		}
		/// <summary>承認者ID3</summary>
		public Int32 ApprovalAreaUserId3
		{
			get
			{
				return m_ApprovalAreaUserId3;
			}
			set
			{
				m_ApprovalAreaUserId3 = value;
				if (m_ApprovalAreaUserId3Operator == WhereQueryOperator.UnKnown)
					m_ApprovalAreaUserId3Operator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>承認者ID3の検索条件コレクション</summary>
		public List<Int32> ApprovalAreaUserId3Collection
		{
			get
			{
				return m_ApprovalAreaUserId3Collection;
			}
			set
			{
				m_ApprovalAreaUserId3Collection = value;
				if (m_ApprovalAreaUserId3Operator == WhereQueryOperator.UnKnown)
					m_ApprovalAreaUserId3Operator = WhereQueryOperator.In;
			}
		}
		/// <summary>承認者ID3検索条件演算子</summary>
		public WhereQueryOperator ApprovalAreaUserId3Operator
		{
			get
			{
				return m_ApprovalAreaUserId3Operator;
			}
			set
			{
				m_ApprovalAreaUserId3Operator = value;
			}
		}
		/// <summary>承認者ID4</summary>
		public Int32 ApprovalAreaUserId4
		{
			get
			{
				return m_ApprovalAreaUserId4;
			}
			set
			{
				m_ApprovalAreaUserId4 = value;
				if (m_ApprovalAreaUserId4Operator == WhereQueryOperator.UnKnown)
					m_ApprovalAreaUserId4Operator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>承認者ID4の検索条件コレクション</summary>
		public List<Int32> ApprovalAreaUserId4Collection
		{
			get
			{
				return m_ApprovalAreaUserId4Collection;
			}
			set
			{
				m_ApprovalAreaUserId4Collection = value;
				if (m_ApprovalAreaUserId4Operator == WhereQueryOperator.UnKnown)
					m_ApprovalAreaUserId4Operator = WhereQueryOperator.In;
			}
		}
		/// <summary>承認者ID4検索条件演算子</summary>
		public WhereQueryOperator ApprovalAreaUserId4Operator
		{
			get
			{
				return m_ApprovalAreaUserId4Operator;
			}
			set
			{
				m_ApprovalAreaUserId4Operator = value;
			}
		}
		/// <summary>承認者ID5</summary>
		public Int32 ApprovalAreaUserId5
		{
			get
			{
				return m_ApprovalAreaUserId5;
			}
			set
			{
				// Trace: if ApprovalAreaUserId5Collection was assigned earlier, the operator is
				// already In, and assigning ApprovalAreaUserId5 = 9 stores 9 but keeps In. Set
				// ApprovalAreaUserId5Operator directly to get Equal.
				m_ApprovalAreaUserId5 = value;
				if (m_ApprovalAreaUserId5Operator == WhereQueryOperator.UnKnown)
					m_ApprovalAreaUserId5Operator = WhereQueryOperator.Equal;
			}
		}
		/// <summary>承認者ID5の検索条件コレクション</summary>
		public List<Int32> ApprovalAreaUserId5Collection
		{
			get
			{
				return m_ApprovalAreaUserId5Collection;
			}
			set
			{
				m_ApprovalAreaUserId5Collection = value;
				if (m_ApprovalAreaUserId5Operator == WhereQueryOperator.UnKnown)
					m_ApprovalAreaUserId5Operator = WhereQueryOperator.In;
			}
		}
		/// <summary>承認者ID5検索条件演算子</summary>
		public WhereQueryOperator ApprovalAreaUserId5Operator
		{
			get
			{
				return m_ApprovalAreaUserId5Operator;
			}
			set
			{
				m_ApprovalAreaUserId5Operator = value;
			}
		}
		#endregion

		/// <summary>検証に失敗した場合のメッセージを取得します。</summary>
		/// <returns>検証結果不正時、不正の情報</returns>
		public string GetInvalidMessage()
		{
			// Returns the text recorded by the latest Validate call. Before any call it is
			// string.Empty, from the field initializer.
			return m_InvalidMessage;
		}

		/// <summary>会計伝票ヘッダーConditionの値を指定したオブジェクトにコピーします。</summary>
		/// <param name="obj">コピー先の会計伝票ヘッダーConditionオブジェクト</param>
		public void CopyTo(BEInputSlipHeaderCondition obj)
		{
			// The cast makes overload resolution pick the BusinessEntityBase overload; without it
			// this method would call itself endlessly.
			CopyTo((BusinessEntityBase)obj);
		}

		/// <summary>会計伝票ヘッダーConditionの複製を作成します:浅いコピー機能のCloneメソッドをオーバーライドしています。
		/// </summary>
		/// <returns>会計伝票ヘッダーConditionの浅いコピー</returns>
		public new BEInputSlipHeaderCondition Clone()
		{
			// This hides rather than overrides the base Clone, so a call through a
			// BusinessEntityBase reference does not reach this method. The cast only retypes the
			// base result.
			return (BEInputSlipHeaderCondition)base.Clone();
		}
	}
}
