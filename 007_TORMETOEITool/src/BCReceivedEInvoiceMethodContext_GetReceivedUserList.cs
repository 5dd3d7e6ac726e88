/*
 * Returns the list of integers produced by the received e-invoice data access object's
 * GetReceivedUserList. The isDeleted flag given to the constructor is passed along to choose
 * whether deleted rows are included.
 */
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.BusinessComponent;
using System.Collections.Generic;

namespace TORMETO.EITool
{
    /// <summary>
    /// 受信データ一覧取得メソッドコンテキストクラス
    /// </summary>
    public class BCReceivedEInvoiceMethodContext_GetReceivedUserList : BCReceivedEInvoiceMethodContextBase<BusinessResult<List<int>>>
    {
        /// <summary>
        /// 削除データを除くか(false=削除除く、true=削除を含む)
        /// </summary>
        private bool m_IsDeleted = false;

        /// <summary>
        /// ベースメソッドコンテキスト
        /// </summary>
        /// <param name="methodCode"></param>
        /// <param name="isDeleted"></param>
        public BCReceivedEInvoiceMethodContext_GetReceivedUserList(string methodCode, bool isDeleted)
            : base(new BusinessResult<List<int>>(), methodCode)
        {
            this.m_IsDeleted = isDeleted;
        }

        /// <summary>
        /// 実行
        /// </summary>
        public override BusinessResult<List<int>> Execute()
        {
            BusinessResult<List<int>> receivedUserList = new BusinessResult<List<int>>()
            {
                BusinessValue = new List<int>()
            };
            // The data-access rows are copied into a fresh list on a newly built result. Execute
            // returns that new object rather than the result passed to the base constructor.
            receivedUserList.BusinessValue.AddRange(DAFactory.Instance.CreateDAReceivedEInvoice().GetReceivedUserList(this.m_IsDeleted));
            return receivedUserList;
        }
    }
}
