/*
 * Holds one imported EB statement line: its display fields, the EB journal setting matched to it,
 * and the bank master data found for it. Callers pass a list of these rows to the static methods.
 * JoinBankSetting finds each row's bank account, bank, branch, and the Kmk and Hojo records for
 * the deposit and fee. JoinJournalSetting uses the nested JournalSettingFinder to pick the
 * best-matching journal setting, then attaches its Kmk, Hojo, Sho, Bu, fee class and manager id.
 * AdjustDate rewrites the date of rows that are not ZENGIN or ZEDI. Transferable and the money
 * properties read what these joins leave behind.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.Acc.BusinessEntity;
using TORMETO.BaseFramework;
using TORMETO.EBTool;

namespace TORMETO.Acc.Client.Journal.AB50
{
    /// <summary>
    /// ＥＢデータクラス
    /// </summary>
    internal class EBData : BusinessEntityBase
    {
        /// <summary>
        /// 全銀の口座番号の桁数
        /// </summary>
        private const int ZenginNumberLength = 10;
        /// <summary>
        /// 先頭GET用の文字
        /// </summary>
        private const char ZeroChar = '0';  // ０

        /// <summary>
        /// EDI情報文字列
        /// </summary>
        private string m_EDIInformation;

        /// <summary>
        /// 明細データの作成対象フラグ ： プロパティ
        /// </summary>
        public bool IsTransferTarget { get; set; }

        /// <summary>
        /// エラーメッセージ ： プロパティ
        /// </summary>
        public string ErrorMessage { get; set; }

        /// <summary>
        /// 一時ファイル生成例外 ： プロパティ
        /// </summary>
        public TormetoFileIOException TempFileCreateException { get; set; }

        #region DataGridView表示用項目

        /// <summary>
        /// 形式名 ： プロパティ
        /// </summary>
        public EBDataFormatType Type { get; set; }

        /// <summary>
        /// 銀行コード ： プロパティ
        /// </summary>
        public string BankCode { get; set; }

        /// <summary>
        /// 銀行名 ： プロパティ
        /// </summary>
        public string BankName { get; set; }

        /// <summary>
        /// 支店コード ： プロパティ
        /// </summary>
        public string BranchCode { get; set; }

        /// <summary>
        /// 支店名 ： プロパティ
        /// </summary>
        public string BranchName { get; set; }

        /// <summary>
        /// 口座種別（全銀の預金種目） ： プロパティ
        /// </summary>
        public short AccountType { get; set; }

        /// <summary>
        /// 口座種別名 ： プロパティ
        /// </summary>
        public string AccountTypeName { get; set; }

        /// <summary>
        /// 口座番号 ： プロパティ
        /// </summary>
        public string AccountNumber { get; set; }

        /// <summary>
        /// 入金日 ： プロパティ
        /// </summary>
        public IntDate Date { get; set; }

        /// <summary>
        /// アンサー日付情報 ： プロパティ
        /// </summary>
        public AnserDate AnserDate { get; set; }

        /// <summary>
        /// 金額 ： プロパティ
        /// </summary>
        public Decimal Money { get; set; }

        /// <summary>
        /// 入出金区分 ： プロパティ
        /// </summary>
        public InputOutputType InputOutputType { get; set; }

        /// <summary>
        /// 取引区分 ： プロパティ
        /// </summary>
        public string TradeClass { get; set; }

        /// <summary>
        /// EDI情報 ： プロパティ
        /// </summary>
        public string EDIInformation
        {
            get
            {
                return m_EDIInformation;
            }
            set
            {
                // A value for which IsEdiKeyInformation returns true is discarded and the earlier
                // value is kept. Such a value therefore never reaches the finder's
                // EqualsEDIInformation, which compares settings against what is stored here.
                if (BEFinancialEdiInformation.IsEdiKeyInformation(value) == true)
                {
                    return;
                }
                m_EDIInformation = value;
            }
        }

        /// <summary>
        /// 摘要文字列 ： プロパティ
        /// </summary>
        public string Summary { get; set; }

        /// <summary>
        /// ペイヤー番号
        /// </summary>
        public string PayerMyNumber
        {
            get
            {
                // This read-only value comes only from ZediModel. It changes when ZediModel is
                // replaced, and has no setter of its own.
                var data = ZediModel?.EDIInf?.PayerID;
                // If ZediModel, its EDIInf or PayerID is null, the result is an empty string. The
                // journal setting finder therefore always receives a non-null payer value for the
                // row.
                return data ?? String.Empty;
            }
        }

        /// <summary>
        /// 自由使用欄
        /// </summary>
        public string SenderName { get; set; }

        #endregion


        #region 画面入力用データ

        /// <summary>
        /// EBファイル情報 ： プロパティ
        /// </summary>
        public EBFileInformation FileInformation { get; set; }

        /// <summary>
        /// 銀行口座 ： プロパティ
        /// </summary>
        public BEXBankAccount BankAccount { get; set; }

        /// <summary>
        /// 取込銀行口座設定 ： プロパティ
        /// </summary>
        public BEEBBankSetting BankSetting { get; set; }

        /// <summary>
        /// EB仕訳設定 ： プロパティ
        /// </summary>
        public BEEBJournalSetting JournalSetting { get; set; }

        /// <summary>
        /// 科目 ： プロパティ
        /// </summary>
        public BEKmk Kmk { get; set; }

        /// <summary>
        /// 科目 ： プロパティ
        /// </summary>
        public BEKmk BankKmk { get; set; }

        /// <summary>
        /// 補助 ： プロパティ
        /// </summary>
        public BEHojoSimple Hojo { get; set; }

        /// <summary>
        /// 補助 ： プロパティ
        /// </summary>
        public BEHojoSimple BankHojo { get; set; }

        /// <summary>
        /// 科目 ： プロパティ
        /// </summary>
        public BEKmk FeeKmk { get; set; }

        /// <summary>
        /// 補助 ： プロパティ
        /// </summary>
        public BEHojoSimple FeeHojo { get; set; }

        /// <summary>
        /// 部門 ： プロパティ
        /// </summary>
        public BEBu Bu { get; set; }

        /// <summary>
        /// 銀行 ： プロパティ
        /// </summary>
        public BEBank Bank { get; set; }

        /// <summary>
        /// 銀行支店 ： プロパティ
        /// </summary>
        public BEBankBranch BankBranch { get; set; }

        /// <summary>
        /// 手数料区分 ： プロパティ
        /// </summary>
        public BEFeeClass FeeClass { get; set; }

        /// <summary>
        /// 枝番 ： プロパティ
        /// </summary>
        public BEHojoSimple Sho { get; set; }

        /// <summary>
        /// 枝番 ： プロパティ
        /// </summary>
        public BEHojoSimple FeeSho { get; set; }

        /// <summary>
        /// 管理コード ： プロパティ
        /// </summary>
        public int MgrId { get; set; }

        /// <summary>
        /// ゼディーモデル ： プロパティ
        /// </summary>
        public BEZediModel ZediModel { get; set; }

        /// <summary>
        /// 取込可能？（明細不完全（補助が付いていない場合など）もtrueを返す）
        /// </summary>
        public bool Transferable
        {
            get
            {
                // True only when no error message has been recorded and a Bank has been attached.
                // Bank is set only by JoinBankSetting, and only when an account was found whose
                // BankId exists in the bank master. Before that join runs, or when it finds no
                // account, this is false. A missing Hojo does not affect it.
                return ((String.IsNullOrEmpty(this.ErrorMessage) == true) && (this.Bank != null));
            }
        }

        /// <summary>
        /// マイナス金額を設定に従って補正した金額を返す
        /// </summary>
        public Decimal AdjustedJournalMoney
        {
            get
            {
                // A negative amount becomes positive only if a journal setting is attached and its
                // handling type is Absolute. For example, -5000 gives 5000 under Absolute. Under
                // any other handling, or with no setting, it stays -5000. Zero and positive
                // amounts pass through unchanged.
                if ((Money < 0) && (JournalSetting != null) && (JournalSetting.MinusMoneyHandingType == MinusMoneyHandingType.Absolute))
                {
                    return Math.Abs(Money);
                }
                return Money;
            }
        }

        /// <summary>
        /// 手数料区分に従って手数料金額を返す
        /// </summary>
        public Decimal AdjustedFeeMoneyForFeeClass
        {
            get
            {
                if (FeeClass == null)
                {
                    // FeeClass is attached by JoinJournalSetting only when the setting's FeeType
                    // is FeeClass and its id exists in the master. In every other case the fee is
                    // zero.
                    return 0;
                }
                else
                {
                    // The amount compared is AdjustedJournalMoney. A negative amount is turned
                    // positive only under Absolute handling; otherwise it is compared as a
                    // negative number.
                    Decimal moneyAbs = AdjustedJournalMoney;
                    // The third tier is checked first and is skipped entirely when FeeRange2 is
                    // zero. Each threshold is the range plus the lower fee minus the higher fee.
                    // For example, FeeRange2=100000, FeeMoney2=400 and FeeMoney3=600 give
                    // 100000+400-600=99800, so an amount of 99800 returns 600.
                    if ((FeeClass.FeeRange2 != 0) && (moneyAbs >= FeeClass.FeeRange2 + FeeClass.FeeMoney2 - FeeClass.FeeMoney3))
                    {
                        return FeeClass.FeeMoney3;
                    }
                    else if (moneyAbs >= FeeClass.FeeRange1 + FeeClass.FeeMoney1 - FeeClass.FeeMoney2)
                    {
                        // Same shift for the second tier. FeeRange1=30000, FeeMoney1=200 and
                        // FeeMoney2=400 give 29800: an amount of 29800 returns 400, and 29799
                        // falls through to 200.
                        return FeeClass.FeeMoney2;
                    }
                    else
                    {
                        return FeeClass.FeeMoney1;
                    }
                }
            }
        }

        #endregion

        /// <summary>
        /// 引数のEBDataへ情報をコピーする
        /// </summary>
        /// <param name="obj"></param>
        public new void CopyTo(EBData obj)
        {
            // Hides the base method with an EBData-typed signature. All copying is done by
            // BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// クローンを作成する
        /// </summary>
        /// <returns></returns>
        public new EBData Clone()
        {
            // Only narrows the return type for callers. The cast relies on base.Clone returning an
            // EBData instance.
            return (EBData)(base.Clone());
        }

        /// <summary>
        /// 銀行口座情報文字列を作成する
        /// </summary>
        /// <returns>銀行口座情報文字列</returns>
        public string CreateAccountInformation()
        {
            // The result is the key looked up in JoinBankSetting's bank setting dictionary, so its
            // layout must match BEEBBankSetting.EBBankInformation. Take bank code "0001", bank
            // name "A", branch code "100", branch name "B", type name "普通" and number "1234567".
            // They give three lines: "0001 A", "100 B" and "普通 1234567".
            StringBuilder buf = new StringBuilder();
            
            //銀行情報
            if (!String.IsNullOrEmpty(BankCode))
            {
                buf.Append(BankCode);
                // The separating space is written only after a non-empty code. An empty code
                // leaves the name at the start of its line with no leading space.
                buf.Append(" ");
            }
            // AppendLine ends the line with Environment.NewLine even when BankName is null or
            // empty, so the branch part always starts a second line.
            buf.AppendLine(BankName);

            //支店情報
            if (!String.IsNullOrEmpty(BranchCode))
            {
                buf.Append(BranchCode);
                buf.Append(" ");
            }
            buf.AppendLine(BranchName);

            //口座種別
            if (!String.IsNullOrEmpty(AccountTypeName))
            {
                buf.Append(AccountTypeName);
                // The space after the type name is written only when a type name exists. With no
                // type name, the third line holds just the account number.
                buf.Append(" ");
            }
            //口座情報
            buf.Append(AccountNumber);

            // TrimEnd removes trailing whitespace, including line breaks. With an empty type name
            // and account number, the key ends at the branch name, with no dangling newline.
            return buf.ToString().TrimEnd();
        }

        /// <summary>
        /// 日付を補正する
        /// </summary>
        /// <param name="startUpDate">基準年月日</param>
        private void AdjustDate(IntDate startUpDate)
        {
            // ZENGIN and ZEDI lines keep their imported date. Only formats that carry answer date
            // information are converted.
            if ((this.Type == EBDataFormatType.ZENGIN) || (this.Type == EBDataFormatType.ZEDI))
            {
                // Returning here makes this method a no-op for those formats even when it is
                // called directly rather than through the static overload.
                return;
            }

            // The bank code is empty when no Bank is attached. Because Bank is set by
            // JoinBankSetting, that join must run first for the real code to reach GetDate.
            string bankCode = String.Empty;
            if (this.Bank != null)
            {
                bankCode = this.Bank.Code;
            }

            // Date is overwritten with whatever AnserDate.GetDate returns for this base date and
            // bank code.
            this.Date = this.AnserDate.GetDate(startUpDate, bankCode);
        }

        /// <summary>
        /// 仕訳設定を結合することで、部門等の情報を取得可能な状態にする
        /// </summary>
        /// <param name="ebDataList">ＥＢデータ配列</param>
        /// <param name="masterManager">マスター管理クラスインスタンス</param>
        /// <param name="collationType">データベース照合順序</param>
        public static void JoinJournalSetting(List<EBData> ebDataList, MasterManager masterManager, DatabaseCollationType collationType)
        {
            // The finder wraps the journal settings in a lazily sorted sequence. It is created
            // once per call and reused for every row.
            JournalSettingFinder finder = new JournalSettingFinder(masterManager.JournalSettingList, collationType);
            // ToDictionary throws ArgumentException if a master list holds two entries with the
            // same Id. The join then fails before any row is changed.
            Dictionary<int, BEKmk> kmkDict = masterManager.KmkList.ToDictionary(target => target.Id);
            Dictionary<int, BEHojoSimple> hojoDict = masterManager.HojoSimpleList.ToDictionary(target => target.Id);
            Dictionary<int, BEBu> buDict = masterManager.BuList.ToDictionary(target => target.Id);
            Dictionary<int, BEFeeClass> feeClassDict = masterManager.FeeClassList.ToDictionary(target => target.Id);
            Dictionary<int, BEMgr> mgrDict = masterManager.MgrList.ToDictionary(target => target.Id);

            // Each row is reset first, so a row that no longer matches does not keep values from
            // an earlier join.
            ebDataList.ForEach(delegate(EBData ebData)
            {
                // リセットしておく
                ebData.Kmk = null;
                ebData.Hojo = null;
                ebData.Bu = null;
                ebData.FeeClass = null;
                ebData.Sho = null;
                ebData.MgrId = 0;

                // 一致する項目を求める
                ebData.JournalSetting = finder.FindMatchedJournalSetting(ebData);

                // 一致しなかった場合は、空欄にしておくので何もしない
                if (ebData.JournalSetting == null)
                {
                    // With no setting, every field reset above stays null or zero.
                    // AdjustedJournalMoney then returns Money unchanged, and
                    // AdjustedFeeMoneyForFeeClass returns zero.
                    return;
                }

                // EB仕訳設定から科目補助を取得する
                if (kmkDict.ContainsKey(ebData.JournalSetting.KmkId) == true)
                {
                    // Each id is looked up on its own. An id missing from its master leaves only
                    // that field null, so a row can hold a setting with only part of its data
                    // attached.
                    ebData.Kmk = kmkDict[ebData.JournalSetting.KmkId];
                }

                if (hojoDict.ContainsKey(ebData.JournalSetting.HojoId) == true)
                {
                    ebData.Hojo = hojoDict[ebData.JournalSetting.HojoId];
                }

                if (hojoDict.ContainsKey(ebData.JournalSetting.ShoId) == true)
                {
                    // Sho is looked up in the same Hojo dictionary as Hojo, using the setting's
                    // ShoId.
                    ebData.Sho = hojoDict[ebData.JournalSetting.ShoId];
                }

                if (buDict.ContainsKey(ebData.JournalSetting.BuId) == true)
                {
                    ebData.Bu = buDict[ebData.JournalSetting.BuId];
                }

                if ((ebData.JournalSetting.FeeType == FeeType.FeeClass) && (feeClassDict.ContainsKey(ebData.JournalSetting.FeeClassId) == true))
                {
                    // A fee class is attached only when the setting's FeeType is FeeClass. Under
                    // any other fee type, AdjustedFeeMoneyForFeeClass returns zero even if
                    // FeeClassId points to a real record.
                    ebData.FeeClass = feeClassDict[ebData.JournalSetting.FeeClassId];
                }

                if (mgrDict.ContainsKey(ebData.JournalSetting.MgrId) == true)
                {
                    // This yields the setting's MgrId, but only when that id exists in MgrList.
                    // Otherwise the row keeps the zero set above.
                    ebData.MgrId = mgrDict[ebData.JournalSetting.MgrId].Id;
                }
            });
        }

        /// <summary>
        /// 取込銀行口座設定を結合することで、科目等の情報を取得可能な状態にする
        /// </summary>
        /// <param name="ebDataList">ＥＢデータ配列</param>
        /// <param name="masterManager">マスター管理クラスインスタンス</param>
        /// <param name="collationType">データベース照合順序</param>
        public static void JoinBankSetting(List<EBData> ebDataList, MasterManager masterManager, DatabaseCollationType collationType)
        {
            // 引数チェック
            if ((ebDataList == null) || (masterManager == null))
            {
                // A null list or manager stops the join before any row is changed. collationType
                // itself is not checked.
                throw new TormetoArgumentException("引数に null が設定されています。");
            }

            // The same collation-based comparer is used for the bank setting keys and the Zengin
            // account numbers. Matches therefore follow the database's string comparison rules
            // rather than ordinal equality.
            IEqualityComparer<string> comparer = StringTool.CreateEqualityComparer(collationType);

            // Duplicate EBBankInformation values in the master make ToDictionary throw. Each key
            // is compared with the string built by CreateAccountInformation.
            Dictionary<string, BEEBBankSetting> bankSettingDict = masterManager.BankSettingList.ToDictionary(target => target.EBBankInformation, comparer);
            // The dictionary is keyed by the inner BankAccount.Id, which is the id that
            // BEEBBankSetting.BankAccountId refers to.
            Dictionary<int, BEXBankAccount> bankAccountDict = masterManager.BankAccountList.ToDictionary(target => target.BankAccount.Id);
            Dictionary<int, BEBank> bankDict = masterManager.BankList.ToDictionary(target => target.Id);
            Dictionary<int, BEBankBranch> bankBranchDict = masterManager.BankBranchList.ToDictionary(target => target.Id);
            Dictionary<int, BEKmk> kmkDict = masterManager.KmkList.ToDictionary(target => target.Id);
            Dictionary<int, BEHojoSimple> hojoDict = masterManager.HojoSimpleList.ToDictionary(target => target.Id);
            
            // 全銀部分は、適宜ゼロパッチしておかないといけない
            var zenginNumberLookup = masterManager.BankAccountList.ToLookup(
                target => target.BankAccount.AccountNumber.PadLeft(ZenginNumberLength, ZeroChar),
                comparer);
            // アンサー部分はちょっと特殊
            var anserNumberLookup = masterManager.BankAccountList.ToLookup(
                target => new EBBankSettingKeyForAnser
                    {
                        AccountNumber = target.BankAccount.AccountNumber,
                        AccountKind = target.BankAccount.AccountKind
                    },
                EBBankSettingKeyForAnser.GetComparer(collationType));
           
            // The two lookups built above can hold several accounts under one key without
            // throwing, and an unknown key returns an empty sequence. Master numbers are
            // left-padded with '0' to 10 characters, so "1234567" becomes "0001234567". Numbers
            // that are already longer are left as they are.
            ebDataList.ForEach(delegate(EBData ebData)
            {

                // 情報をクリアしておく
                ebData.BankSetting = null;
                ebData.BankAccount = null;
                ebData.Bank = null;
                ebData.BankBranch = null;
                ebData.BankKmk = null;
                ebData.BankHojo = null;
                ebData.FeeKmk = null;
                ebData.FeeHojo = null;
                ebData.FeeSho = null;

                // 取込銀行口座設定が存在するか
                BEEBBankSetting bankSetting;
                // The exact account string is tried first. If a setting is found but its
                // BankAccountId is not in the account master, BankSetting stays set while
                // BankAccount stays null. The row then falls through to the number search below.
                if (bankSettingDict.TryGetValue(ebData.CreateAccountInformation(), out bankSetting) == true)
                {
                    ebData.BankSetting = bankSetting;
                    // 銀行口座を取得する
                    if (bankAccountDict.ContainsKey(ebData.BankSetting.BankAccountId) == true)
                    {
                        ebData.BankAccount = bankAccountDict[ebData.BankSetting.BankAccountId];
                    }
                }

                // 見つからなかった場合は、口座番号などで特定を試みる
                // （IT2684：登録済みの口座リストとイコールしなかったら忘れる仕様だと、
                //           2行目以降の口座が取り込めなかった。なので口座番号で検索かけるように対応）
                if (ebData.BankAccount == null)
                {
                    // ZENGIN and ZEDI lines are resolved by the Zengin account number and then
                    // confirmed against the bank code, branch code and account kind. The first
                    // candidate that passes all three is taken.
                    if ((ebData.Type == EBDataFormatType.ZENGIN) || (ebData.Type == EBDataFormatType.ZEDI))
                    {
                        // The row's number is padded the same way as the master numbers, so
                        // "1234567" in the file meets "0001234567" in the master. Every account
                        // sharing that padded number becomes a candidate.
                        var collection = zenginNumberLookup[ebData.AccountNumber.PadLeft(ZenginNumberLength, ZeroChar)];
                        ebData.BankAccount = collection.FirstOrDefault(targetAccount =>
                            {
                                BEBank bank;
                                if (bankDict.TryGetValue(targetAccount.BankAccount.BankId, out bank) == false)
                                {
                                    return false;
                                }
                                else if (StringTool.Equals(bank.Code, ebData.BankCode, collationType) == false)
                                {
                                    return false;
                                }

                                BEBankBranch bankBranch;
                                if (bankBranchDict.TryGetValue(targetAccount.BankAccount.BankBranchId, out bankBranch) == false)
                                {
                                    return false;
                                }
                                else if (StringTool.Equals(bankBranch.Code, ebData.BranchCode, collationType) == false)
                                {
                                    return false;
                                }

                                // ConvertFromZengin throws for a deposit type outside 1, 2, 4, 5,
                                // 6 and 7. It is reached only for a candidate whose bank and
                                // branch codes both match. The exception leaves the ForEach and
                                // stops the join for all remaining rows.
                                AccountKind accountKind = AccountKindConverter.ConvertFromZengin(ebData.AccountType);
                                // The converted kinds are compared, not the raw deposit types. All
                                // of 4, 5, 6 and 7 become Other, so any of them matches a master
                                // account whose kind is Other.
                                if (targetAccount.BankAccount.AccountKind != accountKind)
                                {
                                    return false;
                                }

                                return true;
                            });
                    }
                    else if (ebData.Type == EBDataFormatType.ANSER)
                    {
                        // Unlike the Zengin path, the ANSER key uses the account number unpadded.
                        // The account kind is taken from the type name text.
                        EBBankSettingKeyForAnser key = new EBBankSettingKeyForAnser
                            {
                                AccountNumber = ebData.AccountNumber,
                                AccountKind = AccountKindConverter.ConvertFromAnser(ebData.AccountTypeName)
                            };
                        var collection = anserNumberLookup[key];
                        int count = collection.Count();
                        // A single candidate is accepted without checking its bank or branch
                        // names.
                        if (count == 1)
                        {
                            ebData.BankAccount = collection.First();
                        }
                        else if (count >= 1)
                        {
                            // This branch is reached only when count is not 1, so here it means
                            // two or more candidates.
                            var collection2 = collection.Where(targetAccount =>
                            {
                                // The registered account name must contain both the bank name and
                                // the branch name, compared under the collation.
                                return (StringTool.Contains(targetAccount.BankAccount.Name, ebData.BankName, collationType) && StringTool.Contains(targetAccount.BankAccount.Name, ebData.BranchName, collationType));
                            });
                            if (collection2.Count() == 1)
                            {
                                // Only a unique survivor is taken. No survivor, or several, leaves
                                // BankAccount null.
                                ebData.BankAccount = collection2.First();
                            }
                        }
                    }
                }

                // 銀行口座が見つからなかった場合は、それ以降できることがないので戻る
                if (ebData.BankAccount == null)
                {
                    // The row keeps a null Bank, so Transferable stays false. Any BankSetting
                    // found earlier stays attached.
                    return;
                }

                // 銀行情報を取得する
                if (bankDict.ContainsKey(ebData.BankAccount.BankAccount.BankId) == true)
                {
                    // Bank and branch come from the account's own ids, not from the codes in the
                    // file.
                    ebData.Bank = bankDict[ebData.BankAccount.BankAccount.BankId];
                }

                // 銀行支店情報を取得する
                if (bankBranchDict.ContainsKey(ebData.BankAccount.BankAccount.BankBranchId) == true)
                {
                    ebData.BankBranch = bankBranchDict[ebData.BankAccount.BankAccount.BankBranchId];
                }

                // 科目情報を取得する
                if (ebData.BankAccount.BankAccountConnectionKmk != null)
                {
                    // 預け金科目
                    if (kmkDict.ContainsKey(ebData.BankAccount.BankAccountConnectionKmk.BankAccountKmkId) == true)
                    {
                        ebData.BankKmk = kmkDict[ebData.BankAccount.BankAccountConnectionKmk.BankAccountKmkId];
                    }

                    // 預け金補助
                    if (hojoDict.ContainsKey(ebData.BankAccount.BankAccountConnectionKmk.BankAccountHojoId) == true)
                    {
                        ebData.BankHojo = hojoDict[ebData.BankAccount.BankAccountConnectionKmk.BankAccountHojoId];
                    }

                    // 手数料科目
                    if (kmkDict.ContainsKey(ebData.BankAccount.BankAccountConnectionKmk.CommissionPaidKmkId) == true)
                    {
                        ebData.FeeKmk = kmkDict[ebData.BankAccount.BankAccountConnectionKmk.CommissionPaidKmkId];
                    }

                    // 手数料補助
                    if (hojoDict.ContainsKey(ebData.BankAccount.BankAccountConnectionKmk.CommissionPaidHojoId) == true)
                    {
                        ebData.FeeHojo = hojoDict[ebData.BankAccount.BankAccountConnectionKmk.CommissionPaidHojoId];
                    }

                    // 手数料枝番
                    if (hojoDict.ContainsKey(ebData.BankAccount.BankAccountConnectionKmk.CommissionPaidShoId) == true)
                    {
                        // The fee Sho is looked up in the Hojo dictionary, the same way as Sho in
                        // JoinJournalSetting.
                        ebData.FeeSho = hojoDict[ebData.BankAccount.BankAccountConnectionKmk.CommissionPaidShoId];
                    }
                }
            });
        }

        /// <summary>
        /// 日付を現行日付に補正する
        /// </summary>
        /// <param name="ebDataList">ＥＢデータ配列</param>
        /// <param name="startUpDate">基準年月日</param>
        public static void AdjustDate(List<EBData> ebDataList, IntDate startUpDate)
        {
            ebDataList.ForEach(delegate(EBData ebData)
            {
                if ((ebData.Type == EBDataFormatType.ZENGIN) || (ebData.Type == EBDataFormatType.ZEDI))
                {
                    // Same skip as in the instance method. ZENGIN and ZEDI rows keep the date they
                    // were imported with.
                    return;
                }

                // Calls the private instance overload, which reads Bank. Rows without a resolved
                // bank pass an empty bank code.
                ebData.AdjustDate(startUpDate);
            });
        }

        /// <summary>
        /// 仕訳設定ファインダー
        /// </summary>
        private class JournalSettingFinder
        {
            /// <summary>
            /// 仕訳設定配列
            /// </summary>
            private readonly IEnumerable<BEEBJournalSetting> m_JournalSettings;

            /// <summary>
            /// データベース照合順序
            /// </summary>
            private DatabaseCollationType m_CollationType;

            /// <summary>
            /// 仕訳設定ファインダーコンストラクタ
            /// </summary>
            /// <param name="journalSettings">仕訳設定</param>
            /// <param name="collationType">データベース照合順序</param>
            public JournalSettingFinder(IEnumerable<BEEBJournalSetting> journalSettings, DatabaseCollationType collationType)
            {
                // Each of the four fields is sorted descending with the default string order. For
                // each field this puts non-empty values before empty and null ones, and ties
                // between settings that match equally well go to the first in this order. The
                // comparison here ignores the collation. Because ordering is deferred, every tier
                // search enumerates and sorts the source list again.
                this.m_JournalSettings = journalSettings.OrderByDescending(target => target.PayerMyNumber)
                        .ThenByDescending(target => target.SenderName)
                        .ThenByDescending(target => target.EDIInformation)
                        .ThenByDescending(target => target.Summary);
                this.m_CollationType = collationType;
            }

            /// <summary>
            /// 仕訳設定を取得する
            /// </summary>
            /// <param name="ebData">ＥＢデータ</param>
            /// <returns>仕訳設定</returns>
            public BEEBJournalSetting FindMatchedJournalSetting(EBData ebData)
            {
                // Tiers run from four matched fields down to one. A setting qualifies for a tier
                // only when every field it does not match is null or empty in the setting. A
                // non-empty field that differs from the row rules the setting out of every tier.
                BEEBJournalSetting journalSetting;

                // 四つ一致
                journalSetting = this.GetFourMatchedJournalSetting(ebData);
                if (journalSetting != null)
                {
                    return journalSetting;
                }

                // 三つ一致
                journalSetting = this.GetThreeMatchedJournalSetting(ebData);
                if (journalSetting != null)
                {
                    return journalSetting;
                }

                // 二つ一致
                journalSetting = this.GetTwoMatchedJournalSetting(ebData);
                if (journalSetting != null)
                {
                    return journalSetting;
                }

                // 一つ一致
                return this.GetOneMatchedJournalSetting(ebData);
            }

            /// <summary>
            /// 四つ一致の仕訳設定を取得する
            /// </summary>
            /// <param name="ebData">ＥＢデータ</param>
            /// <returns>四つ一致の仕訳設定</returns>
            private BEEBJournalSetting GetFourMatchedJournalSetting(EBData ebData)
            {
                return this.m_JournalSettings.FirstOrDefault(target =>
                             {
                                 // Requires all four fields to be equal, so the most specific
                                 // setting wins before any partial match is considered.
                                 return (this.EqualsPayerMyNumber(target, ebData) && this.EqualsSenderName(target, ebData) && this.EqualsEDIInformation(target, ebData) && this.EqualsSummary(target, ebData));
                             });
            }

            /// <summary>
            /// 三つ一致の仕訳設定を取得する
            /// </summary>
            /// <param name="ebData">ＥＢデータ</param>
            /// <returns>三つ一致の仕訳設定</returns>
            private BEEBJournalSetting GetThreeMatchedJournalSetting(EBData ebData)
            {
                return this.m_JournalSettings.FirstOrDefault(target =>
                             {
                                 // Each of the four alternatives leaves out exactly one field,
                                 // which must be empty in the setting. The left-out field is
                                 // summary, then EDI, then sender, then payer.
                                 return (this.EqualsPayerMyNumber(target, ebData) && this.EqualsSenderName(target, ebData) && this.EqualsEDIInformation(target, ebData) && this.IsNullOrEmptySummary(target))
                                 || (this.EqualsPayerMyNumber(target, ebData) && this.EqualsSenderName(target, ebData) && this.IsNullOrEmptyEDIInformation(target) && this.EqualsSummary(target, ebData))
                                 || (this.EqualsPayerMyNumber(target, ebData) && this.IsNullOrEmptySenderName(target) && this.EqualsEDIInformation(target, ebData) && this.EqualsSummary(target, ebData))
                                 || (this.IsNullOrEmptyPayerMyNumber(target) && this.EqualsSenderName(target, ebData) && this.EqualsEDIInformation(target, ebData) && this.EqualsSummary(target, ebData));
                             });
            }

            /// <summary>
            /// 二つ一致の仕訳設定を取得する
            /// </summary>
            /// <param name="ebData">ＥＢデータ</param>
            /// <returns>二つ一致の仕訳設定</returns>
            private BEEBJournalSetting GetTwoMatchedJournalSetting(EBData ebData)
            {
                return this.m_JournalSettings.FirstOrDefault(target =>
                             {
                                 // Covers all six ways of choosing two fields to match, with the
                                 // other two required to be empty in the setting.
                                 return (this.EqualsPayerMyNumber(target, ebData) && this.EqualsSenderName(target, ebData) && this.IsNullOrEmptyEDIInformation(target) && this.IsNullOrEmptySummary(target))
                                 || (this.EqualsPayerMyNumber(target, ebData) && this.IsNullOrEmptySenderName(target) && this.EqualsEDIInformation(target, ebData) && this.IsNullOrEmptySummary(target))
                                 || (this.EqualsPayerMyNumber(target, ebData) && this.IsNullOrEmptySenderName(target) && this.IsNullOrEmptyEDIInformation(target) && this.EqualsSummary(target, ebData))
                                 || (this.IsNullOrEmptyPayerMyNumber(target) && this.EqualsSenderName(target, ebData) && this.EqualsEDIInformation(target, ebData) && this.IsNullOrEmptySummary(target))
                                 || (this.IsNullOrEmptyPayerMyNumber(target) && this.EqualsSenderName(target, ebData) && this.IsNullOrEmptyEDIInformation(target) && this.EqualsSummary(target, ebData))
                                 || (this.IsNullOrEmptyPayerMyNumber(target) && this.IsNullOrEmptySenderName(target) && this.EqualsEDIInformation(target, ebData) && this.EqualsSummary(target, ebData));
                             });
            }

            /// <summary>
            /// 一つ一致の仕訳設定を取得する
            /// </summary>
            /// <param name="ebData">ＥＢデータ</param>
            /// <returns>一つ一致の仕訳設定</returns>
            private BEEBJournalSetting GetOneMatchedJournalSetting(EBData ebData)
            {
                return this.m_JournalSettings.FirstOrDefault(target =>
                             {
                                 // Each alternative matches one field and needs the other three
                                 // empty in the setting, so a setting with two or more filled
                                 // fields never qualifies here.
                                 return (this.EqualsPayerMyNumber(target, ebData) && this.IsNullOrEmptySenderName(target) && this.IsNullOrEmptyEDIInformation(target) && this.IsNullOrEmptySummary(target))
                                 || (this.IsNullOrEmptyPayerMyNumber(target) && this.EqualsSenderName(target, ebData) && this.IsNullOrEmptyEDIInformation(target) && this.IsNullOrEmptySummary(target))
                                 || (this.IsNullOrEmptyPayerMyNumber(target) && this.IsNullOrEmptySenderName(target) && this.EqualsEDIInformation(target, ebData) && this.IsNullOrEmptySummary(target))
                                 || (this.IsNullOrEmptyPayerMyNumber(target) && this.IsNullOrEmptySenderName(target) && this.IsNullOrEmptyEDIInformation(target) && this.EqualsSummary(target, ebData));
                             });
            }

            #region PayerMyNumber
            /// <summary>
            /// ペイヤー番号がイコールか
            /// </summary>
            /// <param name="target">ラムダ式で指定する値</param>
            /// <param name="ebData">ＥＢデータ</param>
            /// <returns>ペイヤー番号がイコールか</returns>
            private bool EqualsPayerMyNumber(BEEBJournalSetting target, EBData ebData)
            {
                // Uses StringTool.Equals under the database collation, the same rule the bank join
                // applies to codes.
                return StringTool.Equals(target.PayerMyNumber, ebData.PayerMyNumber, this.m_CollationType);
            }
            #endregion

            #region SenderName
            /// <summary>
            /// 自由使用欄がイコールか
            /// </summary>
            /// <param name="target">ラムダ式で指定する値</param>
            /// <param name="ebData">ＥＢデータ</param>
            /// <returns>自由使用欄がイコールか</returns>
            private bool EqualsSenderName(BEEBJournalSetting target, EBData ebData)
            {
                return StringTool.Equals(target.SenderName, ebData.SenderName, this.m_CollationType);
            }
            #endregion

            #region EDIInformation
            /// <summary>
            /// EDI情報がイコールか
            /// </summary>
            /// <param name="target">ラムダ式で指定する値</param>
            /// <param name="ebData">ＥＢデータ</param>
            /// <returns>EDI情報がイコールか</returns>
            private bool EqualsEDIInformation(BEEBJournalSetting target, EBData ebData)
            {
                return StringTool.Equals(target.EDIInformation, ebData.EDIInformation, this.m_CollationType);
            }
            #endregion

            #region Summary
            /// <summary>
            /// 摘要がイコールか
            /// </summary>
            /// <param name="target">ラムダ式で指定する値</param>
            /// <param name="ebData">ＥＢデータ</param>
            /// <returns>摘要がイコールか</returns>
            private bool EqualsSummary(BEEBJournalSetting target, EBData ebData)
            {
                return StringTool.Equals(target.Summary, ebData.Summary, this.m_CollationType);
            }
            #endregion

            #region PayerMyNumber_Empty
            /// <summary>
            /// ペイヤー番号がnullもしく空白か
            /// </summary>
            /// <param name="target">ラムダ式で指定する値</param>
            /// <returns>ペイヤー番号がnullもしく空白か</returns>
            private bool IsNullOrEmptyPayerMyNumber(BEEBJournalSetting target)
            {
                // Only null and "" count as empty. A setting field holding only spaces is
                // non-empty, so it must then match the row.
                return String.IsNullOrEmpty(target.PayerMyNumber);
            }
            #endregion

            #region SenderName_Empty
            /// <summary>
            /// 自由使用欄がnullもしく空白か
            /// </summary>
            /// <param name="target">ラムダ式で指定する値</param>
            /// <returns>自由使用欄がnullもしく空白か</returns>
            private bool IsNullOrEmptySenderName(BEEBJournalSetting target)
            {
                return String.IsNullOrEmpty(target.SenderName);
            }
            #endregion

            #region EDIInformation_Empty
            /// <summary>
            /// EDI情報がnullもしく空白か
            /// </summary>
            /// <param name="target">ラムダ式で指定する値</param>
            /// <returns>EDI情報がnullもしく空白か</returns>
            private bool IsNullOrEmptyEDIInformation(BEEBJournalSetting target)
            {
                return String.IsNullOrEmpty(target.EDIInformation);
            }
            #endregion

            #region Summary_Empty
            /// <summary>
            /// 摘要がnullもしくは空白か
            /// </summary>
            /// <param name="target">ラムダ式で指定する値</param>
            /// <returns>摘要がnullもしくは空白か</returns>
            private bool IsNullOrEmptySummary(BEEBJournalSetting target)
            {
                return String.IsNullOrEmpty(target.Summary);
            }
            #endregion
        }

        /// <summary>
        /// 銀行設定取得アンサー用キー
        /// </summary>
        private struct EBBankSettingKeyForAnser
        {
            /// <summary>
            /// One cached comparer is shared by every key. GetComparer replaces it when a different
            /// collation is requested.
            /// </summary>
            private static EBBankSettingKeyForAnserComparer s_Comparer;

            /// <summary>
            /// 口座番号 ： プロパティ
            /// </summary>
            public string AccountNumber { get; set; }

            /// <summary>
            /// 口座種別 ： プロパティ
            /// </summary>
            public AccountKind AccountKind { get; set; }

            /// <summary>
            /// 比較クラス取得
            /// </summary>
            /// <param name="collation"></param>
            /// <returns></returns>
            public static IEqualityComparer<EBBankSettingKeyForAnser> GetComparer(DatabaseCollationType collation)
            {
                // The cached instance is reused only while the collation stays the same.
                // Alternating between collations builds a new comparer on each switch.
                if (s_Comparer == null || s_Comparer.Collation != collation)
                {
                    s_Comparer = new EBBankSettingKeyForAnserComparer(collation);
                }
                return s_Comparer;
            }

            /// <summary>
            /// アンサー用キー比較クラス
            /// </summary>
            private class EBBankSettingKeyForAnserComparer : IEqualityComparer<EBBankSettingKeyForAnser>
            {
                /// <summary>
                /// データベース照合順序
                /// </summary>
                public DatabaseCollationType Collation { get; private set; }
                /// <summary>
                /// コンストラクタ
                /// </summary>
                /// <param name="collation"></param>
                public EBBankSettingKeyForAnserComparer(DatabaseCollationType collation)
                {
                    this.Collation = collation;
                }

                /// <summary>
                /// 比較を行う
                /// </summary>
                /// <param name="x"></param>
                /// <param name="y"></param>
                /// <returns></returns>
                public bool Equals(EBBankSettingKeyForAnser x, EBBankSettingKeyForAnser y)
                {
                    // Two keys are equal when their account numbers match under the collation and
                    // their kinds are identical.
                    return (StringTool.Equals(x.AccountNumber, y.AccountNumber, this.Collation) && (x.AccountKind == y.AccountKind));
                }

                /// <summary>
                /// GetHashCodeを行う
                /// </summary>
                /// <param name="obj"></param>
                /// <returns></returns>
                public int GetHashCode(EBBankSettingKeyForAnser obj)
                {
                    // Equals compares the account number by collation, and this hash uses the
                    // same collation. Callers rely on keys that are equal under the collation
                    // also producing the same hash.
                    return StringTool.CreateEqualityComparer(this.Collation).GetHashCode(obj.AccountNumber) ^ obj.AccountKind.GetHashCode();
                }
            }
        }

        /// <summary>
        /// 口座種類変換クラス
        /// </summary>
        private static class AccountKindConverter
        {
            /// <summary>
            /// 全銀預金種目：普通
            /// </summary>
            private const short Zengin_Futsu = 1;
            /// <summary>
            /// 全銀預金種目：当座
            /// </summary>
            private const short Zengin_Touza = 2;
            /// <summary>
            /// 全銀預金種目：貯蓄
            /// </summary>
            private const short Zengin_Chochiku = 4;
            /// <summary>
            /// 全銀預金種目：通知
            /// </summary>
            private const short Zengin_Tsuchi = 5;
            /// <summary>
            /// 全銀預金種目：定期
            /// </summary>
            private const short Zengin_Teiki = 6;
            /// <summary>
            /// 全銀預金種目：積立
            /// </summary>
            private const short Zengin_Tsumitate = 7;

            /// <summary>
            /// アンサー口座種類：普通
            /// </summary>
            private const string Anser_Futsu = "普通";
            /// <summary>
            /// アンサー口座種類：当座
            /// </summary>
            private const string Anser_Touza = "当座";

            /// <summary>
            /// 全銀の口座種類から変換する
            /// </summary>
            /// <param name="accountType"></param>
            /// <returns></returns>
            /// <exception cref="TormetoArgumentException">不正な預金種目が指定された場合に発生</exception>
            public static AccountKind ConvertFromZengin(int accountType)
            {
                // The short AccountType from the row is widened to int for this switch.
                switch (accountType)
                {
                    case Zengin_Futsu:
                        return AccountKind.Ordinary;      //普通
                    case Zengin_Touza:
                        return AccountKind.Checking;     //当座
                    case Zengin_Chochiku:
                    case Zengin_Tsuchi:
                    case Zengin_Teiki:
                    case Zengin_Tsumitate:
                        return AccountKind.Other;      //その他
                    default:
                        // Values such as 0, 3 or anything above 7 throw. In JoinBankSetting this
                        // exception ends the whole join.
                        throw new TormetoArgumentException("不正な 預金種目 が指定されています。");
                }
            }

            /// <summary>
            /// アンサーの口座種類から変換する
            /// </summary>
            /// <param name="accountTypeName"></param>
            /// <returns></returns>
            public static AccountKind ConvertFromAnser(string accountTypeName)
            {
                // This is an exact ordinal string switch. Null, any other text, or a spelling
                // variant of these names falls to Other rather than throwing.
                switch (accountTypeName)
                {
                    case Anser_Futsu:
                        return AccountKind.Ordinary;      //普通
                    case Anser_Touza:
                        return AccountKind.Checking;     //当座
                    default:
                        return AccountKind.Other;      //その他
                }
            }
        }
    }
}
