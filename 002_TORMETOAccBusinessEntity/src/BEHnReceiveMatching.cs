/*
 * Describes one row of the HnReceiveMatching table: a processing ID and item number mapped to
 * debit (Dr) and credit (Cr) Kmk, Hojo, Sho and tax class IDs, plus an item name, an update time
 * and a KmkLockType. Public constants give the captions used in error messages and the allowed
 * ranges. Each field has a static validator that wraps EntityValidator checks in
 * BusinessEntityBase.ValidateItemHelper, so callers can check a single value before assigning it.
 * The instance Validate calls every static validator in throwing mode, each in its own try block,
 * so one bad field does not hide the others, and keeps the gathered text for GetInvalidMessage.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// ほのぼのNEXT受入設定を表すクラス
    /// </summary>
    [Serializable]
    public class BEHnReceiveMatching : BusinessEntityBase, IKmkMasterLock, IMasterIntId, ICloneable
    {
        /// <summary>
        /// 国保請求における、ほのぼの処理IDの最小値を示す定数
        /// </summary>
        public const int HnIdMinValue_国保請求 = 700;

        /// <summary>
        /// 国保請求における、ほのぼの処理IDの最大値を示す定数
        /// </summary>
        public const int HnIdMaxValue_国保請求 = 752;

        /// <summary>
        /// 利用料における、ほのぼの処理IDの最小値を示す定数
        /// </summary>
        public const int HnIdMinValue_利用料 = 800;

        /// <summary>
        /// 利用料における、ほのぼの処理IDの最大値を示す定数
        /// </summary>
        public const int HnIdMaxValue_利用料 = 855;

        /// <summary>
        /// 項目番号の最小値を示す定数
        /// </summary>
        public const Int16 HnNumber_MinValue = 1;

        /// <summary>
        /// 項目番号の最大値を示す定数
        /// </summary>
        public const Int16 HnNumber_MaxValue = 500;

        /// <summary>
        /// 科目権限ロックの項目名称を表す定数
        /// </summary>
        public const string KmkLockTypeCaption = "科目権限ロック";

        /// <summary>
        /// データベース物理テーブル名を示す定数
        /// </summary>
        public const string PhysicalTableName = "HnReceiveMatching";

        /// <summary>
        /// マスタ名を示す定数
        /// </summary>
        public const string MasterName = "ほのぼのNEXT受入設定";

        /// <summary>
        /// IDの項目名称を表す定数
        /// </summary>
        public const string IdCaption = "ID";

        /// <summary>
        /// The backing fields below start at their type defaults (0 for the ints, DateTime.MinValue
        /// for m_UpdateTime) until set, except m_HnName, which starts empty; Validate checks them
        /// exactly as they stand.
        /// </summary>
        private int m_Id;

        /// <summary>
        /// ほのぼの処理IDの項目名称を表す定数
        /// </summary>
        public const string HnIdCaption = "ほのぼの処理ID";

        /// <summary>
        /// Holds the processing ID, whose accepted ranges are bounded by the 700–752 and 800–855
        /// constants above; ValidateHnId decides which range applies.
        /// </summary>
        private int m_HnId;

        /// <summary>
        /// 項目番号の項目名称を表す定数
        /// </summary>
        public const string HnNumberCaption = "項目番号";

        /// <summary>
        /// Int16 to match HnNumber_MinValue and HnNumber_MaxValue, 1 and 500, against which
        /// ValidateHnNumber compares it.
        /// </summary>
        private Int16 m_HnNumber;

        /// <summary>
        /// 項目名の項目名称を表す定数
        /// </summary>
        public const string HnNameCaption = "項目名";

        /// <summary>
        /// 項目名の最大バイト数
        /// </summary>
        public const int HnNameLength = 20;

        /// <summary>
        /// Starts as an empty string, and the HnName setter never stores null, so this field is
        /// never null.
        /// </summary>
        private string m_HnName = string.Empty;

        /// <summary>
        /// 借方主科目IDの項目名称を表す定数
        /// </summary>
        public const string DrKmkIdCaption = "借方主科目ID";

        /// <summary>
        /// Each of the eight Dr and Cr ID fields has its own static validator with the same
        /// CheckNull and CheckGreater-against-0 pair, so a field left at 0 is compared with 0.
        /// </summary>
        private int m_DrKmkId;

        /// <summary>
        /// 借方補助・中科目IDの項目名称を表す定数
        /// </summary>
        public const string DrHojoIdCaption = "借方補助・中科目ID";

        private int m_DrHojoId;

        /// <summary>
        /// 借方小科目IDの項目名称を表す定数
        /// </summary>
        public const string DrShoIdCaption = "借方小科目ID";

        private int m_DrShoId;

        /// <summary>
        /// 借方税区分IDの項目名称を表す定数
        /// </summary>
        public const string DrTaxClassIdCaption = "借方税区分ID";

        private int m_DrTaxClassId;

        /// <summary>
        /// 貸方主科目IDの項目名称を表す定数
        /// </summary>
        public const string CrKmkIdCaption = "貸方主科目ID";

        private int m_CrKmkId;

        /// <summary>
        /// 貸方補助・中科目IDの項目名称を表す定数
        /// </summary>
        public const string CrHojoIdCaption = "貸方補助・中科目ID";

        private int m_CrHojoId;

        /// <summary>
        /// 貸方小科目IDの項目名称を表す定数
        /// </summary>
        public const string CrShoIdCaption = "貸方小科目ID";

        private int m_CrShoId;

        /// <summary>
        /// 貸方税区分IDの項目名称を表す定数
        /// </summary>
        public const string CrTaxClassIdCaption = "貸方税区分ID";

        private int m_CrTaxClassId;

        /// <summary>
        /// 更新日付時間の項目名称を表す定数
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// Stays at DateTime.MinValue until set; ValidateUpdateTime applies only CheckNull to it.
        /// </summary>
        private DateTime m_UpdateTime;

        /// <summary>
        /// 科目権限ロックの内容リストを取得、設定
        /// </summary>
        public MasterLockType KmkLockType
        {
            // Auto-property with no explicit backing field; until set it holds the enum's zero
            // value, which ValidateKmkLockType tests with CheckEnum.
            get;
            set;
        }

        /// <summary>
        /// IDを検証する
        /// </summary>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            // ValidateItemHelper runs the checks. With throwOnError true, the first failing check
            // throws TormetoBEException, and Validate below relies on that.
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // The tag is handed through to each check unchanged; the instance Validate passes
                // the field's own value as the tag.
                EntityValidator.CheckNull(id, IdCaption, tag);
                EntityValidator.CheckGreater(id, 0, IdCaption, tag);
            });
        }

        /// <summary>
        /// ほのぼの処理IDを検証する
        /// </summary>
        public static bool ValidateHnId(int hnId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(hnId, HnIdCaption, tag);
                EntityValidator.CheckGreater(hnId, 0, HnIdCaption, tag);

                // The value picks its range by where it falls: up to 752 it is compared only with
                // the 700 lower bound, because 752 is already the ceiling of that branch; above
                // 752 it is compared with both 800 and 855. For example, 760 takes the else branch
                // and is compared with 800, and 900 is compared with 855.
                if (hnId <= HnIdMaxValue_国保請求)
                {
                    EntityValidator.CheckGreater(hnId, HnIdMinValue_国保請求, HnIdCaption, tag);
                }
                else
                {
                    EntityValidator.CheckGreater(hnId, HnIdMinValue_利用料, HnIdCaption, tag);
                    EntityValidator.CheckLessThan(hnId, HnIdMaxValue_利用料, HnIdCaption, tag);
                }
            });
        }

        /// <summary>
        /// 項目番号を検証する
        /// </summary>
        public static bool ValidateHnNumber(Int16 hnNumber, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(hnNumber, HnNumberCaption, tag);
                // Bounds are the constants 1 and 500; whether the end values pass depends on how
                // CheckGreater and CheckLessThan compare.
                EntityValidator.CheckGreater(hnNumber, HnNumber_MinValue, HnNumberCaption, tag);
                EntityValidator.CheckLessThan(hnNumber, HnNumber_MaxValue, HnNumberCaption, tag);
            });
        }

        /// <summary>
        /// 項目名を検証する
        /// </summary>
        public static bool ValidateHnName(string hnName, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // Order sets which message is reported: in throwing mode the first failing check
                // ends the run, so a null name reports CheckNull and an over-long name reports
                // CheckLength before emptiness is tested.
                EntityValidator.CheckNull(hnName, HnNameCaption, tag);
                // HnNameLength, 20, is the limit handed to CheckLength. A value read from the
                // HnName property is already non-null and has trailing whitespace trimmed before
                // it gets here.
                EntityValidator.CheckLength(hnName, HnNameLength, HnNameCaption, tag);
                EntityValidator.CheckEmpty(hnName, HnNameCaption, tag);
            });
        }

        /// <summary>
        /// 借方主科目IDを検証する
        /// </summary>
        public static bool ValidateDrKmkId(int drKmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(drKmkId, DrKmkIdCaption, tag);
                // CheckNull runs first, then CheckGreater against 0; the debit and credit
                // validators that follow repeat this pair with only the caption changed.
                EntityValidator.CheckGreater(drKmkId, 0, DrKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 借方補助・中科目IDを検証する
        /// </summary>
        public static bool ValidateDrHojoId(int drHojoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(drHojoId, DrHojoIdCaption, tag);
                EntityValidator.CheckGreater(drHojoId, 0, DrHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 借方小科目IDを検証する
        /// </summary>
        public static bool ValidateDrShoId(int drShoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(drShoId, DrShoIdCaption, tag);
                EntityValidator.CheckGreater(drShoId, 0, DrShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 借方税区分IDを検証する
        /// </summary>
        public static bool ValidateDrTaxClassId(int drTaxClassId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(drTaxClassId, DrTaxClassIdCaption, tag);
                EntityValidator.CheckGreater(drTaxClassId, 0, DrTaxClassIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方主科目IDを検証する
        /// </summary>
        public static bool ValidateCrKmkId(int crKmkId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(crKmkId, CrKmkIdCaption, tag);
                EntityValidator.CheckGreater(crKmkId, 0, CrKmkIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方補助・中科目IDを検証する
        /// </summary>
        public static bool ValidateCrHojoId(int crHojoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(crHojoId, CrHojoIdCaption, tag);
                EntityValidator.CheckGreater(crHojoId, 0, CrHojoIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方小科目IDを検証する
        /// </summary>
        public static bool ValidateCrShoId(int crShoId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(crShoId, CrShoIdCaption, tag);
                EntityValidator.CheckGreater(crShoId, 0, CrShoIdCaption, tag);
            });
        }

        /// <summary>
        /// 貸方税区分IDを検証する
        /// </summary>
        public static bool ValidateCrTaxClassId(int crTaxClassId, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(crTaxClassId, CrTaxClassIdCaption, tag);
                EntityValidator.CheckGreater(crTaxClassId, 0, CrTaxClassIdCaption, tag);
            });
        }

        /// <summary>
        /// 更新日付時間を検証する
        /// </summary>
        public static bool ValidateUpdateTime(DateTime updateTime, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                // Only CheckNull is applied; no range or lower bound is checked for the update
                // time.
                EntityValidator.CheckNull(updateTime, UpdateTimeCaption, tag);
            });
        }

        /// <summary>
        /// 科目権限ロックを検証する
        /// </summary>
        public static bool ValidateKmkLockType(MasterLockType kmkLockType, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(kmkLockType, KmkLockTypeCaption, tag);
                // The setter of KmkLockType does no checking, so an integer cast into
                // MasterLockType is only caught here, where CheckEnum is given
                // typeof(MasterLockType).
                EntityValidator.CheckEnum(kmkLockType, typeof(MasterLockType), KmkLockTypeCaption, tag);
            });
        }

        /// <summary>
        /// 入力項目の妥当性を検証する
        /// </summary>
        public bool Validate()
        {
            // Messages are joined with AppendLine, one line per failed field, each taken from the
            // caught TormetoBEException.
            StringBuilder sb = new StringBuilder();
            // Reset first so a message from an earlier failed call does not survive a passing one.
            m_InvalidMessage = string.Empty;
            try
            {
                // Each validator runs in its own try so a failure is recorded and the next field
                // is still checked; the order of these blocks is the order of lines in the
                // message. For example, an Id of 0 and a blank HnName give two lines, Id first,
                // and a false result.
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateHnId(this.HnId, true, this.HnId);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateHnNumber(this.HnNumber, true, this.HnNumber);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateHnName(this.HnName, true, this.HnName);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateDrKmkId(this.DrKmkId, true, this.DrKmkId);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateDrHojoId(this.DrHojoId, true, this.DrHojoId);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateDrShoId(this.DrShoId, true, this.DrShoId);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateDrTaxClassId(this.DrTaxClassId, true, this.DrTaxClassId);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateCrKmkId(this.CrKmkId, true, this.CrKmkId);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateCrHojoId(this.CrHojoId, true, this.CrHojoId);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateCrShoId(this.CrShoId, true, this.CrShoId);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateCrTaxClassId(this.CrTaxClassId, true, this.CrTaxClassId);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateUpdateTime(this.UpdateTime, true, this.UpdateTime);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            try
            {
                ValidateKmkLockType(this.KmkLockType, true, this.KmkLockType);
            }
            catch (TormetoBEException i_TormetoBEException)
            {
                sb.AppendLine(i_TormetoBEException.Message);
            }
            // Any collected text means at least one check threw; the text is saved for
            // GetInvalidMessage and false returned.
            if (0 < sb.Length)
            {
                m_InvalidMessage = sb.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// Empty until Validate finds a failure, and reset at the start of each Validate call.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// IDを取得、設定
        /// </summary>
        [ToStringParameter]
        public int Id
        {
            get
            {
                return this.m_Id;
            }
            set
            {
                this.m_Id = value;
            }
        }

        /// <summary>
        /// ほのぼの処理IDを取得、設定
        /// </summary>
        [ToStringParameter]
        public int HnId
        {
            get
            {
                return this.m_HnId;
            }
            set
            {
                this.m_HnId = value;
            }
        }

        /// <summary>
        /// 項目番号を取得、設定
        /// </summary>
        public Int16 HnNumber
        {
            get
            {
                return this.m_HnNumber;
            }
            set
            {
                this.m_HnNumber = value;
            }
        }

        /// <summary>
        /// 項目名を取得、設定
        /// </summary>
        [ToStringParameter]
        public string HnName
        {
            get
            {
                return this.m_HnName;
            }
            set
            {
                // Null becomes an empty string and trailing whitespace is trimmed, so a name of
                // only spaces is stored empty and then fails CheckEmpty in ValidateHnName.
                this.m_HnName = (value ?? string.Empty).TrimEnd();
            }
        }

        /// <summary>
        /// 借方主科目IDを取得、設定
        /// </summary>
        [ToStringParameter]
        public int DrKmkId
        {
            get
            {
                return this.m_DrKmkId;
            }
            set
            {
                this.m_DrKmkId = value;
            }
        }

        /// <summary>
        /// 借方補助・中科目IDを取得、設定
        /// </summary>
        [ToStringParameter]
        public int DrHojoId
        {
            get
            {
                return this.m_DrHojoId;
            }
            set
            {
                this.m_DrHojoId = value;
            }
        }

        /// <summary>
        /// 借方小科目IDを取得、設定
        /// </summary>
        [ToStringParameter]
        public int DrShoId
        {
            get
            {
                return this.m_DrShoId;
            }
            set
            {
                this.m_DrShoId = value;
            }
        }

        /// <summary>
        /// 借方税区分IDを取得、設定
        /// </summary>
        [ToStringParameter]
        public int DrTaxClassId
        {
            get
            {
                return this.m_DrTaxClassId;
            }
            set
            {
                this.m_DrTaxClassId = value;
            }
        }

        /// <summary>
        /// 貸方主科目IDを取得、設定
        /// </summary>
        [ToStringParameter]
        public int CrKmkId
        {
            get
            {
                return this.m_CrKmkId;
            }
            set
            {
                this.m_CrKmkId = value;
            }
        }

        /// <summary>
        /// 貸方補助・中科目IDを取得、設定
        /// </summary>
        [ToStringParameter]
        public int CrHojoId
        {
            get
            {
                return this.m_CrHojoId;
            }
            set
            {
                this.m_CrHojoId = value;
            }
        }

        /// <summary>
        /// 貸方小科目IDを取得、設定
        /// </summary>
        [ToStringParameter]
        public int CrShoId
        {
            get
            {
                return this.m_CrShoId;
            }
            set
            {
                this.m_CrShoId = value;
            }
        }

        /// <summary>
        /// 貸方税区分IDを取得、設定
        /// </summary>
        [ToStringParameter]
        public int CrTaxClassId
        {
            get
            {
                return this.m_CrTaxClassId;
            }
            set
            {
                this.m_CrTaxClassId = value;
            }
        }

        /// <summary>
        /// 更新日付時間を取得、設定
        /// </summary>
        public DateTime UpdateTime
        {
            get
            {
                return this.m_UpdateTime;
            }
            set
            {
                this.m_UpdateTime = value;
            }
        }

        /// <summary>
        /// 検証メッセージを取得
        /// </summary>
        public string GetInvalidMessage()
        {
            // Returns the lines from the last Validate call: empty before the first call or after
            // a passing one.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// このコピー先にコピーする
        /// </summary>
        public void CopyTo(BEHnReceiveMatching obj)
        {
            // Copying is left entirely to BusinessEntityBase.CopyTo; this overload only narrows
            // the parameter type to this class.
            base.CopyTo(obj);
        }

        /// <summary>
        /// オブジェクトを複製する
        /// </summary>
        public new BEHnReceiveMatching Clone()
        {
            // The cast succeeds only when base.Clone returns an instance of this class; the new
            // modifier hides the base Clone, so only calls made through a BEHnReceiveMatching
            // reference reach this one.
            return (BEHnReceiveMatching)base.Clone();
        }

        /// <summary>
        /// マスタ名を取得する
        /// </summary>
        public string DisplayEntity
        {
            get
            {
                // The builder only ever receives MasterName, so the property always returns that
                // constant.
                StringBuilder buf = new StringBuilder();
                {
                    buf.Append(BEHnReceiveMatching.MasterName);
                }
                return buf.ToString();
            }
        }
    }
}
