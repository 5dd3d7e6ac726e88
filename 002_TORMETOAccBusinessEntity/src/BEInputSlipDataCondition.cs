/*
 * Carries search conditions for transfer slips. For each of header ID, debit account ID, credit
 * account ID, summary ID and internal-transaction type it keeps a single value, a list of values
 * and a WhereQueryOperator. Assigning the single value fills in Equal, and assigning the list
 * fills in IN, but only while the operator still holds its default 0. The first assignment
 * therefore decides the operator unless it is set explicitly. Message retrieval, copying and
 * cloning follow the same pattern as the other business entities.
 */
using System;
using System.Text;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 振替伝票検索条件クラス
    /// </summary>
    [Serializable]
    public class BEInputSlipDataCondition : BusinessEntityBase, IBusinessEntityBase {

        #region メンバ変数
        /// <summary>
        /// 見出しＩＤ条件
        /// </summary>
        private int m_HeaderId;
        /// <summary>
        /// 見出しＩＤ演算子
        /// </summary>
        private WhereQueryOperator m_HeaderIdOperator;

        /// <summary>
        /// 借方科目ＩＤ条件
        /// </summary>
        private int m_DrId;
        /// <summary>
        /// 借方科目ＩＤ演算子
        /// </summary>
        private WhereQueryOperator m_DrIdOperator;

        /// <summary>
        /// 貸方科目ＩＤ条件
        /// </summary>
        private int m_CrId;
        /// <summary>
        /// 貸方科目ＩＤ演算子
        /// </summary>
        private WhereQueryOperator m_CrIdOperator;

        /// <summary>
        /// 摘要ＩＤ条件
        /// </summary>
        private int m_RemId;
        /// <summary>
        /// 摘要ＩＤ演算子
        /// </summary>
        private WhereQueryOperator m_RemIdOperator;

        /// <summary>
        /// 内部取引区分条件
        /// </summary>
        private InTranType m_InTranType;
        /// <summary>
        /// 内部取引区分演算子
        /// </summary>
        private WhereQueryOperator m_InTranTypeOperator;

        #endregion メンバ変数

        #region エラーメッセージ

        /// <summary>
        /// Every list starts empty rather than null, so callers can add items through the getter.
        /// Adding items that way never touches the operator, which stays 0 unless something else
        /// sets it.
        /// </summary>
        private System.Collections.Generic.List<int> m_HeaderIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<int> m_DrIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<int> m_CrIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<int> m_RemIdCollection = new System.Collections.Generic.List<int>();

        private System.Collections.Generic.List<InTranType> m_InTranTypeCollection = new System.Collections.Generic.List<InTranType>();
        /// <summary>
        /// チェック用エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion エラーメッセージ

        #region メソッド
        /// <summary>
        /// チェック処理
        /// </summary>
        /// <returns></returns>
        public bool Validate() {
            StringBuilder sb = new StringBuilder();
            m_InvalidMessage = string.Empty;

            if (0 < sb.Length) {
                m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }

        #endregion メソッド

        #region プロパティ
        /// <summary>
        /// 見出しＩＤ
        /// </summary>
        public int HeaderId {
            get { return m_HeaderId; }
            // The operator is filled in only while it is still 0. Example: setting HeaderId gives
            // Equal, and a later HeaderIdCollection assignment keeps Equal, so the list is used
            // with IN only if HeaderIdOperator is set to IN explicitly. An operator set before
            // either assignment is never overwritten.
            set {
                m_HeaderId = value;
                if (m_HeaderIdOperator == 0) {
                    m_HeaderIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 見出しＩＤ
        /// </summary>
        public System.Collections.Generic.List<int> HeaderIdCollection {
            get { return m_HeaderIdCollection; }
            // The setter stores the given list object itself, including null, replacing the
            // initial empty list. Later changes to that list by the caller are seen here.
            set {
                m_HeaderIdCollection = value;
                if (m_HeaderIdOperator == 0) {
                    m_HeaderIdOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 見出しＩＤ演算子
        /// </summary>
        public WhereQueryOperator HeaderIdOperator {
            get { return m_HeaderIdOperator; }
            // Setting the operator back to 0 restores the automatic choice, so the next value or
            // list assignment picks Equal or IN again.
            set { m_HeaderIdOperator = value; }
        }

        /// <summary>
        /// 借方科目ＩＤ
        /// </summary>
        public int DrId {
            get { return m_DrId; }
            set {
                // The debit account ID follows the same rule: the first assignment of value or
                // list decides Equal or IN while the operator is still 0.
                m_DrId = value;
                if (m_DrIdOperator == 0) {
                    m_DrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 借方科目ＩＤ
        /// </summary>
        public System.Collections.Generic.List<int> DrIdCollection {
            get { return m_DrIdCollection; }
            set {
                m_DrIdCollection = value;
                if (m_DrIdOperator == 0) {
                    m_DrIdOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 借方科目ＩＤ演算子
        /// </summary>
        public WhereQueryOperator DrIdOperator {
            get { return m_DrIdOperator; }
            set { m_DrIdOperator = value; }
        }

        /// <summary>
        /// 貸方科目ＩＤ
        /// </summary>
        public int CrId {
            get { return m_CrId; }
            set {
                // The credit account ID follows the same first-assignment rule for its operator.
                m_CrId = value;
                if (m_CrIdOperator == 0) {
                    m_CrIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 貸方科目ＩＤ
        /// </summary>
        public System.Collections.Generic.List<int> CrIdCollection {
            get { return m_CrIdCollection; }
            set {
                m_CrIdCollection = value;
                if (m_CrIdOperator == 0) {
                    m_CrIdOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 貸方科目ＩＤ演算子
        /// </summary>
        public WhereQueryOperator CrIdOperator {
            get { return m_CrIdOperator; }
            set { m_CrIdOperator = value; }
        }

        /// <summary>
        /// 摘要ＩＤ
        /// </summary>
        public int RemId {
            get { return m_RemId; }
            set {
                // The summary ID fills in Equal under the same condition. An explicitly set
                // RemIdOperator is left alone.
                m_RemId = value;
                if (m_RemIdOperator == 0) {
                    m_RemIdOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 摘要ＩＤ
        /// </summary>
        public System.Collections.Generic.List<int> RemIdCollection {
            get { return m_RemIdCollection; }
            set {
                m_RemIdCollection = value;
                if (m_RemIdOperator == 0) {
                    m_RemIdOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 摘要ＩＤ演算子
        /// </summary>
        public WhereQueryOperator RemIdOperator {
            get { return m_RemIdOperator; }
            set { m_RemIdOperator = value; }
        }

        /// <summary>
        /// 内部取引区分
        /// </summary>
        public InTranType InTranType {
            get { return m_InTranType; }
            set {
                // For the internal-transaction type the enum value itself is stored. Equal is
                // chosen only when no operator has been set yet.
                m_InTranType = value;
                if (m_InTranTypeOperator == 0) {
                    m_InTranTypeOperator = WhereQueryOperator.Equal;
                }
            }
        }

        /// <summary>
        /// 内部取引区分
        /// </summary>
        public System.Collections.Generic.List<InTranType> InTranTypeCollection {
            get { return m_InTranTypeCollection; }
            set {
                // Assigning a list of InTranType values picks IN only if neither the single value
                // nor an explicit operator has already set one.
                m_InTranTypeCollection = value;
                if (m_InTranTypeOperator == 0) {
                    m_InTranTypeOperator = WhereQueryOperator.IN;
                }
            }
        }
        /// <summary>
        /// 内部取引区分演算子
        /// </summary>
        public WhereQueryOperator InTranTypeOperator {
            get { return m_InTranTypeOperator; }
            set { m_InTranTypeOperator = value; }
        }

        #endregion プロパティ

        #region メソッド
        /// <summary>
        /// エラーメッセージの取得
        /// </summary>
        public string GetInvalidMessage() {
            // Returns the text stored by the last Validate call, or an empty string if Validate
            // has not run.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 汎用のクローンメソッド
        /// </summary>
        public void CopyTo(BEInputSlipDataCondition obj) {
            // Copying is left entirely to base.CopyTo. Whether the condition fields and lists
            // declared here are carried over depends on that base implementation.
            base.CopyTo(obj);
        }

        /// <summary>
        /// ディープクローンメソッド
        /// </summary>
        public new BEInputSlipDataCondition Clone() {
            // The cast throws InvalidCastException if base.Clone returns an object whose runtime
            // type is not this class. A call through a base reference reaches the base Clone
            // instead.
            return (BEInputSlipDataCondition)base.Clone();
        }

        #endregion メソッド

    }
}
