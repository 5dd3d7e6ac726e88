/*
 * Groups several output date ranges with flags that choose which balances and budgets to output.
 * Validate checks only the list. It requires the list to be present and then calls Validate on
 * each BECombinationDataOutputDate in it. The flags are not validated. The error text is kept for
 * GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>BECombinationDataOutputDateCoreBase</summary>
    [Serializable]
    public class BECombinationDataOutputDateCore : BusinessEntityBase, IBusinessEntityBase
    {
        #region --- Caption ---
        /// <summary>[caption] OutputDateList</summary>
        public const string OutputDateListCaption = "作成日付";
        #endregion

        #region --- BusinessEntityItem ---
        /// <summary>[property] OutputDateList</summary>
        public List<BECombinationDataOutputDate> OutputDateList { get; set; }

        /// <summary>[property] OutputDateZan</summary>
        public bool OutputDateZan { get; set; }

        /// <summary>[property] OutputBeginningBalance</summary>
        public bool OutputBeginningBalance { get; set; }

        /// <summary>[property] OutputPastZan</summary>
        public bool OutputPastZan { get; set; }

        /// <summary>[property] OutputFirst</summary>
        public bool OutputFirst { get; set; }

        /// <summary>[property] OutputRevision</summary>
        public bool OutputRevision { get; set; }

        /// <summary>[property] OutputDivert</summary>
        public bool OutputDivert { get; set; }

        /// <summary>[property] OutputNext</summary>
        public bool OutputNext { get; set; }
        #endregion

        #region --- Validate ---
        /// <summary>
        /// The null check comes before ForEach. ForEach would otherwise be called on a null list,
        /// and the property has no initializer, so it is null until a caller assigns it.
        /// </summary>
        private static bool ValidateOutputDateList(List<BECombinationDataOutputDate> OutputDateList, bool throwOnError, string itemName, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(OutputDateList, itemName, tag);
                // List.ForEach stops at the first exception, so only the first invalid entry is
                // reported. Entries after it are not validated in this run.
                OutputDateList.ForEach(outputDate =>
                {
                    // Calling each entry's Validate also resets and refills that entry's own
                    // message, which is then reused below.
                    if (outputDate.Validate() == false)
                    {
                        // The entry's message may already span several lines. It is wrapped in a
                        // TormetoBEException under the list caption so that the catch block in
                        // Validate can collect it.
                        throw new TormetoBEException(OutputDateListCaption, outputDate.GetInvalidMessage(), tag);
                    }
                });
            });
        }
        #endregion

        #region --- CopyTo ---
        public void CopyTo(BECombinationDataOutputDateCore obj)
        {
            base.CopyTo(obj);
        }
        #endregion

        #region --- Clone ---
        public new BECombinationDataOutputDateCore Clone()
        {
            return (BECombinationDataOutputDateCore)base.Clone();
        }
        #endregion

        #region --- GetInvalidMessage ---
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }
        #endregion

        #region --- Validate ---
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// An empty list passes, because ForEach has nothing to check.
        /// </summary>
        public bool Validate()
        {
            var messages = new StringBuilder();
            this.m_InvalidMessage = string.Empty;

            try
            {
                ValidateOutputDateList(this.OutputDateList, true, OutputDateListCaption, this.OutputDateList);
            }
            catch (TormetoBEException ex)
            {
                messages.AppendLine(ex.Message);
            }

            if (0 < messages.Length)
            {
                this.m_InvalidMessage = messages.ToString();
                return false;
            }

            return true;
        }
        #endregion
    }
}
