/*
 * Holds one label master record (id, name, color, design and update time) with static checks for
 * id, name and design. Validate runs those checks one after another, keeps going after each
 * failure and stores the joined messages for GetInvalidMessage. A shared Empty instance serves as
 * a marker that IsNullOrEmpty tests for.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Drawing;
    using System.Text;
    using System.Xml.Serialization;

    [Serializable]
    public class BELabel : BusinessEntityBase, IMasterName, ICloneable, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        public const string DesignCaption = "デザイン";
        /// <summary>
        /// One shared instance built with the default constructor, so its Name starts as an empty
        /// string.
        /// </summary>
        internal static readonly BELabel Empty = new BELabel();
        public static bool IsNullOrEmpty(BELabel beLabel)
        {
            // True for null or for the Empty instance as compared by ==. Another label whose
            // fields equal Empty's is not matched unless == says so.
            return ((beLabel == null) || (beLabel == Empty));
        }
        public static bool ValidateDesign(LabelDesign design, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckEnum(design, typeof(LabelDesign), "デザイン", tag);
            });
        }

        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // The bounds 1 and 12 match EntityCount, which is 12.
                EntityValidator.CheckGreater(id, 1, "ID", tag);
                EntityValidator.CheckLessThan(id, 12, "ID", tag);
            });
        }

        public static bool ValidateName(string name, bool throwOnError, object tag)
        {
            return BusinessEntityBase.ValidateItemHelper(throwOnError, delegate()
            {
                // Only null and the 14-character length are checked; there is no CheckEmpty call,
                // so an empty name is not rejected here.
                EntityValidator.CheckNull(name, "名称", tag);
                EntityValidator.CheckLength(name, 14, "名称", tag);
            });
        }

        public bool Validate()
        {
            StringBuilder str = new StringBuilder();
            // Reset at the start so a passing run clears the message of an earlier failure.
            this.m_InvalidMessage = string.Empty;
            try
            {
                ValidateId(this.Id, true, this.Id);
            }
            catch (TormetoBEException exception)
            {
                str.AppendLine(exception.Message);
            }
            try
            {
                ValidateName(this.Name, true, this.Name);
            }
            catch (TormetoBEException exception2)
            {
                str.AppendLine(exception2.Message);
            }
            try
            {
                ValidateDesign(this.Design, true, this.Design);
            }
            catch (TormetoBEException exception3)
            {
                // Append rather than AppendLine, so a design message is added without a trailing
                // newline, while the id and name messages each end in one.
                str.Append(exception3.Message);
            }
            if (0 < str.Length)
            {
                this.m_InvalidMessage = str.ToString();
                return false;
            }
            return true;
        }

        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        public void CopyTo(BELabel obj)
        {
            base.CopyTo(obj);
        }

        public BELabel Clone()
        {
            return (BELabel) base.Clone();
        }

        public string DisplayEntity
        {
            get
            {
                StringBuilder builder = new StringBuilder();
                builder.Append(MasterName);
                return builder.ToString();
            }
        }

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

        public Color Color
        {
            get
            {
                return this.m_Color;
            }
            set
            {
                this.m_Color = value;
            }
        }

        [ToStringParameter]
        public string Name
        {
            get
            {
                return this.m_Name;
            }
            set
            {
                // A null value is stored as empty, and TrimEnd with an empty array removes
                // trailing white space, so "Red  " is stored as "Red".
                this.m_Name = (value ?? string.Empty).TrimEnd(new char[0]);
            }
        }

        public LabelDesign Design
        {
            get
            {
                return this.m_Design;
            }
            set
            {
                this.m_Design = value;
            }
        }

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
        public const string MasterName = "フセン";

        public const string PhysicalTableName = "Label";

        public const int EntityCount = 12;
        public const string IdCaption = "ID";
        private string m_InvalidMessage = string.Empty;

        public const string NameCaption = "名称";
        public const int NameLength = 14;
        private DateTime m_UpdateTime;
        public const string UpdateTimeCaption = "更新日付時間";
        private int m_Id;
        public const string ColorCaption = "色";
        private Color m_Color;
        private string m_Name;
        private LabelDesign m_Design;
        public BELabel()
        {
            // Starts Name as empty so it is never null, even before the setter runs.
            this.m_Name = string.Empty;
        }
    }
}
