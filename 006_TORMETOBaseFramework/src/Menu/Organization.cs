/*
 * Every occurrence of the company word in a text is replaced with the organization name taken from
 * the current application's menu config. The file is located and parsed again on each call, and
 * when the text, file, root element or attribute is missing, the text comes back unchanged.
 */
using System.IO;
using System.Xml;

namespace TORMETO.BaseFramework.Menu
{
    /// <summary>
    /// 画面やメッセージの「会社」を、アプリケーションが使う組織の呼び名に置き換えます。
    /// 呼び名はメニュー設定（config/&lt;アプリID&gt;/TORMETO.Menu.config）の /TormetoApp/@organization です。なければ置き換えません。
    /// </summary>
    public static class Organization
    {
        private const string CompanyText = "会社";

        public static string ReplaceCompanyText(string text)
        {
            string name = GetOrganizationName();
            // An empty organization attribute also leaves the text unchanged.
            if (string.IsNullOrEmpty(text) || string.IsNullOrEmpty(name))
            {
                return text;
            }
            return text.Replace(CompanyText, name);
        }

        private static string GetOrganizationName()
        {
            BPContext context = CallContextAccessor.GetBPContext();
            // With no BP context, the directory lookup is given a null app ID.
            string directory = Tool.FindScriptDirectory(context == null ? null : context.AppId);
            string path = directory == null ? null : Path.Combine(directory, "TORMETO.Menu.config");
            if (path == null || !File.Exists(path))
            {
                return null;
            }
            var document = new XmlDocument();
            document.Load(path);
            XmlAttribute attribute = document.DocumentElement == null ? null : document.DocumentElement.Attributes["organization"];
            return attribute == null ? null : attribute.Value;
        }
    }
}
