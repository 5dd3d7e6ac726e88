/*
 * Drives a balance-report condition dialog by tying form controls to a condition object, looking
 * up department groups through a client proxy, opening the amount-digits sub-dialog and choosing
 * the dialog title. The condition is backed up when the controller is built and again each time
 * form values are read back, so RestoreValues returns it to the last accepted state. BindEntity
 * registers the control-to-condition pairs that SetControlValues and RetrieveControlValues then
 * transfer through the shared binder. SetControlValues refreshes the department group from the
 * server before pushing values to the form. The lookup reports a failed call through a private
 * flag that the caller reads right after the call.
 */
using TORMETO.BaseFramework;
using TORMETO.Controls;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClientProxy;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;
using TORMETO.Pelrinix.Tools;
using TORMETO.Pelrinix.UIParts;
using TORMETO.Pelrinix.UIParts.Dialogs;
using TORMETO.Pelrinix.UIParts.Label;
using TORMETO.Pelrinix.UIParts.OutputCondition;
using TORMETO.OutputTools;
using TORMETO.UITools;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    /// <summary>
    /// 残高表条件ダイアログ用コントローラ
    /// </summary>
    public abstract class BalanceConditionDialogControllerBase<T> : IBalanceConditionDialogController where T : BalanceConditionBase
    {
        /// <summary>
        /// グループ1の集計キー項目プロパティ
        /// </summary>
        public abstract IEnumerable<KomokuID> Key1Items { get; }
        /// <summary>
        /// グループ2の集計キー項目プロパティ
        /// </summary>
        public abstract IEnumerable<KomokuID> Key2Items { get; }
        /// <summary>
        /// 順序キー項目プロパティ
        /// </summary>
        public abstract IEnumerable<KomokuID> OrderItems { get; }
        /// <summary>
        /// 出力範囲項目プロパティ
        /// </summary>
        public abstract IEnumerable<KomokuID> OutputRangeItems { get; }
        /// <summary>コンディション</summary>
        public T Condition { get; private set; }
        /// <summary>コンディション</summary>
        BalanceConditionBase IBalanceConditionDialogController.Condition => Condition;

        /// <summary>BESysInfo</summary>
        public BESysInfo SysInfo { get; }
        /// <summary>ClientProcessInfo</summary>
        public IClientProcess ClientInfo { get; }
        /// <summary>システム区分</summary>
        public PelrinixKanApplicationType SystemKubun => Condition.SystemKubun;
        /// <summary>品目項目IMEモード設定</summary>
        public KomokuItemImeMode KomokuItemImeMode { get; }
        /// <summary>入力チェックを行うかどうか</summary>
        public bool IsValidate { get; set; }
        /// <summary>部門グループコード</summary>
        public string BumonGroupCode { get; set; }
        /// <summary>部門グループ名</summary>
        public string BumonGroupMei { get; set; }
        /// <summary>入力日設定</summary>
        public InputDateSetting InputDateSetting => InputDateSettingProfile.GetInputDateSetting(ClientInfo);
        /// <summary>ControlBinder</summary>
        protected ControlBinder ControlBinder { get; } = new ControlBinder();
        /// <summary>直前の部門グループ取得でエラーが返されたかどうか</summary>
        private bool bumonGroupLookupFailed;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BalanceConditionDialogControllerBase(T condition, BESysInfo sysInfo, IClientProcess clientInfo, KomokuItemImeMode komokuItemImeMode)
        {
            // The condition is held by reference, not copied, and Backup below dereferences it, so
            // a null condition makes construction fail.
            Condition = condition;
            SysInfo = sysInfo;
            ClientInfo = clientInfo;
            KomokuItemImeMode = komokuItemImeMode;

            //条件を退避
            Condition.Backup();
        }

        /// <summary>
        /// フォームに設定した内容を変数へ保持する
        /// </summary>
        /// <param name="targetForm"></param>
        public virtual void BindEntity(BalanceConditionDialog targetForm)
        {
            // Each Add pairs a control property with a condition property by name; values are
            // moved later by SetValues and GetValues.
            this.ControlBinder.Add(targetForm, "OutputCategoryType", this.Condition, "OutputCategoryType");

            // The calculation period's start and end dates map to CalcDateFrom and CalcDateTo.
            this.ControlBinder.Add(targetForm.CalculateTermRangeDate, "FromIntDate", this.Condition, "CalcDateFrom");
            this.ControlBinder.Add(targetForm.CalculateTermRangeDate, "ToIntDate", this.Condition, "CalcDateTo");

            this.ControlBinder.Add(targetForm.CodeSetBumonGroup, "NameText", this.Condition, "BumonGroupMei");
            this.ControlBinder.Add(targetForm.CodeSetBumonGroup, "CodeText", this.Condition, "BumonGroup");

            // The three selections in BunruiItems feed the two grouping keys and the order key.
            this.ControlBinder.Add(targetForm.BunruiItems, "SelectIDGoto", this.Condition, "Key1");
            this.ControlBinder.Add(targetForm.BunruiItems, "SelectIDBetu", this.Condition, "Key2");
            this.ControlBinder.Add(targetForm.BunruiItems, "SelectIDBunrui3", this.Condition, "OrderKey");

            this.ControlBinder.Add(targetForm.OutputTotalZeroCheckBox, "Checked", this.Condition, "IsZandakaTorihikisaki");
            this.ControlBinder.Add(targetForm.OutputRange, "SelectID1", this.Condition, "Hani1");
            this.ControlBinder.Add(targetForm.OutputRange, "SelectID2", this.Condition, "Hani2");
            this.ControlBinder.Add(targetForm.OutputRange, "SelectID3", this.Condition, "Hani3");
            // The range codes live on OutputRange.ControlProp, not on OutputRange itself; the
            // three From and three To pairs line up with the three Hani selections above.
            this.ControlBinder.Add(targetForm.OutputRange.ControlProp, "RangeCodeFromCodeText1", this.Condition, "Hani1From");
            this.ControlBinder.Add(targetForm.OutputRange.ControlProp, "RangeCodeFromCodeText2", this.Condition, "Hani2From");
            this.ControlBinder.Add(targetForm.OutputRange.ControlProp, "RangeCodeFromCodeText3", this.Condition, "Hani3From");
            this.ControlBinder.Add(targetForm.OutputRange.ControlProp, "RangeCodeToCodeText1", this.Condition, "Hani1To");
            this.ControlBinder.Add(targetForm.OutputRange.ControlProp, "RangeCodeToCodeText2", this.Condition, "Hani2To");
            this.ControlBinder.Add(targetForm.OutputRange.ControlProp, "RangeCodeToCodeText3", this.Condition, "Hani3To");

            this.ControlBinder.Add(targetForm, "LoadOnInit", this.Condition, "LoadOnInit");
        }

        /// <summary>
        /// 変数に保持した内容をフォームに設定する
        /// </summary>
        /// <param name="targetForm">BalanceConditionDialog</param>
        public void SetControlValues(BalanceConditionDialog targetForm)
        {
            // The lookup goes by the stored id only; when that id is 0, GetBumonGroup returns a
            // new empty BEBMG rather than null, so the third branch runs and copies that empty
            // entity's fields.
            var bumonGroup = GetBumonGroup(string.Empty, Condition.BumonGroupId, false);
            // The flag is meaningful here because GetBumonGroup resets and sets it during the call
            // just made.
            if (bumonGroup == null && bumonGroupLookupFailed)
            {
                // On a server error the previously stored code and name are kept and only mirrored
                // to the properties, so the condition's selection is not wiped.
                BumonGroupCode = Condition.BumonGroup;
                BumonGroupMei = Condition.BumonGroupMei;
            }
            else if (bumonGroup == null)
            {
                // No matching row, for example a stored id 5 that no longer exists, clears the
                // group to id 0 with an empty code and name.
                Condition.BumonGroupId = 0;
                Condition.BumonGroup = string.Empty;
                Condition.BumonGroupMei = string.Empty;
                BumonGroupCode = string.Empty;
                BumonGroupMei = string.Empty;
            }
            else
            {
                // A found row overwrites the stored code and name, so the form shows the server's
                // current values.
                Condition.BumonGroupId = bumonGroup.bmg_id;
                Condition.BumonGroup = bumonGroup.bmg_code;
                Condition.BumonGroupMei = bumonGroup.bmg_name;
                BumonGroupCode = bumonGroup.bmg_code;
                BumonGroupMei = bumonGroup.bmg_name;
            }

            // Values are pushed only after the group fields are settled, so the bound code and
            // name controls get the resolved values.
            this.ControlBinder.SetValues();
        }

        /// <summary>
        /// フォームに設定した値を取得する
        /// </summary>
        public void RetrieveControlValues()
        {
            // The form is read into the condition first and then backed up, so a later
            // RestoreValues reverts to these values.
            this.ControlBinder.GetValues();

            //条件を退避
            Condition.Backup();
        }

        /// <summary>
        /// 条件を以前の値に戻す
        /// </summary>
        public void RestoreValues()
        {
            // Reverts to the most recent Backup, made either at construction or by the last
            // RetrieveControlValues.
            Condition.Restore();
        }

        /// <summary>
        /// 金額出力桁数設定
        /// </summary>
        /// <param name="owner"></param>
        public void EditOutputDigits(IWin32Window owner)
        {
            // The sub-dialog's controller is built from this same Condition, and only its two
            // digit settings are copied back afterwards.
            var outputDigitsController = new BalanceOutputDigitsDialogController(Condition, SysInfo);
            using (var dialog = new PelrinixOutputDigitsDialog(outputDigitsController))
            {
                // Any result other than OK returns early, which skips the copy below.
                if (dialog.ShowDialog(owner) != DialogResult.OK)
                {
                    return;
                }
            }
            // The controller outlives the disposed dialog because it was created outside the using
            // block.
            Condition.TorihikisakiDisplayDigits = outputDigitsController.Condition.TorihikisakiDisplayDigits;
            Condition.TorihikisakiWidthDigits = outputDigitsController.Condition.TorihikisakiWidthDigits;
        }

        /// <summary>
        /// 部門グループ取得
        /// </summary>
        /// <param name="code"></param>
        /// <param name="id"></param>
        /// <param name="showMessage"></param>
        /// <returns></returns>
        public BEBMG GetBumonGroup(string code, int id, bool showMessage)
        {
            // Reset on every call so the flag describes only this lookup.
            bumonGroupLookupFailed = false;
            // Both keys empty means no group: a new empty entity is returned without a server
            // call, and it is not null.
            if (code == string.Empty && id == 0)
            {
                return new BEBMG();
            }
            var ret = new BusinessEntityResult<List<BEBMG>>();
            // The id takes precedence over the code; with code "A01" and id 3, only id 3 is
            // searched.
            if (id != 0)
            {
                ret = CPBMGFactory.Create().Find(
                    ClientInfo.CallerId,
                    new BEBMGCondition
                    {
                        bmg_id = id,
                        bmg_idOperator = WhereQueryOperator.Equal,
                    }
                );
            }
            else if (code != string.Empty)
            {
                ret = CPBMGFactory.Create().Find(
                    ClientInfo.CallerId,
                    new BEBMGCondition
                    {
                        bmg_code = code,
                        bmg_codeOperator = WhereQueryOperator.Equal,
                    }
                );
            }
            else
            {
                return null;
            }
            // An error sets the flag and returns null without a message, which lets callers tell
            // it apart from not found.
            if (ret.Status == BusinessStatus.Error)
            {
                bumonGroupLookupFailed = true;
                return null;
            }

            // GetDialogTitle throws for an unsupported system or subject, so with showMessage true
            // that exception can escape from here.
            if (ret.Target == null || ret.Target.Count == 0)
            {
                if (showMessage)
                {
                    TormetoMessageBox.ShowExclamation(null, string.Format("{0}が未登録です。", "部門グループ"), GetDialogTitle());
                }
                return null;
            }
            // If several rows match, only the first is returned.
            return ret.Target[0];
        }

        /// <summary>
        /// ダイアログのタイトル取得
        /// </summary>
        /// <returns></returns>
        public string GetDialogTitle()
        {
            // The title depends on the system kind and then on the subject; for example Kanjo with
            // KariukeKin gives 仮受金残高表, and Kyuuyo with MaeukeKin gives 前払金残高表.
            switch (SystemKubun)
            {
                case PelrinixKanApplicationType.Kanjo:
                    switch (Condition.Kamoku)
                    {
                        case NSKamokuType.KariukeKin://仮受金
                            return "仮受金残高表";
                        case NSKamokuType.MaeukeKin://前受金
                            return "前受金残高表";
                        default:
                            throw new ArgumentException("科目が未対応の値です。");
                    }
                case PelrinixKanApplicationType.Kyuuyo:
                    switch (Condition.Kamoku)
                    {
                        case NSKamokuType.MaeukeKin://前受金
                            return "前払金残高表";
                        default:
                            throw new ArgumentException("科目が未対応の値です。");
                    }
                // Any other system kind, and any subject not listed above, throws
                // ArgumentException instead of falling back to a default title.
                default:
                    throw new ArgumentException("システム区分が未対応の値です。");
            }
        }
    }
}
