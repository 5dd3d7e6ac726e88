/*
 * Builds the list of exclusive-control records that the logged-on user may see, and deletes such
 * records, acting as a method context over one data-access object per instance and the BPContext
 * taken at construction. Find first picks rows by the user's authority, then enriches them in a
 * fixed order: user names from a cache supplied with the condition, program names, per-kind detail
 * text, and finally an optional plugin hook. When a normal user is allowed to see other users'
 * records, the secure values on those rows are cleared only after enrichment and the plugin have
 * run. Cleanup deletes by app, unit, user and program.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.BaseFramework.BusinessComponent;

namespace TORMETO.BaseFramework.BusinessComponent
{  
    /// <summary>
    /// 排他制御レコードのためのメソッドコンテキスト実装。
    /// </summary>
    internal class BCExclusiveRecordMethodContext : BCMethodContext
    {
        /// <summary>
        /// The BPContext is fetched once, when the instance is created, and Find and Cleanup read
        /// UnitId and AppId through this captured reference instead of fetching it again.
        /// </summary>
        private BPContext m_Context = CallContextAccessor.GetBPContext();

        /// <summary>
        /// A single data-access object serves Select and Delete, and it also creates the plugin
        /// used in Find.
        /// </summary>
        private DAExclusiveRecord m_DataAccess = DACommonFactory.Instance.CreateDAExclusiveRecord();

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        public BCExclusiveRecordMethodContext()
        {
        }

        /// <summary>
        /// コンストラクタ。
        /// </summary>
        /// <param name="result">ビジネス結果。</param>
        public BCExclusiveRecordMethodContext(BusinessResult result)
            : base(result)
        {
        }

        /// <summary>
        /// エンティティ名の取得。
        /// </summary>
        public override string EntityName
        {
            // Fixed display name for this entity kind, exposed through the base EntityName.
            get { return "排他制御レコード"; }
        }

        /// <summary>
        /// ターゲットエンティティの取得・設定。
        /// </summary>
        public new BEExclusiveRecord Target
        {
            // Typed view over base.Target; the cast throws InvalidCastException if the base holds
            // a different entity type.
            get { return (BEExclusiveRecord)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// ソースエンティティの取得・設定。
        /// </summary>
        public new BEExclusiveRecord Source
        {
            get { return (BEExclusiveRecord)base.Source; }
            set { base.Source = value; }
        }

        /// <summary>
        /// 条件の取得・設定。
        /// </summary>
        public new BEExclusiveRecordCondition Condition
        {
            // Find and SetUserNamesCache both read Condition and accept null, which they treat as
            // no extra options.
            get { return (BEExclusiveRecordCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// 排他制御レコードを取得する。
        /// </summary>
        /// <returns>条件に一致した排他制御レコードリスト。</returns>
        public List<BEExclusiveRecord> Find()
        {
            // 先に、自分が管理者なのか判定
            List<BEExclusiveRecord> beRecords = null;

            // Set only for a data-area user who is not an area admin and whose condition asks to
            // see other users' records. It later limits user detail text and triggers the masking
            // of rows owned by others.
            bool otherVisible = false;
            // The logged-on system user serves two purposes: it supplies the level for the admin
            // test, and its UserId is used to filter or mask rows.
            BECommonSystemUser beLogOnUser = BCCommonFactory.Instance.CreateBCCommonSystemUser().GetLogOnUser_Internal();

            //システム管理者なので全部取得
            bool isSystemAdminUser = (beLogOnUser.AppUserLevel == SystemUserLevel.SystemUser &&
                                      BCCommonFactory.Instance.CreateBCCommonSystemInternal().GetSystemAdminAuthority_Internal() == SystemAdminAuthority.Unlimited);

            // 権限が無制限ならすべて返す
            if (isSystemAdminUser)
            { 
                // A system-level user with unlimited admin authority gets every record that
                // matches the condition in this unit, without filtering or masking.
                beRecords = m_DataAccess.Select(m_Context.UnitId, this.Condition);
            }
            else if (m_Context.IsDataAreaConnected)
            {
                // A null area user is handled the same way as an area user who is not an area
                // admin.
                BECommonAreaUser areaUser =  BCCommonFactory.Instance.CreateBCCommonAreaUser().GetLogOnUser_Internal();
                // Rows are selected before the admin test, and any narrowing afterwards is done in
                // memory.
                beRecords = m_DataAccess.Select(m_Context.UnitId, this.Condition);

                // 領域管理者なら全レコードを見えるようにする
                if (areaUser == null || !areaUser.IsAreaAdmin)
                {
                    // 他ユーザーも閲覧可なら、見えるように
                    if (this.Condition?.OtherVisibleForNormalUser == true)
                    {
                        // Instead of filtering, every row is kept, and rows not owned by the user
                        // are masked at the end of Find.
                        otherVisible = true;
                    }
                    else
                    {
                        //  領域管理者ではなく、ログオンしたユーザーがロックしたレコードのみを返す
                        beRecords = beRecords.Where(beRecord =>
                        {
                            // Example: if the logged-on UserId is U1 and the rows belong to U1, U2
                            // and U1, two rows remain.
                            return beRecord.UserId == beLogOnUser.UserId;
                        }).ToList();
                    }                    
                }
            }
            // If neither branch ran (not an unlimited admin and no data area connected), beRecords
            // is still null here, so the caller gets an empty list instead of null.
            if (beRecords == null)
            {
                beRecords = new List<BEExclusiveRecord>();
            }
            // Enrichment, the plugin hook and masking are all skipped for an empty list.
            if (beRecords.Count > 0)
            {
                this.SetUserNamesCache(beRecords);
                SetProgramNames(beRecords);
                // Passing the logged-on UserId limits the user detail text to that user's own
                // entry. Passing null lets the detail setters expand every user row.
                SetProgramDetails(beRecords, otherVisible ? beLogOnUser.UserId : null);
                // The plugin comes from the data-access object; when it is null, the retrieval
                // hook is skipped.
                IBCAppExclusiveRecordPlugin plugin = this.m_DataAccess.CreateBCAppExclusiveRecord();
                plugin?.OnRetrieveExclusiveRecords(beRecords);

                // 他ユーザーも見えるモードなら、自分のレコード以外は、同一視チェック用のデータ以外はクリアして返す
                if (otherVisible)
                {
                    // Masking comes after the plugin, so the plugin still sees full values. Rows
                    // owned by the logged-on user keep their values.
                    foreach(var be in beRecords.Where(x => x.UserId != beLogOnUser.UserId))
                    {
                        be.ClearSecureValues();
                    }
                }
            }
            return beRecords;
        }

        /// <summary>
        /// ユーザ名キャッシュを設定する。
        /// </summary>
        /// <param name="beExclusiveRecords">対象の排他制御レコードリスト。</param>
        private void SetUserNamesCache(List<BEExclusiveRecord> beExclusiveRecords)
        {
            // Find calls this only with a non-empty list, so the null guard protects other
            // callers.
            if (beExclusiveRecords == null)
            {
                throw new ArgumentNullException(nameof(beExclusiveRecords));
            }
            // User names are filled in only when the condition sets WithUserName; otherwise
            // UserName is left untouched.
            if (this.Condition == null || !this.Condition.WithUserName)
            {
                return;
            }
            // Names come only from the cache carried in the condition, and no lookup is made. With
            // no cache, every row gets the unknown marker.
            List<BECommonSystemUser> systemUsersCache = this.Condition.SystemUsersCache ?? new List<BECommonSystemUser>();
            foreach (BEExclusiveRecord beRecord in beExclusiveRecords)
            {
                // Linear scan for each record; if the cache holds duplicate UserIds, the first
                // match wins.
                BECommonSystemUser beUser = systemUsersCache.FirstOrDefault(x => x.UserId == beRecord.UserId);
                if (beUser != null)
                {
                    beRecord.UserName = beUser.Name;
                }
                else
                {
                    // Fallback text meaning unknown, used when no cached user matches the record's
                    // UserId.
                    beRecord.UserName = "（不明）";
                }
            }
        }

        /// <summary>
        /// プログラム名を設定する。
        /// </summary>
        /// <param name="beExclusiveRecords">対象の排他制御レコードリスト。</param>
        private static void SetProgramNames(List<BEExclusiveRecord> beExclusiveRecords)
        {
            beExclusiveRecords.ForEach(beRecord =>
            {
                // Only a null, empty or whitespace-only name is replaced; an existing name is
                // kept.
                if (beRecord.ProgramName == null || string.IsNullOrEmpty(beRecord.ProgramName.Trim()))
                {
                    beRecord.ProgramName = ProgramDictionary.FindProgramName(beRecord.ProgramId);
                    if (string.IsNullOrEmpty(beRecord.ProgramName))
                    {
                        // Example: if FindProgramName returns nothing for ProgramId P100,
                        // ProgramName becomes P100, so the name is never left empty.
                        beRecord.ProgramName = beRecord.ProgramId;
                    }
                }
            });
        }

        /// <summary>
        /// プログラム詳細を設定する。
        /// </summary>
        /// <param name="beExclusiveRecords">対象の排他制御レコードリスト。</param>
        /// <param name="visibleUserId"><paramref name="beExclusiveRecords"/>のうち参照権限のあるユーザID。</param>
        private static void SetProgramDetails(List<BEExclusiveRecord> beExclusiveRecords, string visibleUserId)
        {
            beExclusiveRecords.ForEach(beRecord =>
            {
                // Dispatch on the record's Name. Names that match none of these kinds leave
                // ProgramDetails as stored.
                if (beRecord.Name == "SystemUser")
                {
                    SetSystemUserDetails(beRecord, visibleUserId);
                }
                else if (beRecord.Name == "AreaUser")
                {
                    SetAreaUserDetails(beRecord, visibleUserId);
                }
                else if (beRecord.Name == "ProgramLevel")
                {
                    SetProgramLevelDetails(beRecord);
                }
                else if (beRecord.Name == "Common_Global_SystemUserMailAccount")
                {
                    SetSystemUserMailAccountDetails(beRecord);
                }
                else if (beRecord.Name == "Common_Global_SystemUserMailNotice")
                {
                    SetSystemUserMailNoticeDetails(beRecord);
                }
                else if (beRecord.Name == "Reminder_Global_Task")
                {
                    SetReminderTaskDetails(beRecord);
                }
                else if (beRecord.Name == "Reminder_Global_Schedule")
                {
                    SetReminderScheduleDetails(beRecord);
                }
            });
        }

        /// <summary>
        /// システムユーザの詳細を設定する。
        /// </summary>
        /// <param name="beRecord">対象の排他制御レコード。</param>
        /// <param name="visibleUserId">参照権限のあるユーザID。</param>
        private static void SetSystemUserDetails(BEExclusiveRecord beRecord, string visibleUserId)
        {
            // For system-user records, ProgramDetails holds the user ID on entry. On a successful
            // lookup it is overwritten with the ID followed by the user's name.
            string userId = beRecord.ProgramDetails;
            if (!string.IsNullOrEmpty(userId))
            {
                BECommonSystemUserCondition beCondition = new BECommonSystemUserCondition();
                beCondition.AppUserRequired = true;
                beCondition.UserId = userId;
                BusinessEntityResult<List<BECommonSystemUser>> beResult = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal().Find_Internal(beCondition);
                if (beResult.Status == BusinessStatus.Success)
                {
                    BECommonSystemUser beUser = beResult.Target[0];
                    // When visibleUserId is set, only the logged-on user's own entry is expanded,
                    // and other rows keep the bare ID.
                    if (string.IsNullOrEmpty(visibleUserId) || visibleUserId == beUser.UserId)
                    {
                        beRecord.ProgramDetails = $"{beUser.UserId} {beUser.Name}";
                    }
                }
            }            
        }

        /// <summary>
        /// 領域ユーザの詳細を設定する。
        /// </summary>
        /// <param name="beRecord">対象の排他制御レコード。</param>
        /// <param name="visibleUserId">参照権限のあるユーザID。</param>
        private static void SetAreaUserDetails(BEExclusiveRecord beRecord, string visibleUserId)
        {
            BECommonAreaUserCondition beCondition = new BECommonAreaUserCondition();
            // Area-user records are looked up by TargetId rather than by ProgramDetails.
            beCondition.Id = beRecord.TargetId;
            var beResult = new BCCommonAreaUser().Find_Internal(beCondition);
            if (beResult.Status == BusinessStatus.Success)
            {
                var beUser = beResult.Target[0];
                if (string.IsNullOrEmpty(visibleUserId) || visibleUserId == beUser.UserId)
                {
                    // On success the details become the user ID followed by the area user's
                    // NameCache. If the status is not Success, the stored text stays.
                    beRecord.ProgramDetails = $"{beUser.UserId} {beUser.NameCache}";
                }
            }
        }

        /// <summary>
        /// プログラムレベルの詳細を設定する。
        /// </summary>
        /// <param name="beRecord">対象の排他制御レコード。</param>
        private static void SetProgramLevelDetails(BEExclusiveRecord beRecord)
        {
            BECommonProgramLevelCondition beCondition = new BECommonProgramLevelCondition();
            beCondition.Level = beRecord.TargetId;
            BusinessEntityResult<List<BECommonProgramLevel>> beResult = new BCCommonProgramLevel().Find(beCondition);
            if (beResult.Status == BusinessStatus.Success)
            {
                BECommonProgramLevel bePLevel = beResult.Target[0];
                // D2 pads the level to two digits: level 3 named Sales becomes "03 Sales".
                beRecord.ProgramDetails = string.Format("{0:D2} {1}", bePLevel.Level, bePLevel.Name);
            }
        }

        /// <summary>
        /// ユーザ別メールアカウントの詳細を設定する。
        /// </summary>
        /// <param name="beRecord">対象の排他制御レコード。</param>
        private static void SetSystemUserMailAccountDetails(BEExclusiveRecord beRecord)
        {
            // If the status is not Success or Target is null, ProgramDetails keeps its stored
            // value.
            var beResult = BCCommonFactory.Instance.CreateBCCommonSystemUserMailAccount().Get(beRecord.TargetId, false);
            if (beResult.Status == BusinessStatus.Success && beResult.Target != null)
            {
                BECommonSystemUserMailAccount target = beResult.Target;
                beRecord.ProgramDetails = $"{target.SystemUserId} {target.Name} {target.Address}";
            }
        }

        /// <summary>
        /// ユーザ別メール通知設定の詳細を設定する。
        /// </summary>
        /// <param name="beRecord">対象の排他制御レコード。</param>
        private static void SetSystemUserMailNoticeDetails(BEExclusiveRecord beRecord)
        {
            // Uses the same mail-account lookup as the account case, but writes only the account
            // name after a notice-settings prefix.
            var beResult = BCCommonFactory.Instance.CreateBCCommonSystemUserMailAccount().Get(beRecord.TargetId, false);
            if (beResult.Status == BusinessStatus.Success && beResult.Target != null)
            {
                BECommonSystemUserMailAccount target = beResult.Target;
                beRecord.ProgramDetails = $"[通知設定] {target.Name}";
            }
        }

        /// <summary>
        /// タスク情報の詳細を設定する。
        /// </summary>
        /// <param name="beRecord">対象の排他制御レコード。</param>
        private static void SetReminderTaskDetails(BEExclusiveRecord beRecord)
        {
            // Task records show the task name after a task prefix; a failed or empty result leaves
            // the details unchanged.
            var beResult = TORMETO.Reminder.BusinessComponent.BCReminderFactory.Instance.CreateBCReminderTask().Get(
                beRecord.TargetId, false);

            if (beResult.Status == BusinessStatus.Success && beResult.Target != null)
            {
                var target = beResult.Target;
                beRecord.ProgramDetails= $"[タスク] {target.Name}";
            }
        }

        /// <summary>
        /// スケジュール情報の詳細を設定する。
        /// </summary>
        /// <param name="beRecord">対象の排他制御レコード。</param>
        private static void SetReminderScheduleDetails(BEExclusiveRecord beRecord)
        {
            // Schedule records show the schedule name after a schedule prefix; a failed or empty
            // result leaves the details unchanged.
            var beResult = TORMETO.Reminder.BusinessComponent.BCReminderFactory.Instance.CreateBCReminderSchedule().Get(
                beRecord.TargetId, false);

            if (beResult.Status == BusinessStatus.Success && beResult.Target != null)
            {
                var target = beResult.Target;
                beRecord.ProgramDetails = $"[スケジュール] {target.Name}";

            }

        }

        /// <summary>
        /// 排他制御レコードを全削除する。
        /// </summary>
        /// <param name="userId">対象のユーザID。</param>
        /// <param name="programId">対象のプログラムID。</param>
        public void Cleanup(string userId, string programId)
        {
            // Deletes using the AppId and UnitId of the captured context together with the given
            // user and program IDs.
            m_DataAccess.Delete(this.m_Context.AppId, this.m_Context.UnitId, userId, programId);
        }
    }
}
