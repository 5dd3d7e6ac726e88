/*
 * Connects the generic balance report to S7B00. It creates the S7B00 condition from a BEAMC record
 * and builds the condition and output-item dialog controllers. It turns the output-item dialog's
 * selection back into the condition's three switches and writes the condition back into a BEAMC.
 * Every method reads the same condition through a cast of the base property.
 */
using System.Collections.Generic;
using System.Linq;
using TORMETO.Pelrinix.Client.Report.Balance;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.UIParts;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.S7B00
{
    class S7B00Controller : BalanceControllerBase
    {
        private S7B00BalanceCondition Condition
        {
            get
            {
                // The cast throws InvalidCastException if the base condition is of another type;
                // CreateBalanceCondition below returns this type.
                return (S7B00BalanceCondition)base.Condition;
            }
        }

        public override BalanceConditionBase CreateBalanceCondition(BEAMC amc)
        {
            return new S7B00BalanceCondition(new BEAMCS7B00(amc));
        }

        public override IBalanceConditionDialogController CreateBalanceConditionDialogController()
        {
            return new S7B00BalanceConditionDialogController(
                Condition,
                SysInfo,
                ClientProcessInfo,
                KomokuItemImeModeProfile.GetImeCollection(ClientProcessInfo));
        }

        public override BalanceOutputItemDialogController CreateOutputItemDialogController()
        {
            // The dialog lists the three optional targets built below, each labelled by its Title,
            // together with the current ViewColumnSettings.
            return new BalanceOutputItemDialogController(CreatePelrinixControlItems(), ViewColumnSettings);
        }

        private IEnumerable<PelrinixControlItem<IBalanceOutputTarget>> CreatePelrinixControlItems()
        {
            yield return new PelrinixControlItem<IBalanceOutputTarget>(Condition.FurikaeKaikakeOutputTarget, value => value.Title);
            yield return new PelrinixControlItem<IBalanceOutputTarget>(Condition.FurikaeMibaraiOutputTarget, value => value.Title);
            yield return new PelrinixControlItem<IBalanceOutputTarget>(Condition.HenkinOutputTarget, value => value.Title);
        }

        public override void SetOutputTargets(IEnumerable<IBalanceOutputTarget> targets)
        {
            // Matching is by Name because each target property returns a new object. Targets other
            // than these three are ignored, and an empty selection clears all three switches.
            Condition.OutputFurikaeKaikake = targets.Any(target => target.Name == Condition.FurikaeKaikakeOutputTarget.Name);
            Condition.OutputFurikaeMibarai = targets.Any(target => target.Name == Condition.FurikaeMibaraiOutputTarget.Name);
            Condition.OutputHenkin = targets.Any(target => target.Name == Condition.HenkinOutputTarget.Name);
        }

        public override BEAMC ReflectCondition(BEAMC amc)
        {
            // Writes into a new BEAMCS7B00 wrapping amc and mirrors the fields the
            // S7B00BalanceCondition constructor reads; a field added on one side must also be
            // added on the other.
            var s7B00Amc = new BEAMCS7B00(amc);
            s7B00Amc.SetConditionValue(Condition);
            s7B00Amc.OutputCategoryType = Condition.OutputCategoryType;
            s7B00Amc.LoadOnInit = Condition.LoadOnInit;
            s7B00Amc.TorihikisakiDisplayDigits = Condition.TorihikisakiDisplayDigits;
            s7B00Amc.TorihikisakiWidthDigits = Condition.TorihikisakiWidthDigits;
            s7B00Amc.OutputFurikaeKaikake = Condition.OutputFurikaeKaikake;
            s7B00Amc.OutputFurikaeMibarai = Condition.OutputFurikaeMibarai;
            s7B00Amc.OutputHenkin = Condition.OutputHenkin;
            return s7B00Amc;
        }
    }
}
