using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 指定したデータが要求される要素を満たしているか (<see langword="null" /> または空文字でないか) を確認する制約クラスを定義します。
    /// </summary>
    /// <typeparam name="T"> チェック対象の型を示す型パラメータです。</typeparam>
    public class ExceptionConstraintRequiredArgument<T> : IBusinessConstraint
    {
        private const string DefaultErrorMessage = "指定した引数 '{0}' は必須です。";

        /// <summary>
        /// 検証対象の引数を取得します。
        /// </summary>
        private T Argument { get; }

        /// <summary>
        /// バリデーションに失敗した場合の例外メッセージを取得します。
        /// </summary>
        private string ErrorMessage { get; }

        /// <summary>
        /// 渡された検証用の関数を取得または設定します。
        /// </summary>
        /// <exception cref="InvalidOperationException">
        /// チェック関数デリゲートとして <see langword="null" /> が設定された状態チェックが実行された場合
        /// </exception>
        /// <example>
        /// <code>
        /// // チェック対象の引数を検証対象の条件とするサンプル。
        /// new ExceptionConstraintRequiredArgument&lt;int&gt;(value);
        /// 
        /// // チェック対象の引数を検証対象の条件とするサンプル。
        /// ExceptionConstraintRequiredArgument&lt;int&gt; c
        ///     = new ExceptionConstraintRequiredArgument&lt;int&gt;(value);
        /// // カスタマイズして制約を作る。 
        /// c.Validate = i =>
        /// {
        ///     if (1 > i)
        ///     {
        ///         throw new TormetoBCException("指定した value が 0 以下の値です。");
        ///     }
        /// };
        /// </code>
        /// </example>
        public System.Predicate<T> Validate
        {
            get;
            set;
        } = ValidateNormal;

        /// <summary>
        /// 既定の検証処理です。
        /// </summary>
        /// <param name="arg"> チェック対象の引数です。 </param>
        /// <returns>
        /// 引数の判定結果。
        /// <para>
        /// 文字列型の <paramref name="arg" /> が空文字の場合 <see langword="false" />。
        /// </para>
        /// <para>
        /// オブジェクト型の <paramref name="arg" /> が <see langword="null" /> の場合は <see langword="false" />。
        /// </para>
        /// <para>
        /// 文字列型の <paramref name="arg" /> が空文字以外の場合、<see langword="true" />。
        /// </para>
        /// <para>
        /// オブジェクト型の <paramref name="arg" /> が <see langword="null" /> 以外の場合、<see langword="true" />。
        /// </para>
        /// </returns>
        private static bool ValidateNormal(T arg)
        {
            // A null string reference fails the `as` test too, so it reaches the null check below.
            // Both null and "" therefore return false.
            string argAsString = arg as string;
            if (argAsString != null)
            {
                if (string.IsNullOrEmpty(argAsString))
                {
                    return false;
                }
            }
            else
            {
                // For a value type T, such as int, the argument is never null, so the default
                // check always passes. Assign Validate to test ranges, as in the example.
                if (arg == null)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// 指定された引数の確認をする処理をもつ <see cref="ExceptionConstraintRequiredArgument&lt;T&gt;"/> クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="argument">
        /// チェック対象の引数です。
        /// </param>
        public ExceptionConstraintRequiredArgument(T argument)
            : this(argument, string.Format(DefaultErrorMessage, nameof(argument)))
        {
        }

        /// <summary>
        /// 指定された引数の確認をする処理と、指定された失敗時のエラーメッセージを持つ
        /// <see cref="ExceptionConstraintRequiredArgument&lt;T&gt;"/>クラスの
        /// 新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="argument">
        /// チェック対象の引数です。
        /// </param>
        /// <param name="errorMessage">
        /// 失敗時に発生させる <see cref="TormetoBCException"/> の <see cref="Exception.Message"/> を指定します。
        /// </param>
        /// <exception cref="ArgumentNullException">
        /// <paramref name="errorMessage" /> が <see langword="null" /> または空文字の場合はスロー
        /// </exception>
        public ExceptionConstraintRequiredArgument(T argument, string errorMessage)
        {
            // This constraint requires a non-empty message, unlike the others, which fall back to
            // a default.
            if (string.IsNullOrEmpty(errorMessage))
            {
                throw new ArgumentNullException(nameof(errorMessage));
            }
            Argument = argument;
            ErrorMessage = errorMessage;
        }

        /// <summary>
        /// The method context is ignored. Only the argument captured at construction is checked, so
        /// a later change to the caller's variable isn't seen.
        /// </summary>
        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {
            if (Validate == null)
            {
                // The Validate setter accepts null, so null is caught here when the check runs and
                // not when it is assigned.
                throw new InvalidOperationException("Validate デリゲートに null が設定されています。");
            }
            if (!Validate(Argument))
            {
                throw new TormetoBCException(ErrorMessage);
            }
        }
    }
}
