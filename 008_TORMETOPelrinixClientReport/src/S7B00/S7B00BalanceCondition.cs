/*
 * Holds the S7B00 balance report's selection: settings copied from a BEAMCS7B00 record plus three
 * switches for the FurikaeKaikake, FurikaeMibarai and Henkin outputs. From those switches it
 * builds, in a fixed order, the output targets and the matching view column settings, and leaves
 * out any target that is switched off. Backup stores a copy in a private field and Restore copies
 * it back, so Backup must run before Restore.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.Client.Report.Balance;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.BaseFramework;

namespace TORMETO.Pelrinix.Client.Report.S7B00
{
    [CustomIgnoredEntityItem("m_BackupCondition", CloneOperation = true, EqualsOperation = false)]
    class S7B00BalanceCondition : BalanceConditionBase
    {
        /// <summary>
        /// 振替得意先出力対象。
        /// </summary>
        public IBalanceOutputTarget FurikaeKaikakeOutputTarget
        {
            // Each read builds a new target from the current SystemKubun, so two reads give
            // different objects; S7B00Controller therefore compares targets by Name.
            get { return new BEOutputTargetFurikae1(SystemKubun); }
        }
        /// <summary>
        /// 振替仕入先出力対象。
        /// </summary>
        public IBalanceOutputTarget FurikaeMibaraiOutputTarget
        {
            get { return new BEOutputTargetFurikae2(SystemKubun); }
        }
        /// <summary>
        /// 返金出力対象。
        /// </summary>
        public IBalanceOutputTarget HenkinOutputTarget
        {
            get { return new BEOutputTargetHenkin(); }
        }

        /// <summary>
        /// 振替得意先を出力する。
        /// </summary>
        public bool OutputFurikaeKaikake { get; set; }
        /// <summary>
        /// 振替仕入先を出力する。
        /// </summary>
        public bool OutputFurikaeMibarai { get; set; }
        /// <summary>
        /// 返金を出力する。
        /// </summary>
        public bool OutputHenkin { get; set; }

        /// <summary>
        /// Base settings come from amc.CreateCondition(). The remaining fields are copied one by
        /// one and must stay in step with S7B00Controller.ReflectCondition, which writes the same
        /// fields back.
        /// </summary>
        public S7B00BalanceCondition(BEAMCS7B00 amc)
            : base(amc.CreateCondition())
        {
            OutputCategoryType = amc.OutputCategoryType;
            LoadOnInit = amc.LoadOnInit;
            TorihikisakiDisplayDigits = amc.TorihikisakiDisplayDigits;
            TorihikisakiWidthDigits = amc.TorihikisakiWidthDigits;
            OutputFurikaeKaikake = amc.OutputFurikaeKaikake;
            OutputFurikaeMibarai = amc.OutputFurikaeMibarai;
            OutputHenkin = amc.OutputHenkin;
        }

        /// <summary>
        /// Parameterless form used by Backup to create the copy target.
        /// </summary>
        public S7B00BalanceCondition()
        {
        }

        private S7B00BalanceCondition m_BackupCondition;

        public override void Backup()
        {
            m_BackupCondition = new S7B00BalanceCondition();
            // CopyTo fills a fresh instance, so each call replaces the earlier backup.
            CopyTo(m_BackupCondition);
        }

        public override void Restore()
        {
            // Copies the last backup onto this instance; Backup must have been called first.
            m_BackupCondition.CopyTo(this);
        }

        public override List<IBalanceOutputTarget> CreateOutputTargets()
        {
            // ToList runs the iterator at once, so the list reflects the switch values at the
            // moment of this call.
            return GetOutputTargets().ToList();
        }
        private IEnumerable<IBalanceOutputTarget> GetOutputTargets()
        {
            // Order: carry-over balance, total, the enabled optional targets, transfer total,
            // difference balance. With only OutputHenkin set, the list has five entries:
            // KurikoshiZandaka, Total, Henkin, FurikaeTotal, SashihikiZandaka.
            yield return new BEOutputTargetKurikoshiZandaka();
            yield return new BEOutputTargetTotal(SystemKubun, Kamoku);

            if (OutputFurikaeKaikake)
            {
                yield return FurikaeKaikakeOutputTarget;
            }
            if (OutputFurikaeMibarai)
            {
                yield return FurikaeMibaraiOutputTarget;
            }
            if (OutputHenkin)
            {
                yield return HenkinOutputTarget;
            }

            yield return new BEOutputTargetFurikaeTotal();
            yield return new BEOutputTargetSashihikiZandaka();
        }

        public override List<IViewColumnSetting> CreateViewColumnSettings(KomokuDefWidth komokuDefWidth)
        {
            // ToList runs the iterator immediately, so a null komokuDefWidth throws
            // ArgumentNullException here and not on a later enumeration.
            return GetViewColumnSettings(komokuDefWidth).ToList();
        }
        private IEnumerable<IViewColumnSetting> GetViewColumnSettings(KomokuDefWidth komokuDefWidth)
        {
            if (komokuDefWidth == null)
            {
                throw new ArgumentNullException("komokuDefWidth");
            }

            // Columns follow the same pattern as the output targets, but the second column is
            // Maebarai rather than a total. All columns receive the same width definition.
            yield return new ViewColumnSettingKurikoshiZandaka(komokuDefWidth);
            yield return new ViewColumnSettingMaebarai(komokuDefWidth);
            if (OutputFurikaeKaikake)
            {
                yield return new ViewColumnSettingFurikaeKaikake(komokuDefWidth);
            }
            if (OutputFurikaeMibarai)
            {
                yield return new ViewColumnSettingFurikaeMibarai(komokuDefWidth);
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
