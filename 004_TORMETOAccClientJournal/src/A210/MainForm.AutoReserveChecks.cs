/*
 * Adds two checks to the journal main form that decide whether the current session may use an
 * automatic journal entry or a reserved journal entry. It also implements the Close member of
 * IOutputMainForm. Both checks reject any item whose MgrLockType, BuLockType or KmkLockType is
 * nonzero before applying their own further conditions.
 */
using System;
using System.Windows.Forms;

using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClCommon;
using TORMETO.Acc.ClientProxy;
using TORMETO.Acc.ClTools;
using TORMETO.Acc.UIParts;
using TORMETO.Acc.UIParts.CondSetting;
using TORMETO.Acc.UIParts.Dialogs;
using TORMETO.BaseFramework;
using TORMETO.ClientTemplates;
using TORMETO.ClientTemplates.OutputClients;
using TORMETO.Controls;
using TORMETO.OutputTools;
using TORMETO.UITools;
using TORMETO.EDocIntegration;
using TORMETO.EDocIntegration.Models;

namespace TORMETO.Acc.Client.Journal.A210
{
    /// <summary>
    /// 入力仕訳日記帳 用の MainForm クラスの実装です。
    /// </summary>
    public partial class MainForm : JournalCommonClientBase,
        IOutputMainForm
    {
        #region 印刷・出力関連

        /// <summary>画面を閉じます。</summary>
        void IOutputMainForm.Close()
        {
            // Inside the explicit interface member, this call binds to the form's own public
            // Close, so it closes the window rather than calling itself.
            this.Close();
        }

        #endregion

        /// <summary>指定された自動仕訳の種別が使用可能かを判定する。</summary>
        /// <param name="auto">自動仕訳。</param>
        private bool IsValidAuto(BEAuto auto)
        {
            if (auto.MgrLockType != 0 ||
                auto.BuLockType != 0 ||
                auto.KmkLockType != 0)
                return false;
            // An MgrId of 0 passes for any session; otherwise the entry's MgrId must equal the
            // controller's, so 5 against 5 passes and 5 against 7 fails.
            return (auto.MgrId == 0) || (auto.MgrId == this.Controller.MgrId);
        }

        /// <summary>指定された予定仕訳が使用可能かを判定する。</summary>
        /// <param name="beReserve">予定仕訳。</param>
        private bool IsValidReserve(BEReserve beReserve)
        {
            if (beReserve.MgrLockType != 0 ||
                beReserve.BuLockType != 0 ||
                beReserve.KmkLockType != 0)
                return false;
            // A cash-book reserve is usable only while LastRegistDate is still IntDate.Empty,
            // meaning it has never been registered.
            if (beReserve.Type == ReserveJournalType.出納帳)
            {
                if (beReserve.LastRegistDate != IntDate.Empty)
                    return false;
            }
            else if (beReserve.TotalCount > 0 && beReserve.RemainCount == 0)
            {
                // A TotalCount of 12 with a RemainCount of 0 is rejected; a TotalCount of 0 passes
                // whatever RemainCount holds.
                return false;
            }
            // A ProgramLevel of 0 skips this check; otherwise the logged-on user's Id must appear
            // as an AreaUserId in ReserveUserList.
            if (this.Controller.LogOnUser.ProgramLevel != 0 &&
                beReserve.ReserveUserList.Find(rsUser => rsUser.AreaUserId == this.Controller.LogOnUser.Id) == null)
                return false;
            return true;
        }
        /// <summary>
        /// Holds one flag for the debit side and one for the credit side.
        /// </summary>
        private class PastDataCalcTaxMoneyInfo
        {
            /// <summary>借方自動入力のフラグを格納する</summary>
            public bool DrCalc { get; set; }
            /// <summary>貸方自動入力のフラグを格納する</summary>
            public bool CrCalc { get; set; }
        }
    }
}
