using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 伝票の発行番号の管理（C1100）：伝票の種類ごとの最終印刷伝票No です。
    /// </summary>
    [Serializable]
    public class BEC1100 : BusinessEntityBase
    {
        /// <summary>注文書の最終印刷伝票No（発行番号を自動で付けて印刷した最後の番号）</summary>
        public int ChumonsyoSaisyuDenpyoNo { get; set; }
    }
}
