/*
 * Manages exclusive-control records: stored rows that mark a name, optionally narrowed to a
 * composite key, as held by a user, program and computer. Each lock method first stamps the
 * caller's identity onto the request and validates it. It then waits on a per-name sync lock from
 * BCSyncProcess and asks BCExclusiveRecordPermit whether to proceed. Only after that does it read
 * existing rows through DAExclusiveRecord, inserting new ones if none conflict. A conflict is not
 * an exception: the conflicting rows come back in ExclusiveRecords, while bad arguments throw
 * TormetoBCException. MultipleKey.Empty acts as the wildcard covering every key of a name, which
 * is why searches add it next to specific keys.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
#region PCA使用
using TORMETO.Services;
using TORMETO.BusinessEntity;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
#endregion PCA使用

namespace TORMETO.BaseFramework.BusinessComponent
{
  /// <summary>
  /// 排他制御レコードクラス。
  /// </summary>
  /// <remarks>
  /// 画面や他のロジックの一時占有状態を管理するクラスです。
  /// 同一の画面やロジックが2重で起動して、同じデータを更新することを防ぐために利用します。
  /// </remarks>
  [ExceptionContext("排他制御レコード", "BCEXR", ServerLayerType.BusinessComponent)]
  [LoggingContext]
  [SessionContext(SessionMode.FullAuto)]
  [SecurityPermission(SecurityAction.Demand, Flags = SecurityPermissionFlag.Infrastructure)]
  public class BCExclusiveRecord : ContextBoundObject, IBCExclusiveRecord, IBCExclusiveRecordInternal
  {
    #region 定数

    /// <summary>排他制御レコード（プログラム完全名：'TORMETO.BaseFramework.BusinessComponent.BCExclusiveRecord'）</summary>
    internal const string Name = "排他制御レコード";

    /// <summary>排他制御レコード（略称：BCEXR）</summary>
    internal const string Code = "BCEXR";

    /// <summary>90:排他制御レコード</summary>
    internal const string ExpErrCode = "900";

    /// <summary>ロック処理（略称：BCEXR090）</summary>
    private const string MethodCode_Lock = Code + "090";
    /// <summary>複数の排他制御レコードを登録する（略称：BCEXR095）</summary>
    private const string MethodCode_BatchLock = Code + "095";
    /// <summary>複数の排他制御レコードを登録する２と一括ロック拡張機能追加（略称：BCEXR097）</summary>
    private const string MethodCode_BatchLock2 = Code + "097";
    /// <summary>複数の排他制御レコードを登録する３（略称：BCEXR098）</summary>
    private const string MethodCode_BatchLock3 = Code + "098";
    /// <summary>アプリケーションをロックする（略称：BCEXR096）</summary>
    private const string MethodCode_BatchAllLocks_Internal = Code + "096";
    /// <summary>アンロック処理（略称：BCEXR100）</summary>
    private const string MethodCode_Unlock = Code + "100";
    /// <summary>複数の排他制御レコードを削除する（略称：BCEXR105）</summary>
    private const string MethodCode_BatchUnlock = Code + "105";
    /// <summary>チェック処理（略称：BCEXR110）</summary>
    private const string MethodCode_IsLocking = Code + "110";
    /// <summary>チェック処理（略称：BCEXR120）</summary>
    private const string MethodCode_IsCallerLocking = Code + "120";
    /// <summary>チェック処理（略称：BCEXR121）</summary>
    private const string MethodCode_IsCallerLockings = Code + "121";
    /// <summary>検索（略称：BCEXR060）</summary>
    private const string MethodCode_Find = Code + "060";

    /// <summary>クリーンアップ処理（メソッド略称：BCEXR300）</summary>
    private const string MethodCode_Cleanup_Internal = Code + "300";

    #endregion 定数

    #region 排他制御処理

    /// <summary>
    /// ロック処理
    /// </summary>
    [MethodException(ExceptionVerbType.Lock, ErrCode = "BCEXR090" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual BIExclusiveRecordResult Lock(BEExclusiveRecord beExclusiveRecord)
    {
      // Returns a result whose LockedRecord is set on success, whether the lock is new or
      // repeated, and whose ExclusiveRecords holds the conflicting rows on failure; argument and
      // validation problems throw instead.
      BIExclusiveRecordResult result = new BIExclusiveRecordResult();
      BPContext context = CallContextAccessor.GetBPContext();

      if (beExclusiveRecord == null)
      {
        throw new TormetoBCException("指定した排他制御レコードに 'null' が設定されています。");
      }

      // Overwrites UserId, ProgramId, ProgramName and ComputerName from the session before
      // Validate runs, so validation sees the caller's identity and not whatever was passed in
      // those fields.
      this.SetAutoSettingValues(context, beExclusiveRecord);

      this.Validate(beExclusiveRecord, MethodCode_Lock + ExpErrCode);

      // Waits on a sync name built from the record's Name before any row is read, so the
      // select-then-insert below runs while that sync lock is held.
      this.Synchronize(beExclusiveRecord.Name);

      BCExclusiveRecordPermit permit = new BCExclusiveRecordPermit(beExclusiveRecord);
      // When the permit refuses, its own result is returned and no database work is done.
      if (!permit.Allow())
      {
        return permit.Result;
      }

      DAExclusiveRecord daExclusiveRecord = DACommonFactory.Instance.CreateDAExclusiveRecord();

      // 排他制御レコードを取得する。
      BEExclusiveRecordCondition conditionER = new BEExclusiveRecordCondition();
      conditionER.Name = beExclusiveRecord.Name;
      // A non-empty key searches both the empty key and this key, so a whole-name lock held on the
      // empty key also counts as a conflict; with an empty key no key list is added and Name is
      // the only condition set here.
      if (beExclusiveRecord.TargetMultipleKey != MultipleKey.Empty)
      {
        conditionER.TargetMultipleKeyList.Add(MultipleKey.Empty);
        conditionER.TargetMultipleKeyList.Add(beExclusiveRecord.TargetMultipleKey);
      }
      BEExclusiveRecordCollection locks = daExclusiveRecord.Select(context.UnitId, conditionER);

      // No matching rows: the record is inserted, and the row returned by Insert becomes
      // LockedRecord.
      if (locks.Count == 0)
      {
        // ロックされていなければ、ロックを掛けて成功とする。
        result.LockedRecord = daExclusiveRecord.Insert(context.AppId, context.UnitId, beExclusiveRecord);
        return result;
      }
      else 
      {
        // Rows exist: if the helper picks one of them as a repeat of this lock, that row is
        // returned with IsRepeatedLock set; no row is inserted on this branch either way.
        BatchLockHelper helper = new BatchLockHelper(beExclusiveRecord);

        // 再ロックチェック
        BEExclusiveRecord beReLockedRecord = helper.DetectRepeatLock(locks);
        if (beReLockedRecord != null)
        {
          result.LockedRecord = beReLockedRecord;
          result.IsRepeatedLock = true;
        }

        // 処理継続不可（ロック済み）
        if (result.LockedRecord == null)
        {
          // Otherwise every found row goes back as ExclusiveRecords with LockedRecord left null,
          // which is how the caller sees the failure.
          result.ExclusiveRecords = locks;
        }
      }
      return result;
    }

    /// <summary>
    /// 複数の排他制御レコードを登録する
    /// </summary>
    [MethodException(ExceptionVerbType.Lock, ErrCode = "BCEXR095" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual BIExclusiveRecordResult BatchLock(BEExclusiveRecord beExclusiveRecord, List<MultipleKey> targetKeys)
    {
      // Same path as BatchLock3 with no program details and Default behavior, so any existing row
      // under the name or keys fails the whole batch.
      return this.BatchLockCore(MethodCode_BatchLock, beExclusiveRecord, targetKeys, null, BatchLockBehavior.Default);
    }

    /// <summary>
    /// 複数の排他制御レコードを登録する 2
    /// </summary>
    [MethodException(ExceptionVerbType.Lock, ErrCode = "BCEXR097" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual BIExclusiveRecordResult BatchLock2(BEExclusiveRecord beExclusiveRecord, List<MultipleKey> targetKeys, List<string> programDetailsList)
    {
      // Also Default behavior; programDetailsList, when given, must have one entry per target key.
      return this.BatchLockCore(MethodCode_BatchLock2, beExclusiveRecord, targetKeys, programDetailsList, BatchLockBehavior.Default);
    }
    /// <summary>
    /// 複数の排他制御レコードを登録する 3
    /// </summary>
    [MethodException(ExceptionVerbType.Lock, ErrCode = "BCEXR098" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual BIExclusiveRecordResult BatchLock3(BEExclusiveRecord beExclusiveRecord, List<MultipleKey> targetKeys, List<string> programDetailsList, BatchLockBehavior behavior)
    {
      // The only entry point that passes a caller-chosen behavior through to BatchLockCore.
      return this.BatchLockCore(MethodCode_BatchLock3, beExclusiveRecord, targetKeys, programDetailsList, behavior);
    }

    /// <summary>
    /// Shared body of the three BatchLock entry points; methodCode only feeds the validation error
    /// text. It checks the arguments, stamps and validates the template record, takes the name's
    /// sync lock and checks the permit. It then either inserts all candidate records or, depending
    /// on behavior, accepts repeat locks and extends the lock to free keys. Failure is reported by
    /// returning the conflicting rows in ExclusiveRecords.
    /// </summary>
    private BIExclusiveRecordResult BatchLockCore(string methodCode, BEExclusiveRecord beExclusiveRecord, List<MultipleKey> targetKeys, List<string> programDetailsList, BatchLockBehavior behavior = BatchLockBehavior.Default)
    {
      BIExclusiveRecordResult result = new BIExclusiveRecordResult();
      BPContext context = CallContextAccessor.GetBPContext();

      if (beExclusiveRecord == null)
      {
        throw new TormetoBCException("指定した排他制御レコードに 'null' が設定されています。");
      }
      if (targetKeys == null)
      {
        throw new TormetoBCException("指定したロック対象キーのリストに 'null' が設定されています。");
      }
      // An empty key list throws rather than returning an empty success. programDetailsList may be
      // null; if present it must match targetKeys in count, so three keys need three details.
      if (targetKeys.Count <= 0)
      {
          throw new TormetoBCException("指定したロック対象キーのリストの要素が空です。");
      }
      if(programDetailsList != null)
      { 
          if (targetKeys.Count != programDetailsList.Count)
          {
              throw new TormetoBCException("指定した処理詳細のリストがロック対象キーのリスト件数と一致していません。");
          }
      }

      this.SetAutoSettingValues(context, beExclusiveRecord);

      this.Validate(beExclusiveRecord, methodCode + ExpErrCode);

      this.Synchronize(beExclusiveRecord.Name);

      BCExclusiveRecordPermit permit = new BCExclusiveRecordPermit(beExclusiveRecord);
      if (!permit.Allow())
      {
        return permit.Result;
      }

      DAExclusiveRecord daExclusiveRecord = DACommonFactory.Instance.CreateDAExclusiveRecord();
      // The helper is created after SetAutoSettingValues, so whatever it derives from the template
      // already carries the caller's identity.
      BatchLockHelper helper = new BatchLockHelper(beExclusiveRecord, targetKeys, programDetailsList);

      // 排他制御レコードを取得する。
      BEExclusiveRecordCondition conditionER = new BEExclusiveRecordCondition();
      conditionER.Name = beExclusiveRecord.Name;
      // The empty key is always added, so a whole-name lock blocks every batch on that name; with
      // keys A and B the list becomes Empty, A, B.
      conditionER.TargetMultipleKeyList.Add(MultipleKey.Empty);
      foreach(MultipleKey key in targetKeys)
      {   
          conditionER.TargetMultipleKeyList.Add(key);
      }
      BEExclusiveRecordCollection locks = daExclusiveRecord.SelectForBatch(context.UnitId, conditionER);

      // Nothing found: every record from helper.TargetRecords is inserted in one BatchInsert call
      // and returned as LockedRecords.
      if (locks.Count == 0)
      {
        // ロックされていなければ、ロックを掛けて成功とする。
        var LockRecords = helper.TargetRecords;
        daExclusiveRecord.BatchInsert(context.AppId, context.UnitId, LockRecords);
        result.LockedRecords = LockRecords;
        return result;
      }
      else
      {
          // Default behavior skips this block entirely, so any found row means failure.
          if (behavior == BatchLockBehavior.AutoUnlockableBatchLock || behavior == BatchLockBehavior.DirtyReadableBatchLock)
          {
              // 処理継続可否のチェックおよびロック拡張
              // ・ 他者がロック済みのレコードを1つでも持っていた場合は、ロック失敗とします。
              helper.MatchupLocks(locks);
              // ExclusiveLockedRecords, RepeatLockedRecords and NotLockingRecords are read only
              // after MatchupLocks has sorted the found rows; any entry in the first list leaves
              // the result unset and therefore failed.
              if (!helper.ExclusiveLockedRecords.Any())
              {
                  switch (behavior)
                  {
                      case BatchLockBehavior.AutoUnlockableBatchLock:
                      {
                          // AutoUnlockable succeeds only when one or more targets are repeat locks
                          // and none is free. Breaking here leaves LockedRecords null, which the
                          // check after the switch turns into failure.
                          if (helper.NotLockingRecords.Any() || !helper.RepeatLockedRecords.Any())
                          {
                              // 条件を満たさないので処理離脱
                              break;
                          }

                          // ロック済みレコードの処理詳細のリストで処理が再試行された場合は、一括ロック成功です。
                          result.LockedRecords      = helper.RepeatLockedRecords;
                          result.IsRepeatedLock     = true;

                          break;
                      }
                      case BatchLockBehavior.DirtyReadableBatchLock:
                      {
                          // DirtyReadable accepts a mix: with one repeat lock and two free keys,
                          // LockedRecords gets the one, the two are inserted, and
                          // ExpandLockedRecords lists them.
                          if (helper.RepeatLockedRecords.Any())
                          {
                              result.LockedRecords      = helper.RepeatLockedRecords;
                              result.IsRepeatedLock     = true;
                          }
                          if (helper.NotLockingRecords.Any())
                          {
                              daExclusiveRecord.BatchInsert(context.AppId, context.UnitId, helper.NotLockingRecords);
                              result.ExpandLockedRecords  = helper.NotLockingRecords;
                          }

                          break;
                      }
                  }
              }
          }

        // 処理継続不可（ロック済み）
        if (result.LockedRecords == null && result.ExpandLockedRecords == null)
        {
          // Reached when LockedRecords and ExpandLockedRecords are both null: Default behavior, a
          // lock held by another, or an unmet AutoUnlockable condition.
          result.ExclusiveRecords = locks;
        }
      }
      return result;
    }

    /// <summary>
    /// アプリケーションをロックする
    /// </summary>
    [MethodException(ExceptionVerbType.Lock, ErrCode = "BCEXR096" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual BIExclusiveRecordResult BatchAllLocks_Internal(List<string> targetNames)
    {
      // Locks several whole names at once, each with an empty key. On success LockedRecords is
      // filled; if any row exists under any of the names, ExclusiveRecords is filled instead and
      // nothing is inserted.
      BIExclusiveRecordResult result = new BIExclusiveRecordResult();
      BPContext context = CallContextAccessor.GetBPContext();

      if (targetNames == null)
      {
        throw new TormetoBCException("指定したロック対象文字列のリストに 'null' が設定されています。");
      }
      if (targetNames.Count <= 0)
      {
        throw new TormetoBCException("指定したロック対象文字列のリストの要素が空です。");
      }
      if (targetNames.Any(x => string.IsNullOrEmpty(x)))
      {
        throw new TormetoBCException("指定したロック対象文字列の要素に null または 空文字列 が含まれています。");
      }

      // The template's name only has to pass Validate; it is never stored, because each clone
      // below gets its own name.
      BEExclusiveRecord beTemplate = new BEExclusiveRecord();
      beTemplate.Name = "Prototype";

      this.SetAutoSettingValues(context, beTemplate);

      this.Validate(beTemplate, MethodCode_BatchAllLocks_Internal + ExpErrCode);

      // Sync locks for all names are taken together through the list overload rather than one at a
      // time.
      this.Synchronize(targetNames);

      BCExclusiveRecordPermit permit = new BCExclusiveRecordPermit(targetNames);
      if (!permit.Allow())
      {
        return permit.Result;
      }

      DAExclusiveRecord daExclusiveRecord = DACommonFactory.Instance.CreateDAExclusiveRecord();

      // Any row under any of the names fails the whole request, whatever its key or owner.
      BEExclusiveRecordCollection locks = daExclusiveRecord.SelectByNames(context.UnitId, targetNames);

      if (locks.Count == 0)
      {
        // ロックされていなければ、ロックを掛けて成功とする。
        List<BEExclusiveRecord> beRecords = new List<BEExclusiveRecord>();
        foreach (string targetName in targetNames)
        {
          // Cloning keeps the stamped user, program and computer on every record;
          // MultipleKey.Empty makes each one cover all keys of its name.
          BEExclusiveRecord beRecord = beTemplate.Clone() as BEExclusiveRecord;
          beRecord.Name = targetName;
          beRecord.TargetMultipleKey = MultipleKey.Empty;
          beRecords.Add(beRecord);
        }
        daExclusiveRecord.BatchInsert(context.AppId, context.UnitId, beRecords);
        result.LockedRecords = beRecords;
      }
      else
      {
        result.ExclusiveRecords = locks;
      }

      return result;
    }

    /// <summary>
    /// モデルレイヤに関係する情報のみを、排他制御レコードに設定する。
    /// </summary>
    /// <param name="context">BPコンテキスト</param>
    /// <param name="beExclusiveRecord">排他制御レコード</param>
    private void SetAutoSettingValues(BPContext context, BEExclusiveRecord beExclusiveRecord)
    {
      // Caller identity comes from the session's CallerId string; a ComputerName entry there
      // overrides the session's computer name.
      CallerIdSettings idItems = CallerIdSettings.Parse(context.Session.CallerId);
      string programId = null;
      string programName = null;
      string computerName = context.Session.ComputerName;
      if (idItems.ContainsKey("ProgramId"))
      {
        programId = idItems["ProgramId"];
      }
      if (idItems.ContainsKey("AdhocProgramName"))
      {
        programName = idItems["AdhocProgramName"];
      }
      if (idItems.ContainsKey("ComputerName"))
      {
          computerName = idItems["ComputerName"];
      }

      // ProgramId and a computer name are mandatory and throw when missing; the program name is
      // optional and falls back to a ProgramDictionary lookup by ProgramId.
      if (string.IsNullOrEmpty(programId))
      {
        throw new TormetoBCException("呼び出し元識別情報から処理IDを取得することができませんでした。");
      }
      if (string.IsNullOrEmpty(computerName))
      {
        throw new TormetoBCException("呼び出し元識別情報またはログオン情報からコンピュータ名を取得することができませんでした。");
      }

      if (string.IsNullOrEmpty(programName))
      {
        programName = ProgramDictionary.FindProgramName(programId);
      }

      // The passed record is modified in place, so the caller's object ends up holding these four
      // values too.
      beExclusiveRecord.UserId = context.LogOnUserId;
      beExclusiveRecord.ProgramId = programId;
      beExclusiveRecord.ProgramName = programName;
      beExclusiveRecord.ComputerName = computerName;
    }

    /// <summary>
    /// 排他制御レコードのバリデータ処理を行う。
    /// </summary>
    /// <param name="beExclusiveRecord">排他制御レコードのBE</param>
    /// <param name="errorCode">バリデータ処理で検証要素が一つでも検証NGであったときの例外に付加する固定値</param>
    private void Validate(BEExclusiveRecord beExclusiveRecord, string errorCode)
    {
      // On failure the message joins the fixed text, the code in parentheses and, on the next
      // line, the entity's own invalid message; for Lock the code is BCEXR090 plus 900, giving
      // (BCEXR090900).
      bool isValidate = beExclusiveRecord.Validate();
      if (!isValidate)
      {
        StringBuilder message = new StringBuilder();
        message.Append("指定した排他制御レコードの内容に誤りがあります。");
        message.AppendFormat("({0})", errorCode);
        message.AppendLine();
        message.Append(beExclusiveRecord.GetInvalidMessage());
        throw new TormetoBCException(message.ToString());
      }
    }

    /// <summary>
    /// ロックを獲得するまで待機する。
    /// </summary>
    /// <param name="targetName">ターゲット。ユニークな識別子となればなんでもよい。</param>
    private void Synchronize(string targetName)
    {
      // The prefix 'ExclusiveRecord_' is 16 characters and the whole name is cut to 64, so only
      // the first 48 characters of the target name count; two names alike in those 48 share one
      // sync lock.
      string fixedName = string.Format("{0}_{1}", "ExclusiveRecord", targetName);
      if (64 < fixedName.Length)
      {
        fixedName = fixedName.Substring(0, 64);
      }
      BCSyncProcess bcSyncProcess = new BCSyncProcess();
      bcSyncProcess.Lock(fixedName);
    }

    /// <summary>
    /// ロックを獲得するまで待機する。
    /// </summary>
    /// <param name="targetNames">ターゲット群。ユニークな識別子となればなんでもよい。</param>
    private void Synchronize(List<string> targetNames)
    {
      // Each name gets the same prefix and 64-character cut as the single-name overload, so a name
      // passed here and the same name passed there map to the same sync name.
      List<string> fixedTargetNames = new List<string>();
      foreach (string targetName in targetNames)
      {
        string fixedName = string.Format("{0}_{1}", "ExclusiveRecord", targetName);
        if (64 < fixedName.Length)
        {
          fixedName = fixedName.Substring(0, 64);
        }
        fixedTargetNames.Add(fixedName);
      }
      BCSyncProcess bcSyncProcess = new BCSyncProcess();
      bcSyncProcess.BatchLock(fixedTargetNames);
    }

    /// <summary>
    /// アンロック処理
    /// </summary>
    [MethodException(ExceptionVerbType.Unlock, ErrCode = "BCEXR100" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual BusinessResult Unlock(BEExclusiveRecord beExclusiveReocrd)
    {
      // Deletes by Id within the context's UnitId alone; the name is not used, and no sync lock is
      // taken, unlike BatchUnlock.
      BusinessResult result = new BusinessResult();

      BPContext context = CallContextAccessor.GetBPContext();

      if (beExclusiveReocrd == null)
      {
        throw new TormetoBCException("指定した排他制御レコードに 'null' が設定されています。");
      }
      // An Id of zero or below means the record was never stored, so it throws before any delete.
      if (beExclusiveReocrd.Id <= 0)
      {
        throw new TormetoBCException(string.Format("排他制御レコードのロックID '{0}' に対応する書き込み対象のレコードは存在しません。", beExclusiveReocrd.Id));
      }

      DAExclusiveRecord daExclusiveRecord = DACommonFactory.Instance.CreateDAExclusiveRecord();

      daExclusiveRecord.Delete(beExclusiveReocrd.Id, context.UnitId);

      return result;
    }

    /// <summary>
    /// 複数の排他制御レコードを削除する
    /// </summary>
    [MethodException(ExceptionVerbType.Unlock, ErrCode = "BCEXR105" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Required)]
    public virtual BusinessResult BatchUnlock(List<BEExclusiveRecord> beExclusiveReocrds)
    {
      BusinessResult result = new BusinessResult();

      BPContext context = CallContextAccessor.GetBPContext();

      if (beExclusiveReocrds == null)
      {
        throw new TormetoBCException("指定した排他制御レコードのリストに 'null' が設定されています。");
      }
      if (beExclusiveReocrds.Count <= 0)
      {
        throw new TormetoBCException("指定した排他制御レコードのリストの要素が空です。");
      }
      // The first record's name is the reference: every record must have an Id above zero and that
      // same name, otherwise the whole call throws before anything is deleted.
      string targetName = beExclusiveReocrds[0].Name;
      beExclusiveReocrds.ForEach(delegate(BEExclusiveRecord beExclusiveReocrd)
      {
        if (beExclusiveReocrd.Id <= 0)
        {
          throw new TormetoBCException(string.Format("排他制御レコードのロックID '{0}' に対応する書き込み対象のレコードは存在しません。", beExclusiveReocrd.Id));
        }
        if (targetName != beExclusiveReocrd.Name)
        {
          throw new TormetoBCException(string.Format("排他制御レコードの一覧に、異なるロック対象文字列（'{0}' および '{1}'）が含まれています。", targetName, beExclusiveReocrd.Name));
        }
      });
      // The delete waits on the same sync name that Lock and BatchLock use for this name.
      this.Synchronize(targetName);

      DAExclusiveRecord daExclusiveRecord = DACommonFactory.Instance.CreateDAExclusiveRecord();

      // All Ids go to one BatchDelete call, limited to the context's UnitId.
      daExclusiveRecord.BatchDelete(beExclusiveReocrds.Select(be => be.Id).ToList(), context.UnitId);

      return result;
    }

    /// <summary>
    /// チェック処理
    /// </summary>
    [MethodException(ExceptionVerbType.Check, ErrCode = "BCEXR110" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual BusinessBoolResult IsLocking(BEExclusiveRecord beExclusiveReocrd)
    {
      // True when any row matches, whoever holds it; a non-empty key also matches a whole-name
      // lock held on the empty key.
      BusinessBoolResult result = new BusinessBoolResult();

      BPContext context = CallContextAccessor.GetBPContext();

      if (beExclusiveReocrd == null)
      {
        throw new TormetoBCException("指定した排他制御レコードに 'null' が設定されています。");
      }

      if (String.IsNullOrEmpty(beExclusiveReocrd.Name))
      {
        throw new TormetoBCException("排他制御レコードのロック対象文字列が指定されていません。");
      }

      DAExclusiveRecord daExclusiveRecord = DACommonFactory.Instance.CreateDAExclusiveRecord();

      BEExclusiveRecordCondition condition = new BEExclusiveRecordCondition();
      condition.Name = beExclusiveReocrd.Name;
      if (beExclusiveReocrd.TargetMultipleKey != MultipleKey.Empty)
      {
        condition.TargetMultipleKeyList.Add(MultipleKey.Empty);
        condition.TargetMultipleKeyList.Add(beExclusiveReocrd.TargetMultipleKey);
      }

      BEExclusiveRecordCollection exclusives = daExclusiveRecord.Select(context.UnitId, condition);
      result.BusinessValue = (0 < exclusives.Count);

      return result;
    }

    /// <summary>
    /// チェック処理
    /// </summary>
    [MethodException(ExceptionVerbType.Check, ErrCode = "BCEXR120" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual BusinessBoolResult IsCallerLocking(BEExclusiveRecord beExclusiveReocrd, bool matchExact)
    {
      BusinessBoolResult result = new BusinessBoolResult();

      BPContext context = CallContextAccessor.GetBPContext();

      if (beExclusiveReocrd == null)
      {
        throw new TormetoBCException("指定した排他制御レコードに 'null' が設定されています。");
      }

      if (String.IsNullOrEmpty(beExclusiveReocrd.Name))
      {
        throw new TormetoBCException("排他制御レコードのロック対象文字列が指定されていません。");
      }

      DAExclusiveRecord daExclusiveRecord = DACommonFactory.Instance.CreateDAExclusiveRecord();

      BEExclusiveRecordCondition condition = new BEExclusiveRecordCondition();
      // Restricted to the logged-on user's rows. With matchExact the key is set as
      // TargetMultipleKey as given, with no empty-key expansion; otherwise the same expansion as
      // IsLocking is used.
      condition.UserId = context.LogOnUserId;
      condition.Name = beExclusiveReocrd.Name;
      if (matchExact)
      {
        condition.TargetMultipleKey = beExclusiveReocrd.TargetMultipleKey;
      }
      else
      {
        if (beExclusiveReocrd.TargetMultipleKey != MultipleKey.Empty)
        {
          condition.TargetMultipleKeyList.Add(MultipleKey.Empty);
          condition.TargetMultipleKeyList.Add(beExclusiveReocrd.TargetMultipleKey);
        }
      }

      BEExclusiveRecordCollection exclusives = daExclusiveRecord.Select(context.UnitId, condition);
      result.BusinessValue = (0 < exclusives.Count);

      return result;
    }

    /// <summary>
    /// チェック処理
    /// </summary>
    [MethodException(ExceptionVerbType.Check, ErrCode = "BCEXR121" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual BusinessBoolResult IsCallerLockings(BEExclusiveRecord beExclusiveRecord, List<MultipleKey> targetKeys, bool matchExact)
    {
      if (beExclusiveRecord == null)
      {
        throw new TormetoBCException("指定した排他制御レコードに 'null' が設定されています。");
      }
      if (String.IsNullOrEmpty(beExclusiveRecord.Name))
      {
        throw new TormetoBCException("排他制御レコードのロック対象文字列が指定されていません。");
      }
      if (targetKeys == null)
      {
        throw new TormetoBCException("指定したロック対象複合主キーのリストに 'null' が設定されています。");
      }
      if (targetKeys.Count <= 0)
      {
        throw new TormetoBCException("指定したロック対象複合主キーのリストの要素が空です。");
      }
      // Key rules: no null or invalid key; a single key may be the empty wildcard, but two or more
      // keys may contain neither the wildcard nor a duplicate.
      if (targetKeys.Contains(null) || targetKeys.Any(key => !key.Validate()))
      {
        throw new TormetoBCException("ロック対象複合主キーのリストに不正な複合主キーが含まれています。");
      }
      if (2 <= targetKeys.Count)
      {
        if (targetKeys.Any(key => key == MultipleKey.Empty))
        {
          throw new TormetoBCException("２つ以上のロック対象複合主キーの中にワイルドカードが含まれています。");
        }
        if (targetKeys.Distinct().Count() != targetKeys.Count)
        {
          throw new TormetoBCException("ロック対象複合主キーのリストに重複する複合主キーが含まれています。");
        }
      }

      BusinessBoolResult result = new BusinessBoolResult();

      BPContext context = CallContextAccessor.GetBPContext();

      BEExclusiveRecordCondition conditionER = new BEExclusiveRecordCondition();
      // Every query below is limited to rows held by the logged-on user under this name.
      conditionER.UserId = context.LogOnUserId;
      conditionER.Name = beExclusiveRecord.Name;
      DAExclusiveRecord daExclusiveRecord = DACommonFactory.Instance.CreateDAExclusiveRecord();

      if (matchExact)
      {
        // Exact match needs one caller row per key: keys A and B with only A held give 1 against
        // 2, so the answer is false.
        conditionER.TargetMultipleKeyList.AddRange(targetKeys);
        BEExclusiveRecordCollection recordsER = daExclusiveRecord.SelectForBatch(context.UnitId, conditionER);
        result.BusinessValue = (targetKeys.Count == recordsER.Count);
        return result;
      }

      // After the checks above the empty key can only appear alone, so any caller row on the name
      // makes the answer true.
      if (targetKeys.Any(key => key == MultipleKey.Empty))
      {
        BEExclusiveRecordCollection recordsER = daExclusiveRecord.Select(context.UnitId, conditionER);
        result.BusinessValue = (0 < recordsER.Count);
        return result;
      }

      // The empty key is added so a caller-held whole-name lock is found; such a row covers every
      // key and answers true at once.
      conditionER.TargetMultipleKeyList.Add(MultipleKey.Empty);
      conditionER.TargetMultipleKeyList.AddRange(targetKeys);

      BEExclusiveRecordCollection lockeds = daExclusiveRecord.SelectForBatch(context.UnitId, conditionER);
      if (lockeds.Any(beRecord => beRecord.TargetMultipleKey == MultipleKey.Empty))
      {
        result.BusinessValue = true;
        return result;
      }

      // Otherwise each key needs its own row: keys A, B, C held as A, B, C give 3 against 3, so
      // the answer is true.
      result.BusinessValue = targetKeys.Count == lockeds.Count;
      return result;
    }

    #endregion 排他制御処理

    /// <summary>
    /// 検索メソッド（業務コンポーネントが行うもの）
    /// </summary>
    /// <param name="beCondition">着目する条件</param>
    /// <returns>検索したレコード</returns>
    [MethodException(ExceptionVerbType.Find, ErrCode = "BCEXR060" + ExpErrCode)]
    [TransactionSupport(TransactionMode.Supported)]
    public virtual BusinessEntityResult<List<BEExclusiveRecord>> Find(BEExclusiveRecordCondition beCondition)
    {
      // The method context carries the condition and method code. When its constraint check
      // reports Error, the result is returned as that check left it and Target stays unset.
      BusinessEntityResult<List<BEExclusiveRecord>> result = new BusinessEntityResult<List<BEExclusiveRecord>>();
      BCExclusiveRecordMethodContext context = new BCExclusiveRecordMethodContext(result);
      context.Condition = beCondition;
      context.MethodCode = MethodCode_Find;

      context.Constraints.Add(new ExceptionConstraintConditionSpec());
      context.Constraints.Add(new ExceptionConstraintAreaLoggedOn());

      if (context.CheckConstraints().Status == BusinessStatus.Error)
      {
        return result;
      }

      result.Target = context.Find();

      return result;
    }

    /// <summary>
    /// クリーンアップ処理
    /// </summary>
    /// <param name="userId">ユーザＩＤ</param>
    /// <param name="programId">プログラムＩＤ</param>
    /// <returns>処理結果</returns>
    [MethodException(ExceptionVerbType.Execute, Subject = "排他制御レコードの消去", ErrCode = MethodCode_Cleanup_Internal + ExpErrCode)]
    [TransactionSupport(TransactionMode.Required)]
    BusinessResult IBCExclusiveRecordInternal.Cleanup_Internal(string userId, string programId)
    {
      // Explicit interface implementation, so it is reachable only through an
      // IBCExclusiveRecordInternal reference; the work is done by the method context's Cleanup
      // with the given user and program Ids.
      BusinessResult result = new BusinessResult();
      BCExclusiveRecordMethodContext context = new BCExclusiveRecordMethodContext(result);
      context.MethodCode = MethodCode_Cleanup_Internal;

      context.Cleanup(userId, programId);

      return result;
    }
  }
}
