namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 日指定を表す列挙型です。
    /// </summary>
    public enum Days {

        /// <summary>
        /// 指定なし
        /// </summary>
        None = 0,

        /// <summary>
        /// １日
        /// </summary>
        Day1 = 1,

        /// <summary>
        /// ２日
        /// </summary>
        Day2 = 2,

        /// <summary>
        /// ３日
        /// </summary>
        Day3 = 3,

        /// <summary>
        /// ４日
        /// </summary>
        Day4 = 4,

        /// <summary>
        /// ５日
        /// </summary>
        Day5 = 5,

        /// <summary>
        /// ６日
        /// </summary>
        Day6 = 6,

        /// <summary>
        /// ７日
        /// </summary>
        Day7 = 7,

        /// <summary>
        /// ８日
        /// </summary>
        Day8 = 8,

        /// <summary>
        /// ９日
        /// </summary>
        Day9 = 9,

        /// <summary>
        /// １０日
        /// </summary>
        Day10 = 10,

        /// <summary>
        /// １１日
        /// </summary>
        Day11 = 11,

        /// <summary>
        /// １２日
        /// </summary>
        Day12 = 12,

        /// <summary>
        /// １３日
        /// </summary>
        Day13 = 13,

        /// <summary>
        /// １４日
        /// </summary>
        Day14 = 14,

        /// <summary>
        /// １５日
        /// </summary>
        Day15 = 15,

        /// <summary>
        /// １６日
        /// </summary>
        Day16 = 16,

        /// <summary>
        /// １７日
        /// </summary>
        Day17 = 17,

        /// <summary>
        /// １８日
        /// </summary>
        Day18 = 18,

        /// <summary>
        /// １９日
        /// </summary>
        Day19 = 19,

        /// <summary>
        /// ２０日
        /// </summary>
        Day20 = 20,

        /// <summary>
        /// ２１日
        /// </summary>
        Day21 = 21,

        /// <summary>
        /// ２２日
        /// </summary>
        Day22 = 22,

        /// <summary>
        /// ２３日
        /// </summary>
        Day23 = 23,

        /// <summary>
        /// ２４日
        /// </summary>
        Day24 = 24,

        /// <summary>
        /// ２５日
        /// </summary>
        Day25 = 25,

        /// <summary>
        /// ２６日
        /// </summary>
        Day26 = 26,

        /// <summary>
        /// ２７日
        /// </summary>
        Day27 = 27,

        /// <summary>
        /// ２８日
        /// </summary>
        Day28 = 28,

        /// <summary>
        /// ２９日
        /// </summary>
        Day29 = 29,

        /// <summary>
        /// ３０日
        /// </summary>
        Day30 = 30,

        /// <summary>
        /// ３１日
        /// </summary>
        Day31 = 31,

        /// <summary>
        /// 月末
        /// </summary>
        Last = 32,
        // 他の版の名前
        LastDay = Last,
    }

}
