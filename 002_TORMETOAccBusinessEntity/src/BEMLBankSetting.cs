/*
 * Represents one bank account setting that links an external account identity (MLAccountId) to
 * internal subject ids (KmkId, HojoId, ShoId) and bank details, and stores it as a generic
 * BEExternalMasterRelationalSetting whose Elements list holds one typed row per value. The
 * converting constructor reads each property from Elements by an (information type, detail type)
 * pair through GetNumberValue or GetStringValue. ConvertToExternalMasterRelationalSettingElements
 * writes the same pairs back, so the nested detail-type constants are the shared key for reading
 * and writing. Validate runs static per-item checks, gathers their messages for GetInvalidMessage,
 * and BEMLBankSettingCondition reuses those same static checks.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// BEMLBankSettingクラス
    /// </summary>
    [Serializable]
    public class BEMLBankSetting : BusinessEntityBase, ICloneable, IMasterEntity, IMasterIntId, IKmkMasterLock, IMLAccountId
    {
        /// <summary>
        /// マスタ名
        /// </summary>
        public const string MasterName = "MoneyLook銀行口座設定";

        /// <summary>
        /// ロック名
        /// </summary>
        public const string LockName = "MLBankSetting";

        #region 外部マスタ情報区分，詳細区分定義
        /// <summary>
        /// 外部マスタId
        /// </summary>
        internal static class ExternalMasterIdDetailType
        {
            /// <summary>
            /// 連携区分
            /// </summary>
            public const Int16 IndustryType = 1;

            /// <summary>
            /// システムID
            /// </summary>
            public const Int16 SystemId = 2;
        }

        /// <summary>
        /// 社内マスタId
        /// </summary>
        internal static class InternalMasterIdDetailType
        {
            /// <summary>
            /// 科目ID
            /// </summary>
            public const Int16 Kmk = 1;

            /// <summary>
            /// 補助、中科目ID
            /// </summary>
            public const Int16 Hojo = 2;

            /// <summary>
            /// 小科目ID
            /// </summary>
            public const Int16 Sho = 3;
        }

        /// <summary>
        /// 外部マスタ情報
        /// </summary>
        internal static class ExternalMasterInfoDetailType
        {
            /// <summary>
            /// 銀行名
            /// </summary>
            public const Int16 BankName = 2;

            /// <summary>
            /// 支店名
            /// </summary>
            public const Int16 BranchName = 3;

            /// <summary>
            /// 預金種目
            /// </summary>
            public const Int16 DepositType = 4;

            /// <summary>
            /// 口座番号
            /// </summary>
            public const Int16 Number = 5;
        }

        /// <summary>
        /// 設定情報
        /// </summary>
        internal static class SettingInfoDetailType
        {
            /// <summary>
            /// 仕訳受入を許可する
            /// </summary>
            public const Int16 UsingJournalReceive = 1;
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// Id
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// MoneyLook口座ID
        /// </summary>
        public MLAccountId MLAccountId { get; set; } = new MLAccountId(MLIndustryType.Bank, 0);

        /// <summary>
        /// 科目Id
        /// </summary>
        public int KmkId { get; set; }

        /// <summary>
        /// 補助・中科目Id
        /// </summary>
        public int HojoId { get; set; }

        /// <summary>
        /// 小科目Id
        /// </summary>
        public int ShoId { get; set; }

        /// <summary>
        /// 銀行名
        /// </summary>
        public string BankName { get; set; } = string.Empty;

        /// <summary>
        /// 支店名
        /// </summary>
        public string BranchName { get; set; } = string.Empty;

        /// <summary>
        /// 預金種目
        /// </summary>
        public AccountKind DepositType { get; set; } = AccountKind.Ordinary;

        /// <summary>
        /// 口座番号
        /// </summary>
        public string Number { get; set; } = string.Empty;

        /// <summary>
        /// 仕訳受入を許可する
        /// </summary>
        public bool UsingJournalReceive { get; set; } = true;

        /// <summary>
        /// データ最終更新日
        /// </summary>
        public DateTime UpdateTime { get; set; }

        /// <summary>
        /// マスタロック情報種別
        /// </summary>
        public MasterLockType KmkLockType { get; set; }
        #endregion

        #region 定数
        /// <summary>
        /// 銀行名桁数
        /// </summary>
        private const int BankNameLength = 255;

        /// <summary>
        /// 支店名桁数
        /// </summary>
        private const int BranchNameLength = 255;

        /// <summary>
        /// 口座番号桁数
        /// </summary>
        private const int NumberLength = 255;
        #endregion

        #region フィールド
        /// <summary>
        /// 不正メッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        #endregion

        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BEMLBankSetting()
        {
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <param name="beExternalMasterRelationalSetting">BEExternalMasterRelationalSetting</param>
        public BEMLBankSetting(BEExternalMasterRelationalSetting beExternalMasterRelationalSetting)
        {
            // Only an MLBank setting is accepted; null or any other ExternalMasterType is rejected
            // here, before any property is assigned, so the object is never partly filled from an
            // unsuitable source.
            if (beExternalMasterRelationalSetting == null || beExternalMasterRelationalSetting.ExternalMasterType != ExternalMasterType.MLBank)
            {
                throw AccExceptionFactory.CreateArgumentException(nameof(beExternalMasterRelationalSetting));
            }

            // Id and UpdateTime come straight from the container, while every other property is
            // looked up in the Elements list.
            Id = beExternalMasterRelationalSetting.Id;
            // Each getter receives the property's current value as its fallback. Field
            // initializers have already run at this point, so a missing element leaves the
            // declared default in place: with no ExternalMasterId rows MLAccountId stays (Bank,
            // 0), and with no SettingInfo row UsingJournalReceive stays true.
            MLAccountId = GetMLAccountId(beExternalMasterRelationalSetting.Elements, MLAccountId);
            KmkId = GetKmkId(beExternalMasterRelationalSetting.Elements, KmkId);
            HojoId = GetHojoId(beExternalMasterRelationalSetting.Elements, HojoId);
            ShoId = GetShoId(beExternalMasterRelationalSetting.Elements, ShoId);
            BankName = GetBankName(beExternalMasterRelationalSetting.Elements, BankName);
            BranchName = GetBranchName(beExternalMasterRelationalSetting.Elements, BranchName);
            // DepositType falls back to Ordinary when its row is absent, the same way the strings
            // fall back to empty.
            DepositType = GetDepositType(beExternalMasterRelationalSetting.Elements, DepositType);
            Number = GetNumber(beExternalMasterRelationalSetting.Elements, Number);
            UsingJournalReceive = GetUsingJournalReceive(beExternalMasterRelationalSetting.Elements, UsingJournalReceive);
            UpdateTime = beExternalMasterRelationalSetting.UpdateTime;
        }

        /// <summary>
        /// 数値タイプ外部要素値の取得
        /// </summary>
        /// <param name="elements">外部連携要素</param>
        /// <param name="informationType">情報区分</param>
        /// <param name="detailType">詳細区分</param>
        /// <param name="defaultValue">既定値</param>
        /// <returns>数値</returns>
        private int GetNumberValue(List<BEExternalMasterRelationalSettingElement> elements, ExternalMasterRelationalInformationType informationType, Int16 detailType, int defaultValue)
        {
            // List.Find returns the first element whose information type and detail type both
            // match, or null when none does; if two rows share the same pair, only the earlier one
            // is used. Elements must not be null, because Find is called on it directly.
            var find = elements.Find(element => element.InformationType == informationType && element.DetailType == detailType);
            // No matching row means the value was never stored, so the caller's default is
            // returned instead of zero.
            if (find == null)
            {
                return defaultValue;
            }

            // Only the number slot of the row is read; its string slot is ignored.
            return find.NumberValue;
        }

        /// <summary>
        /// 文字列タイプ外部要素値の取得
        /// </summary>
        /// <param name="elements">外部連携要素</param>
        /// <param name="informationType">情報区分</param>
        /// <param name="detailType">詳細区分</param>
        /// <param name="defaultValue">既定値</param>
        /// <returns>文字列</returns>
        private string GetStringValue(List<BEExternalMasterRelationalSettingElement> elements, ExternalMasterRelationalInformationType informationType, Int16 detailType, string defaultValue)
        {
            // Same first-match lookup as GetNumberValue, but the row's string slot is returned.
            var find = elements.Find(element => element.InformationType == informationType && element.DetailType == detailType);
            if (find == null)
            {
                return defaultValue;
            }

            // The stored string is returned as is, so a matching row whose StringValue is null
            // yields null rather than the default, and the null checks in Validate then report it
            // for BankName and Number.
            return find.StringValue;
        }

        /// <summary>
        /// MoneyLook口座ID取得
        /// </summary>
        /// <param name="elements">BEExternalMasterRelationalSettingElement</param>
        /// <param name="defaultValue">MLAccountId</param>
        /// <returns>MLAccountId</returns>
        private MLAccountId GetMLAccountId(List<BEExternalMasterRelationalSettingElement> elements, MLAccountId defaultValue)
        {
            // IndustryType and SystemId are two separate rows under ExternalMasterId and each
            // falls back on its own; rows holding only SystemId 7 yield (Bank, 7) when the default
            // is (Bank, 0).
            var industryType = GetNumberValue(elements, ExternalMasterRelationalInformationType.ExternalMasterId, ExternalMasterIdDetailType.IndustryType, (int)defaultValue.IndustryType);
            var systemId = GetNumberValue(elements, ExternalMasterRelationalInformationType.ExternalMasterId, ExternalMasterIdDetailType.SystemId, defaultValue.SystemId);
            // The stored integer is cast back to MLIndustryType with no range check here.
            return new MLAccountId((MLIndustryType)industryType, systemId);
        }

        /// <summary>
        /// 科目Id取得
        /// </summary>
        /// <param name="elements">BEExternalMasterRelationalSettingElement</param>
        /// <param name="defaultValue">科目Id</param>
        /// <returns>科目Id</returns>
        private int GetKmkId(List<BEExternalMasterRelationalSettingElement> elements, int defaultValue)
        {
            // KmkId is keyed by detail type Kmk under InternalMasterId. When the row is absent,
            // which is what writing a KmkId of 0 or less produces, the default comes back, so 0
            // round-trips as 0 without ever being stored.
            return GetNumberValue(elements, ExternalMasterRelationalInformationType.InternalMasterId, InternalMasterIdDetailType.Kmk, defaultValue);
        }

        /// <summary>
        /// 補助・中科目Id取得
        /// </summary>
        /// <param name="elements">BEExternalMasterRelationalSettingElement</param>
        /// <param name="defaultValue">補助・中科目Id</param>
        /// <returns>補助・中科目Id</returns>
        private int GetHojoId(List<BEExternalMasterRelationalSettingElement> elements, int defaultValue)
        {
            // HojoId uses detail type Hojo under InternalMasterId; like KmkId, an absent row gives
            // back the default.
            return GetNumberValue(elements, ExternalMasterRelationalInformationType.InternalMasterId, InternalMasterIdDetailType.Hojo, defaultValue);
        }

        /// <summary>
        /// 小科目Id取得
        /// </summary>
        /// <param name="elements">BEExternalMasterRelationalSettingElement</param>
        /// <param name="defaultValue">小科目Id</param>
        /// <returns>小科目Id</returns>
        private int GetShoId(List<BEExternalMasterRelationalSettingElement> elements, int defaultValue)
        {
            // ShoId uses detail type Sho under InternalMasterId with the same absent-row fallback.
            return GetNumberValue(elements, ExternalMasterRelationalInformationType.InternalMasterId, InternalMasterIdDetailType.Sho, defaultValue);
        }

        /// <summary>
        /// 銀行名取得
        /// </summary>
        /// <param name="elements">BEExternalMasterRelationalSettingElement</param>
        /// <param name="defaultValue">銀行名</param>
        /// <returns>銀行名</returns>
        private string GetBankName(List<BEExternalMasterRelationalSettingElement> elements, string defaultValue)
        {
            // BankName, BranchName and Number all sit under ExternalMasterInfo and are read from
            // the string slot.
            return GetStringValue(elements, ExternalMasterRelationalInformationType.ExternalMasterInfo, ExternalMasterInfoDetailType.BankName, defaultValue);
        }

        /// <summary>
        /// 支店名取得
        /// </summary>
        /// <param name="elements">BEExternalMasterRelationalSettingElement</param>
        /// <param name="defaultValue">支店名</param>
        /// <returns>支店名</returns>
        private string GetBranchName(List<BEExternalMasterRelationalSettingElement> elements, string defaultValue)
        {
            return GetStringValue(elements, ExternalMasterRelationalInformationType.ExternalMasterInfo, ExternalMasterInfoDetailType.BranchName, defaultValue);
        }

        /// <summary>
        /// 預金種目取得
        /// </summary>
        /// <param name="elements">BEExternalMasterRelationalSettingElement</param>
        /// <param name="defaultValue">預金種目</param>
        /// <returns>預金種目</returns>
        private AccountKind GetDepositType(List<BEExternalMasterRelationalSettingElement> elements, AccountKind defaultValue)
        {
            // DepositType is stored as a number: the enum default goes in as its int and the found
            // int comes back by cast. An undefined value survives this cast and is only caught by
            // the enum check in ValidateDepositType.
            return (AccountKind)GetNumberValue(elements, ExternalMasterRelationalInformationType.ExternalMasterInfo, ExternalMasterInfoDetailType.DepositType, (int)defaultValue);
        }

        /// <summary>
        /// 口座番号取得
        /// </summary>
        /// <param name="elements">BEExternalMasterRelationalSettingElement</param>
        /// <param name="defaultValue">口座番号</param>
        /// <returns>口座番号</returns>
        private string GetNumber(List<BEExternalMasterRelationalSettingElement> elements, string defaultValue)
        {
            return GetStringValue(elements, ExternalMasterRelationalInformationType.ExternalMasterInfo, ExternalMasterInfoDetailType.Number, defaultValue);
        }

        /// <summary>
        /// 仕訳受入を許可する取得
        /// </summary>
        /// <param name="elements">BEExternalMasterRelationalSettingElement</param>
        /// <param name="defaultValue">仕訳受入を許可する</param>
        /// <returns>仕訳受入を許可する</returns>
        private bool GetUsingJournalReceive(List<BEExternalMasterRelationalSettingElement> elements, bool defaultValue)
        {
            // The flag is stored as 1 or 0. The default true becomes 1 for the lookup, and
            // Convert.ToBoolean maps any non-zero stored value to true, so a stored 2 also reads
            // as true and only 0 reads as false.
            return Convert.ToBoolean(GetNumberValue(elements, ExternalMasterRelationalInformationType.SettingInfo, SettingInfoDetailType.UsingJournalReceive, Convert.ToInt32(defaultValue)));
        }
        #endregion

        /// <summary>
        /// BEMLBankSettingをBEExternalMasterRelationalSettingに変換
        /// </summary>
        /// <returns>BEExternalMasterRelationalSetting</returns>
        internal BEExternalMasterRelationalSetting ConvertToExternalMasterRelationalSetting()
        {
            // Builds the container in the reverse direction of the converting constructor. Id and
            // UpdateTime go on the container, the type is set to MLBank so that constructor will
            // accept the result, and every other value becomes an element row.
            var beExternalMasterRelationalSetting = new BEExternalMasterRelationalSetting
            {
                Id = Id,
                ExternalMasterType = ExternalMasterType.MLBank,
                Elements = ConvertToExternalMasterRelationalSettingElements(),
                UpdateTime = UpdateTime,
            };

            return beExternalMasterRelationalSetting;
        }

        /// <summary>
        /// ConvertToExternalMasterRelationalSettingElements
        /// </summary>
        /// <returns>ConvertToExternalMasterRelationalSettingElements</returns>
        private List<BEExternalMasterRelationalSettingElement> ConvertToExternalMasterRelationalSettingElements()
        {
            // Every row carries the setting's Id. Numeric values go in the number slot with a null
            // string and text values go in the string slot with 0, matching the slot
            // GetNumberValue or GetStringValue reads for that pair.
            var elements = new List<BEExternalMasterRelationalSettingElement>();
            // Both parts of MLAccountId are always written, even a SystemId of 0.
            elements.Add(new BEExternalMasterRelationalSettingElement(Id, ExternalMasterRelationalInformationType.ExternalMasterId, ExternalMasterIdDetailType.IndustryType, (int)MLAccountId.IndustryType, null));
            elements.Add(new BEExternalMasterRelationalSettingElement(Id, ExternalMasterRelationalInformationType.ExternalMasterId, ExternalMasterIdDetailType.SystemId, MLAccountId.SystemId, null));
            // Internal ids are written only when positive. A missing row reads back as the
            // constructor default of 0, so skipping it loses nothing on a round trip.
            if (KmkId > 0)
            {
                elements.Add(new BEExternalMasterRelationalSettingElement(Id, ExternalMasterRelationalInformationType.InternalMasterId, InternalMasterIdDetailType.Kmk, KmkId, null));
            }

            if (HojoId > 0)
            {
                elements.Add(new BEExternalMasterRelationalSettingElement(Id, ExternalMasterRelationalInformationType.InternalMasterId, InternalMasterIdDetailType.Hojo, HojoId, null));
            }

            if (ShoId > 0)
            {
                elements.Add(new BEExternalMasterRelationalSettingElement(Id, ExternalMasterRelationalInformationType.InternalMasterId, InternalMasterIdDetailType.Sho, ShoId, null));
            }

            // Text rows are written unconditionally, including empty strings.
            elements.Add(new BEExternalMasterRelationalSettingElement(Id, ExternalMasterRelationalInformationType.ExternalMasterInfo, ExternalMasterInfoDetailType.BankName, 0, BankName));
            elements.Add(new BEExternalMasterRelationalSettingElement(Id, ExternalMasterRelationalInformationType.ExternalMasterInfo, ExternalMasterInfoDetailType.BranchName, 0, BranchName));
            // The enum is written as its integer value, which GetDepositType casts back.
            elements.Add(new BEExternalMasterRelationalSettingElement(Id, ExternalMasterRelationalInformationType.ExternalMasterInfo, ExternalMasterInfoDetailType.DepositType, (int)DepositType, null));
            elements.Add(new BEExternalMasterRelationalSettingElement(Id, ExternalMasterRelationalInformationType.ExternalMasterInfo, ExternalMasterInfoDetailType.Number, 0, Number));
            // true is written as 1 and false as 0, the encoding GetUsingJournalReceive reads.
            elements.Add(new BEExternalMasterRelationalSettingElement(Id, ExternalMasterRelationalInformationType.SettingInfo, SettingInfoDetailType.UsingJournalReceive, Convert.ToInt32(UsingJournalReceive), null));
            // The list holds 7 fixed rows plus one for each positive internal id, so between 7 and
            // 10 rows.
            return elements;
        }

        #region IBusinessEntityBase
        /// <summary>
        /// 各要素を検証する
        /// </summary>
        /// <returns>true: 検証 成功、false: 検証 失敗</returns>
        public bool Validate()
        {
            // The stored message is cleared first, so text from an earlier failed run does not
            // remain after a successful one.
            var messageList = new System.Text.StringBuilder();
            m_InvalidMessage = string.Empty;

            // IDの検証
            try
            {
                // Each check is called with throwOnError true inside its own try, so a
                // TormetoBEException from one item becomes one message line and the later items
                // are still checked. Id must be 1 or more, so an entity whose Id is still 0 fails
                // here.
                ValidateId(Id, true, Id);
            }
            catch (TormetoBEException ex)
            {
                messageList.AppendLine(ex.Message);
            }

            // 科目IDの検証
            try
            {
                // All three internal ids must be 1 or more for Validate to pass; the item name
                // passed in is the label used in the message.
                ValidateMasterId(KmkId, true, "主科目ID", KmkId);
            }
            catch (TormetoBEException ex)
            {
                messageList.AppendLine(ex.Message);
            }

            // 補助・中科目IDの検証
            try
            {
                ValidateMasterId(HojoId, true, "補助・中科目ID", HojoId);
            }
            catch (TormetoBEException ex)
            {
                messageList.AppendLine(ex.Message);
            }

            // 小科目IDの検証
            try
            {
                ValidateMasterId(ShoId, true, "小科目ID", ShoId);
            }
            catch (TormetoBEException ex)
            {
                messageList.AppendLine(ex.Message);
            }

            // 銀行名の検証
            try
            {
                // BankName must be non-null, at most 255 characters long and non-empty.
                ValidateBankName(BankName, true, BankName);
            }
            catch (TormetoBEException ex)
            {
                messageList.AppendLine(ex.Message);
            }

            // 支店名の検証
            try
            {
                // BranchName is checked for null and length only, so an empty branch name passes.
                ValidateBranchName(BranchName, true, BranchName);
            }
            catch (TormetoBEException ex)
            {
                messageList.AppendLine(ex.Message);
            }

            // 預金種目の検証
            try
            {
                // DepositType must be a defined AccountKind and must not be Other.
                ValidateDepositType(DepositType, true, DepositType);
            }
            catch (TormetoBEException ex)
            {
                messageList.AppendLine(ex.Message);
            }

            // 口座番号の検証
            try
            {
                // Number follows the same three rules as BankName.
                ValidateNumber(Number, true, Number);
            }
            catch (TormetoBEException ex)
            {
                messageList.AppendLine(ex.Message);
            }

            // 結果判定
            if (messageList.Length > 0)
            {
                // Lines appear in check order: a setting with Id 0 and an empty BankName gets two
                // lines, the Id message first.
                m_InvalidMessage = messageList.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// IDの検証
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="throwOnError">例外スローフラグ</param>
        /// <param name="tag">検証エラー値を格納する情報</param>
        /// <returns>true: 正常、false: 正常ではない</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // The rule body runs inside ValidateItemHelper, which is given throwOnError; Validate
            // passes true and expects each failure as a TormetoBEException.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(id, 0, "ID", tag); // 1以上
            });
        }

        /// <summary>
        /// 科目IDの検証
        /// </summary>
        /// <param name="masterId">科目ID</param>
        /// <param name="throwOnError">例外スローフラグ</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">検証エラー値を格納する情報</param>
        /// <returns>true: 正常、false: 正常ではない</returns>
        public static bool ValidateMasterId(int masterId, bool throwOnError, string itemName, object tag)
        {
            // One rule shared by KmkId, HojoId and ShoId; itemName selects the label that appears
            // in the message.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckGreater(masterId, 0, itemName, tag); // 1以上
            });
        }

        /// <summary>
        /// 銀行名の検証
        /// </summary>
        /// <param name="bankName">銀行名</param>
        /// <param name="throwOnError">例外スローフラグ</param>
        /// <param name="tag">検証エラー値を格納する情報</param>
        /// <returns>true: 正常、false: 正常ではない</returns>
        public static bool ValidateBankName(string bankName, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The checks run in sequence, so if CheckNull throws, the length and empty checks
                // never run and a null name yields only the null message.
                EntityValidator.CheckNull(bankName, "銀行名", tag); // Nullチェック
                EntityValidator.CheckLength(bankName, BankNameLength, "銀行名", tag); // 最大長
                // An empty string passes the length check and is rejected only at this last step.
                EntityValidator.CheckEmpty(bankName, "銀行名", tag); // String.Empty
            });
        }

        /// <summary>
        /// 支店名の検証
        /// </summary>
        /// <param name="branchName">支店名</param>
        /// <param name="throwOnError">例外スローフラグ</param>
        /// <param name="tag">検証エラー値を格納する情報</param>
        /// <returns>true: 正常、false: 正常ではない</returns>
        public static bool ValidateBranchName(string branchName, bool throwOnError, object tag)
        {
            // Same as ValidateBankName without the empty check.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(branchName, "支店名", tag); // Nullチェック
                EntityValidator.CheckLength(branchName, BranchNameLength, "支店名", tag); // 最大長
            });
        }

        /// <summary>
        /// 預金種目の検証
        /// </summary>
        /// <param name="depositType">預金種目</param>
        /// <param name="throwOnError">例外スローフラグ</param>
        /// <param name="tag">検証エラー値を格納する情報</param>
        /// <returns>true: 正常、false: 正常ではない</returns>
        public static bool ValidateDepositType(AccountKind depositType, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckEnum(depositType, typeof(AccountKind), "預金種目", tag); // Enumチェック
                // Other is a defined AccountKind member and can pass CheckEnum, so this explicit
                // test is what rejects it.
                if (AccountKind.Other == depositType)
                {
                    throw new TormetoBEEnumException("預金種目", "預金種目にAccountKind.Other(その他)を設定することはできません。", tag);
                }
            });
        }

        /// <summary>
        /// 口座番号の検証
        /// </summary>
        /// <param name="number">口座番号</param>
        /// <param name="throwOnError">例外スローフラグ</param>
        /// <param name="tag">検証エラー値を格納する情報</param>
        /// <returns>true: 正常、false: 正常ではない</returns>
        public static bool ValidateNumber(string number, bool throwOnError, object tag)
        {
            // Same null, length and empty order as ValidateBankName, with the limit taken from
            // NumberLength.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(number, "口座番号", tag); // Nullチェック
                EntityValidator.CheckLength(number, NumberLength, "口座番号", tag); // 最大長
                EntityValidator.CheckEmpty(number, "口座番号", tag); // String.Empty
            });
        }

        /// <summary>
        /// 不正メッセージの取得
        /// </summary>
        /// <returns>不正メッセージ</returns>
        public string GetInvalidMessage()
        {
            // Holds the text from the last Validate call; it is empty after a successful run or
            // before any run.
            return m_InvalidMessage;
        }

        /// <summary>
        /// Databaseおよび画面表示時の表示名称
        /// </summary>
        /// <returns>DisplayEntity</returns>
        public string DisplayEntity => MasterName;
        #endregion

        #region ICloneable
        /// <summary>
        /// オブジェクトの複製を作成する
        /// </summary>
        /// <param name="obj">新しいオブジェクトのコンストラクタの部分以外の初期化を行うオブジェクト</param>
        public void CopyTo(BEMLBankSetting obj)
        {
            // All copying is left to the base class; this overload adds no field handling of its
            // own.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトの複製を作成する
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public new BEMLBankSetting Clone()
        {
            // The cast expects base.Clone to produce a BEMLBankSetting; new hides the base method
            // so callers get the typed result.
            return (BEMLBankSetting)base.Clone();
        }

        /// <summary>
        /// オブジェクトの複製を作成する(シリアライザ使用)
        /// </summary>
        /// <returns>クローンオブジェクト</returns>
        public new BEMLBankSetting CloneBySerializer()
        {
            // Typed wrapper over the base serializer clone, cast the same way as Clone.
            return (BEMLBankSetting)base.CloneBySerializer();
        }
        #endregion
    }
}
