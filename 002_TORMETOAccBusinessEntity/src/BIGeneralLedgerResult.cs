/*
 * Returns the general ledger report's output to callers: ledger rows, funding and cash-flow data,
 * and voucher headers. Each is held in a serializable list on top of the common business result.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 総勘定元帳帳票ビジネスオブジェクトの実行結果BE
    /// </summary>
    [Serializable()]
    public class BIGeneralLedgerResult : BusinessResult
    {
        #region プロパティ

        /// <summary>
        /// 総勘定元帳BEのリスト
        /// </summary>
        public List<BEGeneralLedgerData> DataList { get; set; }

        /// <summary>
        /// 資金繰り情報BEのリスト
        /// </summary>
        public List<BEGeneralLedgerShikin> ShikinList { get; set; }

        /// <summary>
        /// 資金繰り情報BEのリスト
        /// </summary>
        public List<BEGeneralLedgerCashFlow> CashFlowList { get; set; }

        /// <summary>
        /// 伝票BEのリスト
        /// </summary>
        public List<BEGeneralLedgerHeader> HeaderList { get; set; }
        #endregion

        #region コンストラクタ

        /// <summary>
        /// Only DataList and HeaderList start as empty lists. ShikinList and CashFlowList stay null
        /// until a caller assigns them.
        /// </summary>
        public BIGeneralLedgerResult()
        {
            DataList = new List<BEGeneralLedgerData>();
            this.HeaderList = new List<BEGeneralLedgerHeader>();
        }
        #endregion
    }
}
