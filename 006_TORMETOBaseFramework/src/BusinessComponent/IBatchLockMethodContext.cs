/*
 * Extends ISupportBatchLock with the exclusive records held, a details list, a BatchLock call over
 * multiple-part keys and a BatchUnlock that takes no arguments.
 */
using System.Collections.Generic;

namespace TORMETO.BaseFramework.BusinessComponent
{
    public interface IBatchLockMethodContext : ISupportBatchLock
    {
        List<BEExclusiveRecord> ExclusiveRecords { get; }

        List<string> GetLockDetailsList();

        // 指定されたキーリストに対して排他ロックを実行し、
        // 実行したら、ロック対象リストにそのキーリストを保存する
        //引数の2つ目の「排他競合時の通常終了オプション」に以下のenumクラスを使用できるようにしました。
        //・全てのキーをロック : BatchLockBehavior.LockAll
        //・一部ロックできたキーでの実行 : BatchLockBehavior.PartialExecution
        bool BatchLock(List<MultipleKey> targetKeys, BatchLockBehavior behavior);

        void BatchUnlock();
    }
}
