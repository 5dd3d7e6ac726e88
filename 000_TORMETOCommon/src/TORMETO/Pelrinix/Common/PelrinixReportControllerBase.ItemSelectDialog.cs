/*
 * Exposes the item selection dialog field, which stays null unless a derived controller assigns
 * it.
 */
using TORMETO.Pelrinix.UIParts.Dialogs;

namespace TORMETO.Pelrinix.Common
{
    public abstract partial class PelrinixReportControllerBase<T>
    {
        /// <summary>出力項目の選択画面（帳票のコントローラーが作ったもの）</summary>
        protected PelrinixItemSelectDialog PelrinixItemSelectDialog
        {
            get { return this.m_ItemSelectDialog; }
        }
    }
}
