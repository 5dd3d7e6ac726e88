/*
 * Connects H7A00-specific types to BalanceControllerBase. CreateBalanceCondition wraps the stored
 * BEAMC in a BEAMCH7A00 to build the condition, and the dialog factories hand that condition to
 * their controllers. SetOutputTargets turns the user's chosen targets back into the three flags,
 * and ReflectCondition writes the condition into a new BEAMCH7A00 for storage.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Client.Report.Balance;
using TORMETO.Pelrinix.UIParts;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H7A00
{
    internal class H7A00Controller : BalanceControllerBase
    {
        /// <summary>
        /// The cast works only while base.Condition is an H7A00BalanceCondition, such as the one
        /// CreateBalanceCondition returns. Any other type throws InvalidCastException.
        /// </summary>
        private H7A00BalanceCondition Condition
        {
            get { return (H7A00BalanceCondition)base.Condition; }
        }

        public override BalanceConditionBase CreateBalanceCondition(BEAMC amc)
        {
           return new H7A00BalanceCondition(new BEAMCH7A00(amc));
        }

        public override IBalanceConditionDialogController CreateBalanceConditionDialogController()
        {
            return new H7A00BalanceConditionDialogController(Condition, this.SysInfo, this.ClientProcessInfo, KomokuItemImeModeProfile.GetImeCollection(ClientProcessInfo));
        }

        public override BalanceOutputItemDialogController CreateOutputItemDialogController()
        {
            // The output-item dialog is given only the three optional targets, not the fixed ones,
            // together with the current column settings.
            return new BalanceOutputItemDialogController(CreatePelrinixControlItems(), this.ViewColumnSettings);
        }

        /// <summary>
        /// Each control item shows the target's Title as its text.
        /// </summary>
        private IEnumerable<PelrinixControlItem<IBalanceOutputTarget>> CreatePelrinixControlItems()
        {
            yield return new PelrinixControlItem<IBalanceOutputTarget>(Condition.FurikaeUrikakeOutputTarget
                                                                 , value => value.Title);
            yield return new PelrinixControlItem<IBalanceOutputTarget>(Condition.FurikaeMaeukeOutputTarget
                                                                 , value => value.Title);
            yield return new PelrinixControlItem<IBalanceOutputTarget>(Condition.HenkinOutputTarget
                                                                 , value => value.Title);
        }

        /// <summary>
        /// Targets are matched by Name because each getter on the condition returns a new instance.
        /// For example, if only a target with the Henkin Name is passed, the Urikake and Maeuke
        /// flags become false and Henkin becomes true. An empty sequence clears all three.
        /// </summary>
        public override void SetOutputTargets(IEnumerable<IBalanceOutputTarget> targets)
        {
            this.Condition.OutputFurikaeUrikake = targets.Any(target => target.Name == Condition.FurikaeUrikakeOutputTarget.Name);
            this.Condition.OutputFurikaeMaeuke = targets.Any(target => target.Name == Condition.FurikaeMaeukeOutputTarget.Name);
            this.Condition.OutputHenkin = targets.Any(target => target.Name == Condition.HenkinOutputTarget.Name);
        }

        public override BEAMC ReflectCondition(BEAMC amc)
        {
            // SetConditionValue stores the base condition values. The assignments after it mirror
            // the H7A00BalanceCondition constructor, so the saved fields load back the same way.
            BEAMCH7A00 result = new BEAMCH7A00(amc);
            result.SetConditionValue(Condition);

            result.OutputCategoryType = Condition.OutputCategoryType;
            result.LoadOnInit = Condition.LoadOnInit;
            
            result.TorihikisakiDisplayDigits = Condition.TorihikisakiDisplayDigits;
            result.TorihikisakiWidthDigits = Condition.TorihikisakiWidthDigits;
            
            result.OutputFurikaeUrikake = this.Condition.OutputFurikaeUrikake;
            result.OutputFurikaeMaeuke = this.Condition.OutputFurikaeMaeuke;
            result.OutputHenkin = this.Condition.OutputHenkin;

            return result;
        }
    }
}
