/*
 * Holds search conditions for hojo records and checks them before use. Each searchable field has a
 * single value, an optional list of values and a WhereQueryOperator shared by the two. Assigning a
 * value or a list fills in a default operator only while that operator is still None, so the first
 * assignment fixes it unless the operator is set explicitly. Validate runs one private check per
 * field in a fixed order. Each check calls the matching static BEHojo validator, or
 * EntityValidator.CheckEnum for the two enums, and turns a caught TormetoBEException into text;
 * the joined text is kept for GetInvalidMessage. UpdateTime, ByCache, DataAreaName, RequireMemo
 * and OrderByDirection are carried along but never checked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
namespace TORMETO.Acc.BusinessEntity
{
	/// <summary>補助科目を保持するクラス</summary>
	[Serializable]
	public class BEHojoCondition :
		BusinessEntityBase, IBusinessEntityBase, Interfaces.IConditionaDataArea, Interfaces.IConditionAreaType
	{
		#region フィールド
		/// <summary>ID</summary>
		private int m_Id;
		/// <summary>ID 演算子（条件用）</summary>
		private WhereQueryOperator m_IdOperator;
		/// <summary>補助の種類</summary>
		private HojoType m_HojoType;
		/// <summary>補助の種類 演算子（条件用）</summary>
		private WhereQueryOperator m_HojoTypeOperator;
		/// <summary>科目ID</summary>
		private int m_KmkId;
		/// <summary>科目ID 演算子（条件用）</summary>
		private WhereQueryOperator m_KmkIdOperator;
		/// <summary>科目ID複数条件</summary>
		private List<int> m_KmkIdCollection = new List<int>();
		/// <summary>仕訳先ID</summary>
		private int m_CyuId;
		/// <summary>仕訳先ID 演算子（条件用）</summary>
		private WhereQueryOperator m_CyuIdOperator;
		/// <summary>仕訳先ID複数条件</summary>
		private List<int> m_CyuIdCollection = new List<int>();
		/// <summary>振込形式</summary>
		private BankTransferMode m_BankTransferMode;
		/// <summary>振込形式 演算子（条件用）</summary>
		private WhereQueryOperator m_BankTransferModeOperator;
		/// <summary>更新日付時間</summary>
		private System.DateTime m_UpdateTime;
		/// <summary>更新日付時間 演算子（条件用）</summary>
		private WhereQueryOperator m_UpdateTimeOperator;
		/// <summary>AppServer側でキャッシュを使用するかを保持します。</summary>
		private bool m_ByCache;
		/// <summary>コード</summary>
		private string m_Code;
		/// <summary>コード 演算子（条件用）</summary>
		private WhereQueryOperator m_CodeOperator;
		/// <summary>コード複数条件</summary>
		private List<string> m_CodeCollection = new List<string>();
		/// <summary>拡張コード</summary>
		private string m_ExtendedCode;
		/// <summary>拡張コード 演算子（条件用）</summary>
		private WhereQueryOperator m_ExtendedCodeOperator;
		/// <summary>拡張コード複数条件</summary>
		private List<string> m_ExtendedCodeCollection = new List<string>();
		/// <summary>名称</summary>
		private string m_Name;
		/// <summary>名称 演算子（条件用）</summary>
		private WhereQueryOperator m_NameOperator;
		/// <summary>名称複数条件</summary>
		private List<string> m_NameCollection = new List<string>();
		/// <summary>ふりがな</summary>
		private string m_Kana;
		/// <summary>ふりがな 演算子（条件用）</summary>
		private WhereQueryOperator m_KanaOperator;
		/// <summary>ふりがな複数条件</summary>
		private List<string> m_KanaCollection = new List<string>();
		/// <summary>正式名称</summary>
		private string m_FormalName;
		/// <summary>正式名称 演算子（条件用）</summary>
		private WhereQueryOperator m_FormalNameOperator;
		/// <summary>正式名称複数条件</summary>
		private List<string> m_FormalNameCollection = new List<string>();
		/// <summary>正式名称ふりがな</summary>
		private string m_FormalKana;
		/// <summary>正式名称ふりがな 演算子（条件用）</summary>
		private WhereQueryOperator m_FormalKanaOperator;
		/// <summary>正式名称ふりがな複数条件</summary>
		private List<string> m_FormalKanaCollection = new List<string>();
		/// <summary>並び替え順</summary>
		private OrderByType m_OrderBy = OrderByType.Code;
		/// <summary>並び替え順  Desc or false</summary>
		private bool m_OrderByDirection = true;
		/// <summary>有効性検証エラー時のメッセージ</summary>
		private string m_InvalidMessage = string.Empty;
		#endregion フィールド

		#region プロパティ
		/// <summary>ID</summary>
		public int Id
		{
			get { return m_Id; }
			// Assigning a value switches the condition on: if no operator has been chosen yet
			// (None), Equal is assumed. An operator already set, through IdOperator or by
			// assigning IdCollection earlier, is kept as it is.
			set 
			{
				m_Id = value;
				if (m_IdOperator == WhereQueryOperator.None)
				{
					m_IdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>ID 複数条件</summary>
		public List<int> IdCollection 
		{
			get 
			{
				return this.m_IdCollection; 
			}
			// Id and IdCollection share IdOperator, so whichever is assigned first decides it.
			// Assigning IdCollection first gives Equal | In, and a later Id keeps that. Assigning
			// Id first gives Equal, and a later list leaves Equal. Only replacing the whole list
			// sets the default; adding items through the getter leaves the operator untouched.
			set
			{
				this.m_IdCollection = value;
				if (this.m_IdOperator == WhereQueryOperator.None)
				{
					// Both Equal and In are OR-ed into the one operator value here.
					this.m_IdOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
				}
			}
		}
		/// <summary>
		/// Backing list for IdCollection. It starts empty rather than null, but the setter accepts
		/// null, which ValidateId treats as no list given.
		/// </summary>
		private List<int> m_IdCollection = new List<int>();
	
		/// <summary>ID 演算子（条件用）</summary>
		public WhereQueryOperator IdOperator
		{
			get { return m_IdOperator; }
			set { m_IdOperator = value; }
		}

		/// <summary>補助の種類</summary>
		public HojoType HojoType
		{
			// The field is set by its default as well, and ValidateHojoType checks it even when it
			// was never assigned.
			get { return m_HojoType; }
			set 
			{
				m_HojoType = value;
				if (m_HojoTypeOperator == WhereQueryOperator.None)
				{
					m_HojoTypeOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>補助の種類 演算子（条件用）</summary>
		public WhereQueryOperator HojoTypeOperator
		{
			get { return m_HojoTypeOperator; }
			set { m_HojoTypeOperator = value; }
		}

		/// <summary>科目ID</summary>
		public int KmkId
		{
			get { return m_KmkId; }
			// Same default rule as Id: Equal is set only while KmkIdOperator is still None.
			set 
			{
				m_KmkId = value;
				if (m_KmkIdOperator == WhereQueryOperator.None)
				{
					m_KmkIdOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>科目ID複数条件</summary>
		public List<int> KmkIdCollection 
		{
			get 
			{
				return this.m_KmkIdCollection; 
			}
			// A later KmkId assignment does not change the operator set here, because the operator
			// is no longer None.
			set
			{
				this.m_KmkIdCollection = value;
				if (this.m_KmkIdOperator == WhereQueryOperator.None)
				{
					this.m_KmkIdOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
				}
			}
		}

		/// <summary>科目ID 演算子（条件用）</summary>
		public WhereQueryOperator KmkIdOperator
		{
			get { return m_KmkIdOperator; }
			set { m_KmkIdOperator = value; }
		}

		/// <summary>仕訳先ID</summary>
		public int CyuId
		{
			get { return m_CyuId; }
			set 
			{
				// Same operator rule as Id. ValidateCyuId passes CyuId to BEHojo.ValidateCyuId
				// even at its default 0, whereas ValidateId and ValidateKmkId skip 0.
				m_CyuId = value;
				if (m_CyuIdOperator == WhereQueryOperator.None)
				{
					m_CyuIdOperator = WhereQueryOperator.Equal;
				}
			}
		}
		
		/// <summary>仕訳先ID複数条件</summary>
		public List<int> CyuIdCollection 
		{
			get 
			{
				return this.m_CyuIdCollection; 
			}
			set
			{
				this.m_CyuIdCollection = value;
				if (this.m_CyuIdOperator == WhereQueryOperator.None)
				{
					this.m_CyuIdOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
				}
			}
		}

		/// <summary>仕訳先ID 演算子（条件用）</summary>
		public WhereQueryOperator CyuIdOperator
		{
			get { return m_CyuIdOperator; }
			set { m_CyuIdOperator = value; }
		}

		/// <summary>振込形式</summary>
		public BankTransferMode BankTransferMode
		{
			get { return m_BankTransferMode; }
			// ValidateBankTransferMode always checks this value, so an unassigned condition sends
			// the enum's default value through BEHojo.ValidateBankTransferMode as well.
			set 
			{
				m_BankTransferMode = value;
				if (m_BankTransferModeOperator == WhereQueryOperator.None)
				{
					m_BankTransferModeOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>振込形式 演算子（条件用）</summary>
		public WhereQueryOperator BankTransferModeOperator
		{
			get { return m_BankTransferModeOperator; }
			set { m_BankTransferModeOperator = value; }
		}

		/// <summary>更新日付時間</summary>
		public System.DateTime UpdateTime
		{
			get { return m_UpdateTime; }
			// Sets UpdateTimeOperator like the other setters, but Validate has no check for this
			// field.
			set 
			{
				m_UpdateTime = value;
				if (m_UpdateTimeOperator == WhereQueryOperator.None)
				{
					m_UpdateTimeOperator = WhereQueryOperator.Equal;
				}
			}
		}

		/// <summary>更新日付時間 演算子（条件用）</summary>
		public WhereQueryOperator UpdateTimeOperator
		{
			get { return m_UpdateTimeOperator; }
			set { m_UpdateTimeOperator = value; }
		}

		/// <summary>並び替え順</summary>
		public OrderByType OrderBy 
		{ 
			// Starts as OrderByType.Code from its field initialiser. ValidateOrderByType checks it
			// with EntityValidator.CheckEnum.
			get { return m_OrderBy; }
			set { m_OrderBy = value; }
		}
		
		/// <summary>並び替え順の方向（指定しなくてもＯＫ）</summary>
		public bool OrderByDirection
		{
			// Starts true from its field initialiser and is not validated.
			get { return m_OrderByDirection; }
			set { m_OrderByDirection = value; }
		}

		/// <summary>AppServer側でキャッシュを使用するかを保持します。</summary>
		public bool ByCache
		{
			get
			{
				return this.m_ByCache;
			}
			set
			{
				this.m_ByCache = value;
			}
		}
		#endregion プロパティ

		#region メソッド

		/// <summary>無効メッセージ取得</summary>
		public string GetInvalidMessage()
		{
			// Returns the text stored by the most recent Validate call. It is empty before any
			// call and after a passing call, so Validate has to run first for this to mean
			// anything.
			return m_InvalidMessage;
		}
		#endregion メソッド


		/// <summary>
		/// 保持しているプロパティの値をobjにコピーする。
		/// 仮想プロパティ、ArrayList以外のコレクション型のプロパティは対象にならない。
		/// Clone()と異なり、値型で返すので引数objを直接使用することも可能。
		/// </summary>
		/// <param name="obj">コピー先</param>
		public void CopyTo(BEHojoCondition obj)
		{
            // All copying is done by BusinessEntityBase.CopyTo; nothing is added here.
            base.CopyTo(obj);
		}
		public BEHojoCondition Clone()
		{
			// Casts the object returned by BusinessEntityBase.Clone back to this type.
			return (BEHojoCondition)base.Clone();
		}
        #region カスタマイズ

        /// <summary>コード</summary>
        public string Code
        {
            // Null is read back as an empty string, so ValidateCode and other callers never see
            // null through this getter.
            get { return (m_Code != null) ? m_Code : string.Empty; }
            // Storing null or empty still sets CodeOperator to Equal if it was None. ValidateCode
            // then skips the single-value check, because the getter returns empty.
            set
            {
                m_Code = value;
                if (m_CodeOperator == WhereQueryOperator.None)
                {
                    m_CodeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        
        /// <summary>コード</summary>
        public List<string> CodeCollection 
        {
            get 
            {
                return this.m_CodeCollection; 
            }
            // Example of the shared operator: setting Code = "A" and then CodeCollection leaves
            // Equal. Doing it the other way round leaves Equal | In.
            set
            {
                this.m_CodeCollection = value;
                if (this.m_CodeOperator == WhereQueryOperator.None)
                {
                    this.m_CodeOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
                }
            }
        }

        /// <summary>コード 演算子（条件用）</summary>
        public WhereQueryOperator CodeOperator
        {
            get { return m_CodeOperator; }
            set { m_CodeOperator = value; }
        }

        /// <summary>拡張コード</summary>
        public string ExtendedCode
        {
            // Same null-to-empty rule as Code. ValidateExtendedCode relies on it when it skips an
            // unset value.
            get { return (m_ExtendedCode != null) ? m_ExtendedCode : string.Empty; }
            set
            {
                m_ExtendedCode = value;
                if (m_ExtendedCodeOperator == WhereQueryOperator.None)
                {
                    m_ExtendedCodeOperator = WhereQueryOperator.Equal;
                }
            }
        }
        
        /// <summary>拡張コード</summary>
        public List<string> ExtendedCodeCollection 
        {
            get 
            {
                return this.m_ExtendedCodeCollection; 
            }
            set
            {
                this.m_ExtendedCodeCollection = value;
                if (this.m_ExtendedCodeOperator == WhereQueryOperator.None)
                {
                    this.m_ExtendedCodeOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
                }
            }
        }

        /// <summary>拡張コード 演算子（条件用）</summary>
        public WhereQueryOperator ExtendedCodeOperator
        {
            get { return m_ExtendedCodeOperator; }
            set { m_ExtendedCodeOperator = value; }
        }

        /// <summary>名称</summary>
        public string Name
        {
            // Same null-to-empty rule as Code. ValidateName skips the single-value check when this
            // returns empty.
            get { return (m_Name != null) ? m_Name : string.Empty; }
            set
            {
                m_Name = value;
                if (m_NameOperator == WhereQueryOperator.None)
                {
                    m_NameOperator = WhereQueryOperator.Equal;
                }
            }
        }
        
        /// <summary>名称</summary>
        public List<string> NameCollection 
        {
            get 
            {
                return this.m_NameCollection; 
            }
            set
            {
                this.m_NameCollection = value;
                if (this.m_NameOperator == WhereQueryOperator.None)
                {
                    this.m_NameOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
                }
            }
        }

        /// <summary>名称 演算子（条件用）</summary>
        public WhereQueryOperator NameOperator
        {
            get { return m_NameOperator; }
            set { m_NameOperator = value; }
        }

        /// <summary>ふりがな</summary>
        public string Kana
        {
            // Returns empty for null. The delegate in ValidateKana also skips empty values, so an
            // unset Kana passes.
            get { return (m_Kana != null) ? m_Kana : string.Empty; }
            set
            {
                m_Kana = value;
                if (m_KanaOperator == WhereQueryOperator.None)
                {
                    m_KanaOperator = WhereQueryOperator.Equal;
                }
            }
        }
        
        /// <summary>ふりがな</summary>
        public List<string> KanaCollection 
        {
            get 
            {
                return this.m_KanaCollection; 
            }
            set
            {
                this.m_KanaCollection = value;
                if (this.m_KanaOperator == WhereQueryOperator.None)
                {
                    this.m_KanaOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
                }
            }
        }

        /// <summary>ふりがな 演算子（条件用）</summary>
        public WhereQueryOperator KanaOperator
        {
            get { return m_KanaOperator; }
            set { m_KanaOperator = value; }
        }
        
        /// <summary>正式名称</summary>
        public string FormalName
        {
            // Returns empty for null, and the delegate in ValidateFormalName skips empty values.
            get { return (m_FormalName != null) ? m_FormalName : string.Empty; }
            set
            {
                m_FormalName = value;
                if (m_FormalNameOperator == WhereQueryOperator.None)
                {
                    m_FormalNameOperator = WhereQueryOperator.Equal;
                }
            }
        }
        
        /// <summary>正式名称</summary>
        public List<string> FormalNameCollection 
        {
            get 
            {
                return this.m_FormalNameCollection; 
            }
            set
            {
                this.m_FormalNameCollection = value;
                if (this.m_FormalNameOperator == WhereQueryOperator.None)
                {
                    this.m_FormalNameOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
                }
            }
        }

        /// <summary>正式名称 演算子（条件用）</summary>
        public WhereQueryOperator FormalNameOperator
        {
            get { return m_FormalNameOperator; }
            set { m_FormalNameOperator = value; }
        }

        /// <summary>正式ふりがな</summary>
        public string FormalKana
        {
            // Returns empty for null, and the delegate in ValidateFormalKana skips empty values.
            get { return (m_FormalKana != null) ? m_FormalKana : string.Empty; }
            set
            {
                m_FormalKana = value;
                if (m_FormalKanaOperator == WhereQueryOperator.None)
                {
                    m_FormalKanaOperator = WhereQueryOperator.Equal;
                }
            }
        }
        
        
        /// <summary>正式ふりがな</summary>
        public List<string> FormalKanaCollection 
        {
            get 
            {
                return this.m_FormalKanaCollection; 
            }
            set
            {
                this.m_FormalKanaCollection = value;
                if (this.m_FormalKanaOperator == WhereQueryOperator.None)
                {
                    this.m_FormalKanaOperator = WhereQueryOperator.Equal | WhereQueryOperator.In;
                }
            }
        }

        /// <summary>正式ふりがな 演算子（条件用）</summary>
        public WhereQueryOperator FormalKanaOperator
        {
            get { return m_FormalKanaOperator; }
            set { m_FormalKanaOperator = value; }
        }
        /// <summary>領域区分</summary>
        public AreaType AreaType { get; set; }

        /// <summary>データ領域名</summary>
        public string DataAreaName { get; set; }

        /// <summary>補助科目必須設定の有無によるデータ抽出時に条件に加える用のフラグ</summary>
        public bool RequireMemo { get; set; }
		/// <summary>
		/// RequireMemo starts true, so a new condition carries it set unless a caller clears it.
		/// AreaType and DataAreaName keep their type defaults.
		/// </summary>
		public BEHojoCondition()
			:base()
		{
			// 補助科目必須設定のフラグ初期値
			RequireMemo = true;
		}
		/// <summary>補助科目を保持するクラス</summary>
		/// <param name="entityValue">入れ替え元のインスタンス</param>
		public BEHojoCondition(BEHojo entityValue)
            :this()
		{
			// Goes through the Id setter, so IdOperator becomes Equal. No other field of
			// entityValue is copied, and :this() has already set RequireMemo.
			Id = entityValue.Id;
		}
		#region 検証メソッド
		/// <summary>検証</summary>
		public bool Validate()
		{
			// Each check returns either an empty string or its error text. Appending all thirteen
			// results and testing the length therefore tells whether anything failed.
			StringBuilder sb = new StringBuilder();

			// Cleared first so that a passing run leaves no message behind from an earlier failing
			// one.
			m_InvalidMessage = string.Empty;

			// 有効性検証エラー項目を取得
			sb.Append(this.ValidateId());
			// This order is the order in which messages appear. All checks run, even after one has
			// failed.
			sb.Append(this.ValidateHojoType());
			sb.Append(this.ValidateCode());
			sb.Append(this.ValidateExtendedCode());
			sb.Append(this.ValidateKmkId());
			sb.Append(this.ValidateCyuId());
			sb.Append(this.ValidateName());
			sb.Append(this.ValidateKana());
			sb.Append(this.ValidateFormalName());
			sb.Append(this.ValidateFormalKana());
			sb.Append(this.ValidateBankTransferMode());
			sb.Append(this.ValidateAreaType());
			sb.Append(this.ValidateOrderByType());

			// エラー項目が１つでも存在した場合は、検証エラーとする
			if (0 < sb.Length)
			{
				m_InvalidMessage = sb.ToString();
				return false;
			}
			return true;
		}

		/// <summary>ID 検証</summary>
		private string ValidateId()
		{
			// Returns at most one message. A failing single Id returns at once, and the list is
			// then not looked at. Otherwise only the first failing list entry is reported.
			string errorMessage = string.Empty;

			// 単項目検証
			if (Id != 0) // 0は未指定にしておきたいが、入力値としても検証されてしまう・・・
			{
				try
				{
					// A failure arrives as TormetoBEException. The catch below turns it into the
					// single-condition message form.
					BEHojo.ValidateId(this.Id, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			// 複数項目検証
			if (this.IdCollection == null) { return string.Empty; }
			// FindIndex stops at the first entry for which the delegate returns true, and the
			// delegate writes that entry's message into errorMessage through the closure. For
			// example, with entries [a, b, c] where b fails, FindIndex returns 1 and c is never
			// checked. Unlike the single Id, a 0 in the list is checked.
			int errorIndex = this.IdCollection.FindIndex(delegate(int id)
			{
				try
				{
					BEHojo.ValidateId(id, true, null);
				}
				catch (TormetoBEException ex)
				{
					// List entries use the Individual message form; the single value uses the
					// Single form.
					errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
					return true;
				}
				return false;
			});
			// -1 means every entry passed or the list was empty.
			if (errorIndex != -1) { return errorMessage; }

			// この実装だと、
			// 単項目のエラー検証項目が、複数項目の検証で上書きされる可能性がある。（見通しが悪い[複雑]そう・・・）
			// かと言って単項目のエラー箇所に return してしまうと、この後に複数条件が処理されなくなる
			// →結局、単項目のエラー箇所を調べるために、単項目と複数項目を検証することになる。（余計についでに調べちゃう・・・）
			// いい実装が思いつかないので、このままの実装で行こう・・・。
			// └(--;)┘

			return string.Empty;
		}

		/// <summary>補助の種類 検証</summary>
		private string ValidateHojoType()
		{
			try
			{
				// Checked unconditionally. There is no skip for an unset value here.
				BEHojo.ValidateHojoType(this.HojoType, true, null);
			}
			catch (TormetoBEException ex)
			{
				return MessageTool.CreateConditionErrorMessageSingle(ex);
			}
			return string.Empty;
		}

		/// <summary>コード 検証</summary>
		private string ValidateCode()
		{
			string errorMessage = string.Empty;

			// 単項目検証
			if (!string.IsNullOrEmpty(this.Code))
			{
				// A null or empty Code is skipped. Because of the getter's null-to-empty rule,
				// both cases are the same.
				try
				{
					BEHojo.ValidateCode(this.Code, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			// 複数項目検証
			if (this.CodeCollection == null) { return string.Empty; }
			// Entries are checked as stored, including null or empty strings, because this
			// delegate has no skip.
			int errorIndex = this.CodeCollection.FindIndex(delegate(string code)
			{
				try
				{
					BEHojo.ValidateCode(code, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
					return true;
				}
				return false;
			});
			if (errorIndex != -1) { return errorMessage; }
			return string.Empty;
		}

		/// <summary>拡張コード 検証</summary>
		private string ValidateExtendedCode()
		{
			string errorMessage = string.Empty;

			// 単項目検証
			if (!string.IsNullOrEmpty(this.ExtendedCode))
			{
				try
				{
					BEHojo.ValidateExtendedCode(this.ExtendedCode, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			// 複数項目検証
			if (this.ExtendedCodeCollection == null) { return string.Empty; }
			// Same first-failure search as in ValidateCode, so only one bad list entry is
			// reported.
			int errorIndex = this.ExtendedCodeCollection.FindIndex(delegate(string extendedCode)
			{
				try
				{
					BEHojo.ValidateExtendedCode(extendedCode, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
					return true;
				}
				return false;
			});
			if (errorIndex != -1) { return errorMessage; }
			return string.Empty;
		}

		/// <summary>科目ID 検証</summary>
		private string ValidateKmkId()
		{
			string errorMessage = string.Empty;

			// 単項目検証
			if (KmkId != 0) // 0は未指定にしておきたいが、入力値としても検証されてしまう・・・
			{
				// A KmkId of 0 counts as not given and never reaches this call.
				try
				{
					BEHojo.ValidateKmkId(this.KmkId, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			// 複数項目検証
			if (this.KmkIdCollection == null) { return string.Empty; }
			// List entries are checked even when they are 0. The first failing one stops the
			// search and supplies the message.
			int errorIndex = this.KmkIdCollection.FindIndex(delegate(int kmkId)
			{
				try
				{
					BEHojo.ValidateKmkId(kmkId, true, null);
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

		/// <summary>仕訳先ID 検証</summary>
		private string ValidateCyuId()
		{
			// One delegate serves both the single value and ConditionValidator.ValidateCollection.
			// It has no zero skip, so a CyuId of 0 is checked too.
			Action<int> validate = delegate(int cyuId)
			{
				BEHojo.ValidateCyuId(cyuId, true, null);
			};
			try
			{
				validate(this.CyuId);
			}
			catch (TormetoBEException ex)
			{
				return MessageTool.CreateConditionErrorMessageSingle(ex);
			}
			// Reached only when the single value passed. The list result, empty text or an error,
			// is returned as it is.
			return ConditionValidator.ValidateCollection(this.CyuIdCollection, validate);
		}

		/// <summary>名称 検証</summary>
		private string ValidateName()
		{
			string errorMessage = string.Empty;

			// 単項目検証
			if (!string.IsNullOrEmpty(this.Name))
			{
				try
				{
					BEHojo.ValidateName(this.Name, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageSingle(ex);
					return errorMessage;
				}
			}

			// 複数項目検証
			if (this.NameCollection == null) { return string.Empty; }
			// Unlike ValidateKana, this delegate does not skip null or empty entries, so each
			// entry goes to BEHojo.ValidateName.
			int errorIndex = this.NameCollection.FindIndex(delegate(string name)
			{
				try
				{
					BEHojo.ValidateName(name, true, null);
				}
				catch (TormetoBEException ex)
				{
					errorMessage = MessageTool.CreateConditionErrorMessageIndividual(ex);
					return true;
				}
				return false;
			});
			if (errorIndex != -1) { return errorMessage; }

			return string.Empty;
		}

		/// <summary>ふりがな 検証</summary>
		private string ValidateKana()
		{
			// Here the empty skip sits inside the delegate. Null or empty strings are therefore
			// skipped both for Kana and for each list entry.
			Action<string> validate = delegate(string kana)
			{
				if (string.IsNullOrEmpty(kana)) { return; }
				BEHojo.ValidateKana(kana, true, null);
			};
			try
			{
				validate(this.Kana);
			}
			catch (TormetoBEException ex)
			{
				return MessageTool.CreateConditionErrorMessageSingle(ex);
			}
			return ConditionValidator.ValidateCollection(this.KanaCollection, validate);
		}

		/// <summary>正式名称 検証</summary>
		private string ValidateFormalName()
		{
			Action<string> validate = delegate(string formalName)
			{
				if (string.IsNullOrEmpty(formalName)) { return; }
				// This call takes an extra false argument ahead of throwOnError, unlike the other
				// BEHojo calls.
				BEHojo.ValidateFormalName(formalName, false, true, null);
			};
			try
			{
				validate(this.FormalName);
			}
			catch (TormetoBEException ex)
			{
				return MessageTool.CreateConditionErrorMessageSingle(ex);
			}
			return ConditionValidator.ValidateCollection(this.FormalNameCollection, validate);

		}

		/// <summary>正式名称ふりがな 検証</summary>
		private string ValidateFormalKana()
		{
			Action<string> validate = delegate(string formalKana)
			{
				if (string.IsNullOrEmpty(formalKana)) { return; }
				// Same delegate pattern as ValidateKana: empty values and empty list entries are
				// skipped.
				BEHojo.ValidateFormalKana(formalKana, true, null);
			};
			try
			{
				validate(this.FormalKana);
			}
			catch (TormetoBEException ex)
			{
				return MessageTool.CreateConditionErrorMessageSingle(ex);
			}
			return ConditionValidator.ValidateCollection(this.FormalKanaCollection, validate);
		}

		/// <summary>振込形式 検証</summary>
		private string ValidateBankTransferMode()
		{
			string errorMessage = string.Empty;

			try
			{
				// The value is always checked, including the enum default when BankTransferMode
				// was never set.
				BEHojo.ValidateBankTransferMode(this.BankTransferMode, true, null);
			}
			catch (TormetoBEException ex)
			{
				return MessageTool.CreateConditionErrorMessageSingle(ex);
			}

			return string.Empty;
		}
		/// <summary>領域区分 検証</summary>
		private string ValidateAreaType()
		{
			string errorMessage = string.Empty;
			try
			{
				// The enum checks build their own text, the exception message plus two line
				// breaks, instead of going through MessageTool.
				EntityValidator.CheckEnum(this.AreaType, typeof(AreaType), "領域区分", null);
			}
			catch (TormetoBEException ex)
			{
				return ex.Message + Environment.NewLine + Environment.NewLine;
			}
			return string.Empty;
		}

		/// <summary>並び替え順検証</summary>
		private string ValidateOrderByType()
		{
			string errorMessage = string.Empty;
			try
			{
				// OrderBy starts as Code, so this check matters only once a caller stores a value
				// that CheckEnum rejects.
				EntityValidator.CheckEnum(this.OrderBy, typeof(OrderByType), "並び替え順", null);
			}
			catch (TormetoBEException ex)
			{
				return ex.Message + Environment.NewLine + Environment.NewLine;
			}
			return string.Empty;
		}
		#endregion 検証メソッド

		/// <summary>並び替え順</summary>
		public enum OrderByType
		{
			/// <summary>指定なし</summary>
			None = 0,
			/// <summary>コード順</summary>
			Code = 1,
			/// <summary>ふりがな順</summary>
			Kana = 2,
		}
	#endregion カスタマイズ
    }
}
