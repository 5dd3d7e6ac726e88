/*
 * Kind of registered row in an item layout, from Kmk 0 to HeadLine 9 in declaration order. Most
 * further members are aliases of Kmk or Calculation.
 */
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>科目登録種類</summary>
    public enum DisplayItemType {

        /// <summary>科目</summary>
        Kmk = 0,

        /// <summary>計算式</summary>
        Calculation,

        /// <summary>区切り線１</summary>
        Line1,

        /// <summary>区切り線２</summary>
        Line2,

        /// <summary>空白行</summary>
        Space,

        /// <summary>改ページ</summary>
        PageFeed,

        /// <summary>展開</summary>
        Add,

        /// <summary>縮小</summary>
        Shrink,

        /// <summary>名称変更</summary>
        ChangeName,

        /// <summary>見出し</summary>
        HeadLine,
        // 他の版の名前
        BS = Kmk, PL = Calculation, EDIT = ChangeName, PresentItem = Kmk, Account = Kmk,
        // 他の版の名前
        Kamoku = Kmk, Keisan = Calculation,
        // 他の版の名前 (A160)
        Normal = Kmk,
        // N910 の名前（別名・別の版の値）
        KeisanShiki = Calculation,
        /// <summary>
        /// ContinueMoney, RootKmk and SearchKmk take 10 to 12, just past HeadLine. A new member
        /// placed directly after HeadLine without an explicit value would get 10 and equal
        /// ContinueMoney.
        /// </summary>
        ContinueMoney = 10,
        RootKmk = 11,
        SearchKmk = 12,
        // N210 の名前（別名・別の版の値）
        KmkItem = Kmk, KamokuItem = Kmk, AggregateItem = Calculation, CalculationItem = Calculation,
    }

}
