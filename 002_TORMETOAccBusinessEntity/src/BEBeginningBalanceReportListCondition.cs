/*
 * Filter for the report-list query. It works like BEBeginningBalanceCondition but holds lists of
 * MgrBuCondition values, kmk ids and hojo ids. Validate reuses BEBeginningBalance's type, kmk and
 * hojo rules together with its own list check. It collects at most one message per block into
 * m_InvalidMessage, which GetInvalidMessage returns. An empty kmk or hojo list is not checked.
 */
using System;
using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 期首残高検索条件用情報
    /// </summary>
    public class BEBeginningBalanceReportListCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>独自でValidateメソッドで使用する文字列</summary>
        private string m_InvalidMessage = string.Empty;
        

        /// <summary>
        /// Constructor.
        /// </summary>
        public BEBeginningBalanceReportListCondition()
        {
            // Every list starts empty rather than null, so the Count tests in Validate work on a
            // fresh object and skip the kmk and hojo checks.
            BeginningBalanceType = BeginningBalanceType.Kmk;
            MgrBuConditionList = new List<MgrBuCondition>();
            KmkIdList = new List<int>();
            HojoIdList = new List<int>();
        }

        #region プロパティ
        /// <summary>
        /// 残高区分
        /// </summary>
        public BeginningBalanceType BeginningBalanceType { get; set; }

        /// <summary>
        /// 会計区分＆事業Id
        /// </summary>
        public List<MgrBuCondition> MgrBuConditionList { get; set; }

        /// <summary>
        /// 科目ID
        /// </summary>
        public List<int> KmkIdList { get; set; }

        /// <summary>
        /// 補助Id
        /// </summary>
        public List<int> HojoIdList { get; set; }

        /// <summary>
        /// 円未満金額を表示するかどうか
        /// </summary>
        public bool IsOmit0Yen { get; set; }
        #endregion

        #region メソッド
        /// <summary>
        /// エラーメッセージの内容を返却する
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// Clone and Copy the target class.
        /// コピー先の参照先は同一。
        /// </summary>
        /// <param name="obj">Destination of copy.</param>
        public void CopyTo(BEBeginningBalanceReportListCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// plone Target clone.
        /// コピー先の参照先は同一。
        /// </summary>
        public new BEBeginningBalanceReportListCondition Clone()
        {
            return (BEBeginningBalanceReportListCondition)base.Clone();
        }

        /// <summary>
        /// 会計区分＆事業IDの検証をおこなう
        /// </summary>
        /// <param name="mgrBuConditionList">会計区分＆事業IDリスト</param>
        /// <param name="throwOnError">
        /// trueの場合エラー条件の場合には呼出し側にスローする。falseの場合は戻り値で判定する</param>
        /// <param name="itemName">項目名表示文字列</param>
        /// <param name="tag">列挙型から発生する入力規則関連例外のTagに格納する情報</param>
        public static bool ValidateMgrBuCondition(List<MgrBuCondition> mgrBuConditionList, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Null is checked before the loop reads Count. An empty list passes without
                    // any per-entry check.
                    EntityValidator.CheckNull(mgrBuConditionList, itemName, tag);

                    // The first bad entry throws and ends the loop, so later entries are not
                    // checked. The position in the message counts from 1.
                    for (int i = 0; i < mgrBuConditionList.Count; i++)
                    {
                        EntityValidator.CheckEnum(mgrBuConditionList[i].Type, typeof(MgrBuConditionType), itemName, tag);
                        EntityValidator.CheckGreater(mgrBuConditionList[i].Id, 0, itemName, tag);

                        // Example: a list whose third entry is a Bu condition with Id 0 produces
                        // the message numbered 3.
                        if (mgrBuConditionList[i].Type == MgrBuConditionType.Bu && mgrBuConditionList[i].Id == 0)
                            throw new TormetoBEException(string.Format(" {0} 番目の{1}IDを指定してください。", i + 1, BEBu.MasterName));
                    }
                });
        }
        #endregion

        #region IBusinessEntityBase メンバ
        /// <summary>
        /// 期首残高検索条件の情報が正しいかを判定する
        /// </summary>
        /// <returns></returns>
        public bool Validate()
        {
            StringBuilder invalidBuilder = new StringBuilder();
            this.m_InvalidMessage = string.Empty;

            try
            {
                BEBeginningBalance.ValidateBeginningBalanceType(BeginningBalanceType, true, BeginningBalanceType);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }

            #region 会計区分＆事業IDチェック
            try
            {
                // The whole list is passed as the tag, not the entry that failed.
                ValidateMgrBuCondition(MgrBuConditionList, true, "会計区分＆事業ID", MgrBuConditionList);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }
            #endregion

            #region 科目IDチェック
            if (KmkIdList.Count > 0) // KmkIdが指定されていれば比較する
            {
                try
                {
                    // One try wraps the whole ForEach. The first failing id ends the walk, the ids
                    // after it are not checked, and at most one kmk message is added.
                    KmkIdList.ForEach(
                        kmkId =>
                        {
                            // Ids of 0 or below are skipped, as in the single-id condition.
                            if (kmkId > 0)
                                BEBeginningBalance.ValidateKmkId(kmkId, true, kmkId);
                        });
                }
                catch (TormetoBEException ex)
                {
                    invalidBuilder.AppendLine(ex.Message);
                }
            }
            #endregion

            #region 補助科目IDチェック
            if (HojoIdList.Count > 0) // HojoIdが指定されていれば比較する
            {
                try
                {
                    HojoIdList.ForEach(
                        hojoId =>
                        {
                            // Every hojo id is validated, including 0, whereas the single-id
                            // condition skips a HojoId of 0.
                            BEBeginningBalance.ValidateHojoId(hojoId, true, hojoId);
                        });
                }
                catch (TormetoBEException ex)
                {
                    invalidBuilder.AppendLine(ex.Message);
                }
            }
            #endregion

            // False if any block appended a message.
            if (0 < invalidBuilder.Length)
            {
                this.m_InvalidMessage = invalidBuilder.ToString();
                return false;
            }
            return true;
        }
        #endregion
    }
}
