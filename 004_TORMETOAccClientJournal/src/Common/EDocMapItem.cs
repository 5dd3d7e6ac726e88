/*
 * Gives the name of the Mgr mapping item by reading TermTool.会計区分 on every access.
 */
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.Client.Journal.Common
{
    /// <summary>
    /// 電子証憑の一括保存で伝票の値を割り当てる項目の名前のうち、製品の呼び名で変わるものです。
    /// </summary>
    public static class EDocMapItem
    {
        /// <summary>会計区分（管理区分）の項目</summary>
        public static string Mgr
        {
            get { return TermTool.会計区分; }
        }
    }
}
