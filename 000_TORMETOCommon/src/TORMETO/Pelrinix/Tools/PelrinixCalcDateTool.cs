using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Tools
{
    /// <summary>
    /// 締日の期間の計算です。
    /// </summary>
    public static class PelrinixCalcDateTool
    {
        /// <summary>
        /// 締めた期間の次の期間（開始・終了）を返します。開始は締めた期間の終了の翌日、終了は締めた期間の終了の１か月後
        /// （月末締めなら翌月末）です。例：20240401～20240430 の次は 20240501～20240531、20240121～20240220 の次は 20240221～20240320。
        /// </summary>
        /// <param name="from">締めた期間の開始</param>
        /// <param name="to">締めた期間の終了</param>
        /// <returns>[0] 次の期間の開始、[1] 次の期間の終了</returns>
        public static IntDate[] CalcNextKikan(IntDate from, IntDate to)
        {
            IntDate nextFrom = to.AddDays(1);
            IntDate nextTo;
            if (nextFrom.Day == 1)
            {
                // 月末締め：翌月の末日
                nextTo = nextFrom.AddMonths(1).AddDays(-1);
            }
            else
            {
                nextTo = to.AddMonths(1);
            }
            return new IntDate[] { nextFrom, nextTo };
        }
    }
}
