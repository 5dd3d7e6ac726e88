/*
 * Returns the per-item IME modes, read again from the profile of this controller's startup
 * information on every get.
 */
using TORMETO.Pelrinix.ClTools;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixOutputControllerBase
    {
        /// <summary>項目ごとの入力の IME（利用者ごと。帳票のコントローラーは自分の起動情報のものを返します）</summary>
        public virtual KomokuItemImeMode KomokuItemImeMode
        {
            get { return KomokuItemImeModeProfile.GetImeCollection(this.ClientInfo); }
        }
    }
}
