/*
 * Carries the inputs and outcomes of one journal worker run: the selected and modified slips,
 * document items, lock records, the main result and the results of follow-up steps such as
 * unlocking, reserving and linking. Callers fill the properties and then query the two error
 * checks, which read only the main Result and four related results respectively.
 */
using System.Collections.Generic;

using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 仕訳入力担当ワーカーの処理状態を表すクラス
    /// </summary>
    public class JournalWorkerState
    {
        public BEInputSlip SelectedEntity { get; set; }

        public BEInputSlip ModifiedEntity { get; set; }

        public List<DocumentItem> ModifiedDocumentItemList { get; set; }

        public List<JournalEDocItem> EDocItems { get; set; }

        public BusinessEntityResult<BEInputSlip> Result { get; set; }

        public BEExclusiveRecord JournalLock { get; set; }

        public BEExclusiveRecord ReserveLock { get; set; }

        public BusinessResult JournalUnlockResult { get; set; }

        public BusinessEntityResult<BEReserve> ReserveResult { get; set; }

        public BusinessResult ReserveUnlockResult { get; set; }

        public BusinessResult LinkFailureResult { get; set; }

        public System.Exception WorkerException { get; set; }

        /// <summary>
        /// A null result counts as no error, so a step whose result was never set does not report
        /// failure.
        /// </summary>
        private static bool IsError(BusinessResult result)
        {
            return result?.Status == BusinessStatus.Error;
        }

        /// <summary>
        /// メインの結果にエラーが含まれるか
        /// </summary>
        public bool ExistsMainError()
        {
            if (IsError(this.Result))
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 関連処理の結果にエラーが含まれるか
        /// </summary>
        public bool ExistsRelatedError()
        {
            // WorkerException and the lock records are not consulted here; any one of these four
            // results having Error status is enough.
            if (IsError(this.JournalUnlockResult)
                || IsError(this.ReserveResult)
                || IsError(this.ReserveUnlockResult)
                || IsError(this.LinkFailureResult))
            {
                return true;
            }

            return false;
        }
    }
}
