/*
 * Contract for the controller behind BalanceConditionDialog. It exposes the report condition,
 * system and client information, the system kind, the date input setting, and the KomokuID choices
 * for keys, ordering and output range. It also has operations to bind to the form, push values
 * into its controls, read them back, restore them, edit output digits, look up a department group
 * and supply the dialog title.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.ClTools;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.Balance
{
    public interface IBalanceConditionDialogController
    {
        BalanceConditionBase Condition { get; }
        BESysInfo SysInfo { get; }
        IClientProcess ClientInfo { get; }
        PelrinixKanApplicationType SystemKubun { get; }
        KomokuItemImeMode KomokuItemImeMode { get; }
        bool IsValidate { get; set; }
        string BumonGroupCode { get; set; }
        string BumonGroupMei { get; set; }
        InputDateSetting InputDateSetting { get; }
        IEnumerable<KomokuID> Key1Items { get; }
        IEnumerable<KomokuID> Key2Items { get; }
        IEnumerable<KomokuID> OrderItems { get; }
        IEnumerable<KomokuID> OutputRangeItems { get; }
        /// <summary>
        /// BindEntity and SetControlValues take the dialog form, while RetrieveControlValues and
        /// RestoreValues take no argument.
        /// </summary>
        void BindEntity(BalanceConditionDialog targetForm);
        void SetControlValues(BalanceConditionDialog targetForm);
        void RetrieveControlValues();
        void RestoreValues();
        void EditOutputDigits(IWin32Window owner);
        BEBMG GetBumonGroup(string code, int id, bool showMessage);
        string GetDialogTitle();
    }
}
