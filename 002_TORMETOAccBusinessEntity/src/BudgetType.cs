using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 予算の種類
    /// </summary>
    public enum BudgetType
    {
        /// <summary>予算1</summary>
        [EnumFieldText("予算1")]
        BudgetTypeA01 = 1,

        /// <summary>予算2</summary>
        [EnumFieldText("予算2")]
        BudgetTypeA02 = 2,

        /// <summary>予算3</summary>
        [EnumFieldText("予算3")]
        BudgetTypeA03 = 3,

        /// <summary>予算4</summary>
        [EnumFieldText("予算4")]
        BudgetTypeA04 = 4,

        /// <summary>予算5</summary>
        [EnumFieldText("予算5")]
        BudgetTypeA05 = 5,

        /// <summary>予算6</summary>
        [EnumFieldText("予算6")]
        BudgetTypeA06 = 6,

        /// <summary>予算7</summary>
        [EnumFieldText("予算7")]
        BudgetTypeA07 = 7,

        /// <summary>予算8</summary>
        [EnumFieldText("予算8")]
        BudgetTypeA08 = 8,

        /// <summary>予算9</summary>
        BudgetTypeA09 = 9,

        /// <summary>予算10</summary>
        BudgetTypeA10 = 10,

        /// <summary>予算11</summary>
        BudgetTypeA11 = 11,

        /// <summary>予算12</summary>
        BudgetTypeA12 = 12,

        /// <summary>予算13</summary>
        BudgetTypeA13 = 13,

        /// <summary>予算14</summary>
        BudgetTypeA14 = 14,

        /// <summary>予算15</summary>
        BudgetTypeA15 = 15,

        /// <summary>予算16</summary>
        BudgetTypeA16 = 16,

        /// <summary>予算17</summary>
        BudgetTypeA17 = 17,

        /// <summary>予算18</summary>
        BudgetTypeA18 = 18,

        /// <summary>予算19</summary>
        BudgetTypeA19 = 19,

        /// <summary>予算20</summary>
        BudgetTypeA20 = 20,

        /// <summary>予算21</summary>
        BudgetTypeA21 = 21,

        /// <summary>予算22</summary>
        BudgetTypeA22 = 22,

        /// <summary>予算23</summary>
        BudgetTypeA23 = 23,

        /// <summary>予算24</summary>
        BudgetTypeA24 = 24,

        /// <summary>予算25</summary>
        BudgetTypeA25 = 25,

        /// <summary>予算26</summary>
        BudgetTypeA26 = 26,

        /// <summary>予算27</summary>
        BudgetTypeA27 = 27,

        /// <summary>予算28</summary>
        BudgetTypeA28 = 28,

        /// <summary>予算29</summary>
        BudgetTypeA29 = 29,

        /// <summary>予算30</summary>
        BudgetTypeA30 = 30,
    }
}
