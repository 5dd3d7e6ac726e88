/*
 * Holds one row of the WamMgrBu table. A row is classified by WamMgrBuType, points at a business
 * category, base category or service category ID, and carries a link code and link data. Each
 * static Validate* method checks one item by running it inside ValidateItemHelper, which reports a
 * TormetoBEException either thrown or as false, depending on throwOnError. ValidateMgrBuGroupBuId,
 * ValidateCode and ValidateData apply rules chosen by the type, and for code and data also by
 * IsTarget. The instance Validate runs every item check with throwing on and gathers all messages
 * instead of stopping at the first, storing them for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity {
    /// <summary>
    /// 電子開示システム事業区分・サービス区分クラスで使用するビジネスエンティティです。
    /// </summary>
    [Serializable()]
    public class BEWamMgrBu : BusinessEntityBase, IMasterCode, ICloneable {

        /// <summary>
        /// 補助科目コマンドで使用している科目連携コードの桁数を取得します。
        /// </summary>
        public const int CodeLengthBu = 8;

        /// <summary>
        /// WAMNETを利用するために必要な新科目マスタの補助科目データの連携データバイト数を取得します。
        /// </summary>
        public const int DataLengthBuGroup = 40;

        /// <summary>
        /// WAMNETを利用するために必要な新科目マスタの補助科目データの連携データバイト数を取得します。
        /// </summary>
        public const int DataLengthBu = 256;

        /// <summary>
        /// データベース上の電子開示システム事業区分・サービス区分を管理する物理テーブルの名称を取得します。
        /// </summary>
        public const String PhysicalTableName = "WamMgrBu";

        /// <summary>
        /// ビジネスエンティティの名称を取得します。
        /// </summary>
        public const String MasterName = "電子開示システム事業区分・サービス区分";
        /// <summary>
        /// 電子開示システム事業区分・サービス区分を一意に管理するIDの項目名称を取得します。
        /// </summary>
        public const String IdCaption = "ID";

        /// <summary>
        /// 0 is the unset value. ValidateId rejects it, so a new entity fails Validate until an ID
        /// is assigned.
        /// </summary>
        private int m_Id = 0;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分を一意に管理するIDを参照または設定します。
        /// </summary>
        [ToStringParameter]
        public int Id {
            set {
                m_Id = value;
            }
            get {
                return m_Id;
            }
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の区分項目名称を取得します。
        /// </summary>
        public const String TypeCaption = "区分";

        /// <summary>
        /// Left at the enum's default until set. ValidateType checks it through
        /// EntityValidator.CheckEnum against WamMgrBuType.
        /// </summary>
        private WamMgrBuType m_Type;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の区分情報を参照または設定します。
        /// </summary>
        [ToStringParameter]

        public WamMgrBuType Type {
            set {
                m_Type = value;
            }
            get {
                return m_Type;
            }
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の事業区分IDの項目名称を取得します。
        /// </summary>
        public const String MgrIdCaption = "事業区分ID";

        /// <summary>
        /// Along with m_BuGroupId and m_BuId, Type decides which of the three IDs must be positive
        /// and which must be 0; see ValidateMgrBuGroupBuId.
        /// </summary>
        private int m_MgrId = 0;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の事業区分IDを参照または設定します。
        /// </summary>
        [ToStringParameter]
        public int MgrId {
            set {
                m_MgrId = value;
            }
            get {
                return m_MgrId;
            }
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の拠点区分IDの項目名称を取得します。
        /// </summary>
        public const String BuGroupIdCaption = "拠点区分ID";

        private int m_BuGroupId = 0;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の拠点区分IDを参照または設定します。
        /// </summary>
        [ToStringParameter]
        public int BuGroupId {
            set {
                m_BuGroupId = value;
            }
            get {
                return m_BuGroupId;
            }
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分のサービス区分IDの項目名称を取得します。
        /// </summary>
        public const String BuIdCaption = "サービス区分ID";

        private int m_BuId = 0;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分のサービス区分IDを参照または設定します。
        /// </summary>
        [ToStringParameter]
        public int BuId {
            set {
                m_BuId = value;
            }
            get {
                return m_BuId;
            }
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の連携対象の項目名称を取得します。
        /// </summary>
        public const String IsTargetCaption = "連携対象";

        /// <summary>
        /// Selects between the two branches that ValidateCode and ValidateData apply to base and
        /// service categories.
        /// </summary>
        private bool m_IsTarget = false;
        /// <summary>
        /// 電子開示システム事業区分・サービス区分の連携対象を参照または設定します。
        /// </summary>
        public bool IsTarget {
            set {
                m_IsTarget = value;
            }
            get {
                return m_IsTarget;
            }
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の連携コードの項目名称を取得します。
        /// </summary>
        public const String CodeCaption = "連携コード";

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の連携コードの項目長を取得します。
        /// </summary>
        public const int CodeLength = 8;

        private String m_Code = String.Empty;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の連携コードを参照または設定します。
        /// </summary>
        [ToStringParameter]
        public String Code {
            set {
                // Null becomes empty and trailing whitespace is removed, so "0001234  " is stored
                // as "0001234". The length checks in ValidateCode therefore see the trimmed text.
                m_Code = (value == null ? String.Empty : value.TrimEnd());
            }
            get {
                return m_Code;
            }
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の連携データの項目名称を取得します。
        /// </summary>
        public const String DataCaption = "連携データ";

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の連携データの項目長を取得します。
        /// </summary>
        public const int DataLength = 512;

        private String m_Data = String.Empty;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の連携データを参照または設定します。
        /// </summary>
        public String Data {
            set {
                // Same normalisation as Code: null becomes empty and trailing whitespace is
                // trimmed.
                m_Data = (value == null ? String.Empty : value.TrimEnd());
            }
            get {
                return m_Data;
            }
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分IDの項目の整合性を検証します。
        /// </summary>
        /// <param name="id">電子開示システム事業区分・サービス区分ID</param>
        /// <param name="throwOnError">整合性を検証した時に不正値が存在する場合に例外をスローする場合はtrue、
        /// 例外をスローしない場合はfalseを指定します。</param>
        /// <param name="tag">エラー発生時にPcaBEExceptionTagプロパティに引き渡す値</param>
        /// <returns>true：電子開示システム事業区分・サービス区分IDの整合性を検証した結果、
        /// 整合性がとれている場合
        /// false：不正値が存在するが、throwOnErrorがfalseの場合</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// throwOnErrorがtrueの場合で、電子開示システム事業区分・サービス区分IDに何らかの不正値が存在する場合。</exception>
        public static Boolean ValidateId(int id, Boolean throwOnError, Object tag) {
            // ValidateItemHelper runs the check and, when throwOnError is false, is expected to
            // turn the TormetoBEException into a false return; zero and negative IDs fail here.
            return ValidateItemHelper(throwOnError, delegate() {
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// 区分項目の整合性を検証します。
        /// </summary>
        /// <param name="type">区分</param>
        /// <param name="throwOnError">整合性を検証した時に不正値が存在する場合に例外をスローする場合はtrue、
        /// 例外をスローしない場合はfalseを指定します。</param>
        /// <param name="tag">エラー発生時にPcaBEExceptionTagプロパティに引き渡す値</param>
        /// <returns>true：電子開示システム事業区分・サービス区分の区分の整合性を検証した結果、
        /// 整合性がとれている場合
        /// false：不正値が存在するが、throwOnErrorがfalseの場合</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// throwOnErrorがtrueの場合で、区分に何らかの不正値が存在する場合。</exception>
        public static Boolean ValidateType(WamMgrBuType type, Boolean throwOnError,
            Object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                // The type is checked as a WamMgrBuType member through EntityValidator.CheckEnum,
                // under the 区分 caption.
                EntityValidator.CheckEnum(type, typeof(WamMgrBuType), TypeCaption, tag);
            });
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分IDの項目の整合性を検証します。
        /// </summary>
        /// <param name="mgrId">電子開示システム事業区分・サービス区分ID</param>
        /// <param name="throwOnError">整合性を検証した時に不正値が存在する場合に例外をスローする場合はtrue、
        /// 例外をスローしない場合はfalseを指定します。</param>
        /// <param name="tag">エラー発生時にPcaBEExceptionTagプロパティに引き渡す値</param>
        /// <returns>true：電子開示システム事業区分・サービス区分IDの整合性を検証した結果、
        /// 整合性がとれている場合
        /// false：不正値が存在するが、throwOnErrorがfalseの場合</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// throwOnErrorがtrueの場合で、電子開示システム事業区分・サービス区分IDに何らかの不正値が存在する場合。</exception>
        public static Boolean ValidateMgrId(int mgrId, Boolean throwOnError, Object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                // Same greater-than-zero check as ValidateId, reported under the 事業区分ID caption.
                // ValidateBuGroupId and ValidateBuId differ only in their caption.
                EntityValidator.CheckGreater(mgrId, 0, MgrIdCaption, tag);
            });
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分IDの項目の整合性を検証します。
        /// </summary>
        /// <param name="buGroupId">電子開示システム事業区分・サービス区分ID</param>
        /// <param name="throwOnError">整合性を検証した時に不正値が存在する場合に例外をスローする場合はtrue、
        /// 例外をスローしない場合はfalseを指定します。</param>
        /// <param name="tag">エラー発生時にPcaBEExceptionTagプロパティに引き渡す値</param>
        /// <returns>true：電子開示システム事業区分・サービス区分IDの整合性を検証した結果、
        /// 整合性がとれている場合
        /// false：不正値が存在するが、throwOnErrorがfalseの場合</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// throwOnErrorがtrueの場合で、電子開示システム事業区分・サービス区分IDに何らかの不正値が存在する場合。</exception>
        public static Boolean ValidateBuGroupId(int buGroupId, Boolean throwOnError, Object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                EntityValidator.CheckGreater(buGroupId, 0, BuGroupIdCaption, tag);
            });
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分IDの項目の整合性を検証します。
        /// </summary>
        /// <param name="buId">電子開示システム事業区分・サービス区分ID</param>
        /// <param name="throwOnError">整合性を検証した時に不正値が存在する場合に例外をスローする場合はtrue、
        /// 例外をスローしない場合はfalseを指定します。</param>
        /// <param name="tag">エラー発生時にPcaBEExceptionTagプロパティに引き渡す値</param>
        /// <returns>true：電子開示システム事業区分・サービス区分IDの整合性を検証した結果、
        /// 整合性がとれている場合
        /// false：不正値が存在するが、throwOnErrorがfalseの場合</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// throwOnErrorがtrueの場合で、電子開示システム事業区分・サービス区分IDに何らかの不正値が存在する場合。</exception>
        public static Boolean ValidateBuId(int buId, Boolean throwOnError, Object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                EntityValidator.CheckGreater(buId, 0, BuIdCaption, tag);
            });
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分事業区分ID・拠点区分ID・サービス区分IDの項目の整合性を検証します。
        /// </summary>
        /// <param name="mgrId">電子開示システム事業区分・サービス区分事業区分ID</param>
        /// <param name="buGroupId">電子開示システム事業区分・サービス区分拠点区分ID</param>
        /// <param name="buId">電子開示システム事業区分・サービス区分サービス区分ID</param>
        /// <param name="type">区分</param>
        /// <param name="throwOnError">整合性を検証した時に不正値が存在する場合に例外をスローする場合はtrue、
        /// 例外をスローしない場合はfalseを指定します。</param>
        /// <param name="tag">エラー発生時にPcaBEExceptionTagプロパティに引き渡す値</param>
        /// <returns>true：電子開示システム事業区分・サービス区分の事業区分ID・拠点区分ID・
        /// サービス区分の組み合わせの整合性を検証した結果、
        /// 整合性がとれている場合
        /// false：不正値が存在するが、throwOnErrorがfalseの場合</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// throwOnErrorがtrueの場合で、電子開示システム事業区分・サービス区分IDに何らかの不正値が存在する場合。</exception>
        public static Boolean ValidateMgrBuGroupBuId(int mgrId, int buGroupId, int buId, WamMgrBuType type,
            Boolean throwOnError, Object tag){
            return ValidateItemHelper(throwOnError, delegate() {
                // These single-item checks run with throwOnError true inside the delegate. A
                // failure ends the delegate before the combination rules below, and
                // ValidateItemHelper handles it the same way as a rule failure.
                ValidateMgrId(mgrId, true, tag);
                ValidateBuGroupId(buGroupId, true, tag);
                ValidateBuId(buId, true, tag);
                ValidateType(type, true, tag);

                // All three captions are named together because a failure here concerns the
                // combination, not one field.
                String fieldCaptions = String.Join(", ",
                    new string[] { MgrIdCaption, BuGroupIdCaption, BuIdCaption });
                // MgrSection, CommonBuGroup and CommonBu need only the business category ID. For
                // example mgrId 3, buGroupId 0, buId 0 passes, while mgrId 3 with buGroupId 1
                // throws.
                if (type == WamMgrBuType.MgrSection ||
                    type == WamMgrBuType.CommonBuGroup ||
                    type == WamMgrBuType.CommonBu) {

                    if (mgrId > 0 && buGroupId == 0 && buId == 0) {
                        return;
                    }

                    throw new TormetoBEException(fieldCaptions,
                        "区分が事業区分または共通拠点区分または共通サービス区分の場合は、事業区分IDに 1 以上 、拠点区分ID に 0、サービス区分IDに 0 を設定してください。",
                        tag);
                }
                // BuGroup needs only the base category ID: mgrId 0, buGroupId 2, buId 0 passes.
                if (type == WamMgrBuType.BuGroup) {
                    if (mgrId == 0 && buGroupId > 0 && buId == 0) {
                        return;
                    }

                    throw new TormetoBEException(fieldCaptions,
                        "区分が拠点区分の場合は、事業区分IDに 0 、拠点区分ID に 1 以上、サービス区分IDに 0 を設定してください。",
                        tag);
                }
                // Bu needs only the service category ID. A type that matches none of the three
                // branches returns with no combination check.
                if (type == WamMgrBuType.Bu) {
                    if (mgrId == 0 && buGroupId == 0 && buId > 0) {
                        return;
                    }

                    throw new TormetoBEException(fieldCaptions,
                        "区分がサービス区分の場合は、事業区分IDに 0 、拠点区分ID に 0、サービス区分IDに 1 以上を設定してください。",
                        tag);
                }
            });
        }

        /// <summary>
        /// 連携コード項目の整合性を検証します。
        /// </summary>
        /// <param name="code">連携コード</param>
        /// <param name="isTarget">連携対象</param>
        /// <param name="type">区分</param>
        /// <param name="throwOnError">整合性を検証した時に不正値が存在する場合に例外をスローする場合はtrue、
        /// 例外をスローしない場合はfalseを指定します。</param>
        /// <param name="tag">エラー発生時にPcaBEExceptionTagプロパティに引き渡す値</param>
        /// <returns>true：電子開示システム事業区分・サービス区分の連携コードの整合性を検証した結果、
        /// 整合性がとれている場合
        /// false：不正値が存在するが、throwOnErrorがfalseの場合</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// throwOnErrorがtrueの場合で、連携コードに何らかの不正値が存在する場合。</exception>
        public static Boolean ValidateCode(String code, WamMgrBuType type, Boolean isTarget,
            Boolean throwOnError, Object tag) {
            return ValidateItemHelper(throwOnError, delegate() {
                // Null is checked first for every type. The Code setter never stores null, but
                // this static method can be called with any string.
                EntityValidator.CheckNull(code, CodeCaption, tag);

                // These three types carry no code: only an empty value passes, so any text such as
                // "1" throws.
                if (type == WamMgrBuType.MgrSection ||
                    type == WamMgrBuType.BuGroup ||
                    type == WamMgrBuType.CommonBuGroup) {
                    if (String.IsNullOrEmpty(code)) {
                        return;
                    }

                    throw new TormetoBEException(CodeCaption, "区分が事業区分または拠点区分または共通拠点区分の場合は空文字以外は設定できません。", tag);
                }

                if (type == WamMgrBuType.Bu ||
                   type == WamMgrBuType.CommonBu) {

                    // A linked service entry needs exactly CodeLengthBu (8) half-width digits,
                    // such as "00012345"; "1234" fails the equal-length check.
                    if (isTarget) {
                        EntityValidator.CheckEqualLength(code, CodeLengthBu, false, CodeCaption, tag);
                        EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                        EntityValidator.CheckNumber(code, CodeCaption, tag);
                    }
                }

                if (type == WamMgrBuType.Bu ||
                    type == WamMgrBuType.CommonBu) {

                    // For an unlinked entry, CheckLength with the same limit replaces the
                    // exact-length check, so the code need not be exactly 8 characters. The
                    // half-width and numeric checks still run.
                    if (isTarget == false) {
                        EntityValidator.CheckLength(code, CodeLengthBu, CodeCaption, tag);
                        EntityValidator.CheckHarfCharacters(code, CodeCaption, tag);
                        EntityValidator.CheckNumber(code, CodeCaption, tag);
                    }
                }
            });
        }

        /// <summary>
        /// 連携データ項目の整合性を検証します。
        /// </summary>
        /// <param name="data">連携データ</param>
        /// <param name="isTarget">連携対象</param>
        /// <param name="type">区分</param>
        /// <param name="throwOnError">整合性を検証した時に不正値が存在する場合に例外をスローする場合はtrue、
        /// 例外をスローしない場合はfalseを指定します。</param>
        /// <param name="tag">エラー発生時にPcaBEExceptionTagプロパティに引き渡す値</param>
        /// <returns>true：電子開示システム事業区分・サービス区分の連携データの整合性を検証した結果、
        /// 整合性がとれている場合
        /// false：不正値が存在するが、throwOnErrorがfalseの場合</returns>
        /// <exception cref="TORMETO.BaseFramework.TormetoBEException">
        /// throwOnErrorがtrueの場合で、連携データに何らかの不正値が存在する場合。</exception>
        public static Boolean ValidateData(string data, WamMgrBuType type, Boolean isTarget,
            Boolean throwOnError, Object tag) {
            return ValidateItemHelper(throwOnError, delegate () {
                EntityValidator.CheckNull(data, DataCaption, tag);

                if (type == WamMgrBuType.MgrSection) {
                    // Allowed values are the display text of every WamMgrType member, with None
                    // mapped to the empty string. The set is rebuilt from the enum on each call,
                    // so it follows the enum's members and texts.
                    HashSet<String> wamMgrMgrCategorySet = new HashSet<string>();
                    foreach (WamMgrType wamMgrType in Enum.GetValues(typeof(WamMgrType))) {
                        if (wamMgrType == WamMgrType.None) {
                            wamMgrMgrCategorySet.Add(String.Empty);
                        } else {
                            wamMgrMgrCategorySet.Add(TermTool.GetEnumFieldText(wamMgrType));
                        }
                    }
                    // HashSet<string>'s default comparer makes this an exact, case-sensitive
                    // match, and no trimming is done here.
                    if (wamMgrMgrCategorySet.Contains(data)) {
                        return;
                    }

                    throw new TormetoBEException(DataCaption, "区分が事業区分の時は、社会福祉事業または公益事業または収益事業以外は設定できません。", tag);
                }

                if (type == WamMgrBuType.BuGroup ||
                    type == WamMgrBuType.CommonBuGroup) {

                    // Linked base categories need non-empty data within DataLengthBuGroup (40), as
                    // measured by CheckUnicodeLength. Length is checked before emptiness, so an
                    // over-long value reports a length error.
                    if (isTarget) {
                        EntityValidator.CheckUnicodeLength(data, DataLengthBuGroup, DataCaption, tag);
                        EntityValidator.CheckEmpty(data, DataCaption, tag);
                    }
                }

                // Same rule for service categories, with the DataLengthBu (256) limit.
                if (type == WamMgrBuType.Bu ||
                   type == WamMgrBuType.CommonBu) {

                    if (isTarget) {
                        EntityValidator.CheckUnicodeLength(data, DataLengthBu, DataCaption, tag);
                        EntityValidator.CheckEmpty(data, DataCaption, tag);
                    }
                }

                if (type == WamMgrBuType.BuGroup ||
                    type == WamMgrBuType.CommonBuGroup) {

                    // Unlinked entries keep the length limit but may be empty.
                    if (isTarget == false) {
                        EntityValidator.CheckUnicodeLength(data, DataLengthBuGroup, DataCaption, tag);
                    }
                }

                if (type == WamMgrBuType.Bu ||
                    type == WamMgrBuType.CommonBu) {

                    if (isTarget == false) {
                        EntityValidator.CheckUnicodeLength(data, DataLengthBu, DataCaption, tag);
                    }
                }
            });
        }

        private String m_InvalidMessage = String.Empty;

        /// <summary>
        /// このビジネスエンティティの整合性を検証します。
        /// </summary>
        /// <returns>true：このビジネスエンティティの整合性を検証した結果、整合性がとれている場合
        /// false：整合性がとれていない場合</returns>
        public Boolean Validate() {

            // Gathers one line per failing check so that all problems are reported together.
            StringBuilder message = new StringBuilder();

            // Cleared before checking so that a message from an earlier call is not returned after
            // a pass.
            m_InvalidMessage = String.Empty;

            // 電子開示システム事業区分・サービス区分IDの整合性チェック
            try {
                // Each check is tagged with the value being checked, so the exception's tag
                // identifies the offending value.
                ValidateId(this.Id, true, this.Id);
            } catch (TormetoBEException exceptionByItem) {
                message.AppendLine(exceptionByItem.Message);
            }

            // 区分の整合性チェック
            try {
                ValidateType(this.Type, true, this.Type);
            }catch (TormetoBEException exceptionByItem) {
                message.AppendLine(exceptionByItem.Message);
            }

            // 事業区分IDの整合性チェック
            try {
                ValidateMgrId(this.MgrId, true, this.MgrId);
            }catch(TormetoBEException exceptionByItem) {
                message.AppendLine(exceptionByItem.Message);
            }

            // 拠点区分IDの整合性チェック
            try {
                ValidateBuGroupId(this.BuGroupId, true, this.BuGroupId);
            }catch(TormetoBEException exceptionByItem) {
                message.AppendLine(exceptionByItem.Message);
            }

            // サービス区分IDの整合性チェック
            try {
                ValidateBuId(this.BuId, true, this.BuId);
            } catch (TormetoBEException exceptionByItem) {
                message.AppendLine(exceptionByItem.Message);
            }

            // 事業区分ID・拠点区分ID・サービス区分IDの整合性チェック
            try {
                // Tagged with a tuple of all three IDs, since the combination is what is checked.
                // The single-ID and type checks run again inside it, so a bad ID is reported both
                // by its own call above and here.
                ValidateMgrBuGroupBuId(this.MgrId, this.BuGroupId, this.BuId, this.Type, true, PTuple.Create(this.MgrId, this.BuGroupId, this.BuId));
            }catch(TormetoBEException exceptionByItem) {
                message.AppendLine(exceptionByItem.Message);
            }

            // Code and data are checked against the Type and IsTarget currently held by this
            // entity.
            try {
                // 連携コードの整合性チェック
                ValidateCode(this.Code, this.Type, this.IsTarget, true, this.Code);
            }catch(TormetoBEException exceptionByItem){
                    message.AppendLine(exceptionByItem.Message);
            }

            try {
                // 連携データの整合性チェック
                ValidateData(this.Data, this.Type, this.IsTarget, true, this.Data);
            }catch (TormetoBEException exceptionByItem) {
                message.AppendLine(exceptionByItem.Message);
            }

            // Any appended text means failure. The stored message keeps the trailing newline that
            // AppendLine adds.
            if (message.Length > 0) {
                m_InvalidMessage = message.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の更新日時の項目名称を取得します。
        /// </summary>
        public const String UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Not checked by Validate.
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 電子開示システム事業区分・サービス区分の更新日時を参照または設定します。
        /// </summary>
        public DateTime UpdateTime {
            get {
                return m_UpdateTime;
            }
            set {
                m_UpdateTime = value;
            }
        }

        /// <summary>
        /// 入力情報の整合性がとれていない場合に、
        /// Validate() メソッド で検出したエラーメッセージを取得します。
        /// </summary>
        /// <returns>エラーメッセージ。エラーが1件も無い場合は空文字。</returns>
        public String GetInvalidMessage() {
            return m_InvalidMessage;
        }

        /// <summary>
        /// 現在のビジネスエンティティのメンバーを、対象のビジネスエンティティにコピーします。
        /// </summary>
        /// <param name="obj">コピー先となる対象のビジネスエンティティ。</param>
        public void CopyTo(BEWamMgrBu obj) {
            // Copying is left entirely to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 現在のビジネスエンティティと同じデータを持つ、
        /// 新しいBEWamMgrBuインスタンスを作成します。
        /// </summary>
        /// <returns>作成したBEWamMgrBuインスタンス。</returns>
        public new BEWamMgrBu Clone() {
            // Typed wrapper that hides the base Clone with new, so callers get a BEWamMgrBu
            // without casting.
            return (BEWamMgrBu)(base.Clone());
        }

        /// <summary>
        /// エラーメッセージ等に表示するエンティティの説明を表します。
        /// </summary>
        public string DisplayEntity {
            get {
                // Only the master name is shown; no field values are added.
                StringBuilder display = new StringBuilder();
                display.Append(MasterName);
                return display.ToString();
            }
        }
    }
}
