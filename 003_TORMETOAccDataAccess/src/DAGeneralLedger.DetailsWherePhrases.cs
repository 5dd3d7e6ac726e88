/*
 * Builds the WHERE-clause pieces that filter general-ledger detail queries, and reads the
 * resulting id rows back into BEGeneralLedgerId objects. Each Append method takes a
 * WhereQueryBuilder and a BEGeneralLedgerIdListCondition, and adds both condition text and
 * matching DbParameters to that one builder, so the caller must execute the query with the
 * builder's Parameters collection. The journal, budget, transfer and cash-flow variants differ in
 * table aliases (JD, JR, JS, BH, BD) and in which condition fields they honor, while repeating the
 * same office/management-group, label and state logic. CreateDetailsSubQuery builds a separate
 * SELECT DISTINCT over JournalData and JournalRem (aliases JD1, JR1) for the counterpart-line
 * filters and hands both builders to MergeWhereQuery. SetGeneralLedgerIdFromReader then maps each
 * result row by column position.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.BaseFramework.DB;

namespace TORMETO.Acc.DataAccess {
    /// <summary>
    /// 総勘定元帳／補助元帳のデータアクセスレイヤ
    /// </summary>
    internal partial class DAGeneralLedger : ContextBoundObject {
        #region 詳細出力の検索方式に応じたＳＱＬ条件などの作成


        /// <summary>
        /// 詳細出力の検索方式に応じて、SQL文の条件句を作る（会計帳簿／残高試算表／残高元帳・集計科目指定の場合）
        /// </summary>
        /// <param name="whereQuery">出力先ＳＱＬ</param>
        /// <param name="beCondition">設定条件</param>
        /// <param name="kmkType">科目区分</param>
        /// <param name="notAddBuIdPart">事業所指定部を追加しない場合true</param>
        private void AppendWherePhraseSelectIdListForDetails(WhereQueryBuilder whereQuery, BEGeneralLedgerIdListCondition beCondition, FindKmkType kmkType, bool notAddBuIdPart) {
            // Account filtering runs only when at least one id is given; an empty KmkIdList adds
            // no account condition at all, so every account matches. The column is picked from
            // m_KmkColumnNameArray by the integer value of kmkType.
            if (0 < beCondition.KmkIdList.Count) {
                // 込み指定OFFの場合
                if (beCondition.IsInTax == false) {
                    // 消費税科目指定ONの特殊な状態
                    if (kmkType == FindKmkType.Shikin || kmkType == FindKmkType.Normal) {
						// For Shikin and Normal types with IsInTax false, each id gets its own
						// named Int32 parameter, so one placeholder list can be reused in two IN
						// clauses: one on the account column and one on the tax account column.
						var sb = new StringBuilder();
						int i = 0;
						foreach (var kmkId in beCondition.KmkIdList) {
							if (i != 0) {
								sb.Append(", ");
							}
							// Placeholder names are the column name with dots turned into
							// underscores plus a running index; for a column named X.Y and two
							// ids, sb becomes "@X_Y0, @X_Y1".
							sb.AppendFormat("@{0}{1}", m_KmkColumnNameArray[(int)kmkType].Replace('.', '_'), i.ToString());
							// The parameter name built here must match the placeholder just
							// written into sb, character for character, or the SQL would refer to
							// a name with no value.
							whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(string.Format("@{0}", m_KmkColumnNameArray[(int)kmkType].Replace('.', '_')) + i.ToString(), DbType.Int32, kmkId));
							i++;
						}
						// Format arguments: {0} is the account column, {1} the tax account column
						// and {2} the shared placeholder list, so a row matches when either column
						// holds one of the ids.
						whereQuery.AppendSubQueryFormat("({0} IN ({2})) OR ({1} IN ({2}))"
							, m_KmkColumnNameArray[(int)kmkType]
							, m_TaxKmkColumnNameArray[(int)kmkType]
							, sb);

					} else {
                        // 通常の処理
                        whereQuery.AppendCollection(m_KmkColumnNameArray[(int)kmkType], beCondition.KmkIdList);
                    }
                } else {
					// 通常の処理
					whereQuery.AppendCollection(m_KmkColumnNameArray[(int)kmkType], beCondition.KmkIdList);
				}

                // 現金系振替出金行の比較用に消費税入出金文非表示印刷科目を追加
                if (kmkType == FindKmkType.Shikin) {
                    // For the Shikin type, a non-empty account list also requires
                    // JS.ShikinReplaceClass to be true, whatever the IsInTax setting.
                    whereQuery.Append("JS.ShikinReplaceClass", true);
                }
			}
            // A HojoId of 0 or less means no filter. With IsInTax false and the Shikin type, the
            // id is compared with both JS.ShikinCyuId and JS.TaxShikinCyuId. The int is formatted
            // straight into the SQL text rather than sent as a parameter.
            if (0 < beCondition.HojoId) {
                // 込み指定OFFの場合
                if (beCondition.IsInTax == false && kmkType == FindKmkType.Shikin) {
                    // 消費税科目指定ONの特殊な状態
                    whereQuery.AppendSubQuery(string.Format(" (JS.ShikinCyuId = ({0})) OR (JS.TaxShikinCyuId = ({0}))", beCondition.HojoId));

                } else {
                    // 通常の処理
                    whereQuery.Append(m_HojoColumnNameArray[(int)kmkType], beCondition.HojoId);
                }
            }
            // Same rule as the HojoId block above, applied to the Sho columns; a ShoId of 0 or
            // less adds nothing.
            if (0 < beCondition.ShoId) {
                // 込み指定OFFの場合
                if (beCondition.IsInTax == false && kmkType == FindKmkType.Shikin) {
                    // 消費税科目指定ONの特殊な状態
                    whereQuery.AppendSubQuery(string.Format(" (JS.ShikinShoId  = ({0})) OR (JS.TaxShikinShoId = ({0}))", beCondition.ShoId));

                } else {
                    // 通常の処理
                    whereQuery.Append(m_ShoColumnNameArray[(int)kmkType], beCondition.ShoId);
                }
            }

            // Office filter, skipped entirely when notAddBuIdPart is true. With an empty BuIdList
            // and a nonzero MgrId it filters by management group. One id uses equality and several
            // use a collection condition. An empty list with MgrId 0 adds nothing.
            if (!notAddBuIdPart) {
                if (beCondition.BuIdList.Count == 0 && beCondition.MgrId != 0) {
                    //＊ 事業所指定なし＆管理グループ指定はあり の場合は、この条件を加える
                    whereQuery.Append("JD.MgrId", beCondition.MgrId);
                } else if (beCondition.BuIdList.Count == 1) {
                    //＊ 事業所１つ指定の場合は、この条件を加える
                    whereQuery.Append("JD.BuId", beCondition.BuIdList[0]);
                } else if (1 < beCondition.BuIdList.Count) {
                    //＊ 事業所を複数指定の場合は、この条件を加える
                    whereQuery.AppendCollection("JD.BuId", beCondition.BuIdList);
                }
            }

            // IsRemEmpty takes priority. When it is set, Rem1 and Rem2 are ignored and only the
            // AppendNull condition on JR.Summary is added.
            if (beCondition.IsRemEmpty) {
                // 摘要が空のデータを抽出条件にする
                whereQuery.AppendNull("JR.Summary", true);
            } else {
                // A null or empty remark string counts as not given.
                bool existRem1 = !string.IsNullOrEmpty(beCondition.Rem1);
                bool existRem2 = !string.IsNullOrEmpty(beCondition.Rem2);
                if (existRem1 && existRem2) {
                    string andor = string.Empty;
                    // RemType picks the operator joining the two LIKE terms: And needs both
                    // substrings in the summary, Or needs either one.
                    switch (beCondition.RemType) {
                        case RemType.And:
                            andor = "AND";
                            break;
                        case RemType.Or:
                            andor = "OR";
                            break;
                    }

                    // Each remark is escaped with EscapeLikeString and wrapped in % on both sides,
                    // so it matches anywhere in the summary; for Rem1 "rent" the value bound to
                    // @Summary1_1 is "%rent%".
                    whereQuery.AppendSubQueryFormat("((JR.Summary LIKE @Summary1_1) {0} (JR.Summary LIKE @Summary1_2))", andor);
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1_1", DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem1) + "%"));
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1_2", DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem2) + "%"));

                } else if (existRem1) {
                    whereQuery.AppendSubQuery("JR.Summary LIKE @Summary1_1");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1_1", DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem1) + "%"));

                } else if (existRem2) {
                    // When only Rem2 is given, its text is still bound to @Summary1_1, so the SQL
                    // has the same single-term shape as the Rem1-only case.
                    whereQuery.AppendSubQuery("JR.Summary LIKE @Summary1_1");
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@Summary1_1", DbType.String, 258, "%" + DatabaseFactory.EscapeLikeString(beCondition.Rem2) + "%"));
                }
            }
            //ラベル条件付加
            if (null != beCondition.LabelSetting) {
                // The label id filter applies when any ids are given or IncludeNoLabel is set.
                // With only IncludeNoLabel and no ids, the list holds just null, so only unlabeled
                // rows match.
                if (0 < beCondition.LabelSetting.IdList.Count || beCondition.LabelSetting.IncludeNoLabel) {
                    if (beCondition.LabelSetting.IncludeNoLabel) {
                        // A nullable copy of the ids is built so null can be appended without
                        // touching the caller's IdList. For ids {3, 5} with IncludeNoLabel, the
                        // collection is {3, 5, null}.
                        List<int?> newList = new List<int?>();
                        newList.AddRange(from id in beCondition.LabelSetting.IdList select (int?)id);
                        newList.Add(null);
                        whereQuery.AppendCollection("JR.LabelId", newList, true);
                    } else {
                        whereQuery.AppendCollection("JR.LabelId", beCondition.LabelSetting.IdList, true);
                    }
                }
                // The label text filter is independent of the id filter; both can apply together.
                if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text)) {
                    whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text
                                            , 30);
                }
            }
        }
        /// <summary>
        /// 詳細出力の検索方式に応じて、SQL文の条件句を作った上でサブクエリを作る
        /// </summary>
        /// <param name="whereQuery"></param>
        /// <param name="beCondition"></param>
        /// <returns></returns>
        private string CreateDetailsSubQuery(WhereQueryBuilder whereQuery, BEGeneralLedgerIdListCondition beCondition) {
            // The subquery lists distinct HeaderId, DrCrMatchNumber and DrCrMode triples. The LEFT
            // OUTER JOIN on header and line number keeps journal lines that have no JournalRem
            // row.
            var sb = new StringBuilder();
            sb.Append("SELECT DISTINCT JD1.HeaderId AS HeaderId, JD1.DrCrMatchNumber AS DrCrMatchNumber, JD1.DrCrMode AS DrCrMode");
            sb.Append(" FROM JournalData AS JD1 LEFT OUTER JOIN JournalRem AS JR1 ON (JD1.HeaderId = JR1.HeaderId AND JD1.LineNumber = JR1.LineNumber)");
            // The sub-builder is created over sb, so conditions added to it become part of the
            // returned text. MergeWhereQuery is then given the outer builder and the sub-builder,
            // after the sub-conditions are complete.
            var subWhere = new WhereQueryBuilder(sb);
            this.AppendWherePhraseSelectIdListForDetailsSubQuery(subWhere, beCondition);
            this.MergeWhereQuery(whereQuery, subWhere);
            return sb.ToString();
        }

        /// <summary>
        /// 詳細出力の検索方式に応じて、SQL文の条件句を作る（会計帳簿／残高試算表／残高元帳用のサブクエリ）
        /// </summary>
        /// <param name="whereQuery">出力先ＳＱＬ</param>
        /// <param name="beCondition">設定条件</param>
        protected void AppendWherePhraseSelectIdListForDetailsSubQuery(WhereQueryBuilder whereQuery, BEGeneralLedgerIdListCondition beCondition) {
            // 指定日付の取得
            int calcDateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
            // GetDateClass turns each date and journal-class pair into an int compared with
            // JD1.DateClass; both ends of the range are inclusive.
            int calcDateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);

            // 必須検索条件
            whereQuery.AppendRange("JD1.DateClass", new BERangeCondition<int>(calcDateClassFrom, true, calcDateClassTo, true));
            // The journal-number range is added on every call, inclusive on both ends.
            whereQuery.AppendRange("JD1.Number", new BERangeCondition<int>(beCondition.JournalNumFrom, true, beCondition.JournalNumTo, true));

            // 相手科目の存在チェックON
            if (beCondition.IsSpecifiedMatchKmk) {
                // When IsSpecifiedMatchKmk is set, an AppendNull condition with false is placed on
                // JD1.TaxClassId of the counterpart line.
                whereQuery.AppendNull("JD1.TaxClassId", false);
            }

            // 相手科目の指定処理
            if (0 != beCondition.MatchKmkIdList.Count) {
                // The counterpart filters use JD1 columns, so they restrict the lines selected by
                // the subquery, not the outer ledger lines.
                whereQuery.AppendCollection("JD1.KmkId", beCondition.MatchKmkIdList);
            }

            // 相手補助の指定処理
            if (0 < beCondition.MatchHojoId) {
                whereQuery.Append("JD1.HojoId", beCondition.MatchHojoId);
            }

            // 相手集計グループ１の指定処理
            if (0 < beCondition.MatchShoId) {
                whereQuery.Append("JD1.ShoId", beCondition.MatchShoId);
            }

            // 状態取得
            List<JournalState> stateList = new List<JournalState>();
            // Registered is always included. Deleted is added only when IsDelLine is set, and the
            // state condition is appended at the end of the method.
            stateList.Add(JournalState.Registered);
            if (beCondition.IsDelLine) {
                // 取消含める
                stateList.Add(JournalState.Deleted);
            }

            // 振替元入力区分（諸口仕訳指定）
            if (beCondition.IsInTranType && beCondition.InTranTypeList.Count > 0) {
                // The InTranType filter needs both IsInTranType and a non-empty list. Because it
                // tests a JR1 column, lines with no JournalRem row drop out when it is used.
                whereQuery.AppendCollection("JR1.InTranType", beCondition.InTranTypeList);
            }

            whereQuery.AppendCollection("JD1.State", stateList);
        }

        /// <summary>
        /// 詳細出力の検索方式に応じて、SQL文の条件句を作る（予算申請）
        /// </summary>
        /// <param name="whereQuery">出力先ＳＱＬ</param>
        /// <param name="beCondition">設定条件</param>
        protected void AppendWherePhraseSelectBudgetIdList(WhereQueryBuilder whereQuery, BEGeneralLedgerIdListCondition beCondition, bool notAddBuIdPart) {
            // 必須検索条件
            if (beCondition.BudgetCalc == YearMonthType.Year) {
                // Year mode filters the header date BH.BudgetDate, and other modes filter the
                // detail column BD.MonthBudgetDate. CalcDateFrom and CalcDateTo are cast to int,
                // and both ends are inclusive.
                whereQuery.AppendRange("BH.BudgetDate", new BERangeCondition<int>((int)beCondition.CalcDateFrom, true, (int)beCondition.CalcDateTo, true));
            } else {
                whereQuery.AppendRange("BD.MonthBudgetDate", new BERangeCondition<int>((int)beCondition.CalcDateFrom, true, (int)beCondition.CalcDateTo, true));
            }

            // 絞込み項目の指定
            if (beCondition.KmkIdList.Count > 0) {
                whereQuery.AppendCollection("BD.KmkId", beCondition.KmkIdList);
            }

            if (0 < beCondition.HojoId) {
                // In the budget tables, HojoId is matched against BD.CyuId.
                whereQuery.Append("BD.CyuId", beCondition.HojoId);
            }
            if (0 < beCondition.ShoId) {
                whereQuery.Append("BD.ShoId", beCondition.ShoId);
            }

            // Same office and management-group rule as the journal variant, applied to the BH
            // header columns.
            if (!notAddBuIdPart) {
                if (beCondition.BuIdList.Count == 0 && beCondition.MgrId != 0) {
                    //＊ 事業所指定なし＆管理グループ指定はあり の場合は、この条件を加える
                    whereQuery.Append("BH.MgrId", beCondition.MgrId);
                } else if (beCondition.BuIdList.Count == 1) {
                    //＊ 事業所１つ指定の場合は、この条件を加える
                    whereQuery.Append("BH.BuId", beCondition.BuIdList[0]);
                } else if (1 < beCondition.BuIdList.Count) {
                    //＊ 事業所を複数指定の場合は、この条件を加える
                    whereQuery.AppendCollection("BH.BuId", beCondition.BuIdList);
                }
            }

            // 状態取得
			whereQuery.Append("BH.BudgetRegisterState", BudgetRegisterState.Registered);

			//借方貸方どちらかが0ではない
			whereQuery.AppendQuery("AND ((BD.DrMoney != 0) OR (BD.CrMoney != 0))");
		}

        /// <summary>
        /// 詳細出力の検索方式に応じて、SQL文の条件句を作る（振替一覧）
        /// </summary>
        /// <param name="whereQuery">出力先ＳＱＬ</param>
        /// <param name="beCondition">設定条件</param>
        // 出力対象の振替伝票の借方の相手科目が支払対象又は回収対象の科目であることだけを見ている。
        // 借方は1伝票内に1つしか無いことが条件
        protected void AppendWherePhraseSelectTransferIdList(WhereQueryBuilder whereQuery, BEGeneralLedgerIdListCondition beCondition, bool notAddBuIdPart) {
            // 日付取得
            int calcDateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
            // The transfer list filters on an inclusive JD.DateClass range built the same way as
            // in the subquery method.
            int calcDateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);

            // 必須検索条件
            whereQuery.AppendRange("JD.DateClass", new BERangeCondition<int>(calcDateClassFrom, true, calcDateClassTo, true));

			// Office filter on JD, with the same three cases; it is skipped when notAddBuIdPart is
			// true.
			if (!notAddBuIdPart) {
				if (beCondition.BuIdList.Count == 0 && beCondition.MgrId != 0) {
					//＊ 事業所指定なし＆管理グループ指定はあり の場合は、この条件を加える
					whereQuery.Append("JD.MgrId", beCondition.MgrId);
				} else if (beCondition.BuIdList.Count == 1) {
					//＊ 事業所１つ指定の場合は、この条件を加える
					whereQuery.Append("JD.BuId", beCondition.BuIdList[0]);
				} else if (1 < beCondition.BuIdList.Count) {
					//＊ 事業所を複数指定の場合は、この条件を加える
					whereQuery.AppendCollection("JD.BuId", beCondition.BuIdList);
				}
			}

			// When PreviousArea is false, only an optional BankTransfer.Id filter is added. When
			// it is true, an optional OR list of HojoUnion.Code values is added, followed by
			// Hojo.KmkId = JD.KmkId, which is added even when the code list is empty.
			if (!beCondition.PreviousArea) {
                // 支払・回収管理から実行した場合
                if (0 < beCondition.BankTransferId) {
                    whereQuery.Append("BankTransfer.Id", beCondition.BankTransferId);
                }
            } else {
                // 前月データ参照から実行した場合
                if (0 < beCondition.HojoCodeList.Count) {
                    // ＳＱＬ作成
                    StringBuilder sb = new StringBuilder();
                    for (int i = 0; i < beCondition.HojoCodeList.Count; i++) {
                        string param = String.Format("@HojoCode_{0}", i);
                        // Codes are sent as fixed-length string parameters named @HojoCode_0,
                        // @HojoCode_1 and so on. With two codes the text is "(HojoUnion.Code =
                        // @HojoCode_0) OR (HojoUnion.Code = @HojoCode_1) ".
                        whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(param, DbType.StringFixedLength, 10, beCondition.HojoCodeList[i]));
                        if (i == 0) {
                            sb.AppendFormat("(HojoUnion.Code = {0}) ", param);
                        } else {
                            sb.AppendFormat("OR (HojoUnion.Code = {0}) ", param);

                        }
                    }
                    // The whole OR chain goes in as one AppendSubQuery piece.
                    whereQuery.AppendSubQuery(sb.ToString());
                }

                // 科目Ｉｄ
                whereQuery.AppendSubQuery("Hojo.KmkId = JD.KmkId");
            }

            // 作成ＳＱＬ
            whereQuery.AppendSubQuery("(Hojo.BankTransferMode = 1) ");

            // 状態取得
            List<JournalState> stateList = new List<JournalState>();
            // Registered lines are always included; Deleted lines are included only with
            // IsDelLine.
            stateList.Add(JournalState.Registered);
            if (beCondition.IsDelLine) {
                // 取消含める
                stateList.Add(JournalState.Deleted);
            }
            whereQuery.AppendCollection("JD.State", stateList);

            //ラベル条件付加
            if (null != beCondition.LabelSetting) {
                if (0 < beCondition.LabelSetting.IdList.Count || beCondition.LabelSetting.IncludeNoLabel) {
                    if (beCondition.LabelSetting.IncludeNoLabel) {
                        List<int?> newList = new List<int?>();
                        newList.AddRange(from id in beCondition.LabelSetting.IdList select (int?)id);
                        newList.Add(null);
                        whereQuery.AppendCollection("JR.LabelId", newList, true);
                    } else {
                        whereQuery.AppendCollection("JR.LabelId", beCondition.LabelSetting.IdList, true);
                    }
                }
                if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text)) {
                    whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text
                                            , 30);
                }
            }
        }
        /// <summary>
        /// 詳細出力の検索方式に応じて、SQL文の条件句を作る（会計帳簿／残高試算表／残高元帳）
        /// </summary>
        /// <param name="whereQuery">出力先ＳＱＬ</param>
        /// <param name="beCondition">設定条件</param>
        /// <param name="notAddBuIdPart"></param>
        protected void AppendWherePhraseSelectCFIdList(WhereQueryBuilder whereQuery, BEGeneralLedgerIdListCondition beCondition, bool notAddBuIdPart, bool isZenZan = false) {
            // 関連しないカラムを含めるための定数
            int tgtKmk;
            // tgtKmk selects the entry in the m_Cf column arrays: 0 for Direct, 1 otherwise. With
            // 0 the code reads indexes 0 and 2; with 1 it reads indexes 1, 3 and 4.
            if (beCondition.CFCalcType == CFCalcType.Direct) {
                tgtKmk = 0;
            } else {
                tgtKmk = 1;
            }

            // 指定日付の取得
            int calcDateClassFrom = BEJournalTool.GetDateClass(beCondition.CalcDateFrom, beCondition.JournalClassFrom);
            int calcDateClassTo = BEJournalTool.GetDateClass(beCondition.CalcDateTo, beCondition.JournalClassTo);// 必須検索条件

            // When isZenZan is false, the period is the inclusive DateClass range. When it is
            // true, JD.DateClass is compared with calcDateClassTo using the LessTan operator and
            // no lower bound.
            if (!isZenZan) {
                // 全残
                whereQuery.AppendRange("JD.DateClass", new BERangeCondition<int>(calcDateClassFrom, true, calcDateClassTo, true));
            } else {
                // 前残
                whereQuery.Append(WhereQueryOperator.LessTan, "JD.DateClass", calcDateClassTo);
            }

            // 科目の指定処理
            if (beCondition.KmkIdList.Count > 0) {
                // Placeholders use the same dot-to-underscore and index naming as the journal
                // account list, each bound to one Int32 parameter.
                var sb = new StringBuilder();
                int i = 0;
                foreach (int kmkId in beCondition.KmkIdList) {
                    if (i != 0) {
                        sb.Append(", ");
                    }
                    sb.AppendFormat("@{0}{1}", m_CfKmkColumnName[tgtKmk].Replace('.', '_'), i.ToString());
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(string.Format("@{0}", m_CfKmkColumnName[tgtKmk].Replace('.', '_')) + i.ToString(), DbType.Int32, kmkId));
                    i++;
                }
                // 諸変動のときはさらにほかの2つを条件に加える
                if (!beCondition.IsInTax) {
                    // The condition opens with "((" here and is closed by the AppendQuery(")")
                    // below, so the optional OR term for tgtKmk 1 falls inside the same outer
                    // parenthesis. For tgtKmk 1 and IsInTax false the result is AND ((c1 IN (...))
                    // OR (c3 IN (...)) OR (c4 IN (...))).
                    whereQuery.AppendQueryFormat(" AND (({0} IN ({2})) OR ({1} IN ({2}))"
                            , m_CfKmkColumnName[tgtKmk]
                            , m_CfKmkColumnName[tgtKmk + 2]
                            , sb);
                } else {
                    whereQuery.AppendQueryFormat(" AND (({0} IN ({1}))"
                        , m_CfKmkColumnName[tgtKmk]
                        , sb);
                }

                // キャッシュフロー区分指定(科目内訳)のときはほかの１つを条件に加える
                if (tgtKmk == 1) {
                    whereQuery.AppendQueryFormat(" OR ({0} IN ({1}))", m_CfKmkColumnName[tgtKmk + 3], sb);
                }

                // This closes the outer parenthesis opened in either branch above; every branch
                // relies on it to balance the text.
                whereQuery.AppendQuery(")");
            }

            // 補助の指定処理
            if (beCondition.HojoId > 0) {
                // A single parameter is created for HojoId and reused in every comparison of this
                // block, including the tgtKmk 1 term.
                var sb = new StringBuilder();
                sb.AppendFormat("@{0}", m_CfCyuColumnName[tgtKmk].Replace('.', '_'));
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(string.Format("@{0}", m_CfCyuColumnName[tgtKmk].Replace('.', '_')), DbType.Int32, beCondition.HojoId));
                // 諸変動のときはさらにほかの2つを条件に加える
                if (!beCondition.IsInTax) {
                    whereQuery.AppendQueryFormat(" AND (({0} = {2}) OR ({1} = {2})"
                        , m_CfCyuColumnName[tgtKmk]
                        , m_CfCyuColumnName[tgtKmk + 2]
                        , sb);
                } else {
                    whereQuery.AppendQueryFormat(" AND (({0} = {1})"
                        , m_CfCyuColumnName[tgtKmk]
                        , sb);
                }

                // キャッシュフロー区分指定(科目内訳)のときはほかの１つを条件に加える
                if (tgtKmk == 1) {
                    whereQuery.AppendQueryFormat(" OR ({0} = {1})", m_CfCyuColumnName[tgtKmk + 3], sb);
                }

                whereQuery.AppendQuery(")");
            }

            // 集計グループ１の指定処理
            if (beCondition.ShoId > 0 && beCondition.ShoId > 0) {
                // Same structure as the Hojo block: one shared parameter, a two-column or
                // one-column start chosen by IsInTax, an extra term for tgtKmk 1, and a closing
                // parenthesis.
                var sb = new StringBuilder();
                sb.AppendFormat("@{0}", m_CfShoColumnName[tgtKmk].Replace('.', '_'));
                whereQuery.Parameters.Add(DatabaseFactory.CreateParameter(string.Format("@{0}", m_CfShoColumnName[tgtKmk].Replace('.', '_')), DbType.Int32, beCondition.ShoId));
                if (!beCondition.IsInTax) {
                    // 諸変動のときはさらにほかの2つを条件に加える
                    whereQuery.AppendQueryFormat(" AND (({0} = {2}) OR ({1} = {2})"
                            , m_CfShoColumnName[tgtKmk]
                            , m_CfShoColumnName[tgtKmk + 2]
                            , sb);
                } else {
                    whereQuery.AppendQueryFormat(" AND (({0} = {1})"
                        , m_CfShoColumnName[tgtKmk]
                        , sb);
                }

                // キャッシュフロー区分指定(科目内訳)のときはほかの１つを条件に加える
                if (tgtKmk == 1) {
                    whereQuery.AppendQueryFormat(" OR ({0} = {1})", m_CfShoColumnName[tgtKmk + 3], sb);
                }

                whereQuery.AppendQuery(")");
            }

            // The office filter follows the same three cases as in the other variants and is
            // skipped when notAddBuIdPart is true.
            if (!notAddBuIdPart) {
				if (beCondition.BuIdList.Count == 0 && beCondition.MgrId != 0) {
					//＊ 事業所指定なし＆管理グループ指定はあり の場合は、この条件を加える
					whereQuery.Append("JD.MgrId", beCondition.MgrId);
				} else if (beCondition.BuIdList.Count == 1) {
					//＊ 事業所１つ指定の場合は、この条件を加える
					whereQuery.Append("JD.BuId", beCondition.BuIdList[0]);
				} else if (1 < beCondition.BuIdList.Count) {
					//＊ 事業所を複数指定の場合は、この条件を加える
					whereQuery.AppendCollection("JD.BuId", beCondition.BuIdList);
				}
			}

            //ラベル条件付加
            if (null != beCondition.LabelSetting) {
                // The label handling is the same as in the journal variant: a null entry is
                // appended when IncludeNoLabel is set, and the text filter is added separately.
                if (0 < beCondition.LabelSetting.IdList.Count || beCondition.LabelSetting.IncludeNoLabel) {
                    if (beCondition.LabelSetting.IncludeNoLabel) {
                        List<int?> newList = new List<int?>();
                        newList.AddRange(from id in beCondition.LabelSetting.IdList select (int?)id);
                        newList.Add(null);
                        whereQuery.AppendCollection("JR.LabelId", newList, true);
                    } else {
                        whereQuery.AppendCollection("JR.LabelId", beCondition.LabelSetting.IdList, true);
                    }
                }
                if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text)) {
                    whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text
                                            , 30);
                }
            }

            // 状態取得
            List<JournalState> stateList = new List<JournalState>();
            // The state list always has Registered and gets Deleted only with IsDelLine.
            stateList.Add(JournalState.Registered);
            if (beCondition.IsDelLine) {
                // 取消含める
                stateList.Add(JournalState.Deleted);
            }
            whereQuery.AppendCollection("JD.State", stateList);

            // キャッシュフロー区分　消費税の扱い指定
            if (beCondition.CFCalcType == CFCalcType.Direct) {
                // 科目
                if (beCondition.IsInTax) {
                    //込み
                    whereQuery.Append("JS.CfReplaceClass", true);
                } else {
                    // 込み以外
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CfReplaceClass", DbType.Int32, Convert.ToInt32(true)));
                    // Direct without tax-inclusive mode: a row passes when JS.CfReplaceClass or
                    // JS.CfAutoCalcTaxMode equals 1, since Convert.ToInt32(true) is 1. The
                    // @CfReplaceClass parameter is added in only one branch per call, so the name
                    // is never bound twice.
                    whereQuery.AppendQueryFormat(" AND (({0} = {2}) OR ({1} = {2}))", "JS.CfReplaceClass", "JS.CfAutoCalcTaxMode", "@CfReplaceClass");
                }
            } else {
                // 科目内訳
                if (beCondition.IsInTax) {
                    //込み
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CfReplaceClass", DbType.Int32, Convert.ToInt32(true)));
                    // Non-Direct with IsInTax: a row passes when JS.CfReplaceClass or
                    // JS.CfPLTradeMode equals 1.
                    whereQuery.AppendQueryFormat(" AND (({0} = {2}) OR ({1} = {2}))", "JS.CfReplaceClass", "JS.CfPLTradeMode", "@CfReplaceClass");
                } else {
                    // 込み以外
                    whereQuery.Parameters.Add(DatabaseFactory.CreateParameter("@CfReplaceClass", DbType.Int32, Convert.ToInt32(true)));
                    // Non-Direct without IsInTax: any of the three flags CfReplaceClass,
                    // CfPLTradeMode or CfAutoCalcTaxMode equal to 1 lets the row pass.
                    whereQuery.AppendQueryFormat(" AND (({0} = {3}) OR ({1} = {3}) OR ({2} = {3}))", "JS.CfReplaceClass", "JS.CfPLTradeMode"
                        , "JS.CfAutoCalcTaxMode", "@CfReplaceClass");
                }
            }
        }
        /// <summary>
        /// 詳細出力の検索方式に応じて、SQL文の条件句を作る（CFプロセス）
        /// SQLでのcaseが非常に複雑になるのを回避するため別メソッドで対応
        /// </summary>
        /// <param name="whereQuery">出力先ＳＱＬ</param>
        /// <param name="beCondition">設定条件</param>
        /// <param name="notAddBuIdPart"></param>
        protected void AppendWherePhraseSelectCFAdjustedJournalDataIdList(WhereQueryBuilder whereQuery, BEGeneralLedgerIdListCondition beCondition, bool notAddBuIdPart, bool isZenZan = false) {
            // Unlike the other cash-flow method, this one filters on JD.Date rather than
            // DateClass, so JournalClassFrom and JournalClassTo play no part. isZenZan switches
            // between the inclusive range and a LessTan comparison with CalcDateTo.
            if (!isZenZan) {
                // 全残
                whereQuery.AppendRange("JD.Date", new BERangeCondition<int>((int)beCondition.CalcDateFrom, true, (int)beCondition.CalcDateTo, true));
            } else {
                // 前残
                whereQuery.Append(WhereQueryOperator.LessTan, "JD.Date", (int)beCondition.CalcDateTo);
            }

            // 科目の指定処理
            if (beCondition.KmkIdList.Count > 0) {
                // Index 0 of the normal column arrays is used every time, since this method takes
                // no kmkType.
                whereQuery.AppendCollection(m_KmkColumnNameArray[0], beCondition.KmkIdList);
            }

            // 補助の指定処理
            if (beCondition.HojoId > 0) {
                whereQuery.Append(m_HojoColumnNameArray[0], beCondition.HojoId);
            }

            // 集計グループ１の指定処理
            if (beCondition.ShoId > 0) {
                whereQuery.Append(m_ShoColumnNameArray[0], beCondition.ShoId);
            }

            if (!notAddBuIdPart) {
                if (beCondition.BuIdList.Count == 0 && beCondition.MgrId != 0) {
                    //＊ 事業所指定なし＆管理グループ指定はあり の場合は、この条件を加える
                    whereQuery.Append("JD.MgrId", beCondition.MgrId);
                } else if (beCondition.BuIdList.Count == 1) {
                    //＊ 事業所１つ指定の場合は、この条件を加える
                    whereQuery.Append("JD.BuId", beCondition.BuIdList[0]);
                } else if (1 < beCondition.BuIdList.Count) {
                    //＊ 事業所を複数指定の場合は、この条件を加える
                    whereQuery.AppendCollection("JD.BuId", beCondition.BuIdList);
                }
            }

            //ラベル条件付加
            if (null != beCondition.LabelSetting) {
                if (0 < beCondition.LabelSetting.IdList.Count || beCondition.LabelSetting.IncludeNoLabel) {
                    if (beCondition.LabelSetting.IncludeNoLabel) {
                        List<int?> newList = new List<int?>();
                        newList.AddRange(from id in beCondition.LabelSetting.IdList select (int?)id);
                        newList.Add(null);
                        whereQuery.AppendCollection("JR.LabelId", newList, true);
                    } else {
                        whereQuery.AppendCollection("JR.LabelId", beCondition.LabelSetting.IdList, true);
                    }
                }
                if (!string.IsNullOrEmpty(beCondition.LabelSetting.Text)) {
                    whereQuery.AppendLike("JR.LabelString", beCondition.LabelSetting.Text
                                            , 30);
                }
            }

            // 状態取得
            List<JournalState> stateList = new List<JournalState>();
            stateList.Add(JournalState.Registered);
            if (beCondition.IsDelLine) {
                // 取消含める
                stateList.Add(JournalState.Deleted);
            }
            whereQuery.AppendCollection("JD.State", stateList);
        }
        #endregion

        #region DataReader からのデータ取得メソッド

        /// <summary>
        /// IDataReader から結果の１レコード分を取得して、BEGeneralLedgerId型のコレクションに設定します。
        /// </summary>
        /// <param name="reader">取得したデータベースのレコード</param>
        /// <param name="collection">結果返却先コレクション</param>
        /// <param name="targetBuIdHashSet">目的の事業所ID配列（null: すべて含める）</param>
        /// <param name="kmkType">科目区分</param>
        /// <param name="isCF">CFかどうかのフラグ</param>
        protected void SetGeneralLedgerIdFromReader(IDataReader reader, List<BEGeneralLedgerId> collection, HashSet<int> targetBuIdHashSet, FindKmkType kmkType, bool isCF) {
            // Columns are read by position, so the query must return, in order: an office id,
            // HeaderId, DataId, and for types other than Normal one more column for ShikinId. col
            // tracks the next column to read.
            int col = 0;
            if (targetBuIdHashSet != null) {
                // When a filter set is given, a row whose first column is not in it is skipped and
                // adds nothing to collection. When the set is null, that column is stepped over.
                if (!targetBuIdHashSet.Contains( reader.GetInt32(col++) )) {
                    return;
                }
            } else {
                col++;
            }

            var item = new BEGeneralLedgerId();
            item.HeaderId = reader.GetInt32(col++);
            item.DataId = reader.GetInt32(col++);
            if (kmkType != FindKmkType.Normal) {
                // ShikinId is read through TableGateway.FromDBInt only for types other than
                // Normal; for Normal it keeps whatever value the new BEGeneralLedgerId starts
                // with.
                item.ShikinId = TableGateway.FromDBInt(reader, col++);
            }
            if (isCF) {
                // In CF mode, a ShikinId of -1 marks a cash-flow adjusted journal row, and the id
                // is then reset to 0. Any other value marks an ordinary journal row.
                if (item.ShikinId != -1) {
                    item.SourceType = GeneralLedgerSourceType.Journal;
                } else {
                    item.SourceType = GeneralLedgerSourceType.CashFlowAdjustedJournal;
                    item.ShikinId = 0;
                }
            } else {
                // Outside CF mode, both branches tag the row as Journal, whatever DataId holds.
                if (item.DataId != 0) {
                    item.SourceType = GeneralLedgerSourceType.Journal;
                } else {
                    item.SourceType = GeneralLedgerSourceType.Journal;
                }
            }

            collection.Add(item);
        }

        #endregion


    }


}
