/*
 * Holds one date check for input and display: whether a purchase date lies within a fixed range.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 入力・表示で使う判定です。
    /// </summary>
    public static class InputTool
    {
        /// <summary>適格請求書等保存方式の始まる日</summary>
        private static readonly IntDate s_EligibleStart = new IntDate(20231001);

        /// <summary>仕入税額控除の経過措置の終わる日</summary>
        private static readonly IntDate s_TransitionalEnd = new IntDate(20290930);

        /// <summary>
        /// 日付が、適格請求書発行事業者でない事業者からの仕入に経過措置（仕入税額相当額の一定割合の控除）が使える期間
        /// （2023年10月1日から2029年9月30日まで）なら true です。
        /// </summary>
        /// <param name="sysInfo">システム管理情報</param>
        /// <param name="date">仕入の日付</param>
        public static bool IsEligibleStart(BESysInfo sysInfo, IntDate date)
        {
            // An empty date gives false before any comparison; both bounds are inclusive, so a
            // date equal to either bound gives true.
            return !date.IsEmpty() && date >= s_EligibleStart && date <= s_TransitionalEnd;
        }
    }
}
