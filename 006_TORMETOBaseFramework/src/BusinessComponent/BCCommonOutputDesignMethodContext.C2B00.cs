/*
 * Loads a shipped output design by name from the folder that Tool.FindOutputDesignDirectory
 * returns, or returns null when nothing is found; it is an extra private step of the partial
 * method-context class.
 */
using System.IO;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal partial class BCCommonOutputDesignMethodContext
    {
        /// <summary>
        /// システム領域に登録のない出力デザインを、製品の出力デザインのフォルダー（config/designs の（名前）.xml）から読みます（なければ null）。
        /// </summary>
        private static BECommonOutputDesign ReadShippedDesign(string name)
        {
            string folder = Tool.FindOutputDesignDirectory(null);
            string path = folder == null ? null : Path.Combine(folder, name + ".xml");
            // Null is returned both when no folder is found and when the file is missing (for
            // example name "A" looks for A.xml in that folder), so the caller cannot tell the two
            // cases apart.
            if (path == null || !File.Exists(path))
            {
                return null;
            }
            BECommonOutputDesign design = new BECommonOutputDesign() { Name = name };
            design.ReadDesignLayoutFile(path);
            return design;
        }
    }
}
