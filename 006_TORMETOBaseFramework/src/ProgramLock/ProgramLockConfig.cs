using System;
using System.Collections.Generic;
using System.Data;

namespace TORMETO.BaseFramework.ProgramLock
{
    /// <summary>
    /// 単位のプログラムごとの排他制御の設定です。
    /// </summary>
    [Serializable]
    public class ProgramLockConfig
    {
        public ProgramLockConfig()
        {
            this.Programs = new List<LockProgram>();
        }

        public List<LockProgram> Programs { get; private set; }

        /// <summary>プログラム ID の設定を返します。なければ null。</summary>
        public LockProgram Find(string programId)
        {
            return this.Programs.Find(p => string.Equals(p.Id, programId, StringComparison.OrdinalIgnoreCase));
        }

        /// <summary>
        /// Common_Unit_LockProgram（ProgramId, ProgramName, LockCheck, LockWrite, LockAllProgram, LockAllArea, LockTargetMode）と
        /// Common_Unit_LockProgramTarget（ProgramId, TargetProgramId）の表から設定を作ります。
        /// </summary>
        public static ProgramLockConfig LoadFromDataSet(DataSet dataSet)
        {
            var config = new ProgramLockConfig();
            DataTable programs = dataSet.Tables["Common_Unit_LockProgram"];
            if (programs != null)
            {
                foreach (DataRow row in programs.Rows)
                {
                    var program = new LockProgram(Convert.ToString(row["ProgramId"]), row["ProgramName"] as string);
                    program.LockCheck = ToBool(row["LockCheck"]);
                    program.LockWrite = ToBool(row["LockWrite"]);
                    program.LockAllProgram = ToBool(row["LockAllProgram"]);
                    program.LockAllArea = ToBool(row["LockAllArea"]);
                    program.LockTargets.TargetMode = (LockTargetMode)Convert.ToInt32(row["LockTargetMode"]);
                    config.Programs.Add(program);
                }
            }
            DataTable targets = dataSet.Tables["Common_Unit_LockProgramTarget"];
            if (targets != null)
            {
                foreach (DataRow row in targets.Rows)
                {
                    LockProgram program = config.Find(Convert.ToString(row["ProgramId"]));
                    if (program != null)
                    {
                        program.LockTargets.Add(new LockProgramTarget(Convert.ToString(row["TargetProgramId"])));
                    }
                }
            }
            return config;
        }

        private static bool ToBool(object value)
        {
            return value != null && value != DBNull.Value && Convert.ToInt32(value) != 0;
        }
    }
}
