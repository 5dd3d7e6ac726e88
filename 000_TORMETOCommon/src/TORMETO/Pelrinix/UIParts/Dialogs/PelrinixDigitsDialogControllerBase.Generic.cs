/*
 * Adds the typed print condition and system information to the digits dialog controller; both are
 * set once in the constructor and exposed through private-setter properties for derived
 * controllers.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// 帳票の印刷条件を持つ出力桁数ダイアログのコントローラの基本クラスです。
    /// </summary>
    /// <typeparam name="T">印刷条件の型</typeparam>
    public abstract class PelrinixDigitsDialogControllerBase<T> : PelrinixDigitsDialogControllerBase
    {
        /// <summary>コンストラクタ</summary>
        /// <param name="condition">印刷条件（ダイアログの OK で書き換えます）</param>
        /// <param name="sysInfo">システム情報</param>
        protected PelrinixDigitsDialogControllerBase(T condition, BESysInfo sysInfo)
        {
            this.Condition = condition;
            this.SysInfo = sysInfo;
        }

        /// <summary>印刷条件</summary>
        public T Condition { get; private set; }

        /// <summary>システム情報</summary>
        public BESysInfo SysInfo { get; private set; }
    }
}
