/*
 * Loads and holds the data the reservation voucher notification form shows, and closes that form
 * when the A210 program reports back. The constructor creates the ClientProcessInfo and subscribes
 * to its NotifyUpdate. LoadMaster must succeed before the form reads ReserveAnnounceList, Comp,
 * LogOnUser or MgrDict. It fetches the reservation list, sorts it, syncs and reads the company
 * cache, finds the logged-on user, then fills MgrDict for the Mgr ids the reservations reference.
 * Each failing call shows an error box and returns false. LaunchA210 starts the other program, and
 * the NotifyUpdate handler closes the form when that program notifies.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.Acc.BusinessEntity;
using TORMETO.Acc.ClientProxy;

namespace TORMETO.Acc.Client.Journal.A1D1
{
    /// <summary>
    /// メインフォームのコントローラー
    /// </summary>
    public class Controller
    {
        public Controller(MainForm mainForm)
        {
            this.m_MainForm = mainForm;
            this.ClientInfo = new BaseFramework.ClientProcessInfo();

            // This subscription is what lets the form close after A210 is launched and reports
            // back.
            this.ClientInfo.NotifyUpdate += new EventHandler<BaseFramework.ClientNotifyEventArgs>(ClientInfo_NotifyUpdate);
        }

        #region Properties
        /// <summary>
        /// The form's IClientProcess properties read and write this object, so the host's CallerId
        /// and CallReceiver are in place before LoadMaster uses them.
        /// </summary>
        public BaseFramework.ClientProcessInfo ClientInfo { get; private set; }

        /// <summary>
        /// Null until LoadMaster gets a successful reservation result.
        /// </summary>
        public List<BEReserve> ReserveAnnounceList { get; private set; }

        /// <summary>
        /// ログオンユーザ
        /// </summary>
        public BEAreaUser LogOnUser { get; private set; }

        /// <summary>
        /// 会社
        /// </summary>
        public BEComp Comp { get; private set; }

        /// <summary>
        /// 辞書(Key：ID, Value：業務管理区分)
        /// </summary>
        public Dictionary<int, BEMgr> MgrDict { get { return this.m_MgrDict; } }
        #endregion

        /// <summary>
        /// マスタ情報を読み込みます。
        /// </summary>
        public bool LoadMaster()
        {
            // 予約情報取得
            var reserveResult = CPReserveFactory.Create().GetReserveAnnounceList(this.ClientInfo.CallerId);
            // Only an Error status stops loading; any other status carries on with Target.
            if (reserveResult.Status == BaseFramework.BusinessStatus.Error)
            {
                UITools.TormetoBusinessErrorBox.Show(this.m_MainForm, reserveResult, this.ClientInfo.Caption);
                return false;
            }

            this.ReserveAnnounceList = reserveResult.Target;
            // An empty list returns false without a message, and the form then closes itself in
            // OnLoad.
            if (this.ReserveAnnounceList.Count == 0)
            {
                return false;
            }

            // 照合順序でソート
            BaseFramework.DatabaseCollationType collation = this.ClientInfo.CallReceiver.Collation;
            // Keys run: scheduled date, then code and name by the database collation, then the
            // numeric Type, then Id as the final tiebreaker. For example, two entries with the
            // same date and code "A01" are ordered by name, and only fall through to Id if every
            // earlier key is equal.
            this.ReserveAnnounceList.Sort((x, y) =>
                {
                    int result = BaseFramework.IntDate.Compare(x.ScheduledDate, y.ScheduledDate);

                    if (result == 0)
                        result = BaseFramework.StringTool.Compare(x.Code, y.Code, collation);

                    if (result == 0)
                        result = BaseFramework.StringTool.Compare(x.Name, y.Name, collation);

                    if (result == 0)
                        result = (int)x.Type - (int)y.Type;

                    if (result == 0)
                        result = x.Id - y.Id;

                    return result;
                });

            //法人情報を取得
            var compProxy = CPCompFactory.Create();
            // The cache is synced first so the following GetCache reads current company data.
            BaseFramework.BusinessIntResult syncResult = compProxy.SyncCache(this.ClientInfo.CallerId);
            if (syncResult.Status == BaseFramework.BusinessStatus.Error)
            {
                UITools.TormetoBusinessErrorBox.Show(this.m_MainForm, syncResult, this.ClientInfo.Caption);
                return false;
            }
            BaseFramework.BusinessEntityResult<BEComp> compResult = compProxy.GetCache(this.ClientInfo.CallerId);
            if (compResult.Status == BaseFramework.BusinessStatus.Error)
            {
                UITools.TormetoBusinessErrorBox.Show(this.m_MainForm, compResult, this.ClientInfo.Caption);
                return false;
            }
            this.Comp = compResult.Target;

            //ログオンユーザー情報を取得
            var cond = new BEAreaUserCondition()
            {
                UserId = this.ClientInfo.CallReceiver.LogOnUserId,
                ByCache = true,
            };

            // ByCache is set on the condition, so the user is looked up through the cache path.
            var logOnResult = CPAreaUserFactory.Create().Find(this.ClientInfo.CallerId, cond);
            if (logOnResult.Status == BaseFramework.BusinessStatus.Error)
            {
                UITools.TormetoBusinessErrorBox.Show(this.m_MainForm, logOnResult, this.ClientInfo.Caption);
                return false;
            }
            // Only the first matching user is kept.
            this.LogOnUser = logOnResult.Target[0];

            //業務管理区分
            var mgrIdList = new HashSet<int>(this.ReserveAnnounceList.Select(beReserve => beReserve.MgrId));
            // The HashSet removes duplicate ids, so each Mgr is requested once in a single In
            // query.
            if (mgrIdList.Count > 0)
            {
                var mgrCondition = new BEMgrCondition();
                mgrCondition.IdCollection.AddRange(mgrIdList);
                mgrCondition.IdOperator = BaseFramework.WhereQueryOperator.In;
                mgrCondition.ByCache = true;

                var mgrResult = CPMgrFactory.Create().Find(this.ClientInfo.CallerId, mgrCondition);
                if (mgrResult.Status == BaseFramework.BusinessStatus.Error)
                {
                    UITools.TormetoBusinessErrorBox.Show(this.m_MainForm, mgrResult, this.ClientInfo.Caption);
                    return false;
                }
                mgrResult.Target.ForEach(beMgr =>
                    {
                        // Ids missing from the result stay out of the dictionary; the form shows a
                        // fallback name for those reservations.
                        this.MgrDict.Add(beMgr.Id, beMgr);
                    });
            }

            return true;
        }

        /// <summary>
        /// A210を起動します。
        /// </summary>
        public void LaunchA210()
        {
            // The form is not closed here; a non-Success result is reported in a message box
            // instead.
            BaseFramework.ClientLaunchResult luanchResult = this.ClientInfo.LaunchClient("A210", null, true);
            if (luanchResult != BaseFramework.ClientLaunchResult.Success)
            {
                UITools.TormetoMessageBox.ShowLaunchResult(this.m_MainForm, luanchResult, this.ClientInfo.Caption);
            }
        }

        private void ClientInfo_NotifyUpdate(object sender, BaseFramework.ClientNotifyEventArgs e)
        {
            // Notifications from any other program are ignored.
            if (e.SourceProgramId == "A210")
            {
                // The event may arrive off the UI thread, so Close is posted to the form's thread
                // with BeginInvoke and not called directly.
                if (this.m_MainForm.InvokeRequired)
                {
                    this.m_MainForm.BeginInvoke(new Action(this.m_MainForm.Close));
                    return;
                }
                this.m_MainForm.Close();
            }
        }

        #region Field
        /// <summary>
        /// メインフォーム
        /// </summary>
        private MainForm m_MainForm;

        /// <summary>
        /// 辞書(キー：ID, 値：業務管理区分)
        /// </summary>
        private readonly Dictionary<int, BEMgr> m_MgrDict = new Dictionary<int, BEMgr>();
        #endregion
    }
}
