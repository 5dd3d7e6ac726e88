using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.ClTools
{
    public abstract partial class JournalControllerBase<T>
    {
        /// <summary>
        /// 検索します。<paramref name="leaveInput"/> が true なら入力中の伝票を確かめてから検索し、
        /// false なら（呼び出し側で入力を離れた後）そのまま検索します。探せたら true です。
        /// </summary>
        /// <param name="leaveInput">検索の前に入力を離れるか</param>
        public bool Search(bool leaveInput)
        {
            if (leaveInput && !this.LeaveInput(true, LeaveInputCause.Search))
            {
                return false;
            }
            return this.Search();
        }
    }
}
