/*
 * Returns the allocated asset detail results and the financial statements for which an error
 * occurred; neither list is initialized, so both stay null until assigned.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public class BIEnhancementBalanceResult : BusinessResult
    {
        /// <summary>
        /// 充当資産明細実績リスト
        /// </summary>
        public List<BEEnhancementBalance> EnhancementBalanceList { get; set; }

        #region エラー

        /// <summary>
        /// エラーが発生した財務を格納するリスト
        /// </summary>
        public List<BEFinancialStatements> ErrorFinancialStatementsList { get; set; }

        #endregion エラー終わり
    }
}
