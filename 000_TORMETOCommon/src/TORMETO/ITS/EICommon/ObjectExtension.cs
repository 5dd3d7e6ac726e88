/*
 * Extension methods that test a reference for null.
 */
namespace TORMETO.ITS.EICommon
{
    /// <summary>
    /// 参照の有無を調べる拡張メソッドです。
    /// </summary>
    public static class ObjectExtension
    {
        /// <summary>null であるかを返します。</summary>
        public static bool IsNull(this object target)
        {
            // Being an extension method, this works on a null receiver: x.IsNull() returns true
            // when x is null.
            return target == null;
        }

        /// <summary>null でないかを返します。</summary>
        public static bool IsNotNull(this object target)
        {
            return target != null;
        }
    }
}
