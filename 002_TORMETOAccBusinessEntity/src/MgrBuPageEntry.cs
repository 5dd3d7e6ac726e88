/*
 * Page entry for a manager and department condition, built on PageEntryBase for its column number
 * and entry type. Validate first runs the base column and type checks. It then requires
 * MgrBuCondition to be present when the entry type is TotalType.MgrBu. It collects every failure
 * message and stores them for GetInvalidMessage.
 */
using System;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 責任者・部門ページ内容
    /// </summary>
    [Serializable()]
    public class MgrBuPageEntry : PageEntryBase
    {
        #region 責任者・部門条件

        /// <summary>
        /// Taken from BEAccCondition, so errors about this field use the same caption as the
        /// condition entity.
        /// </summary>
        public static readonly string MgrBuConditionCaption = BEAccCondition.MgrBuConditionCaption;

        /// <summary>親の責任者・部門条件</summary>
        [ToStringParameter]
        public MgrBuCondition ParentMgrBuCondition { get; set; }

        /// <summary>
        /// 責任者・部門条件
        /// </summary>
        [ToStringParameter]
        public MgrBuCondition MgrBuCondition { get; set; }

        /// <summary>
        /// 責任者・部門条件が不正な場合は例外。
        /// </summary>
        /// <param name="mgrBuCondition">責任者・部門条件</param>
        /// <param name="throwOnError">責任者・部門条件が不正な場合は例外を送出するか</param>
        /// <param name="tag">エラー発生時に参照できるタグ変数に入れるオブジェクト</param>
        /// <returns>尚 throwOnError=false の場合、責任者・部門条件が不正 → false、責任者・部門条件が正常 → true</returns>
        public static bool ValidateMgrBuCondition(MgrBuCondition mgrBuCondition, bool throwOnError, object tag)
        {
            return ValidateItemHelper(
                throwOnError,
                () =>
                {
                    // Only a null condition is rejected here; the contents of the condition are
                    // not inspected.
                    EntityValidator.CheckNull(mgrBuCondition, MgrBuConditionCaption, tag);
                });
        }

        #endregion

        #region コンストラクタ

        public MgrBuPageEntry()
        {
        }

        #endregion

        #region Clone
        /// <summary>
        /// インスタンスの複製を生成する
        /// </summary>
        /// <returns>インスタンスの複製</returns>
        public new MgrBuPageEntry Clone()
        {
            // The cast succeeds only if the base copy has this runtime type.
            return (MgrBuPageEntry)base.Clone();
        }
        #endregion

        #region Validateメソッド

        /// <summary>
        /// エラーメッセージを返す
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public override string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 作成したエンティティが登録可能な状態かどうか判定する。
        /// </summary>
        public override bool Validate()
        {
            StringBuilder sb = new StringBuilder();
            // Reset first, so a message left from an earlier failed run is cleared when this one
            // passes.
            m_InvalidMessage = string.Empty;

            try
            {
                // Each check passes its own value as tag and has its own try, so all failing
                // checks are reported together, one per line.
                ValidateColumnNumber(this.ColumnNumber, true, this.ColumnNumber);
            }
            catch (TormetoBEException bEx)
            {
                sb.AppendLine(bEx.Message);
            }

            try
            {
                ValidatePageEntryType(this.PageEntryType, true, this.PageEntryType);
            }
            catch (TormetoBEException bEx)
            {
                sb.AppendLine(bEx.Message);
            }
            
            // For any other entry type, the condition may be null without failing validation.
            if (this.PageEntryType == TotalType.MgrBu)
            {
                try
                {
                    ValidateMgrBuCondition(this.MgrBuCondition, true, this.MgrBuCondition);
                }
                catch (TormetoBEException bEx)
                {
                    sb.AppendLine(bEx.Message);
                }
            }

            if (sb.Length > 0)
            {
                m_InvalidMessage = sb.ToString();
            }

            // True only when no check appended a message.
            return sb.Length <= 0;
        }
        #endregion

        #region シリアライズ・逆シリアライズ

        /// <summary>
        /// 数値項目に何を入力したか画面で確認が行えるよう、
        /// 項目の値ではなく、この項目の値から算出した内容を表示する。
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                return Caption;
            }
        }

        #endregion

        #region 内部メンバ変数

        /// <summary>
        /// Built once from the two master names when the type is initialised; DisplayEntity returns
        /// it unchanged.
        /// </summary>
        public static readonly string Caption = string.Format("{0}・{1}{2}", BEMgr.MasterName, BEBu.MasterName, "ページ内容");

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        #endregion
    }
}
