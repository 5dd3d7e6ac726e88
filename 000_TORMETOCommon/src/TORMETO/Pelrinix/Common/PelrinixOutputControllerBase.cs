/*
 * Gives report output controllers a common way to find and load layout designs, plus the members
 * each concrete controller must supply. A design is an XML file, found by name in a folder beside
 * the running program and parsed into an OutputDesignLayout. Subclasses set SysInfo, give their
 * coloured item names and implement ExecuteOutput.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
using TORMETO.BaseFramework;
using TORMETO.OutputTools;
using TORMETO.Pelrinix.BusinessEntity;

namespace TORMETO.Pelrinix.Common
{
    /// <summary>
    /// 帳票を出力するコントローラーの基本クラスです。帳票の設計書の読み込みと、出力の入口を持ちます。
    /// </summary>
    public abstract partial class PelrinixOutputControllerBase : Component
    {
        /// <summary>帳票の設計書を置くフォルダー（実行ファイルの config/designs）</summary>
        public static string DesignFolder
        {
            // Built from the application domain's base directory on every read, so it follows the
            // executable's location and not the current working directory.
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "config", "designs"); }
        }

        /// <summary>
        /// 設計書の名前から帳票の見栄え情報を読みます。設計書は config/designs/（名前）.xml です。
        /// </summary>
        /// <param name="callerId">呼出元ID</param>
        /// <param name="designName">設計書の名前（例 TORMETO.Pelrinix.HP400.OutputDesign）</param>
        public static OutputDesignLayout GetDesign(string callerId, string designName)
        {
            // The name is used as given with ".xml" appended, so a dotted name such as the example
            // keeps its dots; File.ReadAllText throws if the file does not exist.
            string path = Path.Combine(DesignFolder, designName + ".xml");
            // The whole file is read before parsing, so the file is already closed while the
            // layout is built.
            using (StringReader reader = new StringReader(File.ReadAllText(path)))
            {
                return new OutputDesignLayout(reader);
            }
        }

        /// <summary>システム管理情報</summary>
        public BESysInfo SysInfo { get; protected set; }

        /// <summary>
        /// 着色アイテム名（カンマ区切り。位置が出力条件の ColorSetting の添字です）
        /// </summary>
        public abstract string ColorItemName { get; }

        /// <summary>帳票を出力します。</summary>
        /// <param name="parent">親の画面</param>
        /// <param name="methodType">出力方法</param>
        protected abstract void ExecuteOutput(Form parent, OutputMethodType methodType);
    }
}
