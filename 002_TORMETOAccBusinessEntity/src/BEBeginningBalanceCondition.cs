/*
 * Carries the filter used to look up beginning balances: a balance type, one MgrBuCondition, an
 * optional KmkId and HojoId, and an IsOmit0Yen flag. Validate reuses the static rules on
 * BEBeginningBalance for the type, kmk and hojo, and adds its own ValidateMgrBuCondition. It
 * gathers every failure message into m_InvalidMessage, which GetInvalidMessage returns. A KmkId or
 * HojoId of 0 means not specified, and such a value is not checked.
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
    public class BEBeginningBalanceCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>独自でValidateメソッドで使用する文字列</summary>
        private string m_InvalidMessage = string.Empty;
       

        /// <summary>
        /// Constructor.
        /// </summary>
        public BEBeginningBalanceCondition()
        {
            // The defaults give a Kmk balance type and a non-null MgrBuCondition, so Validate has
            // an object to inspect without further setup.
            BeginningBalanceType = BeginningBalanceType.Kmk;
            MgrBuCondition = new MgrBuCondition();
        }

        #region プロパティ
        /// <summary>
        /// 残高区分
        /// </summary>
        public BeginningBalanceType BeginningBalanceType { get; set; }

        /// <summary>
        /// 会計区分＆事業Id
        /// </summary>
        public MgrBuCondition MgrBuCondition { get; set; }

        /// <summary>
        /// 科目ID
        /// </summary>
        public int KmkId { get; set; }

        /// <summary>
        /// 補助Id
        /// </summary>
        public int HojoId { get; set; }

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
        public void CopyTo(BEBeginningBalanceCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// plone Target clone.
        /// コピー先の参照先は同一。
        /// </summary>
        public new BEBeginningBalanceCondition Clone()
        {
            return (BEBeginningBalanceCondition)base.Clone();
        }

        /// <summary>
        /// 会計区分＆事業IDの検証をおこなう
        /// </summary>
        /// <param name="mgrBuCondition">会計区分＆事業ID</param>
        /// <param name="throwOnError">
        /// trueの場合エラー条件の場合には呼出し側にスローする。falseの場合は戻り値で判定する</param>
        /// <param name="itemName">項目名表示文字列</param>
        /// <param name="tag">列挙型から発生する入力規則関連例外のTagに格納する情報</param>
        public static bool ValidateMgrBuCondition(MgrBuCondition mgrBuCondition, bool throwOnError, string itemName, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // The null check comes first because the next two lines dereference
                    // mgrBuCondition. If it throws, they are not reached.
                    EntityValidator.CheckNull(mgrBuCondition, itemName, tag);
                    EntityValidator.CheckEnum(mgrBuCondition.Type, typeof(MgrBuConditionType), itemName, tag);
                    EntityValidator.CheckGreater(mgrBuCondition.Id, 0, itemName, tag);

                    // A Bu-type condition with Id 0 gets its own message, built from
                    // BEBu.MasterName. That message uses neither itemName nor the tag.
                    if (mgrBuCondition.Type == MgrBuConditionType.Bu && mgrBuCondition.Id == 0) throw new TormetoBEException(string.Format(" {0}IDを指定してください。", BEBu.MasterName));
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
                // The type rule is shared with BEBeginningBalance, so both classes accept the same
                // BeginningBalanceType values.
                BEBeginningBalance.ValidateBeginningBalanceType(BeginningBalanceType, true, BeginningBalanceType);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }

            #region 会計区分＆事業IDチェック
            try
            {
                // The fixed caption is passed as itemName, and the condition object itself as the
                // tag.
                ValidateMgrBuCondition(MgrBuCondition, true, "会計区分＆事業ID", MgrBuCondition);
            }
            catch (TormetoBEException ex)
            {
                invalidBuilder.AppendLine(ex.Message);
            }
            #endregion

            #region 科目IDチェック
            if (KmkId != 0) // KmkId不定値(0)でなければ比較する
            {
                try
                {
                    // A negative KmkId passes the outer test but not this one, so only positive
                    // ids reach ValidateKmkId. Zero and negative ids add no message.
                    if(KmkId > 0)
                        BEBeginningBalance.ValidateKmkId(KmkId, true, KmkId);
                }
                catch (TormetoBEException ex)
                {
                    invalidBuilder.AppendLine(ex.Message);
                }
            }
            #endregion

            #region 補助科目IDチェック
            if (HojoId != 0) // HojoId不定値(0)でなければ比較する
            {
                try
                {
                    // There is no positive-only guard here, unlike for KmkId. Any non-zero HojoId,
                    // negatives included, goes to ValidateHojoId.
                    BEBeginningBalance.ValidateHojoId(HojoId, true, HojoId);
                }
                catch (TormetoBEException ex)
                {
                    invalidBuilder.AppendLine(ex.Message);
                }
            }
            #endregion
                       
            // False as soon as any block above appended a message; otherwise m_InvalidMessage
            // stays empty.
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
