using System;

namespace TORMETO.BaseFramework.ProgramLock
{
    /// <summary>
    /// 1 つのプログラムの排他制御の設定です（Common_Unit_LockProgram の 1 行と、その対象プログラム）。
    /// </summary>
    [Serializable]
    public class LockProgram
    {
        public LockProgram(string id, string name)
        {
            this.Id = id;
            this.Name = name;
            this.LockTargets = new LockProgramTargetCollection();
            // A program set up in code (the framework's data-area locks) checks and records its lock;
            // the settings file and the table give every flag explicitly.
            this.LockCheck = true;
            this.LockWrite = true;
        }

        public string Id { get; private set; }
        public string Name { get; set; }

        /// <summary>起動時に排他を調べるとき true。false のプログラムは常に起動できます。</summary>
        public bool LockCheck { get; set; }

        /// <summary>起動中、書き込みの排他を取るとき true。</summary>
        public bool LockWrite { get; set; }

        /// <summary>起動中、他のすべてのプログラムを排他するとき true。</summary>
        public bool LockAllProgram { get; set; }

        /// <summary>データ領域によらず排他するとき true。</summary>
        public bool LockAllArea { get; set; }

        /// <summary>行ロックで競合を調べる相手のプログラム。</summary>
        public LockProgramTargetCollection LockTargets { get; private set; }

        /// <summary>
        /// 実行中のプロセス <paramref name="process"/> と、データ領域 <paramref name="dataArea"/> で起動するこのプログラムが
        /// 両立するとき true を返します。
        /// </summary>
        public bool CheckExclusive(BEExclusiveProcess process, string dataArea)
        {
            if (process.DataAreaLockMode == DataAreaLockMode.NoLock)
            {
                return true;
            }
            if (this.LockAllArea || process.DataAreaLockMode == DataAreaLockMode.AllArea)
            {
                return false;
            }
            return !string.Equals(process.DataArea, dataArea, StringComparison.OrdinalIgnoreCase);
        }
    }
}
