/*
 * Tracks an upper estimate of how many parameters one query may send and checks it against
 * MaxLimit. Callers add to PossibleParameterCount with Increment, can clear it with Reset, and use
 * AssertMaxLimit to compare the total with the limit. When the server type is Saas, read once in
 * the public constructor, every range check is skipped.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace TORMETO.BaseFramework.DB
{
    /// <summary>
    /// ひとつのクエリから送信される想定のパラメータの数を計測します。
    /// クラウドへの移行が行われる場合、パラメータ数の制限が変わる可能性を考慮する必要が発生するため、
    /// オンプレでの実装の段階から css での開発者にそれを負担させないために作成されたクラスです。
    /// </summary>
    public class QueryParameterCounter
    {
        /// <summary>
        /// 想定可能な最大パラメータ数
        /// </summary>
        public const int MaxLimit = 2100;
        
        private readonly bool m_ThrowOnAssertParameterLimit;
        /// <summary>
        /// Fixed at construction from DatabaseFactory.ServerType by the public constructor, so a
        /// later change of server type does not affect an existing counter.
        /// </summary>
        private readonly bool m_IsSaaS;

        /// <summary>
        /// 計測されたパラメータ数を取得します。
        /// </summary>
        internal int PossibleParameterCount { get; private set; }

        /// <summary>
        /// <see cref="QueryParameterCounter"/>クラスの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="throwOnAssertParameterLimit">パラメータ制限のアサートに失敗したときに例外をスローするかどうか</param>
        public QueryParameterCounter(bool throwOnAssertParameterLimit = true)
            : this(throwOnAssertParameterLimit, DatabaseFactory.ServerType == DatabaseServerType.Saas)
        { }

        internal QueryParameterCounter(bool throwOnAssertParameterLimit, bool isSaaS)
        {
            m_ThrowOnAssertParameterLimit = throwOnAssertParameterLimit;
            m_IsSaaS = isSaaS;
        }

        /// <summary>
        /// 指定された最大想定数の分だけパラメータ数をインクリメントします。
        /// </summary>
        public void Increment(int maxPossibleCount = 1)
        {
            // Outside SaaS each step must lie between 1 and MaxLimit. Increment(0) or
            // Increment(2101) throws ArgumentException before the count changes.
            this.ValidateMaxPossibleCount(maxPossibleCount, increment: true);

            this.PossibleParameterCount += maxPossibleCount;
        }

        /// <summary>
        /// パラメータ数を初期化します。
        /// </summary>
        public void Reset()
        {
            this.PossibleParameterCount = 0;
        }

        /// <summary>
        /// 計測されているパラメータ数が限界値を超えていないかどうかを確認します。
        /// 条件にあてはまらない場合例外がスローされます。
        /// </summary>
        [Conditional("DEBUG")]
        public void AssertMaxLimit()
        {
            // Because of the Conditional attribute, calls to this method are compiled only in
            // DEBUG builds, so release builds never throw from it. Example: Increment(2000) then
            // Increment(200) gives 2200, above 2100, which throws InvalidOperationException when
            // the constructor flag is true.
            if (this.m_IsSaaS)
            {
                return;
            }
            if (QueryParameterCounter.MaxLimit < this.PossibleParameterCount)
            {
                string message = string.Format("業務的にあり得るパラメータ数が {0} を超えています。", QueryParameterCounter.MaxLimit);
                if (this.m_ThrowOnAssertParameterLimit)
                {
                    throw new InvalidOperationException(message);
                }
            }
        }

        internal void ValidateMaxPossibleCount(int maxPossibleCount, bool increment = false)
        {
            if (this.m_IsSaaS)
            {
                return;
            }
            // Outside an increment, a value below 1 means no limit was given and is accepted,
            // while Increment treats it as invalid.
            if (!increment && maxPossibleCount < 1)
            {
                return;
            }

            if (maxPossibleCount < 1 || QueryParameterCounter.MaxLimit < maxPossibleCount)
            {
                throw new ArgumentException(string.Format("業務的にあり得るパラメータ数 {0} は 1 から {1} の範囲で指定してください。", "maxPossibleCount", QueryParameterCounter.MaxLimit));
            }
        }

        internal void ValidateValuesCount<T>(int maxPossibleCount, IEnumerable<T> values)
        {
            // The null check comes before the SaaS check, so null values throw on every server
            // type.
            if (values == null)
            {
                throw new ArgumentNullException("values");
            }

            if (this.m_IsSaaS)
            {
                return;
            }

            // A maxPossibleCount of 0 or less disables the comparison; otherwise, for example, 3
            // with four values throws. Count() enumerates the sequence.
            if (0 < maxPossibleCount && maxPossibleCount < values.Count())
            {
                throw new ArgumentException("valuesの項目数がmaxPossibleCountで指定したパラメータ数の最大値を超えています");
            }
        }
    }
}
