/*
 * DBFalse and DBTrue are short so they fit smallint parameters without a cast; DBZero is int.
 */
namespace TORMETO.Acc.DataAccess
{
    /// <summary>真偽を smallint 列に書くときの値と、未指定を表す 0 です。</summary>
    internal static class GatewayConst
    {
        public const short DBFalse = 0;
        public const short DBTrue = 1;
        public const int DBZero = 0;
    }
}
