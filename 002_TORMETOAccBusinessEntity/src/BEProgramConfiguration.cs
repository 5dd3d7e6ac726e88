/*
 * Stores one program's settings as XML text, keyed by a program ID that is fixed at construction
 * and cannot be changed later.
 */
using System;
using System.Xml.Linq;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// プログラム構成（プログラムごとの設定 XML）を表すエンティティです。
    /// </summary>
    [Serializable]
    public class BEProgramConfiguration : BusinessEntityBase
    {
        public BEProgramConfiguration(string programId)
        {
            this.ProgramId = programId;
        }

        /// <summary>プログラム ID</summary>
        public string ProgramId { get; private set; }

        /// <summary>設定の XML 文字列</summary>
        public string ConfigurationXmlText { get; set; }

        /// <summary>更新日時</summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>設定の XML 文書（ConfigurationXmlText を読み書きします。空のときは null）</summary>
        public XDocument Configuration
        {
            // Parses the text on every get, so each read returns a new XDocument and edits to it
            // are lost until it is assigned back. Malformed text throws from XDocument.Parse.
            get { return string.IsNullOrEmpty(this.ConfigurationXmlText) ? null : XDocument.Parse(this.ConfigurationXmlText); }
            // Assigning null sets the text to null; any other document is saved without
            // indentation.
            set { this.ConfigurationXmlText = value?.ToString(SaveOptions.DisableFormatting); }
        }
    }
}
