/*
 * Builds exception objects with fixed Japanese messages, so that every layer reports argument,
 * enum, operation, range and key errors in the same wording. The two public argument-exception
 * factories share private message builders. The generic builder checks whether the value is an
 * enum, and otherwise falls back to the name-only builder. The remaining factories wrap standard
 * .NET exceptions, and use a generic word or the default message when the name or key passed in is
 * null or empty. Every method only creates and returns the exception; the caller throws it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;

namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;

    /// <summary>
    /// 画計の各レイヤー共通に使用できる例外を生成する為のクラス
    /// </summary>
    public static class AccExceptionFactory
    {
        /// <summary>
        /// TormetoArgumentException を生成する。
        /// 引数が enum 型の場合 [パラメータ名]に想定外の[enumType.Name](ParameterValue) が指定されました。
        /// 引数が enum 型以外の場合 [パラメータ名]が不正です。
        /// という文字列が生成される。
        /// </summary>
        /// <typeparam name="T">引数の値の型</typeparam>
        /// <param name="parameterValue">引数の値</param>
        /// <param name="parameterName">引数名</param>
        /// <returns>生成したPcaArgumentException</returns>
        public static TormetoArgumentException CreateArgumentException<T>(T parameterValue, string parameterName)
        {
            // Hands the wording to the generic message builder: an enum value gets the
            // enum-specific text, and anything else, including null, gets the plain
            // invalid-argument text.
            return new TormetoArgumentException(
                CreateArgumentExceptionMessage(parameterValue, parameterName)
            );
        }

        /// <summary>
        /// TormetoArgumentException を生成する。
        /// [パラメータ名]が不正です。という文字列が生成される。
        /// </summary>
        /// <param name="parameterName">引数名</param>
        /// <returns>生成したPcaArgumentException</returns>
        public static TormetoArgumentException CreateArgumentException(string parameterName)
        {
            return new TormetoArgumentException(
                CreateArgumentExceptionMessage(parameterName)
            );
        }

        /// <summary>
        /// クライアント用ArgumentExceptionを生成する。
        /// </summary>
        /// <typeparam name="T">引数の値の型</typeparam>
        /// <param name="parameterValue">引数の値</param>
        /// <param name="parameterName">引数名</param>
        /// <returns>生成したArgumentException</returns>
        /// <remarks>
        /// 生成される文字列形式は、CreateArgumentException と同じ
        /// </remarks>
        private static string CreateArgumentExceptionMessage<T>(T parameterValue, string parameterName)
        {
            // A null value has no runtime type, so it is never treated as an enum and takes the
            // name-only message below.
            var type = parameterValue == null ? null : parameterValue.GetType();
            if (type != null && type.IsEnum)
            {
                // Example: name "mode" with an undefined value 7 of an enum Kind gives
                // "modeに想定外のKindが指定されました。(7)". GetEnumName returns null for a value with no named
                // member, so the raw number from ToString is shown instead.
                return parameterName
                    + "に想定外の"
                    + type.Name
                    + "が指定されました。("
                    + (type.GetEnumName(parameterValue) ?? parameterValue.ToString())
                    + ")";
            }
            else
            {
                return CreateArgumentExceptionMessage(parameterName);
            }
        }

        /// <summary>
        /// クライアント用ArgumentExceptionを生成する。
        /// </summary>
        /// <param name="parameterName">引数名</param>
        /// <returns>生成したArgumentException</returns>
        /// <remarks>
        /// 生成される文字列形式は[パラメータ名]が不正です。
        /// </remarks>
        private static string CreateArgumentExceptionMessage(string parameterName)
        {
            // Example: "count" becomes "countが不正です。". String concatenation treats a null name as
            // empty, which leaves only the suffix.
            return parameterName + "が不正です。";
        }

        /// <summary>
        /// ArgumentNullExceptionを生成する
        /// </summary>
        /// <param name="paramName">引数</param>
        /// <returns>ArgumentNullException</returns>
        public static ArgumentNullException CreateArgumentNullException(string paramName)
        {
            // Only the parameter name is set, so the message is the standard .NET one.
            return new ArgumentNullException(paramName);
        }

        /// <summary>
        /// 指定されたenum型に不正な値が指定されているかを示すInvalidEnumArgumentExceptionを生成する
        /// </summary>
        /// <param name="enumName">enum型</param>
        /// <returns>InvalidEnumArgumentException</returns>
        public static InvalidEnumArgumentException CreateInvalidEnumException(string enumName)
        {
            string str = string.Empty;

            // A null or empty name is replaced by the generic word for enumeration, so the message
            // never starts with a blank.
            if (string.IsNullOrEmpty(enumName))
            {
                str = "列挙体";
            }
            else
            {
                str = enumName;
            }

            return new InvalidEnumArgumentException(string.Format(
                "{0} の想定外の値が指定されました。"
                , str
                ));
        }

        /// <summary>
        /// InvalidOperationExceptionを生成する。
        /// </summary>
        /// <param name="paramName">引数</param>
        /// <returns>InvalidOperationException</returns>
        public static InvalidOperationException CreateInvalidOperationException(string paramName)
        {
            StringBuilder   strBuilder = new StringBuilder();

            // AppendLine ends the first sentence with a newline, so the parameter sentence, when
            // present, starts on its own line. Without a parameter, the message ends in that
            // newline.
            strBuilder.AppendLine("不適切なメソッド呼び出しが行われました。");
            if(!string.IsNullOrEmpty(paramName))
            {
                strBuilder.AppendFormat("原因となったパラメータは {0} です。",paramName);
            }

            return new InvalidOperationException(strBuilder.ToString());
        }

        /// <summary>
        /// ArgumentOutOfRangeExceptionを生成する。
        /// </summary>
        /// <param name="paramName">引数</param>
        /// <returns>ArgumentOutOfRangeException</returns>
        public static ArgumentOutOfRangeException CreateArgumentOutOfRangeException(string paramName)
        {
            // Only the parameter name is set, so the message text comes from .NET.
            return new ArgumentOutOfRangeException(paramName);
        }

        /// <summary>
        /// KeyNotFoundExceptionを生成する。
        /// </summary>
        /// <param name="key">キー</param>
        /// <returns>KeyNotFoundException</returns>
        public static KeyNotFoundException CreateKeyNotFoundException(string key)
        {
            // A null or empty key has nothing to name, so the exception keeps its default message
            // instead of a sentence with a blank key.
            if( string.IsNullOrEmpty(key) )
            {
                return new KeyNotFoundException();
            }

            return new KeyNotFoundException(string.Format("指定されたキー {0} はディレクトリ内に存在しませんでした。", key));
        }
    }
}
