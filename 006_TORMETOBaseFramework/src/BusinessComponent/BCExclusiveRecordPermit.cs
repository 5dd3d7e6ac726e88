/*
 * Decides whether a lock on one or more named targets may go ahead. The constructors turn their
 * input into a non-empty list of lock target names and pick a plugin, by default the one
 * DAExclusiveRecord creates. Allow asks that plugin for a verdict only when the plugin exists and
 * the data area is connected. It stores the plugin's answer in Result and reports true only for a
 * Normal status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.DataAccess;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 排他情報の関連するメソッドを実行する前に、
    /// ロックが許可されているかどうかを判定する内部クラスです。
    /// </summary>
    internal class BCExclusiveRecordPermit
    {
        /// <summary>
        /// アプリケーション個別のロック許可を処理する機能提供クラスを取得します。
        /// </summary>
        private IBCAppExclusiveRecordPermitPlugin BCAppRecordPermit { get; }

        /// <summary>
        /// インスタンスを作成します。
        /// </summary>
        public BCExclusiveRecordPermit(BEExclusiveRecord beTarget)
            :this(beTarget != null ?new []{ beTarget.Name} : null)
        {
        }

        /// <summary>
        /// インスタンスを作成します。
        /// </summary>
        public BCExclusiveRecordPermit(IEnumerable<string> targetNames)
            : this(targetNames, DAExclusiveRecord.CreateBCAppExclusiveRecordPermit())
        {
        }

        /// <summary>
        /// ロック対象を取得します。
        /// </summary>
        private List<string> TargetNames { get; } = new List<string>();

        /// <summary>
        /// 検査結果を取得します。
        /// </summary>
        public BIExclusiveRecordResult Result { get; private set; } = new BIExclusiveRecordResult();

        /// <summary>
        /// インスタンスを作成します。
        /// </summary>
        public BCExclusiveRecordPermit(IEnumerable<string> targetNames, IBCAppExclusiveRecordPermitPlugin bcAppRecordPermit)
        {
            // The single-record constructor passes null when its record is null, so a missing
            // record also surfaces here as an ArgumentNullException for targetNames.
            if (targetNames == null)
            {
                throw new ArgumentNullException(nameof(targetNames));
            }
            // Rejects an empty sequence and any null or empty name, so every name handed to the
            // plugin is a non-empty string.
            if (targetNames.Count() <= 0 || targetNames.Any(x => string.IsNullOrEmpty(x)))
            {
                throw new ArgumentException("ロック許可のためのロック対象文字列が 0 件か、一覧に null または空文字列が含まれています。", nameof(targetNames));
            }
            this.TargetNames.AddRange(targetNames);
            // The plugin may be null, and Allow then never consults it.
            this.BCAppRecordPermit = bcAppRecordPermit;
        }

        /// <summary>
        /// ロック実行許可を判定します
        /// </summary>
        /// <returns></returns>
        public bool Allow()
        {
            var context = CallContextAccessor.GetBPContext();
            // If either condition fails, Result keeps its current value: the initial default
            // object, or the answer from an earlier call.
            if (this.BCAppRecordPermit != null && context.IsDataAreaConnected)
            {
                this.Result = this.BCAppRecordPermit.OnAllowLock(this.TargetNames);
                // A null answer is rejected here because the status check below would otherwise
                // fail on it.
                if (this.Result == null)
                {
                    throw new InvalidOperationException("製品実装の IBCAppExclusiveRecordPermitPlugin.OnAllowLock メソッドが null を返しました。");
                }
                if (this.Result.Status == BusinessStatus.Error)
                {
                    // An Error answer is also flagged as a denied permit, so callers can tell a
                    // refusal apart from other outcomes in the same result.
                    this.Result.IsPermitDenied = true;
                }
            }
            // Any status other than Normal yields false.
            return this.Result.Status == BusinessStatus.Normal;
        }
    }
}
