/*
 * Manages output design catalogs and their layout designs for the current application. It can load
 * a catalog or design into Source, save them by inserting or updating, erase them by name and/or
 * program id, search them, and rebuild the whole store from a catalog XML file. All data access
 * goes through one data access object and the AppId of the call context, both captured when the
 * instance is created. The Retrieve methods cache their result and return early once it is set, so
 * a context instance loads at most once. ImportCatalogs parses and validates the whole XML file
 * and checks for name/type conflicts before it deletes existing data, then inserts each distinct
 * design and then every catalog entry.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;
using System.Text;
using System.Xml;

namespace TORMETO.BaseFramework.BusinessComponent
{
    internal partial class BCCommonOutputDesignMethodContext : BCMasterMethodContext, IPublicSystemInfoFinder
    {
        /// <summary>
        /// Captured once at construction; its AppId scopes every data access call this context
        /// makes.
        /// </summary>
        private readonly BPContext m_Context = CallContextAccessor.GetBPContext();
        /// <summary>
        /// One data access object per context instance, shared by every read, insert, update and
        /// delete below.
        /// </summary>
        private readonly TORMETO.BaseFramework.DataAccess.DACommonOutputDesign m_DataAccess =
            TORMETO.BaseFramework.DataAccess.DACommonFactory.Instance.CreateDACommonOutputDesign();

        public BCCommonOutputDesignMethodContext()
        {
        }

        /// <summary>
        /// Hands the caller's result object to the base context, so the base context has the same
        /// result object the caller holds.
        /// </summary>
        public BCCommonOutputDesignMethodContext(BusinessResult result)
            : base(result)
        {
        }

        #region プロパティ

        /// <summary>
        /// Set only by RetrievePublicSystemInfo, and only when that lookup returns Ok; until then
        /// it stays null.
        /// </summary>
        public BECommonPublicSystemInfo PublicSystemInfo { get; private set; }

        /// <summary>
        /// File name relative to the application's catalog directory (output design directory /
        /// AppId), used by ImportCatalogs.
        /// </summary>
        public string CatalogFile { get; set; }

        /// <summary>
        /// Alias passed to BCCommonSystem.GetPublicSystemInfo.
        /// </summary>
        public string AppAlias { get; set; }

        /// <summary>
        /// The getter and setter are not symmetric: once Target is set, reading returns the Id of
        /// Target (as IMasterStringId), not the value that was last assigned.
        /// </summary>
        public string TargetName
        {
            get { return (this.Target != null) ? (this.Target as IMasterStringId).Id : this.TargetStringId; }
            set { this.TargetStringId = value; }
        }
        /// <summary>
        /// Program id used with TargetName to pick one catalog, or alone to pick every catalog of
        /// that program in Erase.
        /// </summary>
        public string TargetProgramId { get; set; }

        /// <summary>
        /// Re-types the base Condition; the explicit cast throws InvalidCastException if the base
        /// holds a condition of another type.
        /// </summary>
        public new BECommonOutputDesignCondition Condition
        {
            get { return (BECommonOutputDesignCondition)base.Condition; }
            set { base.Condition = value; }
        }
        #endregion

        #region 出力デザイン

        /// <summary>
        /// Loads the catalog keyed by TargetName and TargetProgramId into Source. With withDesign
        /// it also requires the design stored under TargetName, and a missing design makes the
        /// whole lookup fail. If Source is already set it returns true without checking what kind
        /// of object Source holds.
        /// </summary>
        public bool RetrieveCatalog(bool withDesign)
        {
            // すでに取得されていれば何もしない
            if (this.Source != null)
            {
                return true;
            }
            BECommonOutputDesignCatalog beCatalog = null;
            var condition = new BECommonOutputDesignCondition();
            condition.Name = this.TargetName;
            condition.ProgramId = this.TargetProgramId;
            var beCatalogs = this.m_DataAccess.SelectCatalog(this.m_Context.AppId, condition, false);
            // Only an exact single match is used; zero or several matches leave beCatalog null and
            // the method returns false.
            if (beCatalogs.Count == 1)
            {
                beCatalog = beCatalogs[0];
            }
            if (beCatalog != null)
            {
                if (withDesign)
                {
                    BECommonOutputDesign beDesign = this.m_DataAccess.SelectDesign(this.m_Context.AppId, this.TargetName);
                    if (beDesign != null)
                    {
                        beCatalog.Design = beDesign;
                    }
                    else
                    {
                        // A catalog without its design counts as not found when the design was
                        // requested.
                        beCatalog = null;
                    }
                }
            }
            this.Source = beCatalog;
            return this.Source != null;
        }

        public bool RetrieveDesign()
        {
            // すでに取得されていれば何もしない
            if (this.Source != null)
            {
                return true;
            }
            // The stored design wins; ReadShippedDesign is consulted only when the data store has
            // none, and Source stays null only if both give null.
            this.Source = this.m_DataAccess.SelectDesign(this.m_Context.AppId, this.TargetName) ?? ReadShippedDesign(this.TargetName);
            return this.Source != null;
        }

        /// <summary>
        /// Fetches the public system info for AppAlias through a separate BCCommonSystem component.
        /// </summary>
        public bool RetrievePublicSystemInfo()
        {
            //すでに取得ずみの場合はリターンする
            if (this.PublicSystemInfo != null)
            {
                return true;
            }
            var wkSystemMethodContext = new BCCommonSystem();
            var wkResult = wkSystemMethodContext.GetPublicSystemInfo(this.AppAlias);
            // Any status other than Ok leaves PublicSystemInfo null, so a later call tries the
            // lookup again.
            if (wkResult.Status == BusinessStatus.Ok)
            {
                this.PublicSystemInfo = wkResult.Target;
            }
            return this.PublicSystemInfo != null;
        }

        /// <summary>
        /// Upserts the catalog held in Target, and its Design first when one is attached. Target
        /// must hold a BECommonOutputDesignCatalog; otherwise the as-cast yields null and the
        /// Design access throws.
        /// </summary>
        public BECommonOutputDesignCatalog Create()
        {
            var beCatalog = this.Target as BECommonOutputDesignCatalog;
            if (beCatalog.Design != null)
            {
                // The design is stored under the catalog's name, which is the key RetrieveCatalog
                // later uses in SelectDesign.
                beCatalog.Design.Name = beCatalog.Name;
                // CreateDesign reads Target, so Target is swapped to the design for that call and
                // restored afterwards, so that Target again holds the catalog.
                this.Target = beCatalog.Design;
                this.CreateDesign();
                this.Target = beCatalog;
            }
            var condition = new BECommonOutputDesignCondition();
            condition.Name = beCatalog.Name;
            condition.ProgramId = beCatalog.ProgramId;
            // A catalog is identified by name plus program id; a count of zero means insert,
            // anything else means update.
            if (this.m_DataAccess.SelectCatalogCount(this.m_Context.AppId, condition) == 0)
            {
                this.m_DataAccess.InsertCatalog(this.m_Context.AppId, beCatalog);
            }
            else
            {
                this.m_DataAccess.UpdateCatalog(this.m_Context.AppId, beCatalog);
            }
            return beCatalog;
        }

        /// <summary>
        /// Upserts the design in Target, keyed by design name only, so catalogs with the same name
        /// share one stored design.
        /// </summary>
        public BECommonOutputDesign CreateDesign()
        {
            var beDesign = this.Target as BECommonOutputDesign;
            if (this.m_DataAccess.SelectDesignCount(this.m_Context.AppId, beDesign.Name) == 0)
            {
                this.m_DataAccess.InsertDesign(this.m_Context.AppId, beDesign);
            }
            else
            {
                this.m_DataAccess.UpdateDesign(this.m_Context.AppId, beDesign);
            }
            return beDesign;
        }

        /// <summary>
        /// Chooses one of four deletion scopes from TargetName and TargetProgramId: one catalog,
        /// all catalogs of a name, all catalogs of a program, or everything for the application.
        /// </summary>
        public void Erase()
        {
            // カタログを削除し、削除できたのであれば、デザインも削除する。
            Action<string, string> deleteDesign = (name, programId) =>
            {
                // The returned count decides whether the design is touched; zero means no catalog
                // row was deleted and the design is left alone.
                int refCount = this.m_DataAccess.DeleteCatalog(this.m_Context.AppId, name, programId);
                if (0 < refCount)
                {
                    try
                    {
                        // A ReferenceConstraintException from this delete is swallowed, so the
                        // catalog deletion stands and the loop in the program-id branch continues.
                        this.m_DataAccess.DeleteDesign(this.m_Context.AppId, name);
                    }
                    catch (ReferenceConstraintException)
                    {
                        // 整合性制約がかかっている場合は何もしない。
                        // 処理は続行する。
                    }
                }
            };
            // 名前と機能 ID それぞれかカタログを一つに絞り込めるなら絞り込む
            if (!string.IsNullOrEmpty(this.TargetName) && !string.IsNullOrEmpty(this.TargetProgramId))
            {
                // Name and program id together select one catalog; its design is removed only if
                // that catalog row was deleted.
                deleteDesign(this.TargetName, this.TargetProgramId);
                return;
            }
            // 名前が指定されているなら、それを使って、カタログとデザインを削除する
            if (!string.IsNullOrEmpty(this.TargetName))
            {
                // カタログがそれなりに消えるので、あえて SelectCatalog の一時リストで削除対象のカタログを絞り込んでいる。
                var condition = new BECommonOutputDesignCondition();
                condition.Name = this.TargetName;
                foreach (var item in this.m_DataAccess.SelectCatalog(this.m_Context.AppId, condition, true))
                {
                    this.m_DataAccess.DeleteCatalog(this.m_Context.AppId, item.Name, item.ProgramId);
                }
                // Unlike the lambda, this design delete is not wrapped in a catch, so a
                // ReferenceConstraintException here propagates to the caller.
                this.m_DataAccess.DeleteDesign(this.m_Context.AppId, this.TargetName);
                return;
            }
            // 名前はわからないが機能 ID はわかるのであれば、機能に関連するデザインをすべて削除する
            if (!string.IsNullOrEmpty(this.TargetProgramId))
            {
                // カタログがそれなりに消えるので、あえて SelectCatalog の一時リストで削除対象のカタログを絞り込んでいる。
                var condition = new BECommonOutputDesignCondition();
                condition.ProgramId = this.TargetProgramId;
                foreach (var item in this.m_DataAccess.SelectCatalog(this.m_Context.AppId, condition, true))
                {
                    // Each catalog goes through the lambda, so a design still referenced elsewhere
                    // is kept without stopping the loop.
                    deleteDesign(item.Name, item.ProgramId);
                }
                return;
            }
            // 何もわからなく絞りこめないのであれば　すべてを削除する
            this.m_DataAccess.DeleteAll(this.m_Context.AppId);
        }

        /// <summary>
        /// Queries by Condition, then applies the Flag1 filter in memory. Example: with
        /// Condition.Flag1 = 2, catalogs with Flag1 0 or 2 are kept and those with 1 or 3 are
        /// dropped; Condition.Flag1 = 0 or a null Condition returns the query result as is.
        /// </summary>
        public List<BECommonOutputDesignCatalog> Find()
        {
            List<BECommonOutputDesignCatalog> catalogs = this.m_DataAccess.SelectCatalog(this.m_Context.AppId, this.Condition, false);
            // 様式の区分で絞る（区分を持たない目録はどの区分にも使う）
            if (this.Condition != null && this.Condition.Flag1 != 0)
            {
                catalogs = catalogs.FindAll(catalog => catalog.Flag1 == 0 || catalog.Flag1 == this.Condition.Flag1);
            }
            return catalogs;
        }

        /// <summary>
        /// Replaces every catalog and design of the application with the contents of CatalogFile
        /// and returns the summed insert counts. If the file does not exist (or no path can be
        /// built), catalogs is null, existing data is still deleted and 0 is returned.
        /// </summary>
        public int ImportCatalogs()
        {
            string catalogFile = FindAppCatalogDirectory(null, this.m_Context.AppId, this.CatalogFile);
            // The whole file is parsed and every entry validated here, before DeleteAll, so a
            // malformed file throws without touching stored data.
            var catalogs = File.Exists(catalogFile) ? this.CreateCatalogsFromXmlFile(catalogFile) : null;
            if (catalogs != null)
            {
                // Groups entries by name and looks for any group with more than one DesignType;
                // for example two entries named "Order", one CustomHtml and one of another type,
                // are rejected.
                var conflict = catalogs.GroupBy(c => c.Name).FirstOrDefault(g => g.Select(c => c.DesignType).Distinct().Count() > 1);
                if (conflict != null)
                {
                    throw new TormetoBCException(string.Format("出力デザイン '{0}' に異なるデザイン種別が指定されています。", conflict.Key));
                }
            }
            // Import is a full replacement: everything for the application is cleared before
            // designs and catalogs are inserted again.
            this.m_DataAccess.DeleteAll(this.m_Context.AppId);
            if (catalogs == null)
            {
                return 0;
            }

            string appBasePath = Tool.FindOutputDesignDirectory(null);
            string appCatalogDirBaseName = FindAppCatalogDirectory(null, this.m_Context.AppId, null);
            int formCount = 0;
            int rowCount = 0;
            // Designs are inserted once per distinct name/type pair, because several catalog
            // entries can share one layout. Two entries with the same name but different types
            // are rejected before any existing data is deleted.
            foreach (DesignNameAndType item in catalogs.ConvertAll(beCatalog => new DesignNameAndType(beCatalog.Name, beCatalog.DesignType)).Distinct())
            {
                // Layout files are name + ".xml", except CustomHtml designs, which use name +
                // ".htm".
                string fileName = item.Name + ".xml";
                string typeName = Enum.GetName(typeof(OutputDesignType), item.Type);
                if (item.Type == OutputDesignType.CustomHtml)
                {
                    fileName = item.Name + ".htm";
                }
                string systemTypeBasePath = Path.Combine(appBasePath, fileName);
                string appBasePath2 = Path.Combine(appCatalogDirBaseName, fileName);
                string appCatalogDirPath = Path.Combine(Path.Combine(appCatalogDirBaseName, typeName), fileName);

                var beDesign = new BECommonOutputDesign();
                beDesign.Name = item.Name;
                // プロジェクトごとのアプリケーションのカタログを優先する。
                if (File.Exists(appCatalogDirPath))
                {
                    beDesign.ReadDesignLayoutFile(appCatalogDirPath);
                }
                else if (File.Exists(appBasePath2))
                {
                    beDesign.ReadDesignLayoutFile(appBasePath2);
                }
                else if (File.Exists(systemTypeBasePath))
                {
                    beDesign.ReadDesignLayoutFile(systemTypeBasePath);
                }
                else
                {
                    // A design found in none of the three locations aborts the import with the
                    // missing file name; there is no empty design to fall back on.
                    throw new TormetoBCException(string.Format("出力デザインファイル '{0}' が見つかりませんでした。", fileName));
                }
                this.m_DataAccess.InsertDesign(this.m_Context.AppId, beDesign);
            }
            // Catalog entries are inserted after all designs, one row per entry, including entries
            // that share a design.
            foreach (BECommonOutputDesignCatalog catalogItem in catalogs)
            {
                rowCount = this.m_DataAccess.InsertCatalog(this.m_Context.AppId, catalogItem);
                // formCount sums the row counts InsertCatalog reports; rowCount only holds the
                // last one.
                formCount += rowCount;
            }
            return formCount;
        }

        /// <summary>
        /// Streams the file with XmlReader and turns each design element into a validated catalog
        /// entry. Element names are matched case-insensitively. Once the first catalog element is
        /// met, the inner loop reads to the end of the document, so every design element after it,
        /// at any depth, becomes an entry.
        /// </summary>
        private List<BECommonOutputDesignCatalog> CreateCatalogsFromXmlFile(string filePath)
        {
            var catalogs = new List<BECommonOutputDesignCatalog>();
            // 出力デザインカタログ定義ファイルを丸ごと読み込んでしまうと、
            // 異常に大きいファイルであった場合に、メモリが足りなくなることがあるので、
            // XmlReader を使用して、フォーム定義エレメントの単位で読み込むようにしている。
            var settings = new XmlReaderSettings();
            settings.IgnoreComments = true;
            settings.IgnoreProcessingInstructions = true;
            settings.IgnoreWhitespace = true;
            // The using block closes the reader and file even when parsing or validation throws.
            using (var xmlReader = XmlReader.Create(filePath, settings))
            {
                while (xmlReader.Read())
                {
                    // 出力デザインカタログ定義ファイル全体の定義を読み込む
                    if (xmlReader.NodeType == XmlNodeType.Element && 
                        string.Compare(xmlReader.Name, "catalog", StringComparison.OrdinalIgnoreCase) == 0)
                    {
                        while (xmlReader.Read())
                        {
                            // フォーム定義エレメント単位で読み込む
                            if (xmlReader.NodeType == XmlNodeType.Element &&
                                string.Compare(xmlReader.Name, "design", StringComparison.OrdinalIgnoreCase) == 0)
                            {
                                var beCatalog = this.CreateCatalogFromXmlNode(xmlReader);
                                catalogs.Add(beCatalog);
                            }
                        }
                    }
                }
            }
            return catalogs;
        }

        /// <summary>
        /// Maps each attribute of the current design element onto the public instance property of
        /// the same name, ignoring case. Empty values, unknown names and properties of types other
        /// than string, int, short, bool or an enum are skipped. Example: &lt;design name="Order"
        /// designType="CustomHtml"/&gt; sets Name and DesignType.
        /// </summary>
        private BECommonOutputDesignCatalog CreateCatalogFromXmlNode(XmlReader reader)
        {
            // 出力デザインカタログ定義のエレメントは、BECommonOutputDesignCatalog クラスのプロパティの情報を属性として保持している。
            // 属性名をプロパティ名と見て、動的にプロパティに値をセットしている。
            // 対応するプロパティがなければ取り出さないものとして扱う。
            var beCatalog = new BECommonOutputDesignCatalog();
            var beCatalogType = beCatalog.GetType();
            var flags = BindingFlags.IgnoreCase | BindingFlags.Instance | BindingFlags.Public;
            for (bool exist = reader.MoveToFirstAttribute(); exist; exist = reader.MoveToNextAttribute())
            {
                // Reads the value of the attribute the reader is positioned on, looked up by its
                // local name.
                var rawValue = reader.GetAttribute(reader.LocalName);
                if (string.IsNullOrEmpty(rawValue))
                {
                    continue;
                }
                PropertyInfo beCatalogProperty = beCatalogType.GetProperty(reader.LocalName, flags);
                if (beCatalogProperty == null)
                {
                    continue;
                }
                if (beCatalogProperty.PropertyType == typeof(string))
                {
                    beCatalogProperty.SetValue(beCatalog, rawValue, null);
                }
                else if (beCatalogProperty.PropertyType == typeof(int))
                {
                    // int.Parse, short.Parse and bool.Parse throw FormatException on text they
                    // cannot parse, which aborts the whole import.
                    beCatalogProperty.SetValue(beCatalog, int.Parse(rawValue), null);
                }
                else if (beCatalogProperty.PropertyType == typeof(short))
                {
                    beCatalogProperty.SetValue(beCatalog, short.Parse(rawValue), null);
                }
                else if (beCatalogProperty.PropertyType == typeof(bool))
                {
                    beCatalogProperty.SetValue(beCatalog, bool.Parse(rawValue), null);
                }
                else if (beCatalogProperty.PropertyType.IsEnum)
                {
                    // Enum.Parse is used without ignoreCase, so enum text must match a member name
                    // exactly, or an ArgumentException aborts the import.
                    beCatalogProperty.SetValue(beCatalog, Enum.Parse(beCatalogProperty.PropertyType, rawValue), null);
                }
            }
            // Validation runs once all attributes are applied; a failure throws with the entity's
            // own messages and stops the import before stored data is deleted.
            if (!beCatalog.Validate())
            {
                var builder = new StringBuilder();
                builder.AppendLine("出力デザインのカタログ情報を読み込み中に以下のエラーが発生しました。");
                builder.AppendLine();
                builder.Append(beCatalog.GetInvalidMessage());
                throw new TormetoBCException(builder.ToString());
            }
            return beCatalog;
        }

        #endregion

        #region パス関連

        /// <summary>
        /// Builds &lt;output design dir&gt;/&lt;appId&gt;, plus fileName when one is given. Returns
        /// null when Tool finds no output design directory; a null appId makes Path.Combine throw
        /// ArgumentNullException.
        /// </summary>
        internal static string FindAppCatalogDirectory(string basePath, string appId, string fileName)
        {
            string baseDir = Tool.FindOutputDesignDirectory(basePath);
            if (string.IsNullOrEmpty(baseDir))
            {
                return null;
            }
            string appDir = Path.Combine(baseDir, appId);
            if (string.IsNullOrEmpty(appDir))
            {
                return null;
            }
            if (!string.IsNullOrEmpty(fileName))
            {
                return Path.Combine(appDir, fileName);
            }
            return appDir;
        }

        #endregion

        /// <summary>
        /// Key used with Distinct in ImportCatalogs so each name/type pair is read and inserted
        /// once.
        /// </summary>
        private struct DesignNameAndType : IEquatable<DesignNameAndType>
        {
            private readonly string m_Name;
            private readonly OutputDesignType m_Type;

            public DesignNameAndType(string name, OutputDesignType type)
            {
                m_Name = name;
                m_Type = type;
            }

            public string Name
            {
                get { return m_Name; }
            }

            public OutputDesignType Type
            {
                get { return m_Type; }
            }

            #region Equals の実装

            public override bool Equals(object obj)
            {
                if (obj == null)
                {
                    return false;
                }
                // Rejects boxed values of other types before the unboxing cast, which would
                // otherwise throw InvalidCastException.
                if (GetType() != obj.GetType())
                {
                    return false;
                }
                var other = (DesignNameAndType)obj;
                return Equals(other);
            }

            public bool Equals(DesignNameAndType other)
            {
                if (ReferenceEquals(this, other))
                {
                    return true;
                }
                // Names are compared with ordinal, case-sensitive string equality, so "Order" and
                // "order" count as two designs.
                return m_Name == other.Name && m_Type == other.Type;
            }

            #endregion
        }
    }
}
