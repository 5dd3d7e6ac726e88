/*
 * Holds one attached document's content, media type and file name, and checks them. Validate runs
 * the three checks in order and returns the first result whose Status is not NoError, or a new
 * result if all pass. FileName starts as an empty string rather than null, so an unset name
 * reaches the empty check. A missing file name is reported as an EInvoiceException carrying the
 * ibr-075 message.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.EITool
{
    /// <summary>
    /// 添付書類情報のビジネスエンティティ。
    /// </summary>
    public class BEAttachedDocument : BusinessEntityBase, ICloneable
    {
        #region Caption
        /// <summary>
        /// Field labels passed to EntityValidator so its errors can name the offending item.
        /// </summary>
        public const string AttachedDocumentCaption = "添付書類";
        public const string MediaTypeCaption = "添付書類のメディアタイプ";
        public const string FileNameCaption = "添付書類のファイル名";
        #endregion

        /// <summary>
        /// 添付書類。
        /// </summary>
        public string AttachedDocument { get; set; }

        /// <summary>
        /// 添付書類のメディアタイプ。
        /// </summary>
        public MediaType MediaType { get; set; }

        /// <summary>
        /// ファイル名。
        /// </summary>
        public string FileName { get; set; } = string.Empty;

        /// <summary>
        /// 添付文書情報のインスタンスを初期化します。
        /// </summary>
        public BEAttachedDocument()
        {
        }

        /// <summary>
        /// プロパティの値を検証します。
        /// </summary>
        /// <returns>検証結果</returns>
        public BusinessResult Validate()
        {
            // The checks are deferred lambdas, so those after the first failure never run.
            var validates = new List<Func<BusinessResult>>();
            validates.Add(() => ValidateAttachedDocument(this.AttachedDocument, true, this.AttachedDocument));
            // The media type value itself is passed as the tag, as with the other two checks.
            validates.Add(() => ValidateMediaType(this.MediaType, true, this.MediaType));
            validates.Add(() => ValidateFileName(this.FileName, true, this.FileName));

            // Content is checked before media type and file name, so a missing document is
            // reported first.
            foreach (var validate in validates)
            {
                var result = validate();
                if (result.Status != BusinessStatus.NoError)
                {
                    return result;
                }
            }

            return new BusinessResult();
        }

        /// <summary>
        /// 添付書類が理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateAttachedDocument(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
                // Null is tested before empty, so the two cases surface as different exception
                // types.
                EntityValidator.CheckNull(target, AttachedDocumentCaption, tag);
                EntityValidator.CheckEmpty(target, AttachedDocumentCaption, tag);
            });
            return result;
        }

        /// <summary>
        /// メディアータイプが理想の状態かを検証する
        /// </summary>
        private static BusinessResult ValidateMediaType(MediaType target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(target, MediaTypeCaption, tag);
                // Checks the value against the members declared by MediaType.
                EntityValidator.CheckEnum(target, typeof(MediaType), MediaTypeCaption, tag);
            });
            return result;
        }

        /// <summary>
        /// 添付書類のファイル名が理想の状態化を検証する
        /// </summary>
        private static BusinessResult ValidateFileName(string target, bool throwOnError, object tag)
        {
            var result = new BusinessResult();
            // The try lets null and empty file-name failures be turned into one EInvoiceException.
            try
            {
                ValidateItemHelper(throwOnError, () =>
                {
                    EntityValidator.CheckNull(target, FileNameCaption, tag);
                    EntityValidator.CheckEmpty(target, FileNameCaption, tag);
                });
            }
            catch (Exception e)
            {
                // A null or empty name gives the same ibr-075 message; any other exception is
                // rethrown unchanged.
                if (e is TormetoBENullException || e is TormetoBEStringEmptyException)
                {
                    throw new EInvoiceException("[ibr-075]-Binary object elements shall contain the filename attribute.");
                }
                throw;
            }
            return result;
        }
    }
}
