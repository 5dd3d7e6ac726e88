using System;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.BusinessEntity
{
    /// <summary>
    /// 帳票の種類ごとの社名詳細です。
    /// </summary>
    [Serializable]
    public class BESyamei : BusinessEntityBase
    {
        /// <summary>見積書の社名</summary>
        public BESyameiDetail Mitsumorisyo { get; set; } = new BESyameiDetail();

        // H6200 の社名（領収書）
        /// <summary>領収書の社名</summary>
        public BESyameiDetail Ryosyusyo { get; set; } = new BESyameiDetail();

        // S3800 の社名（注文書）
        /// <summary>注文書の社名</summary>
        public BESyameiDetail Chumonsyo { get; set; } = new BESyameiDetail();
    }
}
