using System.Web;

namespace TORMETO.Services
{
    /// <summary>
    /// 実行環境が Web サービス（ASP.NET の要求処理中）かどうかと、その要求のセッションスロットを返します。
    /// </summary>
    public static class ServiceEnvironment
    {
        /// <summary>HttpContext の Items に置くセッションスロットの名前。</summary>
        public const string SessionSlotItemName = "TORMETO.Services.SessionSlot";

        /// <summary>ASP.NET の要求を処理しているとき true。</summary>
        public static bool IsWeb
        {
            get { return HttpContext.Current != null; }
        }

        /// <summary>Web の要求に置かれたセッションスロット。Web でないか、置かれていなければ null。</summary>
        public static ServiceSessionSlot SessionSlot
        {
            get
            {
                HttpContext context = HttpContext.Current;
                return context == null ? null : context.Items[SessionSlotItemName] as ServiceSessionSlot;
            }
        }
    }
}
