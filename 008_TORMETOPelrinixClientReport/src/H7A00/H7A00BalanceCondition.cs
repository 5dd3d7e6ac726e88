/*
 * Extends BalanceConditionBase with three flags, OutputFurikaeUrikake, OutputFurikaeMaeuke and
 * OutputHenkin. These choose which optional targets and columns appear between the fixed ones. The
 * AMC constructor loads stored values, and Backup and Restore take a snapshot through CopyTo and
 * write it back. GetOutputTargets and GetViewColumnSettings check the same flags in the same
 * order, so the target list and the column list grow and shrink together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Client.Report.Balance;

namespace TORMETO.Pelrinix.Client.Report.H7A00
{
    [CustomIgnoredEntityItem("m_BackupCondition", EqualsOperation = false, CloneOperation = true)]
    internal class H7A00BalanceCondition : BalanceConditionBase
    {
        /// <summary>
        /// Backup
        /// </summary>
        private H7A00BalanceCondition m_BackupCondition;

        /// <summary>
        /// 振替売掛出力対象
        /// </summary>
        public IBalanceOutputTarget FurikaeUrikakeOutputTarget
        {
            // Each read builds a new target object, so two reads never give the same instance, and
            // callers compare targets by Name instead.
            get
            {
                return new BEOutputTargetFurikae1(this.SystemKubun);
            }
        }

        /// <summary>
        /// 振替前受出力対象
        /// </summary>
        public IBalanceOutputTarget FurikaeMaeukeOutputTarget
        {
            get
            {
                return new BEOutputTargetFurikae2(this.SystemKubun);
            }
        }


        /// <summary>
        /// 返金出力対象
        /// </summary>
        public IBalanceOutputTarget HenkinOutputTarget
        {
            // Unlike the two Furikae targets, the Henkin target takes no SystemKubun.
            get
            {
                return new BEOutputTargetHenkin();
            }
        }

        /// <summary>
        /// 振替売掛出力対象を出力するか取得、設定します
        /// </summary>
        public bool OutputFurikaeUrikake { get; set; }

        /// <summary>
        /// 振替前受出力対象を出力するか取得、設定します
        /// </summary>
        public bool OutputFurikaeMaeuke { get; set; }

        /// <summary>
        /// 返金出力対象を出力するか取得、設定します
        /// </summary>
        public bool OutputHenkin { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="amc">AMC</param>
        public H7A00BalanceCondition(BEAMCH7A00 amc)
            : base(amc.CreateCondition())
        {
            // These copies are mirrored in H7A00Controller.ReflectCondition, so a condition saved
            // there loads back with the same values.
            OutputCategoryType = amc.OutputCategoryType;
            LoadOnInit = amc.LoadOnInit;

            TorihikisakiDisplayDigits = amc.TorihikisakiDisplayDigits;
            TorihikisakiWidthDigits = amc.TorihikisakiWidthDigits;

            this.OutputFurikaeUrikake = amc.OutputFurikaeUrikake;
            this.OutputFurikaeMaeuke = amc.OutputFurikaeMaeuke;
            this.OutputHenkin = amc.OutputHenkin;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public H7A00BalanceCondition()
        {
        }

        /// <summary>
        /// 退避
        /// </summary>
        public override void Backup()
        {
            // Each call replaces the earlier snapshot with a new instance, so only the latest
            // Backup can be restored.
            this.m_BackupCondition = new H7A00BalanceCondition();

            this.CopyTo(this.m_BackupCondition);
        }

        /// <summary>
        /// 復元
        /// </summary>
        public override void Restore()
        {
            // Restore depends on Backup having already set m_BackupCondition.
            this.m_BackupCondition.CopyTo(this);
        }

        /// <summary>
        /// Create OutputTargets
        /// </summary>
        public override List<IBalanceOutputTarget> CreateOutputTargets()
        {
            // ToList runs the iterator at once, so the flags are read now, and later flag changes
            // do not alter the returned list.
            return this.GetOutputTargets().ToList();
        }

        /// <summary>
        /// The order is fixed targets, then up to three optional ones, then two fixed closing
        /// targets. For example, with only OutputHenkin true the list is KurikoshiZandaka, Total,
        /// Henkin, FurikaeTotal, SashihikiZandaka.
        /// </summary>
        private IEnumerable<IBalanceOutputTarget> GetOutputTargets()
        {
            yield return new BEOutputTargetKurikoshiZandaka();
            yield return new BEOutputTargetTotal(this.SystemKubun, this.Kamoku);

            if (OutputFurikaeUrikake)
                yield return FurikaeUrikakeOutputTarget;

            if (OutputFurikaeMaeuke)
                yield return FurikaeMaeukeOutputTarget;

            if (OutputHenkin)
                yield return HenkinOutputTarget;

            yield return new BEOutputTargetFurikaeTotal();
            yield return new BEOutputTargetSashihikiZandaka();
        }

        /// <summary>
        /// 出力項目設定を作成
        /// </summary>
        /// <param name="komokuDefWidth">項目定義幅</param>
        public override List<IViewColumnSetting> CreateViewColumnSettings(KomokuDefWidth komokuDefWidth)
        {
            return this.GetViewColumnSettings(komokuDefWidth).ToList();
        }

        /// <summary>
        /// This is an iterator, so the null check runs only when enumeration starts.
        /// CreateViewColumnSettings calls ToList at once, so the caller still gets the exception
        /// during that call.
        /// </summary>
        private IEnumerable<IViewColumnSetting> GetViewColumnSettings(KomokuDefWidth komokuDefWidth)
        {
            if (null == komokuDefWidth) throw new ArgumentNullException("komokuDefWidth");

            // In the second position this list has a Kariuke column where the target list has
            // Total. The optional columns after it follow the same flags in the same order.
            yield return new ViewColumnSettingKurikoshiZandaka(komokuDefWidth);
            yield return new ViewColumnSettingKariuke(komokuDefWidth);

            if (this.OutputFurikaeUrikake)
                yield return new ViewColumnSettingFurikaeUrikake(komokuDefWidth);

            if (this.OutputFurikaeMaeuke)
                yield return new ViewColumnSettingFurikaeMaeuke(komokuDefWidth);

            if (this.OutputHenkin)
                yield return new ViewColumnSettingHenkin(komokuDefWidth);

            yield return new ViewColumnSettingFurikaeTotal(komokuDefWidth);
            yield return new ViewColumnSettingSashihikiZandaka(komokuDefWidth);
        }
    }
}
