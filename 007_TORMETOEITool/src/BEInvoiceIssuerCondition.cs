using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 国税庁適格請求書発行事業者公表システムが提供するWeb-APIを実行するために
    /// 必要となるパラメータを保持するクラスです。
    /// </summary>
    public class BEInvoiceIssuerCondition
    {

        /// <summary>
        /// 登録番号
        /// </summary>
        public string RegistrationNumber
        {
            // Holds the inputs for one issuer lookup. The collection starts as an empty list, not
            // null, and BaseDate starts as IntDate.Empty.
            get;
            set;
        }

        /// <summary>
        /// 登録番号コレクション
        /// </summary>
        public List<string> RegistrationNumberCollection { get; set; } = new List<string>();

        /// <summary>
        /// 基準日(yyyyMMdd 8桁)
        /// </summary>
        public IntDate BaseDate { get; set; } = IntDate.Empty;

    }
}
