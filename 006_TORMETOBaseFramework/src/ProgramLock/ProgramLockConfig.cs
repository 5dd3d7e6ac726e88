/*
 * Holds per-program lock settings as a list of LockProgram, built either from two DataSet tables
 * or from an XML file. Find matches program ids case-insensitively. It serves callers and is also
 * used while loading target rows, so program rows must be loaded before their targets. Only a
 * config loaded from XML remembers a path, and SaveToXml writes back to it in the shape
 * LoadFromXml reads. ExportExclusive yields the programs whose ids are missing from another config
 * and reuses the same LockProgram objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;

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
            // List.Find returns the first match, so with duplicate ids the later entries are never
            // found.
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
            // A missing table leaves the config empty instead of throwing.
            if (programs != null)
            {
                foreach (DataRow row in programs.Rows)
                {
                    // ProgramName is read with as, so DBNull or a non-string value becomes null.
                    var program = new LockProgram(Convert.ToString(row["ProgramId"]), row["ProgramName"] as string);
                    // Through ToBool, DBNull counts as false and any nonzero number as true.
                    program.LockCheck = ToBool(row["LockCheck"]);
                    program.LockWrite = ToBool(row["LockWrite"]);
                    program.LockAllProgram = ToBool(row["LockAllProgram"]);
                    program.LockAllArea = ToBool(row["LockAllArea"]);
                    // The integer is cast straight to the enum, so 2 becomes ThisUnit; a DBNull
                    // here makes Convert.ToInt32 throw InvalidCastException.
                    program.LockTargets.TargetMode = (LockTargetMode)Convert.ToInt32(row["LockTargetMode"]);
                    config.Programs.Add(program);
                }
            }
            DataTable targets = dataSet.Tables["Common_Unit_LockProgramTarget"];
            if (targets != null)
            {
                foreach (DataRow row in targets.Rows)
                {
                    // Targets attach only after every program exists, and rows whose ProgramId
                    // matches no program are dropped.
                    LockProgram program = config.Find(Convert.ToString(row["ProgramId"]));
                    if (program != null)
                    {
                        program.LockTargets.Add(new LockProgramTarget(Convert.ToString(row["TargetProgramId"])));
                    }
                }
            }
            return config;
        }

        /// <summary>読み込んだファイルのパス（<see cref="SaveToXml"/> の書き込み先）。</summary>
        private string m_Path;

        /// <summary>
        /// XML ファイル（/ProgramLockConfig/Program[@id][@name][@lockCheck][@lockWrite][@lockAllProgram][@lockAllArea][@targetMode]/Target[@id]）から設定を読みます。
        /// </summary>
        public static ProgramLockConfig LoadFromXml(string path)
        {
            var config = new ProgramLockConfig();
            // Stored so that SaveToXml writes back to the same file; configs built any other way
            // have no path.
            config.m_Path = path;
            foreach (XElement element in XDocument.Load(path).Root.Elements("Program"))
            {
                var program = new LockProgram((string)element.Attribute("id"), (string)element.Attribute("name"));
                // A missing attribute gives false here, which replaces the constructor's default
                // of true for LockCheck and LockWrite.
                program.LockCheck = (bool?)element.Attribute("lockCheck") ?? false;
                program.LockWrite = (bool?)element.Attribute("lockWrite") ?? false;
                program.LockAllProgram = (bool?)element.Attribute("lockAllProgram") ?? false;
                program.LockAllArea = (bool?)element.Attribute("lockAllArea") ?? false;
                // A missing targetMode becomes 0, which is AllUnit.
                program.LockTargets.TargetMode = (LockTargetMode)((int?)element.Attribute("targetMode") ?? 0);
                foreach (XElement target in element.Elements("Target"))
                {
                    // A Target element without an id gives a target whose TargetId is null.
                    program.LockTargets.Add(new LockProgramTarget((string)target.Attribute("id")));
                }
                config.Programs.Add(program);
            }
            return config;
        }

        /// <summary>読み込んだファイルに設定を書き戻します。</summary>
        public void SaveToXml()
        {
            // Writes the flags as true or false and targetMode as its integer, which matches what
            // LoadFromXml reads; a null Name is written as an empty string.
            new XDocument(new XElement("ProgramLockConfig",
                this.Programs.Select(p => new XElement("Program",
                    new XAttribute("id", p.Id),
                    new XAttribute("name", p.Name ?? string.Empty),
                    new XAttribute("lockCheck", p.LockCheck),
                    new XAttribute("lockWrite", p.LockWrite),
                    new XAttribute("lockAllProgram", p.LockAllProgram),
                    new XAttribute("lockAllArea", p.LockAllArea),
                    new XAttribute("targetMode", (int)p.LockTargets.TargetMode),
                    p.LockTargets.Select(t => new XElement("Target", new XAttribute("id", t.TargetId))))))).Save(m_Path);
        }

        /// <summary><paramref name="lastConfig"/> にないプログラムだけの設定を返します。</summary>
        public ProgramLockConfig ExportExclusive(ProgramLockConfig lastConfig)
        {
            var config = new ProgramLockConfig();
            // A program is kept when lastConfig.Find finds no case-insensitive id match; for
            // example, A, B and C checked against B leave A and C.
            config.Programs.AddRange(this.Programs.Where(p => lastConfig.Find(p.Id) == null));
            return config;
        }

        private static bool ToBool(object value)
        {
            // Null and DBNull give false; any other value is converted to int, so 1 or "1" gives
            // true and 0 gives false.
            return value != null && value != DBNull.Value && Convert.ToInt32(value) != 0;
        }
    }
}
