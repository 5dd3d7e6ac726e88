/*
 * Carries one named amount with a DataType, a money value and an enabled flag, shown under a fixed
 * display label. It takes no part in validation: Validate always returns true and
 * GetInvalidMessage always returns an empty string. Copy and clone defer to BusinessEntityBase,
 * and Clone only casts the result.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    public class BEEnhancementBalance : BusinessEntityBase, ICloneable , IMasterEntity
    {
        #region プロパティ
        public string DisplayEntity
        {
            get
            {
                return "社会福祉充実残額";
            }
        }

        public DataType Type { get; set; }

        public string ItemName { get; set; }

        public decimal Money { get; set; }

        public bool Enabled { get; set; }

        #endregion プロパティ

        #region override methods

        public string GetInvalidMessage()
        {
            return string.Empty;
        }

        public bool Validate()
        {
            return true;
        }
        #endregion override methods

        #region コピー・クローン
        public void CopyTo(BEEnhancementBalance obj)
        {
            base.CopyTo(obj);
        }
        public new BEEnhancementBalance Clone()
        {
            return (BEEnhancementBalance)base.Clone();
        }
        #endregion
    }
}
