/*
 * Fails an update when the stored record's update time no longer matches the time carried by the
 * data being written. Check fetches the stored record via RetrieveHelper when Source is null, and
 * skips the check if that fetch fails. It then requires both records to implement
 * IEntityUpdateTime and compares their UpdateTime values.
 */
using TORMETO.BaseFramework.BusinessComponent.Utilities;
using System;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public sealed class ExceptionConstraintTimestamp : IBusinessConstraint
    {
        /// <summary>
        /// Readonly rather than const because the text embeds Environment.NewLine. Only while
        /// m_ErrorMessage still equals it is the error code formatted into {0}.
        /// </summary>
        private readonly String ErrorMessage;

        private String m_ErrorMessage;
		/// <summary>
		/// <see cref="ExceptionConstraintTimestamp" /> クラスの新しいインスタンスを初期化します。
		/// </summary>
        public ExceptionConstraintTimestamp() : this(null) { }

		/// <summary>
        /// 失敗時のエラーメッセージを指定して、
        /// <see cref="ExceptionConstraintTimestamp"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="errorMessage">
        /// 失敗時に発生させる<see cref="TormetoBCException"/>の<see cref="Exception.Message"/>を指定します。
        /// <para>
        /// 'null' もしくは<see cref="String.Empty"/>が指定された場合、既定のメッセージを使用します。
        /// </para>
        /// </param>
        public ExceptionConstraintTimestamp(String errorMessage)
        {
            this.ErrorMessage = "指定したデータの更新日付時間が、書き込み対象のレコードと一致しません。" + Environment.NewLine
                + "既に同じレコードに書き込みがあった可能性があります。{0}";
            this.m_ErrorMessage = this.ErrorMessage;
            if (string.IsNullOrEmpty(errorMessage) == false)
            {
                this.m_ErrorMessage = errorMessage;
            }
        }

        void IBusinessConstraint.Check(BCMethodContext methodContext)
        {

            //更新前レコードの取得に失敗していた場合、検査をスキップする。
            if ((methodContext.Source == null) && (methodContext.RetrieveHelper(true) == false))
            {
                return;
            }

            IEntityUpdateTime target = methodContext.Target as IEntityUpdateTime;
            IEntityUpdateTime source = methodContext.Source as IEntityUpdateTime;

            // An entity type without an update time throws a business exception here, instead of
            // being skipped.
            if ((target == null) || (source == null))
            {
                throw new TormetoBCException("DateTime型の更新日付時間を持たない業務エンティティに対して呼び出されました。");
            }

            //書き込もうとしたデータと、更新前レコードの更新日付時間を、コードの実行誤差を考慮して比較する。

            TimeSpan diff = target.UpdateTime - source.UpdateTime;
            // Differences up to 10 ms either way are accepted. If the target is 7 ms before the
            // source, the absolute diff is 7 and the check passes; a gap of 11 ms throws.
            if (10 < System.Math.Abs(diff.TotalMilliseconds))
            {
                String errorMessage = m_ErrorMessage;
                if (errorMessage == ErrorMessage)
                {
                    errorMessage = String.Format(errorMessage, methodContext.ExceptionErrorCode);
                }
                throw new TormetoBCException(errorMessage);
            }

        }

    }
}
