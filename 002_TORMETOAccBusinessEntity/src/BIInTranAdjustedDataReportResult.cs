using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 取得したデータ情報の格納用クラスです。
    /// </summary>
    [Serializable]
    public class BIInTranAdjustedDataReportResult : BusinessEntityResult<BEInTranAdjustedDataReport>
    {
        /// <summary>
        /// 反映科目の内部取引消去調整データレポート行リスト
        /// </summary>
        public List<BEInTranAdjustedDataReport> ReflectKmkInTranAdjustedDataReportList { get; set; }
    }
}
