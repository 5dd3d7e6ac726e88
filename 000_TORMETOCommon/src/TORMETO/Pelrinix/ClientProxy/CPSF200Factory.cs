/*
 * Derives from CPSF200, so the object Create returns is itself a working proxy; each call builds a
 * new one.
 */
namespace TORMETO.Pelrinix.ClientProxy
{
    /// <summary>
    /// 振替明細表のクライアントプロキシを作ります。振替明細表の画面は作ったものをそのままプロキシとして呼びます。
    /// </summary>
    public class CPSF200Factory : CPSF200
    {
        /// <summary>クライアントプロキシを作ります。</summary>
        public static CPSF200Factory Create()
        {
            return new CPSF200Factory();
        }
    }
}
