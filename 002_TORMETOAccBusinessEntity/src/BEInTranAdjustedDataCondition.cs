/*
 * Holds the search conditions for internal-transaction elimination adjustment data and checks them
 * before they are used. Each condition has a single value, a list of values and a comparison
 * operator. Setting the value or the list fills the operator only while it is still None, so an
 * operator set explicitly, or by whichever setter ran first, is kept. Validate runs nine per-field
 * checks in a fixed order and joins their messages into one string, which GetInvalidMessage then
 * returns. Each check hands the value to the matching static validator on BEInTranAdjustedData and
 * turns its TormetoBEException into a condition message.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 内部取引消去調整データ 抽出条件クラスです。
    /// </summary>
    [Serializable]
    public class BEInTranAdjustedDataCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// Validate resets this at the start of every run, so it only ever holds the result of the
        /// latest run. It stays empty until that run finds an error.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #region アクセサ

        /// <summary>
        /// 内部取引区分
        /// </summary>
        private InTranKind m_Kind = 0;
        /// <summary>
        /// The setter changes the operator only from None to Eq. Example: if KindCollection was
        /// assigned first, the operator is already In, and assigning Kind afterwards leaves it as
        /// In.
        /// </summary>
        public InTranKind Kind { get { return m_Kind; } set { m_Kind = value; if (m_KindOperator == WhereQueryOperator.None) m_KindOperator = WhereQueryOperator.Eq; } }
        /// <summary>
        /// 内部取引区分コレクション
        /// </summary>
        private List<InTranKind> m_KindCollection = new List<InTranKind>();
        /// <summary>
        /// Only assigning a new list sets In. Adding items to the default list does not go through
        /// this setter, so the operator stays None in that case. The list itself is still checked
        /// by ValidateKind.
        /// </summary>
        public List<InTranKind> KindCollection { get { return m_KindCollection; } set { m_KindCollection = value; if (m_KindOperator == WhereQueryOperator.None) m_KindOperator = WhereQueryOperator.In; } }
        /// <summary>
        /// 内部取引区分比較演算子
        /// </summary>
        private WhereQueryOperator m_KindOperator = WhereQueryOperator.None;
        /// <summary>
        /// While this is None, ValidateKind skips the single Kind value but still checks every
        /// entry in KindCollection.
        /// </summary>
        public WhereQueryOperator KindOperator { get { return m_KindOperator; } set { m_KindOperator = value; } }

        /// <summary>
        /// 内部取引税区分
        /// </summary>
        private InTranType m_Type = 0;
        /// <summary>
        /// Follows the same rule as Kind: the operator becomes Eq only if it is still None.
        /// </summary>
        public InTranType Type { get { return m_Type; } set { m_Type = value; if (m_TypeOperator == WhereQueryOperator.None) m_TypeOperator = WhereQueryOperator.Eq; } }
        /// <summary>
        /// 内部取引税区分コレクション
        /// </summary>
        private List<InTranType> m_TypeCollection = new List<InTranType>();
        /// <summary>
        /// Assigning a list sets In only while the operator is None; adding items to the existing
        /// list leaves the operator unchanged.
        /// </summary>
        public List<InTranType> TypeCollection { get { return m_TypeCollection; } set { m_TypeCollection = value; if (m_TypeOperator == WhereQueryOperator.None) m_TypeOperator = WhereQueryOperator.In; } }
        /// <summary>
        /// 内部取引税区分比較演算子
        /// </summary>
        private WhereQueryOperator m_TypeOperator = WhereQueryOperator.None;
        /// <summary>
        /// None makes ValidateType skip the single Type value.
        /// </summary>
        public WhereQueryOperator TypeOperator { get { return m_TypeOperator; } set { m_TypeOperator = value; } }

        /// <summary>
        /// 内部取引繰越年度
        /// </summary>
        private InZanYear m_InZanYear = default(InZanYear);
        /// <summary>
        /// Follows the same Eq rule as Kind; the default value is default(InZanYear).
        /// </summary>
        public InZanYear InZanYear { get { return m_InZanYear; } set { m_InZanYear = value; if (m_InZanYearOperator == WhereQueryOperator.None) m_InZanYearOperator = WhereQueryOperator.Eq; } }
        /// <summary>
        /// 内部取引繰越年度コレクション
        /// </summary>
        private List<InZanYear> m_InZanYearCollection = new List<InZanYear>();
        /// <summary>
        /// Assigning a list sets In only while the operator is None.
        /// </summary>
        public List<InZanYear> InZanYearCollection { get { return m_InZanYearCollection; } set { m_InZanYearCollection = value; if (m_InZanYearOperator == WhereQueryOperator.None) m_InZanYearOperator = WhereQueryOperator.In; } }
        /// <summary>
        /// 内部取引繰越年度比較演算子
        /// </summary>
        private WhereQueryOperator m_InZanYearOperator = WhereQueryOperator.None;
        /// <summary>
        /// None makes ValidateInZanYear skip the single value.
        /// </summary>
        public WhereQueryOperator InZanYearOperator { get { return m_InZanYearOperator; } set { m_InZanYearOperator = value; } }

        /// <summary>
        /// 仕訳分類
        /// </summary>
        private JournalClass m_JournalClass = default(JournalClass);
        /// <summary>
        /// Sets Eq while the operator is None. ValidateJournalClass checks this value whatever the
        /// operator is.
        /// </summary>
        public JournalClass JournalClass { get { return m_JournalClass; } set { m_JournalClass = value; if (m_JournalClassOperator == WhereQueryOperator.None) m_JournalClassOperator = WhereQueryOperator.Eq; } }
        /// <summary>
        /// 仕訳分類コレクション
        /// </summary>
        private List<JournalClass> m_JournalClassCollection = new List<JournalClass>();
        /// <summary>
        /// Assigning a list sets In only while the operator is None.
        /// </summary>
        public List<JournalClass> JournalClassCollection { get { return m_JournalClassCollection; } set { m_JournalClassCollection = value; if (m_JournalClassOperator == WhereQueryOperator.None) m_JournalClassOperator = WhereQueryOperator.In; } }
        /// <summary>
        /// 仕訳分類比較演算子
        /// </summary>
        private WhereQueryOperator m_JournalClassOperator = WhereQueryOperator.None;
        /// <summary>
        /// This operator does not control whether the single value is validated;
        /// ValidateJournalClass ignores it.
        /// </summary>
        public WhereQueryOperator JournalClassOperator { get { return m_JournalClassOperator; } set { m_JournalClassOperator = value; } }

        /// <summary>
        /// 相手管理番号
        /// </summary>
        private int m_MgrId = 0;
        /// <summary>
        /// Sets Eq while the operator is None. ValidateMgrId checks the single value only when it
        /// is not 0, so assigning 0 yields Eq but no check.
        /// </summary>
        public int MgrId { get { return m_MgrId; } set { m_MgrId = value; if (m_MgrIdOperator == WhereQueryOperator.None) m_MgrIdOperator = WhereQueryOperator.Eq; } }
        /// <summary>
        /// 相手管理番号コレクション
        /// </summary>
        private List<int> m_MgrIdCollection = new List<int>();
        /// <summary>
        /// Assigning a list sets In only while the operator is None; every list entry is checked,
        /// including 0.
        /// </summary>
        public List<int> MgrIdCollection { get { return m_MgrIdCollection; } set { m_MgrIdCollection = value; if (m_MgrIdOperator == WhereQueryOperator.None) m_MgrIdOperator = WhereQueryOperator.In; } }
        /// <summary>
        /// 相手管理番号比較演算子
        /// </summary>
        private WhereQueryOperator m_MgrIdOperator = WhereQueryOperator.None;
        /// <summary>
        /// ValidateMgrId does not read this operator; it tests MgrId against 0 instead.
        /// </summary>
        public WhereQueryOperator MgrIdOperator { get { return m_MgrIdOperator; } set { m_MgrIdOperator = value; } }

        /// <summary>
        /// 相手部門
        /// </summary>
        private int m_BuId = 0;
        /// <summary>
        /// Sets Eq while the operator is None. Like MgrId, the value is validated only when it is
        /// non-zero.
        /// </summary>
        public int BuId { get { return m_BuId; } set { m_BuId = value; if (m_BuIdOperator == WhereQueryOperator.None) m_BuIdOperator = WhereQueryOperator.Eq; } }
        /// <summary>
        /// 相手部門コレクション
        /// </summary>
        private List<int> m_BuIdCollection = new List<int>();
        /// <summary>
        /// Assigning a list sets In only while the operator is None.
        /// </summary>
        public List<int> BuIdCollection { get { return m_BuIdCollection; } set { m_BuIdCollection = value; if (m_BuIdOperator == WhereQueryOperator.None) m_BuIdOperator = WhereQueryOperator.In; } }
        /// <summary>
        /// 相手部門比較演算子
        /// </summary>
        private WhereQueryOperator m_BuIdOperator = WhereQueryOperator.None;
        /// <summary>
        /// ValidateBuId does not read this operator.
        /// </summary>
        public WhereQueryOperator BuIdOperator { get { return m_BuIdOperator; } set { m_BuIdOperator = value; } }

        /// <summary>
        /// 相手科目
        /// </summary>
        private int m_KmkId = 0;
        /// <summary>
        /// Sets Eq while the operator is None. The value is validated only when it is non-zero.
        /// </summary>
        public int KmkId { get { return m_KmkId; } set { m_KmkId = value; if (m_KmkIdOperator == WhereQueryOperator.None) m_KmkIdOperator = WhereQueryOperator.Eq; } }
        /// <summary>
        /// 相手科目コレクション
        /// </summary>
        private List<int> m_KmkIdCollection = new List<int>();
        /// <summary>
        /// Assigning a list sets In only while the operator is None.
        /// </summary>
        public List<int> KmkIdCollection { get { return m_KmkIdCollection; } set { m_KmkIdCollection = value; if (m_KmkIdOperator == WhereQueryOperator.None) m_KmkIdOperator = WhereQueryOperator.In; } }
        /// <summary>
        /// 相手科目比較演算子
        /// </summary>
        private WhereQueryOperator m_KmkIdOperator = WhereQueryOperator.None;
        /// <summary>
        /// ValidateKmkId does not read this operator.
        /// </summary>
        public WhereQueryOperator KmkIdOperator { get { return m_KmkIdOperator; } set { m_KmkIdOperator = value; } }

        /// <summary>
        /// 相手補助科目
        /// </summary>
        private int m_HojoId = 0;
        /// <summary>
        /// Sets Eq while the operator is None. The value is validated only when it is non-zero.
        /// </summary>
        public int HojoId { get { return m_HojoId; } set { m_HojoId = value; if (m_HojoIdOperator == WhereQueryOperator.None) m_HojoIdOperator = WhereQueryOperator.Eq; } }
        /// <summary>
        /// 相手補助科目コレクション
        /// </summary>
        private List<int> m_HojoIdCollection = new List<int>();
        /// <summary>
        /// Assigning a list sets In only while the operator is None.
        /// </summary>
        public List<int> HojoIdCollection { get { return m_HojoIdCollection; } set { m_HojoIdCollection = value; if (m_HojoIdOperator == WhereQueryOperator.None) m_HojoIdOperator = WhereQueryOperator.In; } }
        /// <summary>
        /// 相手補助科目比較演算子
        /// </summary>
        private WhereQueryOperator m_HojoIdOperator = WhereQueryOperator.None;
        /// <summary>
        /// ValidateHojoId does not read this operator.
        /// </summary>
        public WhereQueryOperator HojoIdOperator { get { return m_HojoIdOperator; } set { m_HojoIdOperator = value; } }

        /// <summary>
        /// 相手小科目
        /// </summary>
        private int m_ShoId = 0;
        /// <summary>
        /// Sets Eq while the operator is None. The value is validated only when it is non-zero.
        /// </summary>
        public int ShoId { get { return m_ShoId; } set { m_ShoId = value; if (m_ShoIdOperator == WhereQueryOperator.None) m_ShoIdOperator = WhereQueryOperator.Eq; } }
        /// <summary>
        /// 相手小科目コレクション
        /// </summary>
        private List<int> m_ShoIdCollection = new List<int>();
        /// <summary>
        /// Assigning a list sets In only while the operator is None.
        /// </summary>
        public List<int> ShoIdCollection { get { return m_ShoIdCollection; } set { m_ShoIdCollection = value; if (m_ShoIdOperator == WhereQueryOperator.None) m_ShoIdOperator = WhereQueryOperator.In; } }
        /// <summary>
        /// 相手小科目比較演算子
        /// </summary>
        private WhereQueryOperator m_ShoIdOperator = WhereQueryOperator.None;
        /// <summary>
        /// ValidateShoId does not read this operator.
        /// </summary>
        public WhereQueryOperator ShoIdOperator { get { return m_ShoIdOperator; } set { m_ShoIdOperator = value; } }

        /// <summary>
        /// ソート項目名
        /// </summary>
        public enum OrderByType
        {
            /// <summary>
            /// None is the only member, so OrderBy can hold no other named sort key.
            /// </summary>
            None = 0,
        };

        /// <summary>
        /// 0 is OrderByType.None.
        /// </summary>
        private OrderByType m_OrderBy = 0;
        /// <summary>
        /// ソート項目
        /// </summary>
        public OrderByType OrderBy { get { return m_OrderBy; } set { m_OrderBy = value; } }
        /// <summary>
        /// ソート方向
        /// </summary>
        private bool m_OrderByDirection = true;
        /// <summary>
        /// ソート方向(TRUE:昇順、FALSE：降順)
        /// </summary>
        public bool OrderByDirection { get { return m_OrderByDirection; } set { m_OrderByDirection = value; } }

        #endregion アクセサ

        #region インタフェースメソッド

        /// <summary>
        /// エラーメッセージを返します。
        /// </summary>
        /// <returns>エラー</returns>
        public string GetInvalidMessage()
        {
            // Returns an empty string before any Validate call and after a run that passes.
            return m_InvalidMessage;
        }

        /// <summary>
        /// 引数のオブジェクトにプロパティの値をコピーします。
        /// </summary>
        /// <param name="obj">コピー先のオブジェクト</param>
        public void CopyTo(BEInTranAdjustedDataCondition obj)
        {
            // All copying is left to the base class; this overload only narrows the parameter
            // type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトのクローンを取得します。
        /// </summary>
        /// <returns>現在のオブジェクトのクローン</returns>
        public new BEInTranAdjustedDataCondition Clone()
        {
            // Hides the base Clone and casts its result to this type.
            return (BEInTranAdjustedDataCondition)base.Clone();
        }

        /// <summary>
        /// 検証処理を行います。
        /// </summary>
        /// <returns>検証結果</returns>
        public Boolean Validate()
        {
            // Each check adds its own message, or an empty string, here.
            StringBuilder err_sb = new StringBuilder();
            // Cleared first so that a failure from an earlier run does not survive a run that
            // passes.
            m_InvalidMessage = string.Empty;

            // 内部取引区分
            err_sb.Append(ValidateKind());

            // 内部取引税区分
            err_sb.Append(ValidateType());

            // 内部取引繰越年度
            err_sb.Append(ValidateInZanYear());

            // 仕訳分類
            err_sb.Append(ValidateJournalClass());

            // 管理番号
            err_sb.Append(ValidateMgrId());

            // 部門
            err_sb.Append(ValidateBuId());

            // 科目
            err_sb.Append(ValidateKmkId());

            // 補助科目
            err_sb.Append(ValidateHojoId());

            // 小科目
            err_sb.Append(ValidateShoId());

            // A message from any check fails the whole condition. Messages are joined in check
            // order with no separator.
            if (0 < err_sb.Length)
            {
                m_InvalidMessage = err_sb.ToString();
                return false;
            }
            return true;
        }
        #endregion

        #region 単項目チェック
        /// <summary>
        /// [単項目チェック]内部取引区分のチェックを行います。
        /// </summary>
        /// <returns>凖正常場合は空文字、エラーの場合はエラーメッセージ</returns>
        private string ValidateKind()
        {
            // Stays empty unless a validator throws.
            string message = string.Empty;

            // The single value is checked only when an operator is set, so the default Kind of 0
            // with operator None is never validated.
            if (this.KindOperator != WhereQueryOperator.None)
            {
                try
                {
                    // The validator reports a bad value by throwing TormetoBEException rather than
                    // by returning a result.
                    BEInTranAdjustedData.ValidateKind(this.Kind, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(err);
                    // Returning here skips the list, so each field produces at most one message.
                    return message;
                }
            }

            // 単項目がNG以外の場合のみ以下のチェックを行う
            if (this.KindCollection == null)
            {
                // A null list, which the setter allows, counts as no list conditions.
                return message;
            }

            // FindIndex is used only to stop early. The predicate returns true at the first
            // invalid entry, and the index is thrown away. An empty list leaves the message empty.
            this.KindCollection.FindIndex(delegate(InTranKind kind)
            {
                try
                {
                    BEInTranAdjustedData.ValidateKind(kind, true, null);
                }
                catch (TormetoBEException err)
                {
                    // List entries use the Individual message form, while the single value uses
                    // the Single form.
                    message = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                // Returning false moves the scan on to the next entry.
                return false;
            });

            return message;
        }

        /// <summary>
        /// [単項目チェック]内部取引税区分のチェックを行います。
        /// </summary>
        /// <returns>凖正常場合は空文字、エラーの場合はエラーメッセージ</returns>
        private string ValidateType()
        {
            string message = string.Empty;

            // The operator guard works the same way as for Kind.
            if (this.TypeOperator != WhereQueryOperator.None)
            {
                try
                {
                    BEInTranAdjustedData.ValidateType(this.Type, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(err);
                    // A bad single value ends the check before the list is scanned.
                    return message;
                }
            }

            // 単項目がNG以外の場合のみ以下のチェックを行う
            if (this.TypeCollection == null)
            {
                return message;
            }

            // The scan stops at the first invalid entry, so only that entry's message is reported.
            this.TypeCollection.FindIndex(delegate(InTranType type)
            {
                try
                {
                    BEInTranAdjustedData.ValidateType(type, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });

            return message;
        }

        /// <summary>
        /// [単項目チェック]内部取引繰越年度のチェックを行います。
        /// </summary>
        /// <returns>凖正常場合は空文字、エラーの場合はエラーメッセージ</returns>
        private string ValidateInZanYear()
        {
            string message = string.Empty;

            // The operator guard works the same way as for Kind.
            if (this.InZanYearOperator != WhereQueryOperator.None)
            {
                try
                {
                    BEInTranAdjustedData.ValidateInZanYear(this.InZanYear, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(err);
                    return message;
                }
            }

            // 単項目がNG以外の場合のみ以下のチェックを行う
            if (this.InZanYearCollection == null)
            {
                return message;
            }

            // The scan stops at the first invalid entry.
            this.InZanYearCollection.FindIndex(delegate(InZanYear inZanYear)
            {
                try
                {
                    BEInTranAdjustedData.ValidateInZanYear(inZanYear, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });

            return message;
        }

        /// <summary>
        /// [単項目チェック]仕訳分類のチェックを行います。
        /// </summary>
        /// <returns>凖正常場合は空文字、エラーの場合はエラーメッセージ</returns>
        private string ValidateJournalClass()
        {
            string message = string.Empty;

            // Unlike the other fields, there is no operator or zero guard here. JournalClass is
            // validated on every call, even with its default value and operator None.
            try
            {
                BEInTranAdjustedData.ValidateJournalClass(this.JournalClass, true, null);
            }
            catch (TormetoBEException err)
            {
                message = MessageTool.CreateConditionErrorMessageSingle(err);
                return message;
            }

            // 単項目がNG以外の場合のみ以下のチェックを行う
            if (this.JournalClassCollection == null)
            {
                return message;
            }

            // The scan stops at the first invalid entry.
            this.JournalClassCollection.FindIndex(delegate(JournalClass journalClass)
            {
                try
                {
                    BEInTranAdjustedData.ValidateJournalClass(journalClass, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });

            return message;
        }

        /// <summary>
        /// [単項目チェック]管理番号のチェックを行います。
        /// </summary>
        /// <returns>凖正常場合は空文字、エラーの場合はエラーメッセージ</returns>
        private string ValidateMgrId()
        {
            string message = string.Empty;

            // Zero counts as not set here, and the operator is not consulted. Any non-zero value,
            // including a negative one, is passed to the validator.
            if (this.MgrId != 0)
            {
                try
                {
                    BEInTranAdjustedData.ValidateMgrId(this.MgrId, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(err);
                    return message;
                }
            }

            // 単項目がNG以外の場合のみ以下のチェックを行う
            if (this.MgrIdCollection == null)
            {
                return message;
            }

            // List entries are checked without the zero test, so a 0 in the list still reaches the
            // validator.
            this.MgrIdCollection.FindIndex(delegate(int mgrId)
            {
                try
                {
                    BEInTranAdjustedData.ValidateMgrId(mgrId, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });

            return message;
        }

        /// <summary>
        /// [単項目チェック]部門のチェックを行います。
        /// </summary>
        /// <returns>凖正常場合は空文字、エラーの場合はエラーメッセージ</returns>
        private string ValidateBuId()
        {
            string message = string.Empty;

            // Zero counts as not set, and the operator is not consulted.
            if (this.BuId != 0)
            {
                try
                {
                    BEInTranAdjustedData.ValidateBuId(this.BuId, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(err);
                    return message;
                }
            }

            // 単項目がNG以外の場合のみ以下のチェックを行う
            if (this.BuIdCollection == null)
            {
                return message;
            }

            // List entries skip the zero test.
            this.BuIdCollection.FindIndex(delegate(int buId)
            {
                try
                {
                    BEInTranAdjustedData.ValidateBuId(buId, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });

            return message;
        }

        /// <summary>
        /// [単項目チェック]科目のチェックを行います。
        /// </summary>
        /// <returns>凖正常場合は空文字、エラーの場合はエラーメッセージ</returns>
        private string ValidateKmkId()
        {
            string message = string.Empty;

            // Zero counts as not set, and the operator is not consulted.
            if (this.KmkId != 0)
            {
                try
                {
                    BEInTranAdjustedData.ValidateKmkId(this.KmkId, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(err);
                    return message;
                }
            }

            // 単項目がNG以外の場合のみ以下のチェックを行う
            if (this.KmkIdCollection == null)
            {
                return message;
            }

            // List entries skip the zero test.
            this.KmkIdCollection.FindIndex(delegate(int kmkId)
            {
                try
                {
                    BEInTranAdjustedData.ValidateKmkId(kmkId, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });

            return message;
        }

        /// <summary>
        /// [単項目チェック]補助科目のチェックを行います。
        /// </summary>
        /// <returns>凖正常場合は空文字、エラーの場合はエラーメッセージ</returns>
        private string ValidateHojoId()
        {
            string message = string.Empty;

            // Zero counts as not set, and the operator is not consulted.
            if (this.HojoId != 0)
            {
                try
                {
                    BEInTranAdjustedData.ValidateHojoId(this.HojoId, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(err);
                    return message;
                }
            }

            // 単項目がNG以外の場合のみ以下のチェックを行う
            if (this.HojoIdCollection == null)
            {
                return message;
            }

            // List entries skip the zero test.
            this.HojoIdCollection.FindIndex(delegate(int hojoId)
            {
                try
                {
                    BEInTranAdjustedData.ValidateHojoId(hojoId, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });

            return message;
        }

        /// <summary>
        /// [単項目チェック]小科目のチェックを行います。
        /// </summary>
        /// <returns>凖正常場合は空文字、エラーの場合はエラーメッセージ</returns>
        private string ValidateShoId()
        {
            string message = string.Empty;

            // Zero counts as not set, and the operator is not consulted.
            if (this.ShoId != 0)
            {
                try
                {
                    BEInTranAdjustedData.ValidateShoId(this.ShoId, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageSingle(err);
                    return message;
                }
            }

            // 単項目がNG以外の場合のみ以下のチェックを行う
            if (this.ShoIdCollection == null)
            {
                return message;
            }

            // List entries skip the zero test. The scan stops at the first invalid entry.
            this.ShoIdCollection.FindIndex(delegate(int shoId)
            {
                try
                {
                    BEInTranAdjustedData.ValidateShoId(shoId, true, null);
                }
                catch (TormetoBEException err)
                {
                    message = MessageTool.CreateConditionErrorMessageIndividual(err);
                    return true;
                }
                return false;
            });

            return message;
        }
        #endregion
    }
}
