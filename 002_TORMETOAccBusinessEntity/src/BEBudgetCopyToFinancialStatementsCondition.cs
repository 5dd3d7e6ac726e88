/*
 * Holds the condition for copying budget remarks into financial statements: a list of copy
 * contents and a list of MgrBuCondition entries. Each of the two static methods runs its
 * EntityValidator checks inside a delegate handed to ValidateItemHelper with throwOnError. The
 * instance Validate calls both with throwOnError true and catches TormetoBEException from each one
 * separately. It stores the joined messages, which GetInvalidMessage returns afterwards.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using System.Xml.Serialization;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算の備考を決算書に複写する条件クラス
    /// </summary>
    public class BEBudgetCopyToFinancialStatementsCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// 予算の備考を決算書に複写する条件の名称
        /// </summary>
        public const string MasterName = "予算の備考を決算書に複写する条件";

        /// <summary>
        /// 複写内容のプロパティ情報
        /// </summary>
        public const string CopyTypeCaption = "複写内容";

        /// <summary>
        /// 複写内容 のフィールド
        /// </summary>
        private List<BudgetCopyToFinancialStatementsType> m_CopyType;

        /// <summary>
        /// 会計区分/事業リストのプロパティ情報
        /// </summary>
        public const string MgrBuListCaption = "会計区分/事業リスト";

        /// <summary>
        /// 会計区分/事業リスト のフィールド
        /// </summary>
        private List<MgrBuCondition> m_MgrBuList;

        /// <summary>
        /// 複写内容
        /// </summary>
        [ToStringParameter]
        public List<BudgetCopyToFinancialStatementsType> CopyType
        {
            get { return this.m_CopyType; }
            // The list reference is stored as given, so the entity and the caller share one List;
            // null is accepted here and left for Validate.
            set { this.m_CopyType = value; }
        }

        /// <summary>
        /// 会計区分/事業リスト
        /// </summary>
        [ToStringParameter]
        public List<MgrBuCondition> MgrBuList
        {
            get { return this.m_MgrBuList; }
            set { this.m_MgrBuList = value; }
        }

        /// <summary>
        /// 不正エラー時のメッセージを格納する領域
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 不正エラーメッセージを返すメソッド
        /// </summary>
        /// <returns>不正エラー時のメッセージを格納する領域</returns>
        public string GetInvalidMessage()
        {
            // Validate clears this at the start of every call, so it reflects only the latest run
            // and is empty after a successful one.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// コピー
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEBudgetCopyToFinancialStatementsCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローン
        /// </summary>
        /// <returns>クローン領域</returns>
        public new BEBudgetCopyToFinancialStatementsCondition Clone()
        {
            return (BEBudgetCopyToFinancialStatementsCondition)base.Clone();
        }

        /// <summary>
        /// 対象のValidateを行う
        /// </summary>
        /// <param name="copyType">検証対象のプロパティ</param>
        /// <param name="throwOnError">不正データ時の例外スローのオン・オフ</param>
        /// <param name="tag">不正値情報</param>
        /// <returns>入力値が正当であればTrue、エラーが発生するとFalse</returns>
        public static bool ValidateCopyType(List<BudgetCopyToFinancialStatementsType> copyType, bool throwOnError, object tag)
        {
            // The checks are wrapped in a delegate so that ValidateItemHelper reports failures
            // according to throwOnError. They run in order: null check, count check (given 1 and
            // null), then each element against BudgetCopyToFinancialStatementsType.
            return ValidateItemHelper(throwOnError, delegate ()
            {
                // 必須チェック
                EntityValidator.CheckNull(copyType, CopyTypeCaption, tag);

                // コレクション必須チェック
                EntityValidator.CheckCollectionCount<BudgetCopyToFinancialStatementsType>(copyType, 1, null, CopyTypeCaption, tag);

                // 各要素チェック
                copyType.ForEach(delegate (BudgetCopyToFinancialStatementsType target) 
                {
                    EntityValidator.CheckEnum(target, typeof(BudgetCopyToFinancialStatementsType), CopyTypeCaption, tag);
                });
            });
        }

        /// <summary>
        /// 対象のValidateを行う
        /// </summary>
        /// <param name="mgrBuList">検証対象のプロパティ</param>
        /// <param name="throwOnError">不正データ時の例外スローのオン・オフ</param>
        /// <param name="tag">不正値情報</param>
        /// <returns>入力値が正当であればTrue、エラーが発生するとFalse</returns>
        public static bool ValidateMgrBuList(List<MgrBuCondition> mgrBuList, bool throwOnError, object tag)
        {
            // Same pattern as ValidateCopyType, but each element is an object: it is null-checked,
            // its Id is compared with 0 through CheckGreater, and its Type is checked against
            // MgrBuConditionType. Every message uses MgrBuListCaption, so a failure names the list
            // rather than the element or its index.
            return ValidateItemHelper(throwOnError, delegate ()
            {
                // 必須チェック
                EntityValidator.CheckNull(mgrBuList, MgrBuListCaption, tag);

                // コレクション必須チェック
                EntityValidator.CheckCollectionCount<MgrBuCondition>(mgrBuList, 1, null, MgrBuListCaption, tag);

                // 各要素チェック
                mgrBuList.ForEach(delegate (MgrBuCondition target) 
                {
                    // 必須チェック
                    EntityValidator.CheckNull(target, MgrBuListCaption, tag);
                    //--> 会計区分/事業Id
                    EntityValidator.CheckGreater(target.Id, 0, MgrBuListCaption, tag);
                    //--> 会計区分/事業情報種別
                    EntityValidator.CheckEnum(target.Type, typeof(MgrBuConditionType), MgrBuListCaption, tag);
                });
            });
        }

        /// <summary>
        /// 対象のValidateを行う
        /// </summary>
        /// <returns>バリデートが成功すればTrue、エラーが発生するとFalse</returns>
        public bool Validate()
        {
            // Each check has its own try, so a failure in CopyType does not stop MgrBuList from
            // being checked; both messages can end up in the buffer, one per line.
            StringBuilder strBuf = new StringBuilder();
            m_InvalidMessage = string.Empty;
            try
            {
                // With true, failures arrive as TormetoBEException, which the catch turns into a
                // message line; the property value itself is the tag.
                ValidateCopyType(this.CopyType, true, this.CopyType);
            }
            catch (TormetoBEException ex)
            {
                // メッセージ作成
                strBuf.AppendLine(ex.Message);
            }
            try
            {
                ValidateMgrBuList(this.MgrBuList, true, this.MgrBuList);
            }
            catch (TormetoBEException ex)
            {
                // メッセージ作成
                strBuf.AppendLine(ex.Message);
            }
            
            // Example: a valid CopyType and a failing MgrBuList give one message line, so the
            // length is above 0, the message is kept and false is returned.
            if (0 < strBuf.Length)
            {
                m_InvalidMessage = strBuf.ToString();
                return false;
            }

            return true;
        }
    }
}
