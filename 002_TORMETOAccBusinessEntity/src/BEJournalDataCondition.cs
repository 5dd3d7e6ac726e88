namespace TORMETO.Acc.BusinessEntity {
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
	/// 自動生成クラス 検索条件BE
	/// </summary>
	[Serializable]
    internal class BEJournalDataCondition : BusinessEntityBase, IBusinessEntityBase {

        #region "コンストラクタ"

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public BEJournalDataCondition() {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="entityValue"></param>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public BEJournalDataCondition(BEJournalData entityValue) {
            // Only Id is copied from the entity, and going through the setter also defaults
            // IdOperator to EqualTo. The other conditions stay unset.
            Id = entityValue.Id;
        }

        #endregion


        #region "デフォルトでサポートするプロパティ" 

        /// <summary>
        /// 金額
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public decimal Money {
            get { return m_Money; }
            set {
                m_Money = value;

                // 独自演算子設定済みなら初期値は設定しない
                if( m_MoneyOperator == WhereQueryOperator.Null ) {
                    m_MoneyOperator = WhereQueryOperator.EqualTo;
                }
            }
        }

        /// <summary>
        /// 金額
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public List<decimal> MoneyCollection {
            get { return m_MoneyCollection; }
            set {
                m_MoneyCollection = value;

                // 独自演算子設定済みなら初期値は設定しない
                if(m_MoneyOperator == WhereQueryOperator.Null) {
                    m_MoneyOperator = WhereQueryOperator.WhereIn;
                }
            }
        }

        /// <summary>
        /// 金額演算子を参照・設定します。
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public WhereQueryOperator MoneyOperator {
            get { return m_MoneyOperator; }
            // Assigning this before Money or MoneyCollection keeps that operator in place of the
            // EqualTo or WhereIn default.
            set { m_MoneyOperator = value; }
        }

        #endregion

        #region "プロパティ" 
        
        /// <summary>
        /// id
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public int Id {
            get { return m_Id; }
			set {
				m_Id = value;
				
			    // 独自演算子設定済みなら初期値は設定しない
				if( m_IdOperator == WhereQueryOperator.Null ) {
					m_IdOperator = WhereQueryOperator.EqualTo;
				}
			}
        }

		/// <summary>
        /// id
		/// </summary>
		/// <remarks></remarks>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
        public List<int> IdCollection {
			get { return m_IdCollection; }
			set {
				m_IdCollection = value;
				
			    // 独自演算子設定済みなら初期値は設定しない
				if( m_IdOperator == WhereQueryOperator.Null ) {
					m_IdOperator = WhereQueryOperator.WhereIn;
				}
			}
        }

        /// <summary>
        /// id演算子を参照・設定します。
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public WhereQueryOperator IdOperator {
            get { return m_IdOperator; }
			// Assigning this before Id or IdCollection keeps that operator in place of the
			// default.
			set { m_IdOperator = value; }
        }

        /// <summary>
        /// ヘッダID
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public int HeaderId {
            get { return m_HeaderId; }
			set {
				m_HeaderId = value;
				
			    // 独自演算子設定済みなら初期値は設定しない
				if( m_HeaderIdOperator == WhereQueryOperator.Null ) {
					m_HeaderIdOperator = WhereQueryOperator.EqualTo;
				}
			}
        }

		/// <summary>
        /// ヘッダID
		/// </summary>
		/// <remarks></remarks>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
        public List<int> HeaderIdCollection {
			get { return m_HeaderIdCollection; }
			set {
				m_HeaderIdCollection = value;
				
			    // 独自演算子設定済みなら初期値は設定しない
				if( m_HeaderIdOperator == WhereQueryOperator.Null ) {
					m_HeaderIdOperator = WhereQueryOperator.WhereIn;
				}
			}
        }

        /// <summary>
        /// ヘッダID演算子を参照・設定します。
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public WhereQueryOperator HeaderIdOperator {
            get { return m_HeaderIdOperator; }
			set { m_HeaderIdOperator = value; }
        }

        /// <summary>
        /// 会社ID
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public int MgrId {
            get { return m_MgrId; }
			set {
				m_MgrId = value;
				
			    // 独自演算子設定済みなら初期値は設定しない
				if( m_MgrIdOperator == WhereQueryOperator.Null ) {
					m_MgrIdOperator = WhereQueryOperator.EqualTo;
				}
			}
        }

		/// <summary>
        /// 会社ID
		/// </summary>
		/// <remarks></remarks>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
        public List<int> MgrIdCollection {
			get { return m_MgrIdCollection; }
			set {
				m_MgrIdCollection = value;
				
			    // 独自演算子設定済みなら初期値は設定しない
				if( m_MgrIdOperator == WhereQueryOperator.Null ) {
					m_MgrIdOperator = WhereQueryOperator.WhereIn;
				}
			}
        }

        /// <summary>
        /// 会社ID演算子を参照・設定します。
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public WhereQueryOperator MgrIdOperator {
            get { return m_MgrIdOperator; }
			set { m_MgrIdOperator = value; }
        }

        /// <summary>
        /// 仕訳
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public int Number {
            get { return m_Number; }
			set {
				m_Number = value;
				
			    // 独自演算子設定済みなら初期値は設定しない
				if( m_NumberOperator == WhereQueryOperator.Null ) {
					m_NumberOperator = WhereQueryOperator.EqualTo;
				}
			}
        }

		/// <summary>
        /// 仕訳
		/// </summary>
		/// <remarks></remarks>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
        public List<int> NumberCollection {
			get { return m_NumberCollection; }
			set {
				m_NumberCollection = value;
				
			    // 独自演算子設定済みなら初期値は設定しない
				if( m_NumberOperator == WhereQueryOperator.Null ) {
					m_NumberOperator = WhereQueryOperator.WhereIn;
				}
			}
        }

        /// <summary>
        /// 仕訳演算子を参照・設定します。
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public WhereQueryOperator NumberOperator {
            get { return m_NumberOperator; }
			set { m_NumberOperator = value; }
        }

        /// <summary>
        /// 勘定科目ID
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public int KmkId {
            get { return m_KmkId; }
			set {
				m_KmkId = value;
				
			    // 独自演算子設定済みなら初期値は設定しない
				if( m_KmkIdOperator == WhereQueryOperator.Null ) {
					m_KmkIdOperator = WhereQueryOperator.EqualTo;
				}
			}
        }

		/// <summary>
        /// 勘定科目ID
		/// </summary>
		/// <remarks></remarks>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
        public List<int> KmkIdCollection {
			get { return m_KmkIdCollection; }
			set {
				m_KmkIdCollection = value;
				
			    // 独自演算子設定済みなら初期値は設定しない
				if( m_KmkIdOperator == WhereQueryOperator.Null ) {
					m_KmkIdOperator = WhereQueryOperator.WhereIn;
				}
			}
        }

        /// <summary>
        /// 勘定科目ID演算子を参照・設定します。
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public WhereQueryOperator KmkIdOperator {
            get { return m_KmkIdOperator; }
			set { m_KmkIdOperator = value; }
        }

        #endregion
        #region "ソート"

        /// <summary>
        /// ソート項目
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public OrderByType OrderBy {
            get { return m_OrderBy; }
            // This defaults to OrderByType.Journal, so results are sorted unless None is assigned.
            set { m_OrderBy = value; }
        }

        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public bool OrderByDirection {
            get { return m_OrderByDirection; }
            // This defaults to true. The field comment names the two states NEXT/PREVIOUS.
            set { m_OrderByDirection = value; }
        }

        #endregion

        #region "メソッド" 
        
        /// <summary>
        /// チェック
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public bool Validate() {

            // 文字列系項目の初期値を設定
			m_InvalidMessage = string.Empty;

			// エラーメッセージ(公開していないプロパティのみ)
			// ※公開しているプロパティのエラーメッセージは
			// 　自動的に作られる仕組みになっています。
            StringBuilder msg = new StringBuilder();

			// エラーメッセージを連結
			msg.Append(ValidateId());
			// Each helper returns an empty string on success, so the combined text is non-empty
			// only if some check failed. The messages follow this order: Id, HeaderId, MgrId,
			// Number, KmkId.
			msg.Append(ValidateHeaderId());
			msg.Append(ValidateMgrId());
			msg.Append(ValidateNumber());
			msg.Append(ValidateKmkId());

			// 検証結果
            if( 0 < msg.Length ) {

				// 不正メッセージ取得用
				m_InvalidMessage = msg.ToString();
				// The joined messages are kept so GetInvalidMessage can return them after a false
				// result. A true result leaves the message empty because it was reset at the
				// start.
				return false;
			}

			// チェック完了
            return true;
        }

		/// <summary>
		/// 公開しているプロパティと関連する検証は検証用補助メソッドを定義する
		/// </summary>
		/// <returns></returns>
		/// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
		#region "検証用補助メソッド"

		/// <summary>
		/// id
		/// </summary>
		/// <returns>検証エラーメッセージ</returns>
		/// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
		private string ValidateId() {
            string er = string.Empty;

            // 単体の検証Fromタイプ
            if( this.Id != 0 ) {
                try {
                    // The single value is checked with the entity's own Id rule, so conditions
                    // accept the same range as stored data.
                    BEJournalData.ValidateId( this.Id, true, null );
                }
                catch( TormetoBEException ex ) {
                    // A single-value failure produces a message of the "single" kind. Failures
                    // inside the collection use the "individual" kind below.
                    er = MessageTool.CreateConditionErrorMessageSingle( ex );
					return er;
                }
            }

            // 集合検証
            if( this.IdCollection == null ) {
                return er;
            }
            // FindIndex is used only to stop at the first element that fails. Its index is
            // discarded, and er keeps the message for that element alone. For example, with [5,
            // -1, -2], if -1 fails, -2 is never checked.
            this.IdCollection.FindIndex(( int id ) => {
                try {
                    BEJournalData.ValidateId( id, true, null );
                }
                catch( TormetoBEException ex ) {
                    er = MessageTool.CreateConditionErrorMessageIndividual( ex );
                    return true;
                }
                return false;
            } );

			// チェック
			return er;
		}

		/// <summary>
		/// ヘッダID
		/// </summary>
		/// <returns>検証エラーメッセージ</returns>
		/// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
		private string ValidateHeaderId() {
            string er = string.Empty;

            // 単体の検証Fromタイプ
            if( this.HeaderId != 0 ) {
                // Zero means "not set" and is skipped. A failure returns before the collection is
                // checked.
                try {
                    BEJournalData.ValidateHeaderId( this.HeaderId, true, null );
                }
                catch( TormetoBEException ex ) {
                    er = MessageTool.CreateConditionErrorMessageSingle( ex );
					return er;
                }
            }

            // 集合検証
            if( this.HeaderIdCollection == null ) {
                return er;
            }
            // The loop stops at the first failing element, and er holds only that element's
            // message.
            this.HeaderIdCollection.FindIndex(( int id ) => {
                try {
                    BEJournalData.ValidateHeaderId( id, true, null );
                }
                catch( TormetoBEException ex ) {
                    er = MessageTool.CreateConditionErrorMessageIndividual( ex );
                    return true;
                }
                return false;
            } );

			// チェック
			return er;
		}

		/// <summary>
		/// 会社ID
		/// </summary>
		/// <returns>検証エラーメッセージ</returns>
		/// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
		private string ValidateMgrId() {
			// The same delegate checks both the single value and each list element, so both always
			// use the same rule.
			Action<int> act = ( mgrId ) => { BEJournalData.ValidateMgrId( mgrId, true, null ); };

			// 単数値チェック
			if( this.MgrId != 0 ) {
				try {
					act.Invoke( this.MgrId );
				}
				catch( TormetoBEException ex ) {
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			// 検証をチェック
			return ConditionValidator.ValidateCollection( this.MgrIdCollection, act );
		}

		/// <summary>
		/// 仕訳
		/// </summary>
		/// <returns>検証エラーメッセージ</returns>
		/// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
		private string ValidateNumber() {
			Action<int> act = ( number ) => { BEJournalData.ValidateNumber( number, true, null ); };

			// 単数値チェック
			if( this.Number != 0 ) {
				try {
					act.Invoke( this.Number );
				}
				catch( TormetoBEException ex ) {
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			// 検証をチェック
			return ConditionValidator.ValidateCollection( this.NumberCollection, act );
		}

		/// <summary>
		/// 勘定科目ID
		/// </summary>
		/// <returns>検証エラーメッセージ</returns>
		/// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
		private string ValidateKmkId() {
			Action<int> act = ( kmkId ) => { BEJournalData.ValidateKmkId( kmkId, true, null ); };

			// 単数値チェック
			if( this.KmkId != 0 ) {
				try {
					act.Invoke( this.KmkId );
				}
				catch( TormetoBEException ex ) {
					return MessageTool.CreateConditionErrorMessageSingle( ex );
				}
			}

			// 検証をチェック
			return ConditionValidator.ValidateCollection( this.KmkIdCollection, act );
		}

		#endregion
		#endregion

		#region "メンバー変数" 
        
		/// <summary>
		/// 金額
		/// </summary>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
        private decimal m_Money;
        /// <summary>
        /// 金額リスト
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private List<decimal> m_MoneyCollection = new List<decimal>();
        /// <summary>
        /// 金額比較演算子
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private WhereQueryOperator m_MoneyOperator;

		/// <summary>
		/// id
		/// </summary>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
		private int m_Id;
        /// <summary>
        /// idリスト
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private List<int> m_IdCollection = new List<int>();
        /// <summary>
        /// id比較演算子
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private WhereQueryOperator m_IdOperator;

		/// <summary>
		/// ヘッダID
		/// </summary>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
		private int m_HeaderId;
        /// <summary>
        /// ヘッダIDリスト
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private List<int> m_HeaderIdCollection = new List<int>();
        /// <summary>
        /// ヘッダID比較演算子
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private WhereQueryOperator m_HeaderIdOperator;

		/// <summary>
		/// 会社ID
		/// </summary>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
		private int m_MgrId;
        /// <summary>
        /// 会社IDリスト
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private List<int> m_MgrIdCollection = new List<int>();
        /// <summary>
        /// 会社ID比較演算子
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private WhereQueryOperator m_MgrIdOperator;

		/// <summary>
		/// 仕訳区分
		/// </summary>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
		private int m_Number;
        /// <summary>
        /// 仕訳区分リスト
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private List<int> m_NumberCollection = new List<int>();
        /// <summary>
        /// 仕訳区分比較演算子
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private WhereQueryOperator m_NumberOperator;

		/// <summary>
		/// 勘定科目ID
		/// </summary>
		/// <history>
        /// 09/05/04 初版作成
		/// </history>
		private int m_KmkId;
        /// <summary>
        /// 勘定科目IDリスト
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private List<int> m_KmkIdCollection = new List<int>();
        /// <summary>
        /// 勘定科目ID比較演算子
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private WhereQueryOperator m_KmkIdOperator;

        /// <summary>
        /// ソート条件
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private OrderByType m_OrderBy = OrderByType.Journal;

        /// <summary>
        /// ソート条件NEXT/PREVIOUS
        /// </summary>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private bool m_OrderByDirection = true;

        /// <summary>
        /// 不正メッセージ
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        private string m_InvalidMessage = string.Empty;

        #endregion

        #region "Enum型" 

        /// <summary>
        /// ソート順指定用Enum
        /// </summary>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public enum OrderByType {
            /// <summary>なし</summary>
            None,
            /// <summary>ID順</summary>
            Journal,
            Id = Journal,
        }
        #endregion


        /// <summary>
        /// メッセージ情報を取得します。
        /// </summary>
        /// <returns>メッセージ</returns>
        /// <remarks></remarks>
        /// <history>
        /// 09/05/04 初版作成
        /// </history>
        public string GetInvalidMessage() {
            // This holds the text from the last Validate call and is empty before Validate has run
            // or after it succeeds.
            return m_InvalidMessage;
        }

        public void CopyTo( BEJournalDataCondition obj ) {
            // All copying is done by the base class, and this overload only fixes the target type.
            base.CopyTo( obj );
        }

        public BEJournalDataCondition Clone() {
            // The base clone is cast back, so it must produce an instance of this class.
            return ( BEJournalDataCondition )base.Clone();
        }

    }
}
