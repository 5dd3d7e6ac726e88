/*
 * Serves as the method context for the program-level master and reads and writes level records
 * through a data-access object keyed by the current application ID. Retrieve fills Source from a
 * single matching record, while Find, Modify and BatchUpdate pass Condition or Target straight to
 * the data layer. GetProgramPermissions resolves the schema for each entry in ProgramIds, sends
 * one MultiSelect for all of them at the logged-on area user's level, and gathers the permissions
 * of each single-row result. ImportProgramPerms reads the XML named by ConfigFile, builds
 * permission types and a program tree through the recursive EnumerateProgramPermSchema, and then
 * inserts them.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml;
using TORMETO.BaseFramework.Auxiliary;
using TORMETO.BaseFramework.DataAccess;
using TORMETO.BaseFramework.DB;
using TORMETO.Services;

namespace TORMETO.BaseFramework.BusinessComponent
{
    /// <summary>
    /// マスタメソッド・コンテキストの拡張処理を提供する抽象クラスです。
    /// 共通汎用情報システムの処理レベルマスタを処理対象とします。
    /// 具象クラスでは、従属システムにおける必要なプロパティを定義してください。
    /// </summary>
    internal class BCCommonProgramLevelMethodContext : BCMasterMethodContext, ILogOnAreaUserFinder
    {
        // テンプレートで利用するローカルデータベースへのアクセサ
        BPContext m_Context = CallContextAccessor.GetBPContext();

        // テンプレートで利用するデータアクセスへのアクセサ
        DACommonProgramLevel m_DataAccess = DACommonFactory.Instance.CreateDACommonProgramLevel();

        #region "パブリックプロパティ/メソッド"

        /// <summary>
        /// 処理IDを取得します。
        /// </summary>
        public List<string> ProgramIds { get; } = new List<string>();

        /// <summary>
        /// BCCommonProgramLevelMethodContextの新しいインスタンスを初期化します。
        /// </summary>
        public BCCommonProgramLevelMethodContext()
        {
        }

        /// <summary>
        /// ロールバックのためのビジネス処理結果を保持するBCCommonProgramLevelMethodContextの新しいインスタンスを初期化します。
        /// </summary>
        /// <param name="result">ビジネス処理結果</param>
        public BCCommonProgramLevelMethodContext(BusinessResult result)
            : base(result)
        {
        }

        /// <summary>
        /// 処理IDを取得します。
        /// </summary>
        public string ProgramId
        {
            get
            {
                // A non-empty list with more than one ID throws here just as an empty list does,
                // so callers that put several IDs in ProgramIds must read ProgramIds directly.
                if (ProgramIds.Count != 1)
                {
                    throw new InvalidOperationException("要求されている単一の処理IDを特定できません。");
                }

                return ProgramIds.First();
            }
        }

        /// <summary>
        /// ログオンエリアユーザーを取得/設定します。
        /// </summary>
        public BECommonAreaUser LogOnAreaUser { get; set; }

        /// <summary>
        /// 処理ごとの権限登録設定ファイル (ProgramPermSchema.xml) を取得/設定します。
        /// </summary>
        public string ConfigFile { get; set; }

        /// <summary>
        /// エンティティ名を取得します。
        /// 例外発生時の処理識別あるいは実行時の利用者への提示に利用されます。
        /// 任意の名称で上書きしてください。
        /// </summary>
        public override string EntityName
        {
            get { return "処理レベル"; }
        }

        /// <summary>
        /// ロック名を取得します。
        /// 悲観的排他チェックにおける領域名に利用されます。
        /// 任意の名称で上書きしてください。主テーブル名の利用を推奨します。
        /// </summary>
        public override string LockName
        {
            get { return "ProgramLevel"; }
        }

        /// <summary>
        /// 処理レベルを取得/設定します。
        /// </summary>
        public int TargetLevel
        {
            // TargetLevel is only an alias over the base TargetId, so setting either one changes
            // the value both return.
            get { return TargetId; }
            set { TargetId = value; }
        }

        /// <summary>
        /// 処理レベルエンティティを取得/設定します。
        /// 終了時に取った値がGetResultメソッドの戻り値となります。
        /// </summary>
        public new BECommonProgramLevel Target
        {
            // The explicit cast throws InvalidCastException if an entity of another type was
            // stored through the base Target property; a null base value comes back as null.
            get { return (BECommonProgramLevel)base.Target; }
            set { base.Target = value; }
        }

        /// <summary>
        /// コピー元の処理レベルエンティティを取得/設定します。
        /// </summary>
        public new BECommonProgramLevel Source
        {
            // Retrieve assigns this property, so after a successful Retrieve it returns the
            // fetched record.
            get { return (BECommonProgramLevel)base.Source; }
            set { base.Source = value; }
        }

        /// <summary>
        /// 処理レベル抽出条件エンティティを取得/設定します。
        /// </summary>
        public new BECommonProgramLevelCondition Condition
        {
            // Find reads this property and, unless WithoutPerms is set, passes it to Select
            // unchanged, including when it is null.
            get { return (BECommonProgramLevelCondition)base.Condition; }
            set { base.Condition = value; }
        }

        /// <summary>
        /// 処理レベルを処理レベルマスタから取得します。
        /// </summary>
        /// <param name="id">処理レベル</param>
        /// <param name="forUpdate">更新目的の場合はtrue</param>
        /// <returns>取得できた場合はtrue</returns>
        public override bool Retrieve(int id, bool forUpdate)
        {
            // 抽出条件オブジェクトを
            BECommonProgramLevelCondition beCondition = new BECommonProgramLevelCondition();

            // インスタンスの抽出条件オブジェクトに処理レベルを設定して、
            beCondition.Level = id;

            // 処理レベルマスタから条件に合致するレコードを抑制データ付きで取得し、リストに格納
            List<BECommonProgramLevel> beProgramLevels = m_DataAccess.Select(m_Context.AppId, beCondition, forUpdate);

            // 結果が1つの場合のみ ...
            if (beProgramLevels.Count == 1)
            {
                // リストの要素(取得できた1件分)のエンティティを処理対象のエンティティへ設定
                Source = beProgramLevels[0];
            }

            // 処理対象のエンティティがあれば取得成功とする
            return (Source != null);
        }

        /// <summary>
        /// ログオンユーザーのエリアユーザーを取得します。
        /// </summary>
        public bool RetrieveLogOnAreaUser()
        {
            // A found user is cached in LogOnAreaUser, so later calls skip the lookup; a null
            // result is not cached, and the next call tries the lookup again.
            if (LogOnAreaUser != null)
            {
                return true;
            }

            LogOnAreaUser = BCCommonFactory.Instance.CreateBCCommonAreaUser().GetLogOnUser_Internal();
            return (LogOnAreaUser != null);
        }
        
        /// <summary>
        /// 更新を処理レベルマスタへ反映し、反映したエンティティをそのまま返します。
        /// </summary>
        /// <returns>反映されたエンティティ</returns>
        public BECommonProgramLevel Modify()
        {
            // Update receives Target as is, and the same instance is returned without re-reading
            // the table.
            m_DataAccess.Update(m_Context.AppId, Target);
            return Target;
        }

        /// <summary>
        /// 処理レベルマスタから一括登録します
        /// </summary>
        /// <param name="beProgramLevels">登録する処理レベルエンティティのリスト</param>
        /// <returns>登録に成功したリストの件数と同じならtrue</returns>
        public bool BatchUpdate(List<BECommonProgramLevel> beProgramLevels)
        {
            // 一括登録
            return m_DataAccess.BatchUpdate(m_Context.AppId, beProgramLevels) == beProgramLevels.Count;
        }

        /// <summary>
        /// 抽出条件を使用して処理レベルマスタからエンティティのリストを取得します。
        /// 処理レベルについてのみ抜き出し取得するならそのようにメソッドを呼び分けます
        /// </summary>
        /// <returns>取得できたエンティティのリスト</returns>
        public List<BECommonProgramLevel> Find()
        {
            // 処理レベルのみを抽出
            if (Condition != null && Condition.WithoutPerms)
            {
                // When WithoutPerms is set, no other field of Condition is used; a null Condition
                // falls through to the full Select.
                return m_DataAccess.SelectLevelOnly(m_Context.AppId);
            }

            // 共通汎用情報システムのデータベースに対してSelectメソッドを実行 - 共通汎用情報システムが管理する処理ごとのアクセス権を抑制
            return m_DataAccess.Select(m_Context.AppId, Condition, false);
        }

        /// <summary>
        /// ログオンエリアユーザーの区分ごとの処理権限を取得します。
        /// </summary>
        /// <returns>ログオンエリアユーザーの区分ごとの処理権限のリスト</returns>
        public List<BECommonProgramLevelPerm> GetProgramPermissions()
        {
            // 返却用の処理ごとのアクセス権のリスト
            var bePermList = new List<BECommonProgramLevelPerm>();

            // Without a logged-on area user, an empty list is returned rather than null, so
            // callers can iterate the result without a check.
            if (!RetrieveLogOnAreaUser())
            {
                return bePermList;
            }

            // Each tuple holds the requested ID, its reference ID (null or empty if there is none)
            // and the schema that is actually queried; the order of this list fixes the order of
            // the conditions sent to MultiSelect.
            var refPermSchema = new List<Tuple<string, string, BECommonProgramPermSchema>>();

            // 取得先の処理マップ
            foreach (string programId in ProgramIds)
            {
                // An ID that the dictionary does not know is skipped without an error, so the
                // result can cover fewer programs than ProgramIds lists.
                BECommonProgramPermSchema programPermSchema = ProgramPermSchemaDictionary.FindProgramPermSchema(programId);

                if (programPermSchema == null)
                {
                    continue;
                }

                var referTo = programPermSchema.ReferenceProgramId;

                // 参照処理の場合は参照先のスキーマを再取得
                if (!string.IsNullOrEmpty(referTo))
                {
                    // A referring program borrows the referenced program's schema. If that schema
                    // is also missing, the requesting ID is dropped as well. Only one hop is
                    // followed; a ReferenceProgramId on the borrowed schema is not chased.
                    programPermSchema = ProgramPermSchemaDictionary.FindProgramPermSchema(referTo);

                    if (programPermSchema == null)
                    {
                        continue;
                    }
                }

                refPermSchema.Add(Tuple.Create(programId, referTo, programPermSchema));
            }

            // The query runs only when at least one ID resolved, so MultiSelect never receives an
            // empty condition list.
            if (refPermSchema.Any())
            {
                // 指定された全ての処理のアクセス権を取得するための抽出条件のリスト
                List<BECommonProgramLevelCondition> beConditions = refPermSchema.Select(x => new BECommonProgramLevelCondition
                {
                    // 抽出条件: ログオンエリアユーザーのログオン利用者の処理レベル
                    Level = (int)LogOnAreaUser.ProgramLevel,

                    // 抽出条件: 処理ごとの親子関係の定義ファイルから取得したすべての処理ID
                    ProgramIdList = x.Item3.FindAllProgramIds()
                }).ToList();

                // 抽出条件を使用して処理レベルマスタからエンティティのリストを複数取得 (共通汎用情報システムのデータベースに対してMultiSelectメソッドを実行 - 共通汎用情報システムが管理する処理ごとのアクセス権を抑制)
                List<List<BECommonProgramLevel>> progLevels = m_DataAccess.MultiSelect(m_Context.AppId, beConditions);

                // progLevels lines up with refPermSchema because beConditions was projected from
                // it in order. If ProgramIds repeats an ID, IndexOf returns the first equal
                // tuple's position, and both copies read that result.
                foreach (var @ref in refPermSchema)
                {
                    string programId = @ref.Item1;
                    string referTo = @ref.Item2;
                    BECommonProgramPermSchema refSchema = @ref.Item3;

                    // 取得できたエンティティのリストから検索条件に一致する処理レベルを選択
                    List<BECommonProgramLevel> reditemprogLevels = progLevels[refPermSchema.IndexOf(@ref)];

                    // 結果が1つの場合のみ ...
                    if (reditemprogLevels.Count == 1)
                    {
                        // 結果のエンティティが持つ処理ごとのアクセス権のリストを取得
                        List<BECommonProgramLevelPerm> perms = reditemprogLevels[0].Perms;

                        // 他処理に同じ権限を適用する例 : 帳票の印刷設定の権限を操作画面に適用する

                        // リストで持っている親処理のスキーマ (ProgramPermSchemaDictionaryクラスから引いた結果のインスタンスではなく、呼び出し元からいじった可能性があるインスタンス)で参照を上書きする
                        // その権限を適用する処理の処理IDフィールドの検索語句を、適用元処理の処理IDへ書き換える
                        if (refSchema.ReferredBy && !string.IsNullOrEmpty(referTo))
                        {
                            // 処理IDが空白の場合はスキーマが利用されていないので、除外ロジックは不要
                            // 処理IDが共通汎用情報処理の場合は、実際の権限設定に存在しないため、除外ロジックは不要
                            perms.ForEach(perm =>
                            {
                                // Replace rewrites every occurrence of the substring. For example,
                                // with referTo "R01" and programId "P01", "R01" becomes "P01" and
                                // "R01X" becomes "P01X". The perm objects returned by MultiSelect
                                // are changed in place.
                                if (perm.ProgramId.Contains(referTo))
                                {
                                    perm.ProgramId = perm.ProgramId.Replace(referTo, programId);
                                }
                            });
                        }

                        // 戻り値用のエンティティのリストへ検索した処理に紐づいたログオンエリアユーザーの処理ごとのアクセス権を格納
                        bePermList.AddRange(perms);
                    }
                }
            }

            // 返却用の処理ごとのアクセス権を返却
            return bePermList;
        }

        /// <summary>
        /// 権限の種類を取得します。
        /// </summary>
        /// <returns>権限の種類のリスト</returns>
        public List<BECommonPermType> GetPermTypes()
        {
            // Returns the dictionary's permission types as they are; the master table is not
            // queried here.
            return ProgramPermSchemaDictionary.GetAllPermTypes();
        }

        /// <summary>
        /// 処理ごとの権限設定を取得します。
        /// </summary>
        /// <returns>処理ごとの権限設定のリスト</returns>
        public List<BECommonProgramPermSchema> GetPermSchemas()
        {
            return ProgramPermSchemaDictionary.GetAllProgramPermSchemas();
        }

        /// <summary>
        /// 定義ファイルから処理ごとの権限を取り込みます。
        /// </summary>
        /// <param name="beNewProgram">新規追加した処理情報。null可</param>
        /// <param name="addin">新規インストールしたアドインの権限を差分更新する場合にはtrue</param>
        /// <returns>取り込みを行った処理の数</returns>
        public int ImportProgramPerms(List<BEProgram> beNewProgram, bool addin)
        {
            // 定義ファイルが存在しなければ、取り込みを行わない
            if (!File.Exists(ConfigFile))
            {
                // File.Exists returns false for a null path too, so an unset ConfigFile also gives
                // 0 without touching the database.
                return 0;
            }

            XmlDocument xml = new XmlDocument();
            // Load throws on malformed XML before any insert below runs, so a broken file leaves
            // the tables unchanged.
            xml.Load(ConfigFile);

            // 権限の種類を取き込み
            XmlNodeList permTypeNodes = xml.SelectNodes("/configuration/PermTypeList/PermType[@type][@name]");

            // 権限の種類
            List<BECommonPermType> bePermTypes = new List<BECommonPermType>();

            // Order follows the document order of the PermType elements that carry both type and
            // name, starting at 0; three such elements get 0, 1 and 2.
            short order = 0;
            foreach (XmlNode permTypeNode in permTypeNodes)
            {
                BECommonPermType bePermType = new BECommonPermType
                {
                    Type = permTypeNode.Attributes["type"].Value,
                    Name = permTypeNode.Attributes["name"].Value,
                    Order = order++
                };

                bePermTypes.Add(bePermType);
            }

            // ルート要素のノードを取得
            XmlNode programPermSchemaNode =
                xml.SelectSingleNode("/configuration/ProgramPermSchema");

            // 親処理
            BECommonProgramPermSchema beProgramPermSchemaParent =
                new BECommonProgramPermSchema();

            // ルート要素から子要素を再帰的に列挙して処理の個数を取得
            if (programPermSchemaNode != null)
            {
                // When there is no ProgramPermSchema element, the root keeps no children, and only
                // the permission types can still be inserted.
                EnumerateProgramPermSchema(programPermSchemaNode, beProgramPermSchemaParent, bePermTypes, beNewProgram);
            }

            // 権限の種類の定義が存在し、差分更新でなければ、権限の種類の話情報の登録を行う
            if (0 < bePermTypes.Count && !addin)
            {
                // In addin mode the types are read only so that EnumerateProgramPermSchema can
                // match attributes; they are not inserted again.
                m_DataAccess.InsertPermTypes(m_Context.AppId, bePermTypes);
            }

            if (addin)
            {
                // In addin mode this is called before any of the dictionary lookups in the filter
                // below.
                ProgramPermSchemaDictionary.JoinCurrentTransaction();

                // 差分更新時には、既にインストールされている処理を登録対象から外す
                Func<BECommonProgramPermSchema, bool> predicate = schema => ProgramPermSchemaDictionary.FindProgramPermSchema(schema.ProgramId) == null;

                // 登録対象外の処理は除外する
                beProgramPermSchemaParent.Children = beProgramPermSchemaParent.Children.Where(predicate).ToList();
            }

            // 親処理の情報と子処理の情報を登録
            if (beProgramPermSchemaParent.HasChild())
            {
                // The hierarchy is inserted before the per-program schemas; both inserts receive
                // the whole tree through the root entity. The addin filter above removes only
                // top-level children, so a kept child is inserted together with all of its nested
                // programs.
                m_DataAccess.InsertProgramHierarchy(m_Context.AppId, beProgramPermSchemaParent);
                m_DataAccess.InsertProgramPermSchemas(m_Context.AppId, beProgramPermSchemaParent);
            }

            if (addin)
            {
                // This runs only in addin mode, after the inserts, and pairs with the
                // JoinCurrentTransaction call above.
                ProgramPermSchemaDictionary.ResetDictionary();
            }

            // Only the root's direct children are counted, after any addin filtering; two
            // top-level programs with three nested ones return 2.
            return beProgramPermSchemaParent.Children.Count;
        }

        /// <summary>
        /// Turns each Program element with an id under node into a child of programPerm whose
        /// ParentProgramId is programPerm.ProgramId. Entries with a non-empty referto are added at
        /// once, with no order, permission types, nested programs or validation. Other entries get
        /// an Order only when beNewProgram has a Task with that ID, and cnt advances only for
        /// those; siblings Task, non-Task, Task get 0, the default and 1. Validation failures throw
        /// TormetoBCException, and because enumeration finishes before ImportProgramPerms inserts
        /// anything, a failure stops the whole import with nothing written.
        /// </summary>
        private static void EnumerateProgramPermSchema(XmlNode node, BECommonProgramPermSchema programPerm, List<BECommonPermType> bePermTypes, List<BEProgram> beNewProgram)
        {
            // サブノードに指定された処理のリストを取得
            XmlNodeList childNodes = node.SelectNodes("Program[@id]");

            // 順番を整理するためのカウンター
            short cnt = 0;

            // 処理ごとの親子関係定義ファイルからサブノードに指定された処理IDのリストを回して ...
            foreach (XmlNode childNode in childNodes)
            {
                // 子処理マップエンティティを作成。作成したエンティティは呼び出し元の親処理の子ノードとして扱われる
                BECommonProgramPermSchema beChild = new BECommonProgramPermSchema();

                // 子処理IDの取得
                beChild.ProgramId = childNode.Attributes["id"].Value;

                // 親処理IDの取得
                beChild.ParentProgramId = programPerm.ProgramId;

                // 参照処理指定を取得
                XmlAttribute referTo = childNode.Attributes["referto"];
                if (referTo != null && !string.IsNullOrEmpty(referTo.Value))
                {
                    // 参照処理IDの取得
                    beChild.ReferenceProgramId = referTo.Value;
                    programPerm.Children.Add(beChild);
                }
                else
                {
                    // 処理のマスタに書き出し対象が存在するなら順番を決定
                    BEProgram model = beNewProgram?.Find(beProgram =>
                        beProgram.ProgramId == beChild.ProgramId);

                    if (model != null && model.TargetType == ProgramTargetType.Task)
                    {
                        // 同じ階層の前の子処理の数に 1 加算
                        beChild.Order = cnt++;
                    }

                    foreach (BECommonPermType bePermType in bePermTypes)
                    {
                        // Only the presence of an attribute named after the permission type
                        // matters; its value is not read, and DataType is always Choice.
                        if (childNode.Attributes[bePermType.Type] != null)
                        {
                            // 権限の設定がサブノードに存在するならば権限の種類の属性を作成し、それを基にエンティティを生成
                            beChild.ProgramPermTypes.Add(new BECommonProgramPermType
                            {
                                PermType = bePermType,
                                DataType = PermDataType.Choice
                            });
                        }
                    }

                    // HasChildNodes is also true for text or comment content; the recursive call
                    // then finds no Program elements and adds nothing.
                    if (childNode.HasChildNodes)
                    {
                        // 孫ノードがあるならば呼び出し先の関数を再帰処理
                        EnumerateProgramPermSchema(childNode, beChild, bePermTypes, beNewProgram);
                    }

                    // Validation runs after the nested programs are built, so the check can see
                    // the child's complete subtree.
                    if (!beChild.Validate())
                    {
                        throw new TormetoBCException(beChild.GetInvalidMessage());
                    }

                    programPerm.Children.Add(beChild);
                }
            }
        }

        /// <summary>
        /// 処理ごとの権限設定を削除します。
        /// </summary>
        public int ClearProgramPerms()
        {
            // Returns the count that DeleteAll reports for the current application ID.
            return m_DataAccess.DeleteAll(m_Context.AppId);
        }

        #endregion
    }
}
