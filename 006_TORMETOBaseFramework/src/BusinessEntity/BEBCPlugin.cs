/*
 * A serializable entity that names a plug-in by assembly, plugin type and type name, with length
 * checks on those three strings.
 */
using System;
using System.Collections.Generic;
using System.Drawing;

namespace TORMETO.BaseFramework
{
    [Serializable]
    public class BEBCPlugin : BusinessEntityBase, IBusinessEntityBase
    {
        public string AssemblyName { get; set; }
        public string PluginType { get; set; }
        public string TypeName { get; set; }

        /// <summary>文字列の項目がテーブルの列の長さに収まるとき true。</summary>
        public bool Validate()
        {
            return string.IsNullOrEmpty(GetInvalidMessage());
        }

        /// <summary>長さを超えた最初の項目の説明。正しければ空文字列。</summary>
        public string GetInvalidMessage()
        {
            // Checks run in field order and stop at the first failure. A 130-character
            // AssemblyName with a 25-character PluginType reports only AssemblyName, and null
            // values pass.
            if (this.AssemblyName != null && 128 < this.AssemblyName.Length) return "AssemblyName は 128 文字以内で指定してください。";
            if (this.PluginType != null && 20 < this.PluginType.Length) return "PluginType は 20 文字以内で指定してください。";
            if (this.TypeName != null && 128 < this.TypeName.Length) return "TypeName は 128 文字以内で指定してください。";
            return string.Empty;
        }
    }
}
