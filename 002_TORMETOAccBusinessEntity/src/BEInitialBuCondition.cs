/*
 * Holds search conditions for InitialBu rows by AreaUserId and MgrId, each with a single value, a
 * list and one shared WhereQueryOperator. Assigning a value makes the operator Equal and assigning
 * a list makes it Equal | In, but only while the operator is still None. Validate runs the two
 * field checks in order, each reusing the static BEInitialBu validators, and keeps the joined
 * messages for GetInvalidMessage. A separate serializable result type at the end adds one more
 * list to BusinessEntityResult.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>入力初期事業を保持するクラス</summary>
	[Serializable]
	public class BEInitialBuCondition :
		BusinessEntityBase, IBusinessEntityBase
	{
		#region フィールド
		/// <summary>AreaUserId</summary>
		private int m_AreaUserId;
		/// <summary>AreaUserId 演算子（条件用）</summary>
		private WhereQueryOperator m_AreaUserIdOperator;
		/// <summary>MgrId</summary>
		private int m_MgrId;
		/// <summary>MgrId 演算子（条件用）</summary>
		private WhereQueryOperator m_MgrIdOperator;
		/// <summary>MgrId 複数条件</summary>
		private List<int> m_MgrIdCollection = new List<int>();
		/// <summary>並び替え順</summary>
		private OrderByType m_OrderBy;
		/// <summary>並び替え順  Desc or false</summary>
		private bool m_OrderByDirection = true;
		/// <summary>有効性検証エラー時のメッセージ</summary>
		private string m_InvalidMessage = string.Empty;
		#endregion フィールド

		#region プロパティ
		/// <summary>AreaUserId</summary>
		public int AreaUserId
		{
			get { return m_AreaUserId; }
			// Whichever of AreaUserId or AreaUserIdCollection is assigned first sets the operator.
			// A later assignment of the other one leaves it alone.
			set 
			{
				m_AreaUserId = value;
				if (m_AreaUserIdOperator == WhereQueryOperator.None)
				{
					m_AreaUserIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>AreaUserId 複数条件</summary>
		public List<int> AreaUserIdCollection 
		{
			get 
			{
				return this.m_AreaUserIdCollection; 
			}
			// Only replacing the whole list sets the operator; adding items through the getter
			// does not.
			set
			{
				this.m_AreaUserIdCollection = value;
				if (this.m_AreaUserIdOperator == WhereQueryOperator.None)
				{
					this.m_AreaUserIdOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
				}
			}
		}
		/// <summary>
		/// Starts empty. The setter allows null, which ValidateAreaUserId treats as no list given.
		/// </summary>
		private List<int> m_AreaUserIdCollection = new List<int>();
	
		/// <summary>AreaUserId 演算子（条件用）</summary>
		public WhereQueryOperator AreaUserIdOperator
		{
			get { return m_AreaUserIdOperator; }
			set { m_AreaUserIdOperator = value; }
		}

		/// <summary>MgrId</summary>
		public int MgrId
		{
			get { return m_MgrId; }
			// Same first-assignment rule as AreaUserId, applied to MgrIdOperator.
			set 
			{
				m_MgrId = value;
				if (m_MgrIdOperator == WhereQueryOperator.None)
				{
					m_MgrIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>MgrId 複数条件</summary>
		public List<int> MgrIdCollection 
		{
			get 
			{
				return this.m_MgrIdCollection; 
			}
			set
			{
				this.m_MgrIdCollection = value;
				if (this.m_MgrIdOperator == WhereQueryOperator.None)
				{
					this.m_MgrIdOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
				}
			}
		}

		/// <summary>MgrId 演算子（条件用）</summary>
		public WhereQueryOperator MgrIdOperator
		{
			get { return m_MgrIdOperator; }
			set { m_MgrIdOperator = value; }
		}

		
		/// <summary>並び替え順</summary>
		public OrderByType OrderBy 
		{ 
			// OrderByType here defines only None, which is also the field's default.
			get { return m_OrderBy; }
			set { m_OrderBy = value; }
		}
		
		/// <summary>並び替え順の方向（指定しなくてもＯＫ）</summary>
		public bool OrderByDirection
		{
			// Starts true and is not validated.
			get { return m_OrderByDirection; }
			set { m_OrderByDirection = value; }
		}

		#endregion プロパティ

		#region メソッド

		/// <summary>無効メッセージ取得</summary>
		public string GetInvalidMessage()
		{
			// Returns what the last Validate stored; it is empty until a check has failed.
			return m_InvalidMessage;
		}
		#endregion メソッド


		/// <summary>
		/// 保持しているプロパティの値をobjにコピーする。
		/// 仮想プロパティ、ArrayList以外のコレクション型のプロパティは対象にならない。
		/// Clone()と異なり、値型で返すので引数objを直接使用することも可能。
		/// </summary>
		/// <param name="obj">コピー先</param>
		public void CopyTo(BEInitialBuCondition obj)
		{
            base.CopyTo(obj);
		}
		public BEInitialBuCondition Clone()
		{
			return (BEInitialBuCondition)base.Clone();
		}
		public BEInitialBuCondition()
			:base()
		{
		}
		/// <summary>入力初期事業を保持するクラス</summary>
		/// <param name="entityValue">入れ替え元のインスタンス</param>
		public BEInitialBuCondition(BEInitialBu entityValue)
		{
			// Values are assigned through the setters, so both operators become Equal. BuId and
			// the entity's other fields are not copied.
			AreaUserId = entityValue.AreaUserId;
			MgrId = entityValue.MgrId;
		}

		#region 検証メソッド
		/// <summary>検証</summary>
		public bool Validate()
		{
			// Each check yields either empty text or one message, so any text at all means the
			// conditions failed.
			StringBuilder sb = new StringBuilder();

			// Cleared first so that a passing run leaves no earlier message.
			m_InvalidMessage = string.Empty;

			// 有効性検証エラー項目を取得
			sb.Append(this.ValidateAreaUserId());
			sb.Append(this.ValidateMgrId());

			// エラー項目が１つでも存在した場合は、検証エラーとする
			if (0 < sb.Length)
			{
				m_InvalidMessage = sb.ToString();
				return false;
			}
			return true;
		}

        #region カスタマイズ
        /// <summary>AreaUserId 検証</summary>
        private string ValidateAreaUserId()
        {
            // Returns at most one message. A failing single value returns at once; otherwise the
            // first failing list entry is reported.
            string errorMessage = string.Empty;

            // 単項目検証
            if (AreaUserId != 0) // 0は未指定にしておきたいが、入力値としても検証されてしまう・・・
            {
                try
                {
                    // Reached only for a non-zero value, because 0 stands for not given.
                    BEInitialBu.ValidateAreaUserId(this.AreaUserId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return errorMessage;
                }
            }

            // 複数項目検証
            if (this.AreaUserIdCollection == null) { return string.Empty; }
            // Example: AreaUserId 0 and list [5, 0, 7]. The single check is skipped, 5 passes, and
            // 0 fails against the bound of 1. FindIndex returns 1, and 7 is never checked.
            int errorIndex = this.AreaUserIdCollection.FindIndex(delegate(int areaUserId)
            {
                try
                {
                    BEInitialBu.ValidateAreaUserId(areaUserId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    // List entries use the Individual message form, while the single value uses
                    // the Single form.
                    errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                    return true;
                }
                return false;
            });
            if (errorIndex != -1) { return errorMessage; }

            // この実装だと、
            // 単項目のエラー検証項目が、複数項目の検証で上書きされる可能性がある。（見通しが悪い[複雑]そう・・・）
            // かと言って単項目のエラー箇所に return してしまうと、この後に複数条件が処理されなくなる
            // →結局、単項目のエラー箇所を調べるために、単項目と複数項目を検証することになる。（余計についでに調べちゃう・・・）
            // いい実装が思いつかないので、このままの実装で行こう・・・。
            // └(--;)┘

            return string.Empty;
        }

        /// <summary>MgrId 検証</summary>
        private string ValidateMgrId()
        {
            // Same steps as ValidateAreaUserId, using the bound of 1 from
            // BEInitialBu.ValidateMgrId.
            string errorMessage = string.Empty;

            // 単項目検証
            if (MgrId != 0) // 0は未指定にしておきたいが、入力値としても検証されてしまう・・・
            {
                try
                {
                    BEInitialBu.ValidateMgrId(this.MgrId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
                    return errorMessage;
                }
            }

            // 複数項目検証
            if (this.MgrIdCollection == null) { return string.Empty; }
            // A 0 in the list is checked and fails against the bound, even though a single MgrId
            // of 0 is skipped.
            int errorIndex = this.MgrIdCollection.FindIndex(delegate(int mgrId)
            {
                try
                {
                    BEInitialBu.ValidateMgrId(mgrId, true, null);
                }
                catch (TormetoBEException ex)
                {
                    errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
                    return true;
                }
                return false;
            });
            if (errorIndex != -1) { return errorMessage; }

            // この実装だと、
            // 単項目のエラー検証項目が、複数項目の検証で上書きされる可能性がある。（見通しが悪い[複雑]そう・・・）
            // かと言って単項目のエラー箇所に return してしまうと、この後に複数条件が処理されなくなる
            // →結局、単項目のエラー箇所を調べるために、単項目と複数項目を検証することになる。（余計についでに調べちゃう・・・）
            // いい実装が思いつかないので、このままの実装で行こう・・・。
            // └(--;)┘

            return string.Empty;
        }
        #endregion カスタマイズ
		#endregion 検証メソッド

		/// <summary>並び替え順</summary>
		public enum OrderByType
		{
			/// <summary>指定なし</summary>
			None = 0,
		}
    }

    /// <summary>
    /// Serializable result that carries, besides what
    /// BusinessEntityResult&lt;BEInTranAdjustedData&gt; holds, a second list of the same entity
    /// type.
    /// </summary>
    [Serializable]
	public class BIInTranAdjustedDataResult : BusinessEntityResult<BEInTranAdjustedData>
    {
        /// <summary>
        /// Auto-property with no initialiser, so it is null until assigned.
        /// </summary>
        public List<BEInTranAdjustedData> ReflectKmkInTranAdjustedDataList { get; set; }
    }
}
