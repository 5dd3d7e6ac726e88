using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 過年度実績取得の実行結果エンティティです。
    /// </summary>
    [Serializable()]
    public class BIPastZanReportResult : TORMETO.BaseFramework.BusinessEntityResult<BEPastZanReport>
    {
        /// <summary>
        /// 正常データリスト
        /// </summary>
        public List<BEPastZanReport> ReflectKmkPastZanReportList { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BIPastZanReportResult()
        {
        }
    }
}
