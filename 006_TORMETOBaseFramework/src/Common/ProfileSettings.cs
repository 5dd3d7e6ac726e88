/*
 * Loads a profile XML file, or starts an empty Profile root when the file is missing, and exposes
 * its sections. All reads and writes change the tree in memory. Nothing reaches disk until Save
 * runs. The static factories only choose the file path: a shared folder, a custom folder, or a
 * per-user folder split by ProfileStorageUnit.
 */
using System;
using System.IO;
using System.Xml.Linq;

namespace TORMETO.BaseFramework
{
    /// <summary>
    /// 利用者プロファイル（UserProfile.config）を読み書きします。ファイルは
    /// &lt;Profile&gt;&lt;Section name="..."&gt;&lt;Entry name="..."&gt;値&lt;/Entry&gt;&lt;/Section&gt;&lt;/Profile&gt; の XML です。
    /// ない節や項目を読むと空の節・項目ができ、<see cref="Save"/> でファイルに書きます。
    /// </summary>
    public class ProfileSettings : IDisposable
    {
        private readonly XElement m_Root;
        private readonly string m_Path;

        public ProfileSettings(string path)
        {
            m_Path = path;
            // Only the root element is kept. A missing file gives an empty tree, and the file is
            // created by the first Save.
            m_Root = File.Exists(path) ? XDocument.Load(path).Root : new XElement("Profile");
            this.Sections = new ProfileSectionCollection(m_Root);
        }

        /// <summary>アプリケーション <paramref name="appId"/> の全利用者共通のプロファイルを開きます。</summary>
        public static ProfileSettings CreateCommonProfile(string appId)
        {
            string directory = Tool.GetUserAppDataPath(appId, Environment.SpecialFolder.CommonApplicationData);
            return new ProfileSettings(Path.Combine(directory, "UserProfile.config"));
        }

        /// <summary>アプリケーション <paramref name="appId"/> のカスタマイズ用データ（<see cref="Tool.GetCustomAppDataPath"/>）にある共通プロファイルを開きます。</summary>
        public static ProfileSettings CreateCustomCommonProfile(string appId)
        {
            string directory = Tool.GetCustomAppDataPath(appId, Environment.SpecialFolder.CommonApplicationData);
            return new ProfileSettings(Path.Combine(directory, "UserProfile.config"));
        }

        /// <summary>
        /// クライアントを使う利用者の移動プロファイル（OS の利用者ごとのアプリケーション データ）を開きます。
        /// </summary>
        public static ProfileSettings CreateRoamingUserProfile(IClientProcess clientProcess)
        {
            // The per-user file is UserProfile.config in the "Profile" folder under
            // ApplicationData.
            string directory = Tool.GetUserAppDataPath("Profile", Environment.SpecialFolder.ApplicationData);
            return new ProfileSettings(Path.Combine(directory, "UserProfile.config"));
        }

        /// <summary>
        /// クライアントを使う利用者の移動プロファイルを、<paramref name="unit"/> の単位に分けて開きます。
        /// </summary>
        public static ProfileSettings CreateRoamingUserProfile(IClientProcess clientProcess, ProfileStorageUnit unit)
        {
            // User-level storage uses the plain UserProfile.config, the same file the one-argument
            // overload opens.
            if (unit == ProfileStorageUnit.User)
            {
                return CreateRoamingUserProfile(clientProcess);
            }
            string directory = Tool.GetUserAppDataPath("Profile", Environment.SpecialFolder.ApplicationData);
            // The name comes from the enum value, so aliases such as Area behave like their base
            // member. Program with a client gives "UserProfile.Program.<ProgramId>.config", and
            // Program without one gives "UserProfile.Program.config".
            string name = unit == ProfileStorageUnit.Program && clientProcess != null ? unit + "." + clientProcess.ProgramId : unit.ToString();
            return new ProfileSettings(Path.Combine(directory, "UserProfile." + name + ".config"));
        }

        public ProfileSectionCollection Sections { get; }

        /// <summary>値のある項目をファイルに書きます。</summary>
        public void Save()
        {
            string directory = Path.GetDirectoryName(m_Path);
            if (!string.IsNullOrEmpty(directory))
            {
                // Creates the folder first, so saving into a folder that does not exist yet
                // succeeds.
                Directory.CreateDirectory(directory);
            }
            // Writes the whole tree and replaces any existing file, including empty entries and
            // sections added by lookups.
            new XDocument(m_Root).Save(m_Path);
        }

        /// <summary>
        /// No resources are held. Unsaved changes are dropped without being written.
        /// </summary>
        public void Dispose()
        {
        }
    }
}
