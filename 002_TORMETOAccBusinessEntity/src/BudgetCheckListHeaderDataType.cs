using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 予算データチェックリスト ヘッダ情報区分
    /// </summary>
    public enum BudgetCheckListHeaderDataType {

        /// <summary>合計</summary>
        Sum = 0,

        /// <summary>個別</summary>
        Individual,
        DBData = Individual,
    }

}
