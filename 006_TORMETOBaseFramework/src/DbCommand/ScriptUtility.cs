/*
 * Reads a catalog XML file that lists database script files and decides which scripts apply.
 * GetCatalogFile turns a path into an absolute path based on the application base directory and
 * checks that the file exists. LoadCatalogDocument loads it and requires a catalog root element.
 * FindScriptFiles walks the category and script elements, skips scripts whose version range,
 * server type, application alias or target table does not fit, and turns the rest into condition
 * objects. FindAllTablesInDbCommands chains these steps and collects the names of tables created
 * by the selected dbcommand files.
 */
namespace TORMETO.BaseFramework.DbCommand
{
	using System;
	using System.Collections.Generic;
	using System.IO;
	using System.Linq;
	using System.Xml;
	using TORMETO.BaseFramework.DB;

    /// <summary>
    /// データベーススクリプト処理のユーティリティ・クラスです。
    /// </summary>
    internal class ScriptUtility
	{
        #region 入口クラスからコールされるメソッド

        /// <summary>
        /// カタログ情報ファイルの絶対パスを解決します。
        /// </summary>
        /// <param name="catalogFilePath">カタログ情報ファイルのパス</param>
        /// <returns>カタログ情報ファイルの絶対パスを返します。</returns>
        public static string GetCatalogFile(string catalogFilePath)
        {
            if (string.IsNullOrEmpty(catalogFilePath))
            {
                throw new TormetoException("カタログ情報パスが指定されていません。");
            }

            // パスの解決にはカレントデレクトリが利用されるため、カレントデレクトリを一時的に変更します。
            string originalCurrentDirectory = Environment.CurrentDirectory;
            // Path.GetFullPath resolves a relative path against the current directory, so a value
            // such as Scripts\catalog.xml ends up under the base directory. An absolute path is
            // unaffected.
            Environment.CurrentDirectory = AppDomain.CurrentDomain.BaseDirectory;

            string catalogFile = Path.GetFullPath(catalogFilePath);

            // カレントデレクトリを戻します。
            Environment.CurrentDirectory = originalCurrentDirectory;

            // A missing file is reported with the resolved absolute path, not the one passed in.
            if (!File.Exists(catalogFile))
            {
                throw new TormetoException(
                    string.Format("指定されたカタログ情報パス '{0}' にはファイルが存在しません。", catalogFile));
            }

            return catalogFile;
        }

        /// <summary>
        /// カタログ情報ファイルを読み込みます。
        /// </summary>
        /// <param name="catalogDocument">カタログ情報ファイルを格納する XmlDocument</param>
        /// <param name="catalogFile">カタログ情報ファイルの絶対パス</param>
        public static void LoadCatalogDocument(XmlDocument catalogDocument, string catalogFile)
        {
            try
            {
                // Only XML syntax errors are turned into the framework exception here. Errors
                // while opening the file pass through unchanged.
                catalogDocument.Load(catalogFile);
            }
            catch (XmlException ex)
            {
                throw new TormetoException(
                    string.Format(
                        "指定されたカタログ情報 '{0}' の読み込みに失敗しました。{1}{2}", catalogFile, Environment.NewLine, ex.Message));
            }

            // The indexer returns the first child element named catalog, which for a loaded
            // document means its root element must carry that name.
            XmlElement catalogNode = catalogDocument["catalog"];
            if (catalogNode == null)
            {
                throw new TormetoException(
                    string.Format("指定されたカタログ情報 '{0}' の書式が正しくありません。", catalogFile));
            }
        }

        /// <summary>
        /// スクリプトファイルの一覧を取得します。
        /// </summary>
        /// <param name="document">スクリプトファイルを含むカタログ</param>
        /// <param name="oldFilter">フィルタ値（下限）</param>
        /// <param name="newFilter">フィルタ値（上限）</param>
        /// <param name="targetFiter">データベーステーブルへのフィルタ値</param>
        /// <returns>対象として見つかったスクリプトファイルの一覧</returns>
        public static List<BEDatabaseScriptCondition> FindScriptFiles(
            XmlDocument document, string oldFilter, string newFilter, string targetFiter)
        {
            XmlElement catalogNode = document["catalog"];

            List<BEDatabaseScriptCondition> filePaths = new List<BEDatabaseScriptCondition>();

            // GetElementsByTagName searches all descendants, so category elements at any depth
            // below catalog are visited, and likewise script elements at any depth below each
            // category.
            foreach (XmlElement categoryNode in catalogNode.GetElementsByTagName("category"))
            {
                // A category without a filter attribute is always kept. With one, FilterCategory
                // decides whether to skip the whole category.
                XmlAttribute filterNode = categoryNode.Attributes["filter"];
                if (filterNode != null)
                {
                    string categoryFilterValue = filterNode.Value;
                    if (FilterCategory(oldFilter, newFilter, categoryFilterValue))
                    {
                        continue;
                    }
                }

                foreach (XmlElement scriptNode in categoryNode.GetElementsByTagName("script"))
                {
                    // データベースサーバ種別による絞込みを行います。
                    // datasource 属性がない場合は絞込みは行われません。
                    XmlAttribute dataSourceNode = scriptNode.Attributes["datasource"];
                    // Each attribute filter below drops only the current script; the remaining
                    // scripts of the category are still examined.
                    if (!MatchCurrentServerType((dataSourceNode != null ? dataSourceNode.Value : null)))
                    {
                        continue;
                    }

                    // アプリケーション別名による絞込みを行います。
                    // appaliases 属性がない場合は絞込みは行われません。
                    XmlAttribute appAliasesNode = scriptNode.Attributes["appaliases"];
                    if (!MatchCurrentAppAlias(appAliasesNode != null ? appAliasesNode.Value : null))
                    {
                        continue;
                    }

                    XmlAttribute targetNode = scriptNode.Attributes["target"];
                    // When targetFiter is non-empty, a script is kept only if its target equals
                    // the filter exactly, case included. A script without a target attribute is
                    // then skipped.
                    string targetTable = targetNode != null ? targetNode.Value : null;

                    // データベーステーブル名による絞込みを行います。
                    // target属性がない場合やフィルタに指定された値がない場合は絞込みは行われません。
                    if (!string.IsNullOrEmpty(targetFiter) && (string.IsNullOrEmpty(targetTable) || targetTable != targetFiter))
                    {
                        continue;
                    }

                    XmlAttribute behaviorNode = scriptNode.Attributes["condition"];
                    string behavior = behaviorNode != null ? behaviorNode.Value : null;

                    XmlAttribute autoNewIdNode = scriptNode.Attributes["autonewid"];
                    bool autoNewId;
                    // bool.TryParse accepts true or false in any case. A missing or other value
                    // leaves AutoNewId false, and the appid flag below follows the same rule.
                    if (!bool.TryParse(autoNewIdNode != null ? autoNewIdNode.Value : null, out autoNewId))
                    {
                        autoNewId = false;
                    }

                    XmlAttribute refTargetsNode = scriptNode.Attributes["reftargets"];
                    string refTargets = refTargetsNode != null ? refTargetsNode.Value : null;

                    XmlAttribute autoAppIdNode = scriptNode.Attributes["appid"];
                    bool autoAppId;
                    if (!bool.TryParse(autoAppIdNode != null ? autoAppIdNode.Value : null, out autoAppId))
                    {
                        autoAppId = false;
                    }

                    XmlAttribute optionsNode = scriptNode.Attributes["options"];
                    string optionsValue = optionsNode != null ? optionsNode.Value : null;

                    string fileName = scriptNode.InnerText;
                    // A script element with no text names no file and is skipped, even when all
                    // its attribute checks passed.
                    if (string.IsNullOrEmpty(fileName))
                    {
                        continue;
                    }

                    BEDatabaseScriptCondition condition = new BEDatabaseScriptCondition();
                    // Backslashes in the catalog become the platform separator, so Sub\a.sql also
                    // resolves where the separator is a forward slash.
                    condition.FileName = fileName.Replace('\\', Path.DirectorySeparatorChar);
                    condition.TargetTable = targetTable;
                    if (!string.IsNullOrEmpty(behavior))
                    {
                        // The condition name is matched ignoring case. An unknown name throws,
                        // which ends the whole search instead of skipping the script.
                        condition.Behavior = (DatabaseScriptBehavior)Enum.Parse(typeof(DatabaseScriptBehavior), behavior, true);
                    }

                    condition.AutoNewId = autoNewId;
                    condition.AutoAppId = autoAppId;
                    if (!string.IsNullOrEmpty(refTargets))
                    {
                        // Spaces are removed before splitting, so "A, B" registers A and B, each
                        // with the value 0.
                        foreach (string refTarget in refTargets.Replace(" ", string.Empty).Split(new char[] { ',' }))
                        {
                            condition.RefTargetTables[refTarget] = 0;
                        }
                    }

                    if (!string.IsNullOrEmpty(optionsValue))
                    {
                        foreach (string optionValue in optionsValue.Replace(" ", string.Empty).Split(new char[] { ',' }))
                        {
                            // Each option name is parsed ignoring case and combined with bitwise
                            // OR, so a list of two names sets both flags. An unknown name throws.
                            DatabaseScriptOptions option = (DatabaseScriptOptions)Enum.Parse(typeof(DatabaseScriptOptions), optionValue, true);
                            condition.Options |= option;
                        }
                    }

                    filePaths.Add(condition);
                }
            }

            return filePaths;
        }

        private static string LoadAppAlias()
        {
            string appAlias;
            // Without the application config file in the base directory no alias is known, and
            // null is returned.
            if (File.Exists(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TORMETO.Application.config")))
            {
                using (ApplicationConfigReader configReader = ApplicationConfigReader.FromServer(false))
                {
                    appAlias = configReader.AppAlias;
                }
            }
            else
            {
                return null;
            }

            return appAlias;
        }

        private static bool FilterCategory(string oldFilter, string newFilter, string categoryFilter)
        {
            // The result is true when the category should be skipped. With no upper bound, nothing
            // is skipped.
            if (string.IsNullOrEmpty(newFilter))
            {
                return false;
            }

            // ワイルドカードは全件一致のため、フィルタ判定は行いません。
            if (string.IsNullOrEmpty(categoryFilter) || categoryFilter == "*")
            {
                return false;
            }

            string categoryMatchValue = categoryFilter;
            bool greaterThanOrEqual = false;
            // A trailing + makes the category apply from its value upward. The + is removed, and
            // only the upper bound is checked.
            if (categoryFilter.EndsWith("+", StringComparison.Ordinal))
            {
                categoryMatchValue = categoryFilter.Substring(0, categoryFilter.Length - 1);
                greaterThanOrEqual = true;
            }

            // Without +, a category is also skipped when VersionSettings.Compare(oldFilter, value)
            // is zero or positive. A missing lower bound skips this check.
            if (!greaterThanOrEqual && !string.IsNullOrEmpty(oldFilter))
            {
                if (VersionSettings.Compare(oldFilter, categoryMatchValue) >= 0)
                {
                    return true;
                }
            }

            // Any category, with or without +, is skipped when its value compares above newFilter.
            return VersionSettings.Compare(categoryMatchValue, newFilter) > 0;
        }

        /// <summary>
        /// An empty list matches every server. Each comma-separated entry names a
        /// DatabaseServerType, and a ~ prefix means any server except that one. The first entry
        /// that holds returns true. So "A,B" matches A or B, while "~A,~B" matches every server,
        /// because a server B still satisfies ~A.
        /// </summary>
        private static bool MatchCurrentServerType(string dataSource)
        {
            if (string.IsNullOrEmpty(dataSource))
            {
                return true;
            }

            DatabaseServerType serverType = DatabaseFactory.ServerType;
            foreach (string dataSourceValue in dataSource.Replace(" ", string.Empty).Split(new char[] { ',' }).Where(t => t.Length > 0))
            {
                string dataSourceText = dataSourceValue;
                bool notMatch = false;
                if (dataSourceValue.StartsWith("~"))
                {
                    dataSourceText = dataSourceValue.Substring(1);
                    notMatch = true;
                }

                try
                {
                    // Names are parsed case-sensitively. An entry that is not a member name is
                    // ignored by the empty catch, so a list of only unknown names matches nothing.
                    if (((DatabaseServerType)Enum.Parse(typeof(DatabaseServerType), dataSourceText) == serverType) != notMatch)
                    {
                        return true;
                    }
                }
                catch
                {
                }
            }

            return false;
        }

        private static bool MatchCurrentAppAlias(string appAliasesFilter)
        {
            // Uses the same entry and ~ rules as the server check, but compares with the
            // configured alias exactly and case-sensitively.
            if (string.IsNullOrEmpty(appAliasesFilter))
            {
                return true;
            }

            // The config file is read again on every call, that is once for each script that has
            // an appaliases attribute.
            string appAlias = LoadAppAlias();
            // When no alias can be found, every script passes this filter.
            if (string.IsNullOrEmpty(appAlias))
            {
                return true;
            }

            foreach (string filterValue in appAliasesFilter.Replace(" ", string.Empty).Split(new char[] { ',' }).Where(x => x.Length > 0))
            {
                string filterText = filterValue;
                bool notMatch = false;
                if (filterValue.StartsWith("~"))
                {
                    filterText = filterValue.Substring(1);
                    notMatch = true;
                }

                if ((filterText == appAlias) != notMatch)
                {
                    return true;
                }
            }

            return false;
        }

        public static List<string> FindAllTablesInDbCommands(string catalogFilePath, string filter)
        {
            XmlDocument document = new XmlDocument();

            string catalogFile = GetCatalogFile(catalogFilePath);

            LoadCatalogDocument(document, catalogFile);

            var tables = new List<string>();
            
            // A null lower bound keeps every category up to filter, and a null table filter keeps
            // scripts for any target.
            var scriptConditions = FindScriptFiles(document, null, filter, null);
            foreach (var conditions in scriptConditions)
            {
                // Script names are resolved against the folder that holds the catalog file.
                string filePath = Path.Combine(Path.GetDirectoryName(catalogFile), conditions.FileName);

                // Only files with the .dbcommand extension, in any case, are loaded. Other script
                // types are passed over.
                if (string.Compare(Path.GetExtension(filePath), ".dbcommand", StringComparison.InvariantCultureIgnoreCase) != 0)
                {
                    continue;
                }

                // A listed dbcommand file that does not exist throws and stops the whole
                // collection.
                ValidateFileExist(filePath, "データベースコマンドファイル");
                DbCommandFile dbCommandFile = new DbCommandFile();
                dbCommandFile.Load(filePath);

                foreach(var command in dbCommandFile.AllCommands)
                {
                    // Only create-table commands contribute names, in catalog order. A table
                    // created in two files appears twice, and altered tables are never added.
                    var createCommand = command as CreateTableCommand;
                    if (createCommand != null)
                    {
                        tables.Add(createCommand.TableName);
                    }
                }
            }

            return tables;
        }

        #endregion

        #region 共通メソッド

        /// <summary>
        /// 指定したファイルが存在するかを検証します。ファイルが存在しない場合は例外がスローされます。
        /// </summary>
        /// <param name="filePath">ファイルのパス</param>
        /// <param name="targetName">ファイルの利用目的</param>
        /// <exception cref="TormetoException">指定したファイルが存在しない場合にスローされます。</exception>
        public static void ValidateFileExist(string filePath, string targetName)
        {
            // A null path and a missing file both throw, with messages naming the purpose given in
            // targetName.
            if (filePath == null)
            {
                throw new TormetoException(
                    string.Format("{0}パスを指定する引数に null を指定することはできません。", targetName));
            }

            // File.Exists returns false for a directory, so a path naming an existing folder also
            // throws.
            if (!File.Exists(filePath))
            {
                throw new TormetoException(
                    string.Format("指定された{0} '{1}' は存在しません。", targetName, filePath));
            }
        }
        #endregion
    }
}
