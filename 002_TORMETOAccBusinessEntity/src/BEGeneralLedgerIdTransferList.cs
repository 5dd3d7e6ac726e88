using System;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 総勘定元帳(データID取得用) 検索結果リストBE
    /// </summary>
    [Serializable()]
    internal class BEGeneralLedgerIdTransferList : BusinessEntityBase
    {
        #region プロパティ

        /// <summary>伝票ID</summary>
        public int HeaderId { get; set; }

        /// <summary>データID</summary>
        public int DataId { get; set; }

        /// <summary>借方貸方区分</summary>
        public DrCrMode DrCrMode { get; set; }
        
        /// <summary>相手科目ID</summary>
        public int MatchKmkId { get; set; }

        /// <summary>相手補助ID</summary>
        public int MatchHojoId { get; set; }

        /// <summary>振込状態</summary>
        public BankTransferState BankTransferState { get; set; }

        /// <summary>前期分</summary>
        public bool Previous { get; set; }

        /// <summary>振込ID</summary>
        public int BankTransferId { get; set; }

        /// <summary>科目コード</summary>
        public string KmkCode { get; set; }

        /// <summary>補助ID</summary>
        public int HojoUnionId { get; set; }

        /// <summary>補助コード</summary>
        public string HojoCode { get; set; }

        #endregion
    }
}
