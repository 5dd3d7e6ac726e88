/*
 * Reads the menu configuration XML stored for one application and copies per-program settings from
 * its menu items onto program objects that already sit in a caller's dictionary. The constructor
 * loads the XML once into MenuDoc. Each join method then walks the same MenuItem nodes, so the two
 * may be called in either order and more than once after construction.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using TORMETO.BusinessComponent.Common;

namespace TORMETO.BaseFramework.DB
{
	/// <summary>
	/// プログラム情報にメニュー構造に依存する情報を追加する処理を提供します。
	/// </summary>
	internal class AdditionalProgramLoader
	{
	    private XmlDocument MenuDoc { get; } = new XmlDocument();

		public AdditionalProgramLoader(string appId, IDatabaseReader db)
		{
            if (string.IsNullOrEmpty(appId))
            {
                throw new ArgumentNullException("appId");
            }

            if (db == null)
            {
                throw new ArgumentNullException("db");
            }
            
            // Single quotes in appId are doubled so the value stays inside the quoted SQL literal.
            // When the query yields null or empty text, MenuDoc keeps no root element and both
            // join methods find no nodes.
            string xml = (string)db.ExecuteScalar("SELECT MenuConfig FROM Common_App_Menu WHERE AppId = '" + appId.Replace("'", "''") + "'");

		    if (!string.IsNullOrEmpty(xml))
            {
                MenuDoc.LoadXml(xml);
            }
		}

        /// <summary>
        /// プログラム辞書にモジュール情報を追加します。
        /// </summary>
        /// <param name="programDictionary">プログラム ID をキー、プログラム情報 (BEProgram) を値とする辞書</param>
        public void JoinModuleInfo(Dictionary<string, BEProgram> programDictionary)
		{
			if (programDictionary == null)
			{
				throw new ArgumentNullException("programDictionary");
			}

		    // Matches MenuItem elements at any depth that carry a progid attribute. When several
		    // items name the same program, the last one in document order with a non-empty module
		    // wins.
		    foreach (XmlNode node in MenuDoc.SelectNodes("//MenuItem[@progid]"))
		    {
		        string programId = node.GetAttributeValue("progid");
                string module = node.GetAttributeValue("module");

		        BEProgram program;

                if (!string.IsNullOrEmpty(module) && programDictionary.TryGetValue(programId, out program))
		        {
		            program.Module = module;
		        }
		    }
		}

        /// <summary>
        /// プログラム辞書にオプション情報を追加します。
        /// </summary>
        /// <param name="programDictionary">プログラム ID をキー、プログラム情報 (BEProgram) を値とする辞書</param>
        public void JoinOptionInfo(Dictionary<string, BEProgram> programDictionary)
		{
            if (programDictionary == null)
            {
                throw new ArgumentNullException("programDictionary");
            }

            foreach (XmlNode node in MenuDoc.SelectNodes("//MenuItem[@progid]"))
            {
                string programId = node.GetAttributeValue("progid");
                string optionId = node.GetAttributeValue("optionid");

                BEProgram program;

                // Items with an empty optionid, or whose program is absent from the dictionary,
                // are skipped, so an existing OptionLicenseId is kept.
                if (!string.IsNullOrEmpty(optionId) && programDictionary.TryGetValue(programId, out program))
                {
                    program.OptionLicenseId = optionId;
                }
            }
		}
	}
}
