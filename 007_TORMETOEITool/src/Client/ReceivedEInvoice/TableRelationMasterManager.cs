using TORMETO.BaseFramework;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.EITool.Client.ReceivedEInvoice
{
    /// <summary>
    /// マスタ用テーブル連携情報を管理するクラス
    /// </summary>
    public class TableRelationMasterManager
    {
        /// <summary>
        /// 電子帳簿書類との対応情報
        /// </summary>
        private List<BEEInvoiceEDocLink> m_EDocLinks;

        /// <summary>
        /// 金額入力方式を取得・設定します
        /// </summary>
        public BEReceivedEInvoiceCondition.TaxType AmountTaxType { get; set; }

        /// <summary>
        /// クライアントのカレンダー情報を取得します
        /// </summary>
        public KoyomiMode KoyomiMode { get; private set; }

        /// <summary>
        /// 初期化処理を行います
        /// </summary>
        /// <param name="eDocLinks"></param>
        public void Initialize(List<BEEInvoiceEDocLink> eDocLinks, KoyomiMode koyomiMode)
        {
            // Keeps the caller's list itself, so later changes to that list show up in the counts.
            m_EDocLinks = eDocLinks;
            KoyomiMode = koyomiMode;
        }

        /// <summary>
        /// 指定連携IDを持つ電子帳簿書の件数を取得します
        /// </summary>
        /// <param name="linkId"></param>
        /// <returns></returns>
        public int GetEDocLinkCount(int linkId)
        {
            // Counts every stored link whose LinkId matches, so zero means no document uses this
            // ID. Initialize must run first; before it, or if it was given null, the list is null
            // and this call throws.
            return m_EDocLinks.Count(item => item.LinkId == linkId);
        }
    }
}
