using System.Collections.Generic;
using System.Text;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 配賦伝票取得条件
    /// </summary>
    [System.Serializable]
    public class BEJournalAllocationIdList : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// 配賦伝票ID
        /// </summary>
        public List<int> JournalAllocationIdList { get; set; }

        #region IBusinessEntityBase メンバー

        /// <summary>
        /// Holds the message from the last Validate call; a later success clears it.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 仕訳ID配列取得条件を無効にするための情報を取得する
        /// </summary>
        /// <returns>仕訳ID配列取得条件の無効化情報(正しくは "" を返却)</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 仕訳ID配列取得条件の内容が正しいか判別する
        /// </summary>
        /// <param name="beAllocationIdList">配賦伝票ID</param>
        /// <param name="throwOnError">False の場合、エラー発生時に Throw が無効になる</param>
        /// <param name="tag">ログ保存用タグ</param>
        /// <returns>正しければ true、異常があれば false を返す</returns>
        public static bool ValidateAllocationList(List<int> beAllocationIdList, bool throwOnError, object tag)
        {
            // With throwOnError false, ValidateItemHelper gives the result as a bool instead of
            // letting the check throw.
            return ValidateItemHelper(throwOnError, delegate ()
            {
                // The null check runs first, so ForEach is not reached on a null list.
                EntityValidator.CheckNull(beAllocationIdList, "条件指示", tag);

                beAllocationIdList.ForEach(allocationId =>
                {
                    // Every Id must be greater than 0; an empty list passes.
                    EntityValidator.CheckGreater(allocationId, 0, "条件指示", tag);
                });
            });
        }

        /// <summary>
        /// 仕訳の内容が正しいか判別する
        /// </summary>
        /// <returns>正しければ true、異常があれば false を返す</returns>
        public bool Validate()
        {
            // Only TormetoBEException is caught; any other exception from the check reaches the
            // caller.
            StringBuilder invalidMessageBuilder = new StringBuilder();
            try
            {
                // The list itself is passed as the log tag.
                ValidateAllocationList(
                    this.JournalAllocationIdList,
                    true,
                    this.JournalAllocationIdList);
            }
            catch (TormetoBEException ex)
            {
                invalidMessageBuilder.AppendLine(ex.Message);
            }

            // Any caught message means invalid; the message text is then available from
            // GetInvalidMessage.
            if (0 < invalidMessageBuilder.Length)
            {
                m_InvalidMessage = invalidMessageBuilder.ToString();
                return false;
            }
            m_InvalidMessage = string.Empty;
            return true;
        }

        #endregion
    }
}
