/*
 * Writes the operation-log entries collected on a BPContext either as parameterized INSERTs into
 * Common_Unit_OpLog and Common_Unit_OpLogDetail or as JSON batches sent through a SaaS command.
 * The public Entry and EntryForSystem differ only in which session they open. Both funnel into the
 * private Entry, which opens the session, wraps EntryCore in one transaction and closes the
 * session if it was opened. EntryCore resolves the caller's computer and program names from the
 * session's caller id and picks one of three writers by DatabaseFactory.ServerType and
 * SaasClientType. Every writer renders each entry's summary through ParseSummary and skips entries
 * whose summary comes back null. The direct-database writer reserves a block of ids through
 * GenerateNewId before inserting, while the SaaS writers send no ids.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Security.Permissions;
using System.Data;
using System.Data.Common;
using Newtonsoft.Json.Linq;

namespace TORMETO.BaseFramework.DB
{
	/// <summary>
	/// 操作ログの出力を処理するストラテジーの実装クラスです。
	/// </summary>
	[DebuggerStepThrough]
	[SecurityPermission(SecurityAction.LinkDemand, Flags = SecurityPermissionFlag.Infrastructure)]
	public class DatabaseOpLog : IDatabaseOpLog
	{
		/// <summary>操作ログテーブル名</summary>
		private const string OpLogTable = "Common_Unit_OpLog";

		/// <summary>クラウド環境時のデフォルトバッファサイズ</summary>
		private const int DefaultSaasBuffedCount = 1000;

		/// <summary>
		/// Shared strategy returned by Instance; it starts as this class, can be swapped for
		/// another IDatabaseOpLog through the setter, and is restored by ResetInstance.
		/// </summary>
		private static IDatabaseOpLog s_Singleton = new DatabaseOpLog();

		private static object s_Synchronization = new object();

		/// <summary>
		/// Columns and VALUES placeholders pair up by position; every @ name here must also be
		/// added in PrepareEntryCommand, because CommandParameter looks parameters up by these
		/// exact names.
		/// </summary>
		private static string EntryCommand = "INSERT INTO Common_Unit_OpLog (Id, AppId, UnitId, LogLevel, LogType, UserId, ComputerName, ProgramId, ProgramName, Summary, TargetEntityName, TargetEntityId, TargetEntityOrgId, UpdateTime, DataArea) VALUES (@Id, @AppId, @UnitId, @LogLevel, @LogType, @UserId, @ComputerName, @ProgramId, @ProgramName, @Summary, @TargetEntityName, @TargetEntityId, @TargetEntityOrgId, @UpdateTime, @DataArea)";

		/// <summary>
		/// Same pairing rule as EntryCommand, with parameters supplied by PrepareDetailCommand;
		/// RowNo numbers the details of one OpLogId starting at 1.
		/// </summary>
		private static string DetailCommand = "INSERT INTO Common_Unit_OpLogDetail (OpLogId, UnitId, RowNo, ItemName, OldValue, NewValue) VALUES (@OpLogId, @UnitId, @RowNo, @ItemName, @OldValue, @NewValue)";

		/// <summary>操作ログの出力における処理シーケンスを表す<see cref="IDatabaseOpLog"/>型のオブジェクトを取得または設定します。</summary>
		public static IDatabaseOpLog Instance
		{
			get { return s_Singleton; }
			set { s_Singleton = value; }
		}

		/// <summary>
		/// FWに登録されている操作ログのデフォルトストラテジーを登録します。
		/// </summary>
		public static void ResetInstance()
		{
			Instance = new DatabaseOpLog();
		}

		/// <summary>
		/// Private, so the only instances are the ones this class creates for the singleton and in
		/// ResetInstance.
		/// </summary>
		private DatabaseOpLog()
		{
		}

		/// <summary>
		/// データベースへ操作ログを出力するメソッドの実装です。
		/// </summary>
		/// <param name="context">操作ログを出力する業務コンテキスト情報</param>
		/// <param name="summaryFormat">業務処理において要約情報のひな型。パラメータの置き換えを行う。</param>
		/// <param name="logLevel">操作ログのレベル。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="logType">操作ログの種別。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="entityName">データベースへ出力するデータオブジェクトの名称</param>
		public void Entry(BPContext context, string summaryFormat, OperationLogLevel logLevel, OperationLogType logType, string entityName)
		{
			// The session open is passed as a delegate rather than called here, so that it runs
			// inside the try block of the shared Entry, where the cleanup flags are tracked.
			Action openSession = () => context.OpenOpLogSession();
			// Passes null for dataArea; only EntryForSystem supplies one.
			Entry(context, summaryFormat, logLevel, logType, entityName, null, openSession);
		}

		/// <summary>
		/// データベースへ操作ログを出力するメソッドの実装です。
		/// </summary>
		/// <param name="context">操作ログを出力する業務コンテキスト情報</param>
		/// <param name="summaryFormat">業務処理において要約情報のひな型。パラメータの置き換えを行う。</param>
		/// <param name="logLevel">操作ログのレベル。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="logType">操作ログの種別。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="entityName">データベースへ出力するデータオブジェクトの名称</param>
		/// <param name="dataArea">業務処理において出力対象データの絞込みに用いた情報。ネットワークIDを指定</param>
		public void EntryForSystem(BPContext context, string summaryFormat, OperationLogLevel logLevel, OperationLogType logType, string entityName, string dataArea)
		{
			// Identical to Entry except that a system session is opened and the caller's data area
			// is stored with each row.
			Action openSession = () => context.OpenSystemSession();
			Entry(context, summaryFormat, logLevel, logType, entityName, dataArea, openSession);
		}

		/// <summary>
		/// データベースへ操作ログを出力するメソッドの実装です。
		/// </summary>
		/// <param name="context">操作ログを出力する業務コンテキスト情報</param>
		/// <param name="summaryFormat">業務処理において要約情報のひな型。パラメータの置き換えを行う。</param>
		/// <param name="logLevel">操作ログのレベル。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="logType">操作ログの種別。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="entityName">データベースへ出力するデータオブジェクトの名称</param>
		/// <param name="dataArea">業務処理において出力対象データの絞込みに用いた情報。ネットワークIDを指定</param>
		/// <param name="openSession">トランザクション発行直前に呼び出すセッション開始処理</param>
		private static void Entry(BPContext context, string summaryFormat, OperationLogLevel logLevel, OperationLogType logType, string entityName, string dataArea, Action openSession)
		{
			// 業務コンテキストは必須
			if (context == null)
			{
				throw new ArgumentNullException("context", "引数 context に null を指定することはできません。");
			}

			// 要約情報ひな型文字列は必須
			if (summaryFormat == null)
			{
				throw new ArgumentNullException("summaryFormat", "引数 summaryFormat に null を指定することはできません。");
			}

			// These flags let the catch and finally blocks undo only the steps that happened. If
			// openSession throws, nothing is rolled back or closed. If BeginTransaction throws,
			// the session is closed but no rollback is attempted.
			bool isSessionOpened = false;
			bool isTransactionStarted = false;
			try
			{
				openSession();
				isSessionOpened = true;
				context.BeginTransaction();
				isTransactionStarted = true;
				// EntryCore reads context.Session, so it must run after openSession. Every
				// statement it issues through that session, including the id reservation in
				// GenerateNewId, falls inside this one transaction.
				EntryCore(context, summaryFormat, logLevel, logType, entityName, dataArea);
				context.CommitTransaction();
			}
			catch
			{
				if (isTransactionStarted)
				{
					context.RollbackTransaction();
				}
				// A bare throw keeps the original exception and stack trace after the rollback.
				throw;
			}
			finally
			{
				if (isSessionOpened)
				{
					// Runs on success and failure alike, so a session opened here is not left open
					// when Entry returns or throws.
					context.CloseSession();
				}
			}
		}

		/// <summary>
		/// 実効するSaaS接続モードに対応したバッファサイズを取得します。
		/// </summary>
		/// <param name="appId">取得対象のアプリケーション名</param>
		/// <returns>バッファサイズ</returns>
		private static int GetSaasBuffedCount(string appId)
		{
			// Without an application id there is no profile to read, so the default of 1000
			// entries per batch is used.
			if (string.IsNullOrEmpty(appId))
			{
				return DefaultSaasBuffedCount;
			}

			using (var profileSetting = ProfileSettings.CreateCommonProfile(appId))
			{
				// Reads SaasClient/BuffedCount from the common profile and passes 1000 as the
				// default to GetInt; the profile is disposed before the value is returned.
				return profileSetting.Sections["SaasClient"].Entries["BuffedCount"].GetInt(DefaultSaasBuffedCount);
			}
		}

		/// <summary>
		/// データベースへ操作ログを出力するメソッドの実装です。
		/// </summary>
		/// <param name="context">操作ログを出力する業務コンテキスト情報</param>
		/// <param name="summaryFormat">業務処理において要約情報のひな型。パラメータの置き換えを行う。</param>
		/// <param name="logLevel">操作ログのレベル。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="logType">操作ログの種別。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="entityName">データベースへ出力するデータオブジェクトの名称</param>
		/// <param name="dataArea">業務処理において出力対象データの絞込みに用いた情報。ネットワークIDを指定</param>
		private static void EntryCore(BPContext context, string summaryFormat, OperationLogLevel logLevel, OperationLogType logType, string entityName, string dataArea)
		{
			DatabaseSession dbSession = context.Session;
			// The caller id is parsed as named settings; keys found there override the computer
			// name taken from the session and fill in the program details.
			CallerIdSettings callerId = CallerIdSettings.Parse(dbSession.CallerId);

			string computerName = context.Session.ComputerName;
			string programId = string.Empty;
			string programName = string.Empty;
			if (callerId.ContainsKey("ComputerName"))
			{
				computerName = callerId["ComputerName"];
			}
			if (callerId.ContainsKey("ProgramId"))
			{
				programId = callerId["ProgramId"];
				// An empty ProgramId is still recorded, but no name lookup is attempted, so
				// programName stays empty.
				if (0 < programId.Length)
				{
					programName = ProgramDictionary.FindProgramName(programId);
				}
			}

			// Checked after the dictionary lookup, so an ad hoc name always wins over the name
			// found for ProgramId.
			if (callerId.ContainsKey("AdhocProgramName"))
			{
				programName = callerId["AdhocProgramName"];
			}

			// Only the SaaS server type branches further. Legacy sends dictionaries serialized by
			// Json.NET, and Rest sends JObject payloads. Any other SaaS client type throws, and
			// every non-SaaS server writes through prepared SQL.
			if ((DatabaseServerType)DatabaseFactory.ServerType == DatabaseServerType.SaaS)
			{
				switch ((SaasClientType)DatabaseFactory.SaasClientType)
				{
					case SaasClientType.Legacy:
						EntryCore_SaasClient(context, summaryFormat, logLevel, logType, entityName, dataArea, dbSession, computerName, programId, programName);
						break;
					case SaasClientType.Rest:
						EntryCore_SaasClient2(context, summaryFormat, logLevel, logType, entityName, dataArea, dbSession, computerName, programId, programName);
						break;
					default:
						throw new InvalidOperationException(string.Format("{0}.{1} は DatabaseFactory.ServerType が {2} かつ DatabaseFactory.SaasClientType が {3} の場合に使用できません。"
							, typeof(DatabaseOpLog).Name, "EntryCore", DatabaseFactory.ServerType, DatabaseFactory.SaasClientType));
				}
			}
			else
			{
				EntryCore_Default(context, summaryFormat, logLevel, logType, entityName, dataArea, dbSession, computerName, programId, programName);
			}

		}

		/// <summary>
		/// データベースへ操作ログを出力するメソッドの実装です。
		/// </summary>
		/// <param name="context">操作ログを出力する業務コンテキスト情報</param>
		/// <param name="summaryFormat">業務処理において要約情報のひな型。パラメータの置き換えを行う。</param>
		/// <param name="logLevel">操作ログのレベル。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="logType">操作ログの種別。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="entityName">データベースへ出力するデータオブジェクトの名称</param>
		/// <param name="dataArea">業務処理において出力対象データの絞込みに用いた情報。ネットワークIDを指定</param>
		/// <param name="dbSession">操作ログを出力するデータベースセッション情報</param>
		/// <param name="computerName">呼出元コンピューター名</param>
		/// <param name="programId">呼出元プログラムID</param>
		/// <param name="programName">呼出元プログラム名</param>
		private static void EntryCore_Default(BPContext context, string summaryFormat, OperationLogLevel logLevel, OperationLogType logType, string entityName, string dataArea, DatabaseSession dbSession, string computerName, string programId, string programName)
		{
			// パラメータは一度だけ Prepare してループでは値代入のみ行います
			IDbCommand dbCommand = dbSession.CreateCommand();
			// Stays null unless some entry has detail rows, so the finally block checks it before
			// disposing.
			IDbCommand detailCommand = null;
			try
			{
				PrepareEntryCommand(dbSession, dbCommand);

				// 生成したパラメータにエントリごと変更しない情報をセットします
				CommandParameter(dbCommand, "@AppId").Value = context.AppId;
				CommandParameter(dbCommand, "@UnitId").Value = context.UnitId;
				CommandParameter(dbCommand, "@UserId").Value = context.LogOnUserId;
				CommandParameter(dbCommand, "@DataArea").Value = TableGateway.ToDBString(dataArea);
				CommandParameter(dbCommand, "@ComputerName").Value = computerName;
				CommandParameter(dbCommand, "@ProgramId").Value = programId;
				CommandParameter(dbCommand, "@ProgramName").Value = programName;

				// 操作ログエントリ単位でデータベース更新を行います
				int id = GenerateNewId(context);

				// Decides only whether the detail statement needs preparing at all; when no entry
				// has details, no detail command is created.
				if (context.OpLogEntries.Any(x => 0 < x.Details.Count))
				{
					detailCommand = dbSession.CreateCommand();
					PrepareDetailCommand(dbSession, detailCommand);
				}

				// Ids come from a block reserved for all OpLogEntries, and id advances only for
				// written entries. With 5 entries reserved as 101–105 and one skipped, the written
				// rows get 101–104 and 105 is not used.
				foreach (var entry in context.OpLogEntries)
				{
					// 追加対象の操作ログ情報をセットします。
					string summary = ParseSummary(entry.SummaryFormat ?? summaryFormat, entry);
					// A null summary means the format still contains '@' and the entry had no
					// summary values; such entries produce neither a main row nor detail rows.
					if (summary != null)
					{
						// サマリーを超える文字数をマスクして縮約する
						summary = StringTool.GetSubString(summary, 0, 256);

						// 作業エントリを出力します。
						InsertOpLog(dbCommand, id, logLevel, logType, summary, entityName, entry);

						// 操作ログエントリに明細情報が含まれている場合は、出力します。
						if (detailCommand != null)
						{
							// Details take the id of the main row just inserted, which links them
							// through OpLogId.
							InsertOpLogDetails(detailCommand, id, context.UnitId, entry);
						}
						// Incremented only after a row is written, so ids stay consecutive across
						// the written entries.
						id++;
					}
				}
			}
			finally
			{
				// Both commands are disposed even when an insert throws; the exception still
				// reaches Entry, which rolls back.
				if (detailCommand != null)
				{
					detailCommand.Dispose();
				}
				dbCommand.Dispose();
			}
		}

		/// <summary>
		/// データベースへ操作ログを出力するメソッドの実装です。
		/// <para>データベースはクラウド環境です。</para>
		/// </summary>
		/// <param name="context">操作ログを出力する業務コンテキスト情報</param>
		/// <param name="summaryFormat">業務処理において要約情報のひな型。パラメータの置き換えを行う。</param>
		/// <param name="logLevel">操作ログのレベル。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="logType">操作ログの種別。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="entityName">データベースへ出力するデータオブジェクトの名称</param>
		/// <param name="dataArea">業務処理において出力対象データの絞込みに用いた情報。ネットワークIDを指定</param>
		/// <param name="dbSession">操作ログを出力するデータベースセッション情報</param>
		/// <param name="computerName">呼出元コンピューター名</param>
		/// <param name="programId">呼出元プログラムID</param>
		/// <param name="programName">呼出元プログラム名</param>
		private static void EntryCore_SaasClient(
			BPContext context,
			string summaryFormat,
			OperationLogLevel logLevel,
			OperationLogType logType,
			string entityName,
			string dataArea,
			DatabaseSession dbSession,
			string computerName,
			string programId,
			string programName)
		{
			// Pending payloads for the current batch; the list is cleared after each flush.
			List<Dictionary<string, object>> entries = new List<Dictionary<string, object>>();

			// Batch size comes from the profile of the context's application, 1000 by default.
			int saasBuffedCount = GetSaasBuffedCount(context.AppId);

			foreach (var entry in context.OpLogEntries)
			{
				string summary = ParseSummary(entry.SummaryFormat ?? summaryFormat, entry);
				if (summary != null)
				{
					// サマリーを超える文字数をマスクして縮約する
					summary = StringTool.GetSubString(summary, 0, 256);

					Dictionary<string, object> oplog = new Dictionary<string, object>();
					oplog["appid"] = context.AppId;
					oplog["unit_id"] = context.UnitId;
					// Arguments are written first as defaults; the entry's own Level and Type
					// replace them below when present.
					oplog["loglevel"] = (short)logLevel;
					oplog["logtype"] = (short)logType;
					oplog["userid"] = context.LogOnUserId;
					oplog["dataarea"] = TableGateway.ToDBString(dataArea);
					oplog["computername"] = computerName;
					oplog["programid"] = programId;
					oplog["programname"] = programName;
					// A null or empty entity name is stored as DBNull rather than as an empty
					// string.
					oplog["targetentityname"] = !string.IsNullOrEmpty(entityName) ? (object)entityName : DBNull.Value;
					if (entry.Level != null)
					{
						oplog["loglevel"] = (short)entry.Level.Value;
					}

					if (entry.Type != null)
					{
						oplog["logtype"] = (short)entry.Type.Value;
					}
					oplog["summary"] = summary;
					oplog["targetentityid"] = entry.TargetEntityId;
					oplog["targetentityorgid"] = entry.TargetEntityOrgId;
					oplog["updatetime"] = DateTime.Now.ToString("yyyy/MM/dd HH:mmm:ss.fff", System.Globalization.DateTimeFormatInfo.InvariantInfo);

					// Details keep the entry's order in the array; unlike the direct-database
					// path, no row number is sent.
					Dictionary<string, object>[] logdetails = new Dictionary<string, object>[entry.Details.Count];
					for (int index = 0; index < entry.Details.Count; index++)
					{
						OpLogEntry.LogDetail detail = entry.Details[index];
						Dictionary<string, object> leaf = new Dictionary<string, object>();
						leaf["itemname"] = detail.ItemName;
						leaf["oldvalue"] = detail.SourceValue;
						leaf["newvalue"] = detail.TargetValue;
						logdetails[index] = leaf;
					}
					Dictionary<string, object> item = new Dictionary<string, object>();
					item["oplog"] = oplog;
					item["details"] = logdetails;

					entries.Add(item);
				}
				// Checked after every entry, skipped ones included. With a buffer of 1000 and 2500
				// written entries, batches of 1000, 1000 and 500 are sent, the last one by the
				// flush after the loop.
				if (saasBuffedCount == entries.Count)
				{
					BatchEntries_SaasClient(dbSession, entries);
					entries.Clear();
				}
			}
			// Sends whatever is left below the batch size. Nothing is sent when every entry was
			// skipped or the count was an exact multiple that has already been flushed.
			if (0 < entries.Count)
			{
				BatchEntries_SaasClient(dbSession, entries);
			}
		}

		/// <summary>
		/// データベースへ操作ログを出力するメソッドの実装です。
		/// <para>データベースはクラウド環境です。</para>
		/// </summary>
		/// <param name="context">操作ログを出力する業務コンテキスト情報</param>
		/// <param name="summaryFormat">業務処理において要約情報のひな型。パラメータの置き換えを行う。</param>
		/// <param name="logLevel">操作ログのレベル。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="logType">操作ログの種別。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="entityName">データベースへ出力するデータオブジェクトの名称</param>
		/// <param name="dataArea">業務処理において出力対象データの絞込みに用いた情報。ネットワークIDを指定</param>
		/// <param name="dbSession">操作ログを出力するデータベースセッション情報</param>
		/// <param name="computerName">呼出元コンピューター名</param>
		/// <param name="programId">呼出元プログラムID</param>
		/// <param name="programName">呼出元プログラム名</param>
		private static void EntryCore_SaasClient2(
			BPContext context,
			string summaryFormat,
			OperationLogLevel logLevel,
			OperationLogType logType,
			string entityName,
			string dataArea,
			DatabaseSession dbSession,
			string computerName,
			string programId,
			string programName)
		{
			// This path uses the fixed 1000 rather than the profile setting read by the Legacy
			// path.
			int batchEntrounCount = DefaultSaasBuffedCount;
			int count = 0;
			int skipCount = 0;
			while (true)
			{
				// Skip/Take pages through OpLogEntries by position. With 2500 entries the pages
				// start at 0, 1000 and 2000, and the empty page at 3000 ends the loop.
				var bufferedEntries = context.OpLogEntries.Skip(skipCount).Take(batchEntrounCount);
				if (!bufferedEntries.Any())
				{
					break;
				}

				// Payload shape is
				// {"func":"insert_oplog_entry2","args":{"entries":[{"oplog":{...},"details":[...]}]}},
				// the same shape the Legacy path builds from dictionaries.
				JObject json = new JObject(); // パラメータJSONオブジェクト
				json.Add("func", "insert_oplog_entry2");
				JObject jsonArgs = new JObject();
				json.Add("args", jsonArgs);
				JArray jsonEntries = new JArray();
				jsonArgs.Add("entries", jsonEntries);

				foreach (var entry in bufferedEntries)
				{
					string summary = ParseSummary(entry.SummaryFormat ?? summaryFormat, entry); // 要約情報
					// Unlike the other writers, an empty summary is also skipped here, and the
					// summary is not shortened to 256 characters.
					if (!string.IsNullOrEmpty(summary))
					{
						JObject jsonOpLog = new JObject();
						jsonOpLog.Add("appid", context.AppId);
						jsonOpLog.Add("unit_id", context.UnitId);
						// The entry's own Level and Type take precedence; the call arguments are
						// the fallback.
						jsonOpLog.Add("loglevel", entry.Level.HasValue ? (short)entry.Level.Value : (short)logLevel);
						jsonOpLog.Add("logtype", entry.Type.HasValue ? (short)entry.Type.Value : (short)logType);
						jsonOpLog.Add("userid", context.LogOnUserId);
						// A null or empty data area or entity name becomes JSON null; dataArea is
						// not passed through TableGateway.ToDBString on this path.
						jsonOpLog.Add("dataarea", !string.IsNullOrEmpty(dataArea) ? dataArea : null);
						jsonOpLog.Add("computername", computerName);
						jsonOpLog.Add("programid", programId);
						jsonOpLog.Add("programname", programName);
						jsonOpLog.Add("targetentityname", !string.IsNullOrEmpty(entityName) ? entityName : null);
						jsonOpLog.Add("summary", summary);
						jsonOpLog.Add("targetentityid", entry.TargetEntityId);
						jsonOpLog.Add("targetentityorgid", entry.TargetEntityOrgId);
						jsonOpLog.Add("updatetime", DateTime.Now.ToString("yyyy/MM/dd HH:mmm:ss.fff", System.Globalization.DateTimeFormatInfo.InvariantInfo));

						JArray jsonDetails = new JArray();
						foreach (var detail in entry.Details)
						{
							JObject jsonDetail = new JObject();
							jsonDetail.Add("itemname", detail.ItemName);
							jsonDetail.Add("oldvalue", detail.SourceValue);
							jsonDetail.Add("newvalue", detail.TargetValue);
							jsonDetails.Add(jsonDetail);
						}

						JObject jsonEntry = new JObject();
						jsonEntry.Add("oplog", jsonOpLog);
						jsonEntry.Add("details", jsonDetails);
						jsonEntries.Add(jsonEntry);
					}
				}

				// The session must create a Saas2Command when SaasClientType is Rest; the command
				// text is the serialized JSON behind an "APP JSON " prefix.
				var dbCommand = dbSession.CreateCommand() as TORMETO.SaasClient2.Saas2Command;
				dbCommand.CommandText = string.Format("APP JSON {0}", json.ToString());
				dbCommand.CommandTimeout = dbSession.CommandTimeout;
				// Each page is one round trip; skipCount then moves on by a full page size,
				// whether or not the page was full.
				count += (int)dbCommand.ExecuteScalar();
				skipCount += batchEntrounCount;
			}
		}

		/// <summary>
		/// データベースに操作ログを出力します。
		/// </summary>
		/// <param name="dbCommand">パラメータが Prepare 済みのデータベースコマンド</param>
		/// <param name="id">登録する操作ログの識別番号</param>
		/// <param name="logLevel">操作ログのレベル。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="logType">操作ログの種別。操作ログエントリに設定がない場合はこちらを使用する。</param>
		/// <param name="summary">出力する要約情報。パラメータの置き換えまで完了していること。</param>
		/// <param name="entityName">データベースへ出力するデータオブジェクトの名称</param>
		/// <param name="entry">出力する操作ログエントリ情報</param>
		/// <returns></returns>
		private static int InsertOpLog(IDbCommand dbCommand, int id, OperationLogLevel logLevel, OperationLogType logType, string summary, string entityName, OpLogEntry entry)
		{
			// Only per-entry values are set here; the fixed values assigned in EntryCore_Default
			// carry over between executions of the same command.
			CommandParameter(dbCommand, "@Id").Value = id;
			CommandParameter(dbCommand, "@LogLevel").Value = (short)logLevel;
			CommandParameter(dbCommand, "@LogType").Value = (short)logType;
			CommandParameter(dbCommand, "@Summary").Value = summary;
			// A null or empty entity name is stored as DBNull.
			CommandParameter(dbCommand, "@TargetEntityName").Value = !string.IsNullOrEmpty(entityName) ? (object)entityName : DBNull.Value;
			CommandParameter(dbCommand, "@TargetEntityId").Value = entry.TargetEntityId;
			CommandParameter(dbCommand, "@TargetEntityOrgId").Value = entry.TargetEntityOrgId;
			// Each row gets the local clock time at its own insert, not one timestamp shared by
			// the batch.
			CommandParameter(dbCommand, "@UpdateTime").Value = DateTime.Now;
			// Level and Type are first set from the arguments, then replaced when the entry
			// carries its own values.
			if (entry.Level != null)
			{
				CommandParameter(dbCommand, "@LogLevel").Value = (short)entry.Level.Value;
			}

			if (entry.Type != null)
			{
				CommandParameter(dbCommand, "@LogType").Value = (short)entry.Type.Value;
			}

			// Returns the affected-row count reported by the provider.
			return dbCommand.ExecuteNonQuery();
		}

		/// <summary>
		/// 操作ログエントリに含まれている値の更新情報をデータベースに出力します。
		/// </summary>
		/// <param name="detailCommand">パラメータが Prepare 済みのデータベースコマンド</param>
		/// <param name="id">登録する操作ログの識別番号</param>
		/// <param name="unitId">ネットワークID</param>
		/// <param name="entry">出力する操作ログエントリ情報</param>
		/// <returns></returns>
		private static int InsertOpLogDetails(IDbCommand detailCommand, int id, string unitId, OpLogEntry entry)
		{
			int count = 0;
			// Row numbers restart at 1 for each entry, so the rows of one entry are numbered 1, 2,
			// 3 … in Details order.
			int rowNo = 1;
			foreach (var detail in entry.Details)
			{
				// Every parameter is reassigned before each execution, and each ExecuteNonQuery
				// inserts one detail row.
				CommandParameter(detailCommand, "@OpLogId").Value = id;
				CommandParameter(detailCommand, "@UnitId").Value = unitId;
				CommandParameter(detailCommand, "@RowNo").Value = rowNo++;
				CommandParameter(detailCommand, "@ItemName").Value = detail.ItemName;
				// Old and new values go through ToDBString, and their parameters are sized
				// Int32.MaxValue in PrepareDetailCommand.
				CommandParameter(detailCommand, "@OldValue").Value = TableGateway.ToDBString(detail.SourceValue);
				CommandParameter(detailCommand, "@NewValue").Value = TableGateway.ToDBString(detail.TargetValue);
				count += detailCommand.ExecuteNonQuery();
			}
			return count;
		}

		/// <summary>
		/// クラウド環境で複数の操作ログを一度に登録します。
		/// </summary>
		/// <param name="dbSession">操作ログを出力するデータベースセッション情報</param>
		/// <param name="entries">操作ログ登録に使用するパラメータ群</param>
		/// <returns></returns>
		private static int BatchEntries_SaasClient(DatabaseSession dbSession, List<Dictionary<string, object>> entries)
		{
			int count = 0;

			// Copies the pending list into an array that becomes the entries value of the payload.
			Dictionary<string, object>[] items = new Dictionary<string, object>[entries.Count];
			for (int index = 0; index < entries.Count; index++)
			{
				items[index] = entries[index];
			}

			// 実行するコマンド
			Dictionary<string, object> args = new Dictionary<string, object>();
			args["entries"] = items;
			Dictionary<string, object> exec = new Dictionary<string, object>();
			exec["func"] = "insert_oplog_entry2";
			exec["args"] = args;
			var dbCommand = dbSession.CreateCommand() as TORMETO.BaseFramework.SaasClient.SaasCommand;
			// Json.NET serializes the nested dictionaries and arrays into the same shape that the
			// Rest path builds with JObject.
			dbCommand.CommandText = string.Format("APP JSON {0}", Newtonsoft.Json.JsonConvert.SerializeObject(exec));
			dbCommand.CommandTimeout = dbSession.CommandTimeout;
			// The first execution sends the command, and the buffered call then runs on the same
			// command.
			count += dbCommand.ExecuteNonQuery();

			// 最大バッファ数を超えた分の実行
			count += dbCommand.ExecuteBufferingNonQuery();

			return count;
		}

		/// <summary>
		/// <paramref name="entry"/>の操作ログパラメータを<paramref name="summaryFormat"/>へ反映した結果を返します。
		/// </summary>
		/// <param name="summaryFormat"></param>
		/// <param name="entry"></param>
		/// <returns></returns>
		private static string ParseSummary(string summaryFormat, OpLogEntry entry)
		{
			var parameters = entry.SummaryValues;
			// With no summary values, a format that contains '@' counts as unresolved and yields
			// null, which makes callers skip the entry; a format without '@' is used as it stands.
			if (parameters.Count == 0)
			{
				return summaryFormat.IndexOf('@') == -1 ? summaryFormat : null;
			}

			string parsedSummary = summaryFormat;
			// Each non-empty key is replaced wherever it appears, in dictionary enumeration order.
			// For example, "Updated @Name" with @Name set to "X" gives "Updated X". Values must be
			// non-null because ToString is called on them, and leftover '@' text is kept once any
			// values exist.
			foreach (string key in parameters.Keys)
			{
				if (key.Length == 0)
				{
					continue;
				}

				// The lookup only decides whether Replace is called; both the lookup and
				// String.Replace compare ordinally.
				int index = parsedSummary.IndexOf(key, StringComparison.Ordinal);
				if (0 <= index)
				{
					parsedSummary = parsedSummary.Replace(key, parameters[key].ToString());
				}
			}
			return parsedSummary;
		}

		private static IDbDataParameter CommandParameter(IDbCommand dbCommand, string parameterName)
		{
			// Finds a parameter by name on a command set up by PrepareEntryCommand or
			// PrepareDetailCommand; the cast expects provider parameters to implement
			// IDbDataParameter.
			return (IDbDataParameter)dbCommand.Parameters[parameterName];
		}

		#region Prepare Command

		private static void PrepareEntryCommand(DatabaseSession dbSession, IDbCommand dbCommand)
		{
			// @Summary is sized at 256 characters, which matches the truncation applied before
			// InsertOpLog.
			dbCommand.CommandText = EntryCommand;
			dbCommand.CommandTimeout = dbSession.CommandTimeout;
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@Id", DbType.Int32));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@AppId", DbType.String, 10));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@UnitId", DbType.String, 10));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@LogLevel", DbType.Int16));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@LogType", DbType.Int16));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@UserId", DbType.String, 90));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@ComputerName", DbType.String, 63));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@ProgramId", DbType.String, 10));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@ProgramName", DbType.String, 128));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@Summary", DbType.String, 256));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@TargetEntityName", DbType.String, 64));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@TargetEntityId", DbType.Int32));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@TargetEntityOrgId", DbType.Int32));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@UpdateTime", DbType.DateTime));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@DataArea", DbType.String, 20));

			// Prepared once per Entry call, so the loop in EntryCore_Default only assigns values
			// before each execution.
			dbCommand.Prepare();
		}

		private static void PrepareDetailCommand(DatabaseSession dbSession, IDbCommand dbCommand)
		{
			dbCommand.CommandText = DetailCommand;
			dbCommand.CommandTimeout = dbSession.CommandTimeout;
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@OpLogId", DbType.Int32));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@UnitId", DbType.String, 10));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@RowNo", DbType.Int32));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@ItemName", DbType.String, 128));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@OldValue", DbType.String, Int32.MaxValue));
			dbCommand.Parameters.Add(DatabaseFactory.CreatePreparedParameter("@NewValue", DbType.String, Int32.MaxValue));

			// Prepared only when at least one entry has details.
			dbCommand.Prepare();
		}

		#endregion Prepare Command

		#region ユニークナンバ生成

		/// <summary>
		/// 操作ログ採番テーブルからユニークナンバを生成します。
		/// </summary>
		/// <param name="bpContext"></param>
		/// <returns></returns>
		private static int GenerateNewId(BPContext bpContext)
		{
			DatabaseSession session = bpContext.Session;

			// Reserves one id per entry, including entries that are later skipped because their
			// summary is null.
			int newIdCount = bpContext.OpLogEntries.Count;
			const string MaxIdTableName = "Common_Unit_MaxId";

			// 最初から採番テーブル更新による正常な採番を行い、採番テーブルに
			// レコード追加が必要な場合のみ、後からINSERTにて一意性制約エラーを
			// 取得し採番テーブルのレコード追加を行います。
			// ---------------------------------
			// 採番テーブルを更新し、ユニークナンバを生成する。
			bool generated;
			IDbCommand command = session.CreateCommand();
			// Raises the counter row for this unit and table by the whole block in one statement;
			// zero affected rows means the row does not exist yet.
			command.CommandText = string.Format(
				"UPDATE {0} SET MaxId = MaxId + @NewIdCount WHERE (UnitId = @UnitId) AND (TableName = '{1}')",
					MaxIdTableName, OpLogTable);
			command.Parameters.Add(DatabaseFactory.CreateParameter(
				"@UnitId", DbType.String, 10, bpContext.UnitId));
			command.Parameters.Add(DatabaseFactory.CreateParameter(
				"@NewIdCount", DbType.Int32, newIdCount));

			// This command is reused for the retry below, so its parameters stay attached.
			generated = (0 < command.ExecuteNonQuery());
			int newStartId = 0;

			if (!generated)
			{
				// ---------------------------------
				// 初回分のレコードを作成する。
				IDbCommand createCommand = session.CreateCommand();
				// Tries to create the counter row with MaxId 0. The INSERT names no columns, so
				// its three values follow the table's own column order.
				try
				{
					// 採番テーブルに初期レコードを作成
					createCommand.CommandText = string.Format(
					"INSERT INTO {0} VALUES (@UnitId, '{1}', 0)",
						MaxIdTableName, OpLogTable);
					createCommand.Parameters.Add(DatabaseFactory.CreateParameter(
						"@UnitId", DbType.String, 10, bpContext.UnitId));
					// This result is overwritten by the retried UPDATE. A DbException raised
					// because the row already exists is swallowed, and the retry goes ahead.
					generated = (0 < createCommand.ExecuteNonQuery());
				}
				catch (DbException)
				{
					// 既にレコードが追加されているようです。
					// キーが重複しているだろう例外は処理する必要はありません。
				}
				// 採番の再実行
				generated = (0 < command.ExecuteNonQuery());
			}

			// When neither UPDATE touched a row, newStartId stays 0 and EntryCore_Default numbers
			// its rows from 0.
			if (generated)
			{
				// ---------------------------------
				// ユニークナンバを取得する。
				IDbCommand selectCommand = session.CreateCommand();
				selectCommand.CommandText = string.Format(
					"SELECT MaxId FROM {0} WHERE (UnitId = @UnitId) AND (TableName = '{1}')",
						MaxIdTableName, OpLogTable);
				selectCommand.Parameters.Add(DatabaseFactory.CreateParameter(
					"@UnitId", DbType.String, 10, bpContext.UnitId));
				// MaxId now holds the last reserved id, so the first is MaxId − count + 1. With
				// MaxId at 100 and 5 entries, the UPDATE makes it 105 and the block is 101–105.
				newStartId = (int)selectCommand.ExecuteScalar() - newIdCount + 1;
			}
			return newStartId;
		}

		#endregion ユニークナンバ生成
	}
}
