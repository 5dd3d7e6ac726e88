using TORMETO.BaseFramework;

namespace TORMETO.Acc.ClTools
{
    /// <summary>
    /// マスタの ID です（マスタがなければ 0：指定なし）。
    /// </summary>
    public static class MasterIntIdExtensions
    {
        public static int GetId(this IMasterIntId master)
        {
            return master == null ? 0 : master.Id;
        }
    }
}
