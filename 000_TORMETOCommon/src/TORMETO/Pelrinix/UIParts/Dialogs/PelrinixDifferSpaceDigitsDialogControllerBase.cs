/*
 * Base for digits dialog controllers whose items each keep their own output width, setting
 * IsSharedLength to false while leaving item creation and saving to derived controllers.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 項目ごとに出力幅を設定する、出力桁数ダイアログのコントローラです。
    /// </summary>
    /// <typeparam name="T">印刷条件の型</typeparam>
    public abstract class PelrinixDifferSpaceDigitsDialogControllerBase<T> : PelrinixDigitsDialogControllerBase<T>
    {
        /// <summary>コンストラクタ</summary>
        protected PelrinixDifferSpaceDigitsDialogControllerBase(T condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>出力幅は項目ごとです。</summary>
        public override bool IsSharedLength
        {
            get { return false; }
        }
    }
}
