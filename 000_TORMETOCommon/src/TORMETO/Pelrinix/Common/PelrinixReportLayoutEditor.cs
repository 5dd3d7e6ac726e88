using TORMETO.OutputTools;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票の見栄えを条件に合わせて直すエディターです。設計書を読んで返します。
    /// </summary>
    public class PelrinixReportLayoutEditor
    {
        /// <summary>
        /// 設計書を読み、帳票に合わせた見栄え情報を返します。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="designName">設計書の名前</param>
        public OutputDesignLayout Edit(string callerId, string designName)
        {
            return PelrinixOutputControllerBase.GetDesign(callerId, designName);
        }
    }
}
