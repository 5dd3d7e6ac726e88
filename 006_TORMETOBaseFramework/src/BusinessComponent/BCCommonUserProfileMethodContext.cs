/*
 * Holds the state for one user-profile business method and performs its reads and writes through
 * DACommonUserProfile. TargetDataAreaScope decides where the work runs. A data area of '*' or none
 * means the shared profile in the current session. Any other name means a master session switched
 * to that area's database. Rows stored per data area carry DataArea '-'. When a read finds other
 * values, MergeForBugfix merges rows with the same user ID and profile key through a temporary
 * config file and rewrites the table.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using TORMETO.BaseFramework.DataAccess;
using System.Text;

namespace TORMETO.BaseFramework.BusinessComponent {

	/// <summary>
	/// <see cref="BCCommonUserProfile"/> クラスのメソッドに対する規約を表すクラスです。
	/// </summary>
	/// <remarks>
	/// <see cref="BCMethodContext"/> のメンバに加え <see cref="Source"/> 等のメンバがあります。
	/// </remarks>
	internal class BCCommonUserProfileMethodContext : BCMethodContext {

		/// <summary>
		/// Captured once when the context is constructed, so every method here uses the BPContext
		/// of the call that created it.
		/// </summary>
		private BPContext m_Context = CallContextAccessor.GetBPContext();

		private DACommonUserProfile m_DataAccess = DACommonFactory.Instance.CreateDACommonUserProfile();

		#region " Ctor "

		/// <summary>
		/// 初期化を行います。
		/// </summary>
		public BCCommonUserProfileMethodContext() : base() { }

		/// <summary>
		/// 引数で指定したオブジェクトを保持するように初期化を行います。
		/// </summary>
		/// <param name="result">結果オブジェクト</param>
		public BCCommonUserProfileMethodContext(BusinessResult result) : base(result) { }

		#endregion

		#region " Properties "

		/// <summary>
		/// 処理対象のオブジェクトを取得または設定します。
		/// </summary>
		public new BECommonUserProfile Target {
			get {
				return (BECommonUserProfile)base.Target;
			}
			set {
				base.Target = value;
			}
		}

		/// <summary>
		/// 処理対象のソースを取得または設定します。
		/// </summary>
		public new BECommonUserProfile Source {
			get {
				return (BECommonUserProfile)base.Source;
			}
			set {
				base.Source = value;
			}
		}

		/// <summary>
		/// 処理対象の検索条件を取得または設定します。
		/// </summary>
		public new BECommonUserProfileCondition Condition {
			get {
				return (BECommonUserProfileCondition)base.Condition;
			}
			set {
				base.Condition = value;
			}
		}

		/// <summary>
		/// Target's data area wins over Condition's when both are set. Returns null when neither
		/// object is present.
		/// </summary>
		public string TargetDataArea {
			get {
				string dataArea = null;
				if (Condition != null) {
					dataArea = Condition.DataArea;
				}
				if (Target != null) {
					dataArea = Target.DataArea;
				}
				return dataArea;
			}
		}
		#endregion

		#region " Methods "

		/// <summary>
		/// 現在設定されている <see cref="BECommonUserProfile"/> の検索条件プロパティにしたがって、<see cref="BECommonUserProfile"/> クラスのインスタンスのリストを返します。
		/// </summary>
		/// <returns></returns>
		public List<BECommonUserProfile> Find() {

			// A SharedProgramId on the condition selects that program's profiles; otherwise the
			// current program ID is used.
			string appId = (this.Condition != null ? this.Condition.SharedProgramId : null) ?? m_Context.AppId;

			List<BECommonUserProfile> beUserProfiles = null;

			this.TargetDataAreaScope(commonProfile => {

				beUserProfiles = this.FindCore(appId, commonProfile);
			});

			return beUserProfiles;
		}

		private List<BECommonUserProfile> FindCore(string appId, bool commonProfile) {

			List<BECommonUserProfile> beUserProfiles = this.SelectForBugfix(commonProfile, appId, this.Condition, false, false);

			if (!commonProfile) {

				// Per-area rows are stored with DataArea '-', so the results are relabelled with
				// m_Context.DatabaseName, the database the scope switched to.
				beUserProfiles.ForEach(p => p.DataArea = m_Context.DatabaseName);
			}

			return beUserProfiles;
		}

		private List<BECommonUserProfile> SelectForBugfix(bool commonProfile, string appId, BECommonUserProfileCondition beCondition, bool withUpdlock, bool ignoreContents) {
            BECommonUserProfileCondition beCdtn = beCondition;
			// Per-area rows are searched without a data-area filter. beCdtn is the same object as
			// beCondition, so the caller's data area is put back before returning.
			string originalDataArea = null;
			if (!commonProfile) {
				originalDataArea = beCdtn.DataArea;
				beCdtn.DataArea = string.Empty;
			}

			List<BECommonUserProfile> beUserProfiles = m_DataAccess.Select(appId, beCondition, withUpdlock, ignoreContents);
			if (!commonProfile) {
				// Per-area rows are expected to carry '-'. Any other value triggers a merge of the
				// whole table, followed by a fresh read with the same condition.
				if (beUserProfiles.Any(p => p.DataArea != "-")) {
					//	不具合あり
					//	ここで対処する。
					this.MergeForBugfix();
					beUserProfiles = m_DataAccess.Select(appId, beCondition, withUpdlock, ignoreContents);
				}
				beCdtn.DataArea = originalDataArea;
			}
			return beUserProfiles;
		}

		/// <summary>
		/// 現在設定されている <see cref="BECommonUserProfile"/> の更新プロパティにしたがって、更新を行います。
		/// </summary>
		/// <remarks>
		/// <para>存在しなければ登録し、存在すれば更新します。</para>
		/// </remarks>
		public void Save(string sharedProgramId = null) {

            // sharedProgramId, when given, replaces the context's program ID for the write.
            string appId = sharedProgramId ?? m_Context.AppId;

            this.TargetDataAreaScope(commonProfile => {

                this.SaveCore(appId, commonProfile);
            });
        }

		private void SaveCore(string appId, bool commonProfile) {

			if (!commonProfile) {
				//	ユーザープロファイルの書出し時は固定値を使用する
				Target.DataArea = "-";
			}

			BECommonUserProfileCondition beCdtn;
			beCdtn = new BECommonUserProfileCondition();
			beCdtn.UserId = Target.UserId;
			beCdtn.DataArea = Target.DataArea;
			beCdtn.ProfileKey = Target.ProfileKey;
			// Reads with the update-lock flag set. Only the count of rows matching user ID, data
			// area and profile key is used.
			List<BECommonUserProfile> beUserProfiles = this.SelectForBugfix(commonProfile, appId, beCdtn, true, true);
			if (beUserProfiles.Count == 0) {
				m_DataAccess.Insert(appId, Target);
			} else if (beUserProfiles.Count == 1) {
				m_DataAccess.Update(appId, Target);
			}
		}

		/// <summary>
		/// 現在設定されている検索条件に一致するユーザープロファイル情報を削除します。
		/// </summary>
		public void Cleanup() {
			// Runs in whatever session the caller opened and deletes the matching rows one by one
			// under the current program ID.
			List<BECommonUserProfile> beUserProfiles = m_DataAccess.Select(m_Context.AppId, Condition, true, true);
			foreach (BECommonUserProfile beUserProfile in beUserProfiles) {
				m_DataAccess.Delete(m_Context.AppId, beUserProfile);
			}
		}

		public void Convert(string dataArea) {

			// Nothing is converted for a null, empty or system-area name.
			if (string.IsNullOrEmpty(dataArea) || BECommonDataArea.IsSystemAreaName(dataArea)) {
				return;
			}

			List<BECommonUserProfile> userProfiles = null;

			m_Context.OpenSystemSession();

			try {
				// FindCore is called with commonProfile true. The rows are read from the system
				// database filtered by this data area, without the per-area relabelling.
				Condition = new BECommonUserProfileCondition(){ DataArea = dataArea };
				userProfiles = this.FindCore(m_Context.AppId, true);

				// The rows being copied are removed from the system database before the session is
				// closed.
				foreach (BECommonUserProfile up in userProfiles) {
					m_DataAccess.Delete(m_Context.AppId, up);
				}
			} finally {
				m_Context.CloseSession();
			}

			// Runs in the caller's session after the system session closes, tidying existing
			// per-area rows before the copies are written.
			MergeForBugfix();

			// If the system database held no rows for the area, only the merge above takes effect.
			if (userProfiles == null || userProfiles.Count <= 0) {
				return;
			}

			foreach (BECommonUserProfile up in userProfiles) {

				// Each copy gets the fixed per-area marker '-', then is inserted or updated by the
				// same count rule as SaveCore.
				up.DataArea = "-";

				BECommonUserProfileCondition cdtn = new BECommonUserProfileCondition();
				cdtn.UserId = up.UserId;
				cdtn.DataArea = up.DataArea;
				cdtn.ProfileKey = up.ProfileKey;
				List<BECommonUserProfile> userProfilesSearched = m_DataAccess.Select(m_Context.AppId, cdtn, true, true);

				if (userProfilesSearched.Count == 0) {
					m_DataAccess.Insert(m_Context.AppId, up);
				} else if (userProfilesSearched.Count == 1) {
					m_DataAccess.Update(m_Context.AppId, up);
				}
			}
		}

		/// <summary>
		/// Example: Target.DataArea 'X' opens a master session, switches to database X and calls
		/// the action with false. '*' or an empty name calls the action with true in the current
		/// session. The session opened here is closed even when the action throws.
		/// </summary>
		private void TargetDataAreaScope(Action<bool> profileAction) {
			string dataArea = this.TargetDataArea;

			if (dataArea == "*" || string.IsNullOrEmpty(dataArea)) {

				profileAction(true);

			} else {

				m_Context.OpenMasterSession();

				try {
					m_Context.ChangeDatabase(dataArea);
					profileAction(false);
				} finally {
					m_Context.CloseSession();
				}
			}
		}

		/// <summary>
		/// データ領域毎に存在する、ユーザープロファイル情報を更新し、データ領域毎に重複して存在したユーザープロファイル情報の不備を修正します。
		/// </summary>
		public void MergeForBugfix() {
			
			bool active = false;
			bool succeeded = false;
			// Begins a transaction only when none is active. Otherwise this method joins the
			// caller's transaction and neither commits nor rolls back.
			if (!m_Context.IsInTransaction) {
				m_Context.BeginTransaction();
				active = true;
			}
			try {

				// Reads every row for the program, with a null condition and the update-lock flag
				// set.
				List<BECommonUserProfile> userProfiles = m_DataAccess.Select(m_Context.AppId, null, true, false);

				// Returns when there are no rows or all rows already carry '-'. succeeded stays
				// false, so a transaction begun here is rolled back, with nothing written.
				if (userProfiles.Count <= 0 || userProfiles.TrueForAll(p => p.DataArea == "-")) {
					return;
				}
				
				// If the collation cannot be read, case-sensitive is assumed, which enables the
				// user ID folding below.
				DatabaseCollationType collation = DatabaseCollationType.SensitiveCase;
				BusinessResult<DatabaseCollationType> result = new BCDatabaseManager().GetDatabaseCollation(m_Context.DatabaseName);
				if (result.Status == BusinessStatus.Ok) {
					collation = result.BusinessValue;
				}
				
				if (collation == DatabaseCollationType.SensitiveCase) {
					// Maps each upper-cased user ID to the spelling registered as a system user
					// for this program.
					Dictionary<string, string> userNames = new Dictionary<string, string>();
					{
						BECommonSystemUserCondition userCondition = new BECommonSystemUserCondition();
						userCondition.AppUserRequired = true;
						userCondition.AppId = m_Context.AppId;
						userCondition.IgnoreBuiltinUsers = true;
						BusinessEntityResult<List<BECommonSystemUser>> result1 = BCCommonFactory.Instance.CreateBCCommonSystemUserInternal().Find_Internal(userCondition);
						if (result1.Status == BusinessStatus.Ok) {
							foreach (BECommonSystemUser user in result1.Target) {
								string userName = user.UserId;
								userNames[userName.ToUpperInvariant()] = userName;
							}
						}
					}
					// Example: system user 'Taro' and profiles for 'TARO' and 'taro' all become
					// 'Taro'. An ID with no system user keeps the spelling of its first profile,
					// and later case variants take that spelling.
					foreach (BECommonUserProfile bp in userProfiles) {
						string upper = bp.UserId.ToUpperInvariant();
						string userName;
						if (userNames.TryGetValue(upper, out userName)) {
							bp.UserId = userName;
						} else {
							userNames.Add(upper, bp.UserId);
						}
					}
				}
				
				// Groups profiles by user ID, then by profile key. Each innermost list becomes at
				// most one merged row.
				Dictionary<string, Dictionary<string, List<BECommonUserProfile>>> collection = new Dictionary<string, Dictionary<string, List<BECommonUserProfile>>>();
				foreach (BECommonUserProfile bp in userProfiles) {
					Dictionary<string, List<BECommonUserProfile>> profileKeyToUserProfiles;
					if (!collection.TryGetValue(bp.UserId, out profileKeyToUserProfiles)) {
						profileKeyToUserProfiles = new Dictionary<string, List<BECommonUserProfile>>();
						collection.Add(bp.UserId, profileKeyToUserProfiles);
					}

					List<BECommonUserProfile> list;
					if (!profileKeyToUserProfiles.TryGetValue(bp.ProfileKey, out list)) {
						list = new List<BECommonUserProfile>();
						profileKeyToUserProfiles.Add(bp.ProfileKey, list);
					}

					list.Add(bp);
				}

				List<BECommonUserProfile> mergedUserProfiles = new List<BECommonUserProfile>();
				foreach (KeyValuePair<string, Dictionary<string, List<BECommonUserProfile>>> kv1 in collection) {

					Dictionary<string, List<BECommonUserProfile>> profileKeyToUserProfiles = kv1.Value;

					// Every group uses the same work file path. MergeCore deletes the file
					// afterwards, so the next group starts empty.
					string mergeFile = Path.Combine(Tool.GetWorkDirectory(null, true), "MergingUserProfile.config");

					foreach (KeyValuePair<string, List<BECommonUserProfile>> kv2 in profileKeyToUserProfiles) {

						List<BECommonUserProfile> list = kv2.Value;
						// Sorted oldest first, so settings from later-updated profiles overwrite
						// earlier ones in MergeCore.
						list.Sort((p1, p2) => p1.UpdateTime.CompareTo(p2.UpdateTime));

						BECommonUserProfile merged = MergeCore(mergeFile, list);

						if (merged != null) {

							mergedUserProfiles.Add(merged);
						}
					}
				}

				// The program's rows are replaced only when at least one merged row was produced.
				// Groups whose merge returned null are not reinserted.
				if (0 < mergedUserProfiles.Count) {

					m_DataAccess.DeleteAll(m_Context.AppId);
					mergedUserProfiles.ForEach(beMerged => m_DataAccess.Insert(m_Context.AppId, beMerged));
				}
				succeeded = true;

			} finally {

				// Commits or rolls back only when this method began the transaction.
				if (active) {
					if (succeeded) {
						m_Context.CommitTransaction();
					} else {
						m_Context.RollbackTransaction();
					}
				}
			}
		}

		/// <summary>
		/// Builds one profile from a list ordered by UpdateTime. Example with A, B and C: A is
		/// written straight to the merge file. B and C are each written to the temp file and all
		/// their entries copied onto the merge file. An entry present in several profiles keeps C's
		/// value, and entries found only in A or B survive.
		/// </summary>
		private static BECommonUserProfile MergeCore(string mergeFile, List<BECommonUserProfile> profiles) {
			
			BECommonUserProfile merged = null;

			string tempFile = Path.Combine(Path.GetDirectoryName(mergeFile), Path.GetFileNameWithoutExtension(mergeFile) + ".temp");
			try {

				//	Merge the Profile settings.
				foreach (BECommonUserProfile profile in profiles) {

					if (!File.Exists(mergeFile)) {
						//	An initial copy can be created by simple copying.
						profile.WriteProfile(mergeFile);
					} else {

						if (profile.WriteProfile(tempFile)) {

							using (ProfileSettings dest = new ProfileSettings(mergeFile))
							using (ProfileSettings src = new ProfileSettings(tempFile))
							{
								foreach (string sectionName in src.Sections.Names) {
									ProfileSection section = src.Sections[sectionName];
									foreach (string entryName in section.Entries.Keys) {
										ProfileEntry entry = section.Entries[entryName];

										dest.Sections[sectionName].Entries[entryName].SetString(entry.GetString());
									}
								}
								dest.Save();
							}
						}
					}
				}

				// Null is returned when no merge file was ever written. Otherwise the merged row
				// takes user ID and profile key from the first profile and DataArea '-'.
				if (File.Exists(mergeFile)) {

					merged = new BECommonUserProfile();
					if (0 < profiles.Count) {
						merged.UserId = profiles[0].UserId;
						merged.DataArea = "-";
						merged.ProfileKey = profiles[0].ProfileKey;
					}

					merged.ReadProfile(mergeFile);
				}

			} finally {

				// Both files are removed even on failure; the next call relies on mergeFile being
				// absent so it starts a fresh merge.
				File.Delete(mergeFile);
				File.Delete(tempFile);
			}
			return merged;
		}
		#endregion
	}
}
