/*
 * Base for digits dialog controllers whose IsSharedLength is always true. With it, the digits
 * dialog maps each LengthGroups member to the group's first index and shows one width box per
 * group.
 */
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.UIParts.Dialogs
{
    /// <summary>
    /// グループの LengthGroups に並べた項目が出力幅を１つ共有する、出力桁数ダイアログのコントローラです。
    /// </summary>
    /// <typeparam name="T">印刷条件の型</typeparam>
    public abstract class PelrinixSingleSpaceDigitsDialogControllerBase<T> : PelrinixDigitsDialogControllerBase<T>
    {
        /// <summary>コンストラクタ</summary>
        protected PelrinixSingleSpaceDigitsDialogControllerBase(T condition, BESysInfo sysInfo)
            : base(condition, sysInfo)
        {
        }

        /// <summary>出力幅を共有します。</summary>
        public override bool IsSharedLength
        {
            get { return true; }
        }
    }
}
