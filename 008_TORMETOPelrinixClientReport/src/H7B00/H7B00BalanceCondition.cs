/*
 * Holds the print options for a balance report and turns them into two ordered lists: the balance
 * targets to compute and the columns to display. The constructor copies its settings from a
 * BEAMCH7B00 record. Backup and Restore keep a private snapshot through CopyTo. In both lists, two
 * optional entries appear only when OutputFurikaeUrikake or OutputHenkin is true. Both list
 * builders are lazy iterators, and their public wrappers materialise them immediately with ToList.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.EDocIntegration;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Client.Report.Balance;

namespace TORMETO.Pelrinix.Client.Report.H7B00
{
    [CustomIgnoredEntityItem("m_BackupCondition", EqualsOperation = false, CloneOperation = true)]
    internal class H7B00BalanceCondition : BalanceConditionBase
    {
        #region フィールド&プロパティ
        /// <summary>
        /// Snapshot written by Backup. Restore dereferences it, so Backup must run at least once
        /// before Restore.
        /// </summary>
        private H7B00BalanceCondition m_BackupCondition;

        public IBalanceOutputTarget FurikaeUrikakeOutputTarget
        {
            // Each read creates a new target from the current SystemKubun, so the value seen is
            // the one at read time.
            get { return new BEOutputTargetFurikae1(SystemKubun); }
        }

        public IBalanceOutputTarget HenkinOutputTarget
        {
            get { return new BEOutputTargetHenkin(); }
        }

        /// <summary>
        /// 振替・売掛金額を印刷する場合
        /// </summary>
        public bool OutputFurikaeUrikake { get; set; }

        /// <summary>
        /// 返金額を印刷する場合
        /// </summary>
        public bool OutputHenkin { get; set; }

        #endregion

        /// <summary>
        /// The base receives the condition built by amc.CreateCondition(); the display settings and
        /// both output flags are then copied from the same record.
        /// </summary>
        public H7B00BalanceCondition(BEAMCH7B00 amc)
            : base(amc.CreateCondition())
        {
            OutputCategoryType = amc.OutputCategoryType;
            LoadOnInit = amc.LoadOnInit;
            TorihikisakiDisplayDigits = amc.TorihikisakiDisplayDigits;
            TorihikisakiWidthDigits = amc.TorihikisakiWidthDigits;

            OutputFurikaeUrikake = amc.OutputFurikaeUrikake;
            OutputHenkin = amc.OutputHenkin;
        }

        public H7B00BalanceCondition()
        {
        }

        /// <summary>
        /// 現在の値を保存します。
        /// </summary>
        public override void Backup()
        {
            // Each call replaces any earlier snapshot with a fresh instance that CopyTo fills from
            // the current values.
            m_BackupCondition = new H7B00BalanceCondition();
            CopyTo(m_BackupCondition);
        }

        /// <summary>
        /// バックアップデータに戻します。
        /// </summary>
        public override void Restore()
        {
            // Copies the saved values back onto this instance. The snapshot itself is kept, so
            // Restore can be called again.
            m_BackupCondition.CopyTo(this);
        }

        /// <summary>
        /// 出力対象リストを作成します。
        /// </summary>
        /// <returns>出力対象リスト</returns>
        public override List<IBalanceOutputTarget> CreateOutputTargets()
        {
            // ToList runs the iterator now, so the two flags are read once, at the time of this
            // call.
            return GetOutputTargets().ToList();
        }

        /// <summary>
        /// The order is fixed: carry-over balance, total, optional transfer/receivable, optional
        /// refund, transfer total, remaining balance. With both flags false this yields four
        /// targets; with both true it yields six.
        /// </summary>
        private IEnumerable<IBalanceOutputTarget> GetOutputTargets()
        {
            yield return new BEOutputTargetKurikoshiZandaka();
            yield return new BEOutputTargetTotal(SystemKubun, Kamoku);

            if (OutputFurikaeUrikake)
            {
                yield return this.FurikaeUrikakeOutputTarget;
            }

            if (OutputHenkin)
            {
                yield return this.HenkinOutputTarget;
            }

            yield return new BEOutputTargetFurikaeTotal();
            yield return new BEOutputTargetSashihikiZandaka();
        }

        /// <summary>
        /// 列設定リストを作成します。
        /// </summary>
        /// <param name="komokuDefWidth">項目幅取得クラス</param>
        /// <returns>列設定リスト</returns>
        public override List<IViewColumnSetting> CreateViewColumnSettings(KomokuDefWidth komokuDefWidth)
        {
            return GetViewColumnSettings(komokuDefWidth).ToList();
        }

        /// <summary>
        /// Because this is an iterator, the null check runs only on enumeration.
        /// CreateViewColumnSettings enumerates at once, so the exception surfaces from that call.
        /// </summary>
        private IEnumerable<IViewColumnSetting> GetViewColumnSettings(KomokuDefWidth komokuDefWidth)
        {
            if (komokuDefWidth == null)
            {
                throw new ArgumentNullException("komokuDefWidth");
            }

            yield return new ViewColumnSettingKurikoshiZandaka(komokuDefWidth);
            yield return new ViewColumnSettingMaeuke(komokuDefWidth);

            // The optional columns use the same flags and order as the optional output targets,
            // which keeps columns and targets aligned.
            if (OutputFurikaeUrikake)
            {
                yield return new ViewColumnSettingFurikaeUrikake(komokuDefWidth);
            }

            if (OutputHenkin)
            {
                yield return new ViewColumnSettingHenkin(komokuDefWidth);
            }

            yield return new ViewColumnSettingFurikaeTotal(komokuDefWidth);
            yield return new ViewColumnSettingSashihikiZandaka(komokuDefWidth);
        }
    }
}
