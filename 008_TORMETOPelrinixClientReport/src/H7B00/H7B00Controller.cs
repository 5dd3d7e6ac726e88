/*
 * Connects H7B00-specific types to BalanceControllerBase in the same way as the H7A00 controller,
 * but with only two optional targets, FurikaeUrikake and Henkin. CreateBalanceCondition wraps the
 * stored BEAMC in a BEAMCH7B00, and the dialog factories use the resulting condition.
 * SetOutputTargets maps the chosen targets back to two flags, and ReflectCondition writes the
 * condition into a new BEAMCH7B00.
 */
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Client.Report.Balance;
using TORMETO.Pelrinix.UIParts;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Pelrinix.Client.Report.H7B00
{
    internal class H7B00Controller : BalanceControllerBase
    {
        /// <summary>
        /// The cast works only while base.Condition is an H7B00BalanceCondition, such as the one
        /// CreateBalanceCondition returns. Any other type throws InvalidCastException.
        /// </summary>
        private H7B00BalanceCondition Condition
        {
            get { return (H7B00BalanceCondition)base.Condition; }
        }

        public override BalanceConditionBase CreateBalanceCondition(BEAMC amc)
        {
           return new H7B00BalanceCondition(new BEAMCH7B00(amc));
        }

        public override IBalanceConditionDialogController CreateBalanceConditionDialogController()
        {
            return new H7B00BalanceConditionDialogController(Condition, this.SysInfo, this.ClientProcessInfo, KomokuItemImeModeProfile.GetImeCollection(ClientProcessInfo));
        }

        public override BalanceOutputItemDialogController CreateOutputItemDialogController()
        {
            return new BalanceOutputItemDialogController(CreatePelrinixControlItems(), this.ViewColumnSettings);
        }

        /// <summary>
        /// Only FurikaeUrikake and Henkin are offered as optional targets, each shown by its Title.
        /// </summary>
        private IEnumerable<PelrinixControlItem<IBalanceOutputTarget>> CreatePelrinixControlItems()
        {
            yield return new PelrinixControlItem<IBalanceOutputTarget>(Condition.FurikaeUrikakeOutputTarget
                                                                 , value => value.Title);
            yield return new PelrinixControlItem<IBalanceOutputTarget>(Condition.HenkinOutputTarget
                                                                 , value => value.Title);
        }

        /// <summary>
        /// A flag becomes true when any passed target has the same Name as that property's target.
        /// An empty sequence clears both flags.
        /// </summary>
        public override void SetOutputTargets(IEnumerable<IBalanceOutputTarget> targets)
        {
            this.Condition.OutputFurikaeUrikake = targets.Any(target => target.Name == Condition.FurikaeUrikakeOutputTarget.Name);
            this.Condition.OutputHenkin = targets.Any(target => target.Name == Condition.HenkinOutputTarget.Name);
        }

        public override BEAMC ReflectCondition(BEAMC amc)
        {
            // SetConditionValue stores the base values, and the lines after it copy the H7B00
            // fields, including only the two output flags.
            BEAMCH7B00 result = new BEAMCH7B00(amc);
            result.SetConditionValue(Condition);

            result.OutputCategoryType = Condition.OutputCategoryType;
            result.LoadOnInit = Condition.LoadOnInit;
            
            result.TorihikisakiDisplayDigits = Condition.TorihikisakiDisplayDigits;
            result.TorihikisakiWidthDigits = Condition.TorihikisakiWidthDigits;
            
            result.OutputFurikaeUrikake = this.Condition.OutputFurikaeUrikake;
            result.OutputHenkin = this.Condition.OutputHenkin;

            return result;
        }
    }
}
