/*
 * Builds the exclusive records to lock from a template record and optional keys. Given the locked
 * records read from the database, it sorts each target into one of three groups: not locked,
 * already locked by the same user, computer and program, or locked by someone else. Before
 * comparison, non-empty string keys of the targets are replaced by their CRC32 checksums as
 * decimal text, so locked records are matched in that form. A locked record whose key equals
 * MultipleKey.Empty matches every target with the same name. The three result lists stay null
 * until MatchupLocks or DetectRepeatLock runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// 排他情報の取得ユーティリティ
    /// </summary>
    public class BatchLockHelper
    {
        /// <summary>
        /// データベースへロックを設定する対象の排他情報一覧を取得します。
        /// </summary>
        public List<BEExclusiveRecord> TargetRecords { get; }

        /// <summary>
        /// ロック対象文字列を取得します。
        /// </summary>
        private string TargetLockName { get; }

        /// <summary>
        /// 新しいインスタンスを作成します。
        /// </summary>
        public BatchLockHelper(BEExclusiveRecord beTarget)
            :this(beTarget, null, null)
        {
        }

        /// <summary>
        /// 新しいインスタンスを作成します。
        /// </summary>
        public BatchLockHelper(BEExclusiveRecord beTarget, IEnumerable<MultipleKey> targetKeys, IList<string> programDetailsList)
        {
            // The template must carry a non-empty Name, which every target record and every locked
            // record is matched against.
            if (beTarget == null)
            {
                throw new ArgumentNullException(nameof(beTarget));
            }
            if (string.IsNullOrEmpty(beTarget.Name))
            {
                throw new ArgumentException("ロック対象文字列が不正です。", nameof(beTarget));
            }
            this.TargetLockName = beTarget.Name;

            // With keys supplied, one record is built per key. Otherwise the template itself must
            // carry the key.
            if (targetKeys != null && 0 < targetKeys.Count())
            {
                this.TargetRecords = new List<BEExclusiveRecord>(targetKeys.Count());
                // Pairs each key with the program details at the same position, so a non-null
                // programDetailsList shorter than targetKeys makes the indexer throw.
                foreach (var item in targetKeys.Select((key, index) =>
                {
                    return new
                    {
                        Key = key,
                        ProgramDetails = programDetailsList == null ? null : programDetailsList[index],
                    };
                }))
                {
                    // Each key gets its own clone, so the template record is never changed in this
                    // branch.
                    var beClone = beTarget.Clone() as BEExclusiveRecord;
                    if (item.Key == null)
                    {
                        throw new ArgumentException("ロック対象複合主キーが不正です", nameof(targetKeys));
                    }
                    beClone.TargetMultipleKey = item.Key;
                    // A null or empty detail keeps the template's ProgramDetails on the clone.
                    if (!string.IsNullOrEmpty(item.ProgramDetails))
                    {
                        beClone.ProgramDetails = item.ProgramDetails;
                    }
                    this.TargetRecords.Add(beClone);
                }
            }
            else
            {
                if (beTarget.TargetMultipleKey == null)
                {
                    throw new ArgumentException("ロック対象複合主キーが不正です", nameof(beTarget));
                }
                this.TargetRecords = new List<BEExclusiveRecord>();
                // The single-record path stores the template instance itself, not a copy.
                this.TargetRecords.Add(beTarget);
            }
        }

        /// <summary>
        /// 排他制御でロックされていないキーの一覧を取得します。
        /// </summary>
        /// <remarks>0件の場合があります。</remarks>
        public List<BEExclusiveRecord> NotLockingRecords { get; private set; }

        /// <summary>
        /// 同じ利用者のコンピュータ・プログラムIDから
        /// 既にロック済みであるキーの一覧を取得します。
        /// </summary>
        /// <remarks>0件の場合があります。</remarks>
        public List<BEExclusiveRecord> RepeatLockedRecords { get; private set; }

        /// <summary>
        /// 他のロックによってを排他ロックされているキーの一覧を取得します。
        /// </summary>
        /// <remarks>0件の場合があります。</remarks>
        public List<BEExclusiveRecord> ExclusiveLockedRecords { get; private set; }

        /// <summary>
        /// データベースから検索されたロック済みレコードと
        /// ロックを試行する対象の排他情報との突き合わせを実行し、
        /// ロックされていないキー・既にロック済みのキー・排他ロックされているキーを判別し、
        /// プロパティに値を格納します。
        /// </summary>
        /// <param name="beLockedList">データベースから検索されたロック済みレコード。</param>
        public void MatchupLocks(IEnumerable<BEExclusiveRecord> beLockedList)
        {
            if (beLockedList == null)
            {
                throw new ArgumentNullException(nameof(beLockedList));
            }
            // Every locked record must carry this helper's lock name; a mixed list is rejected
            // rather than filtered.
            if (beLockedList.Any(x => x.Name != this.TargetLockName))
            {
                throw new InvalidOperationException("ロック済みレコードの一覧に、異なるロック対象文字列が含まれています。");
            }

            // The hashed clones sit at the same positions as TargetRecords, which is how IndexOf
            // maps them back below.
            var beHashedTargets = new List<BEExclusiveRecord>(this.TargetRecords.Count());
            foreach (var beTarget in this.TargetRecords)
            {
                var beHashedTarget = ConvertHashedRecord(beTarget);
                beHashedTargets.Add(beHashedTarget);
            }

            this.NotLockingRecords = new List<BEExclusiveRecord>();
            this.RepeatLockedRecords = new List<BEExclusiveRecord>();
            this.ExclusiveLockedRecords = new List<BEExclusiveRecord>();

            // Keying by MultipleKey removes duplicates: a locked record that matches several
            // targets, such as one with an Empty key, is stored once.
            var notLockings = new Dictionary<MultipleKey, BEExclusiveRecord>();
            var repeatLockeds = new Dictionary<MultipleKey, BEExclusiveRecord>();
            var exclusiveLockeds = new Dictionary<MultipleKey, BEExclusiveRecord>();
            foreach(var beHashedTarget in beHashedTargets)
            {
                Func<BEExclusiveRecord, bool> eqTargetLock = beLocked => EqualLockKeys(beHashedTarget, beLocked);
                // Where is lazy, so the match is evaluated again by Any and by the foreach below.
                var beFindedLocks = beLockedList.Where(eqTargetLock);

                // まだロックされていないキー
                if (!beFindedLocks.Any())
                {
                    // Stores the original record with its unhashed keys, so callers lock with the
                    // real key values.
                    var beSourceTarget = this.TargetRecords[beHashedTargets.IndexOf(beHashedTarget)];
                    notLockings[beSourceTarget.TargetMultipleKey] = beSourceTarget;
                }
                else
                {
                    // 同じ利用者・コンピュータ・プログラムの複数排他ロック対象
                    foreach (var beLocked in beFindedLocks)
                    {
                        // A match with the same user, computer and program counts as a repeat
                        // lock; any other match counts as a lock held by someone else.
                        if (EqualHashedLocks(beHashedTarget, beLocked))
                        {
                            repeatLockeds[beLocked.TargetMultipleKey] = beLocked;
                        }
                        else
                        {
                            // 上記以外の場合は排他ロックされていると判断する
                            exclusiveLockeds[beLocked.TargetMultipleKey] = beLocked;
                        }
                    }
                }
            }

            this.NotLockingRecords.AddRange(notLockings.Values);
            this.RepeatLockedRecords.AddRange(repeatLockeds.Values);
            this.ExclusiveLockedRecords.AddRange(exclusiveLockeds.Values);
        }

        /// <summary>
        /// リピート ロックされているキーを１件取得します。
        /// </summary>
        public BEExclusiveRecord DetectRepeatLock(IEnumerable<BEExclusiveRecord> beLockedList)
        {
            // Recomputes all three lists and returns the first repeat lock, or null if there is
            // none.
            this.MatchupLocks(beLockedList);
            return this.RepeatLockedRecords.FirstOrDefault();
        }

        private static BEExclusiveRecord ConvertHashedRecord(BEExclusiveRecord beTarget)
        {
            if (beTarget == null)
            {
                throw new ArgumentNullException(nameof(beTarget));
            }
            if (beTarget.TargetMultipleKey == null)
            {
                throw new ArgumentException("ロック対象キーが不正です", nameof(beTarget));
            }

            // Works on a clone so the caller's record keeps its plain string keys.
            var beHashedTarget = beTarget.Clone() as BEExclusiveRecord;
            var targetMultipleKey = beHashedTarget.TargetMultipleKey;
            var stringKey1 = targetMultipleKey.StringKey1;
            var stringKey2 = targetMultipleKey.StringKey2;
            var stringKey3 = targetMultipleKey.StringKey3;
            bool changedKeys = false;
            if (!string.IsNullOrEmpty(stringKey1))
            {
                // Only non-empty strings are hashed; null or empty string keys are carried over as
                // they are.
                stringKey1 = Tool.ComputeCrc32Checksum(stringKey1).ToString();
                changedKeys = true;
            }
            if (!string.IsNullOrEmpty(stringKey2))
            {
                stringKey2 = Tool.ComputeCrc32Checksum(stringKey2).ToString();
                changedKeys = true;
            }
            if (!string.IsNullOrEmpty(stringKey3))
            {
                stringKey3 = Tool.ComputeCrc32Checksum(stringKey3).ToString();
                changedKeys = true;
            }
            // When no string key was hashed, the clone keeps its original key unchanged.
            if (changedKeys)
            {
                beHashedTarget.TargetMultipleKey = new MultipleKey(
                    targetMultipleKey.IntKey1,
                    targetMultipleKey.IntKey2,
                    targetMultipleKey.IntKey3,
                    targetMultipleKey.ShortKey1,
                    targetMultipleKey.ShortKey2,
                    targetMultipleKey.ShortKey3,
                    stringKey1,
                    stringKey2,
                    stringKey3
                    );
            }
            return beHashedTarget;
        }

        /// <summary>
        /// Names must be equal. With the default matchExact false, a locked key matches when it
        /// equals the target key or is MultipleKey.Empty.
        /// </summary>
        private static bool EqualLockKeys(BEExclusiveRecord beHashedTarget, BEExclusiveRecord beLocked, bool matchExact = false)
        {
            if (beHashedTarget == null) { throw new ArgumentNullException(nameof(beHashedTarget)); }
            if (beLocked == null) { throw new ArgumentNullException(nameof(beLocked)); }

            if (beHashedTarget.Name != beLocked.Name)
            {
                return false;
            }

            // CRC32 変換済みのキーを比較
            if (matchExact)
            {
                // [完全一致] ロックされた情報のキーが、ロックしようとしているキーと完全に同じだったら対象（=predicateのラムダで true を返す)。
                if (beHashedTarget.TargetMultipleKey != beLocked.TargetMultipleKey)
                {
                    return false;
                }
            }
            else
            {
                var lockedMultipleKey = beLocked.TargetMultipleKey;
                if (beHashedTarget.TargetMultipleKey != lockedMultipleKey && lockedMultipleKey != MultipleKey.Empty)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Requires the key match above plus equal user id, computer name and program id.
        /// </summary>
        private static bool EqualHashedLocks(BEExclusiveRecord beHashedTarget, BEExclusiveRecord beLocked, bool matchExact = false)
        {
            if (!EqualLockKeys(beHashedTarget, beLocked, matchExact))
            {
                return false;
            }
            if (beHashedTarget.UserId != beLocked.UserId)
            {
                return false;
            }
            if (beHashedTarget.ComputerName != beLocked.ComputerName)
            {
                return false;
            }
            if (beHashedTarget.ProgramId != beLocked.ProgramId)
            {
                return false;
            }
            return true;
        }
    }
}
