/*
 * Returns the prior-period balances and the internal transaction adjustment amounts produced by
 * the annual cash flow update.
 */
using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
namespace TORMETO.Acc.BusinessEntity
{
    [Serializable]
    public class BICashFlowAnnualUpdateResult : BusinessResult
    {

        #region プロパティ
        /// <summary>
        /// 前期以前残高
        /// </summary>
        public List<BEPastZan> PastZanList { get; set; }

        /// <summary>
        /// 内部取引調整額
        /// </summary>
        public List<BEInTranAdjustedData> InTranAdjustedData { get; set; }
        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BICashFlowAnnualUpdateResult() {
            // Both lists start empty, so callers can add to them without a null check.
            PastZanList = new List<BEPastZan>();
            InTranAdjustedData = new List<BEInTranAdjustedData>();
        }
    }
}
