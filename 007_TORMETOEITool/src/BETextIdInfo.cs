/*
 * Holds a text identifier and its scheme identifier and validates them. It checks the Id first and
 * then the Scheme, returning the first result whose Status is not Normal. The Id is required and
 * is checked for null and for empty, while this class applies no rule to the Scheme.
 */
using System;
using System.Collections.Generic;

using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// テキスト型ID情報
    /// </summary>
    public class BETextIdInfo : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// ID
        /// </summary>
        public string Id { get; set; }
        /// <summary>
        /// スキーマ識別子
        /// </summary>
        public string Scheme { get; set; } = string.Empty;

        /// <summary>
        /// Caption handed to EntityValidator with the Id checks.
        /// </summary>
        public const string IdCaption = "ID";

        public BusinessResult Validate()
        {
            List<Func<BusinessResult>> checkItems = new List<Func<BusinessResult>>
            {
                () => ValidateId(this.Id, true, this.Id),
                () => ValidateScheme(this.Scheme, true, this.Scheme)
            };

            foreach (Func<BusinessResult> validate in checkItems)
            {
                BusinessResult result = validate();
                if (result.Status != BusinessStatus.Normal)
                    return result;
            }
            return new BusinessResult();
        }

        /// <summary>
        /// ID
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <param name="tag"></param>
        private static BusinessResult ValidateId(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();

            ValidateItemHelper(throwOnError, () =>
            {
                // ID
                EntityValidator.CheckNull(target, IdCaption, tag);
                // Null is checked before empty. Scheme defaults to an empty string but Id has no
                // default, so a new instance starts with a null Id.
                EntityValidator.CheckEmpty(target, IdCaption, tag);
            });
            return result;
        }

        /// <summary>
        /// スキーマ識別子
        /// </summary>
        /// <param name="target"></param>
        /// <param name="throwOnError"></param>
        /// <returns></returns>
        private static BusinessResult ValidateScheme(string target, bool throwOnError, object tag)
        {
            BusinessResult result = new BusinessResult();
            // No rule is given for Scheme here, so its default empty string meets no check in this
            // class.
            ValidateItemHelper(throwOnError, () =>
            {
            });
            return result;
        }
    }
}
