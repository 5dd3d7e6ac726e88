using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>表示順</summary>
    public enum DisplayOrderType {

        /// <summary>残高順</summary>
        Zan = 0,

        /// <summary>コード順</summary>
        Code,
        // 部品（005）での呼び名
        Balance = Zan,
    }

}
