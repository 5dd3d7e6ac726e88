/*
 * Checks an argument list for null entries. Execute returns false when it finds one, and
 * ExecuteThrowException throws an exception built by AccExceptionFactory. In the throwing path,
 * NullExceptionType picks the kind of exception and the message gives the 1-based position of the
 * first null.
 */
namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// Nullのオブジェクトが存在しないか検証するクラスです。
    /// </summary>
    public static class ObjectNullValidator
    {
        /// <summary>
        /// パラメータが一つでも null の場合は false を返します。
        /// </summary>
        /// <param name="objects">Nullチェックを行うオブジェクト</param>
        /// <returns>すべて null でない場合は true</returns>
        public static bool Execute(params object[] objects)
        {
            // A null array counts as a failed check, while an empty array passes and returns true.
            if (objects == null)
            {
                return false;
            }

            foreach (var o in objects)
            {
                if (o == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Entries are checked in argument order and the first null is reported by throwing, so
        /// entries after it are not examined.
        /// </summary>
        public static bool ExecuteThrowException(NullExceptionType exceptionType, params object[] objects)
        {
            // Positions start at 1, so a null second argument puts 2 in the message; a null array
            // itself is reported as position 1.
            int count = 1;

            if (objects == null)
            {
                ThrowNullException(exceptionType, count);
            }

            foreach (object o in objects)
            {
                // 該当するパラメータがNullの場合は例外をスローする
                if (o == null)
                {
                    ThrowNullException(exceptionType, count);
                }
                count++;
            }

            return true;
        }

        /// <summary>
        /// 指定した例外をスローします。
        /// </summary>
        /// <param name="exceptionType">NullExceptionType</param>
        /// <param name="paramCount">例外をスローしたパラメータの配列番号</param>
        private static void ThrowNullException(NullExceptionType exceptionType, int paramCount)
        {
            string message = $"{paramCount}個目の引数の項目";

            switch (exceptionType)
            {
                case NullExceptionType.ArgumentNull:
                    throw AccExceptionFactory.CreateArgumentNullException(message);

                case NullExceptionType.KeyNotFound:
                    throw AccExceptionFactory.CreateKeyNotFoundException(message);

                case NullExceptionType.Other:
                    throw AccExceptionFactory.CreateInvalidOperationException(message);
            }
        }
    }
}
