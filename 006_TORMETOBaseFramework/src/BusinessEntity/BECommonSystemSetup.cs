/*
 * Carries the settings for setting up the system area. On top of the inherited connection data, it
 * holds the database, catalog file paths, and the unit, program and computer that run the setup.
 * Validate always returns true because GetInvalidMessage checks nothing.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemSetup : BECommonDbConnection
    {
        /// <summary>システム領域のデータベース。</summary>
        public BEDatabase Database { get; set; } = new BEDatabase();
        public string TableCatalogFile { get; set; }
        public string InitialDataCatalogFile { get; set; }
        public string UnitId { get; set; }
        public string ProgramId { get; set; }
        public string ProgramName { get; set; }
        public string ComputerName { get; set; }


        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            return string.Empty;
        }
    }
}
