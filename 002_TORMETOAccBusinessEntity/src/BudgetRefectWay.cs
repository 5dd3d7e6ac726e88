/*
 * Allocation method: Uniform is 0 and First is 1, with All as an alias of 0.
 */
namespace TORMETO.Acc.BusinessEntity {
    /// <summary>割付反映方法</summary>
    public enum BudgetRefectWay {

        /// <summary>均等割</summary>
        Uniform = 0,

        /// <summary>初月に反映</summary>
        First,
        // N910 の名前（別名・別の版の値）
        All = Uniform,
        /// <summary>
        /// PrevBalance takes 2, which neither base member uses.
        /// </summary>
        PrevBalance = 2,
    }

}
