using System.Text;
using System.Collections.Generic;



namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// ログプラグインインターフェイス。
    /// </summary>
    public interface IBCAppCopyLogPlugin
    {
        /// <summary>クライアントメッセージ情報</summary>
        StringBuilder ClientMessageLogs { get; set; }

        /// <summary>基本機能操作明細</summary>
        List<BECommonCopyOpLogDetail> OpLogDetails { get; set; }
    }
}
