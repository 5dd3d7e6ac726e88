/*
 * Registration state: Temporary is 0 and Registered is 1, and every other member is an alias of
 * one of these.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>登録状態区分</summary>
    public enum BudgetRegisterState {

        /// <summary>仮登録データ</summary>
        [EnumFieldText("仮登録")]
        Temporary = 0,

        /// <summary>登録データ</summary>
        [EnumFieldText("登録")]
        Registered,

        /// <summary>登録データ（総勘定元帳の予算抽出の名前）</summary>
        Approval = Registered,
        /// <summary>予算登録済（登録データの別名）</summary>
        予算登録済 = Registered,
        /// <summary>
        /// TemporaryRegister and None both equal Temporary (0), so a default-initialized value
        /// reads as temporary under any of these names.
        /// </summary>
        TemporaryRegister = Temporary,
        None = Temporary,
    }

}
