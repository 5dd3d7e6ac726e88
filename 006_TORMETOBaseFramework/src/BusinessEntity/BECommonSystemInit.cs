/*
 * Carries the inputs for initializing the system: the caller ID, the paths of configuration and
 * catalog files, the system settings and an optional first administrator. Validate always returns
 * true because GetInvalidMessage checks no field.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BECommonSystemInit : BusinessEntityBase, IBusinessEntityBase
    {
        public string CallerId { get; set; }
        public string MenuConfigFile { get; set; }
        public string ProgramLockConfigFile { get; set; }
        public BECommonSystemInfo SystemInfo { get; set; }
        /// <summary>最初のシステム管理者が指定されているとき true。</summary>
        public bool AdminDeclared { get; set; }
        /// <summary>最初のシステム管理者。</summary>
        public BECommonSystemUser FirstAdminUser { get; set; }
        public string ProgramPermConfigFile { get; set; }
        public string OutputDesignCatalogFile { get; set; }
        public string BCPluginConfigFile { get; set; }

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
