/*
 * Represents one row of the EDocLink table: a link type, link ID, link detail ID and URL under an
 * integer Id, plus an update time. Each field has a public static check that wraps EntityValidator
 * calls in ValidateItemHelper with throwOnError passed through, so a single value can be checked
 * outside an entity. Validate calls each of those checks with throwOnError true, catches every
 * TormetoBEException and joins the messages line by line. All failing fields are therefore
 * reported in one pass, and the text remains available through GetInvalidMessage until the next
 * Validate. UpdateTime is not validated.
 */
namespace TORMETO.Acc.BusinessEntity
{
    using System;
    using System.Collections.Generic;
    using System.Text;
    using TORMETO.BaseFramework;

    /// <summary>
    ///eDOC連動クラス
    /// </summary>
    [Serializable]
    public class BEEDocLink : BusinessEntityBase, System.ICloneable, IMasterEntity, IMasterIntId, IEntityId, IEntityUpdateTime
    {
        /// <summary>
        ///テーブル名
        /// </summary>
        public const string PhysicalTableName = "EDocLink";

        /// <summary>
        /// [Caption]マスタ名称
        /// </summary>
        public const string MasterName = "eDOC連動";

        /// <summary>
        /// [Caption]ID
        /// </summary>
        public const string IdCaption = "ID";
        /// <summary>
        /// イベントID
        /// </summary>
        private int m_Id;

        /// <summary>
        /// [Caption]リンク種類
        /// </summary>
        public const string LinkTypeCaption = "リンク種類";

        /// <summary>
        /// リンク種類
        /// </summary>
        private EDocLinkType m_LinkType;

        /// <summary>
        /// [Caption]リンクID
        /// </summary>
        public const string LinkIdCaption = "リンクID";

        /// <summary>
        /// リンクID
        /// </summary>
        private int m_LinkId;

        /// <summary>
        /// [Caption]URL
        /// </summary>
        public const string URLCaption = "URL";

        /// <summary>
        /// [Length]URL
        /// </summary>
        public const int URLLength = 4000;

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;
        /// <summary>
        /// URL
        /// </summary>
        private string m_URL = string.Empty;

        /// <summary>
        /// [Caption]更新日付時間
        /// </summary>
        public const string UpdateTimeCaption = "更新日付時間";

        /// <summary>
        /// 更新日付時間
        /// </summary>
        private System.DateTime m_UpdateTime;

        /// <summary>
        /// [Caption]リンク詳細ID
        /// </summary>
        public const string LinkDetailIdCaption = "リンク詳細ID";

        /// <summary>
        /// リンク詳細ID
        /// </summary>
        private int m_LinkDetailId;

        #region 静的検査メソッド

        /// <summary>
        /// イベントＩＤを検査する。
        /// </summary>
        /// <param name="id">イベントID</param>
        /// <param name="throwOnError">エラー時例外フラグ</param>
        /// <param name="tag">任意の情報</param>
        /// <returns>検査結果</returns>
        public static bool ValidateId(int id, bool throwOnError, object tag)
        {
			// throwOnError is passed straight to ValidateItemHelper along with the check; Validate
			// always passes true, so failures reach it as TormetoBEException.
			return ValidateItemHelper( throwOnError, delegate
			{
				EntityValidator.CheckGreater(id, 0, IdCaption, tag);
			} );
		}

        /// <summary>
        /// リンク種類を検査する
        /// </summary>
        /// <param name="linkType">リンク種類</param>
        /// <param name="throwOnError">エラー時例外フラグ</param>
        /// <param name="tag">任意の情報</param>
        /// <returns>検査結果</returns>
        public static bool ValidateLinkType(EDocLinkType linkType, bool throwOnError, object tag)
        {
			return ValidateItemHelper( throwOnError, delegate
			{
				EntityValidator.CheckEnum(linkType, typeof(EDocLinkType), LinkTypeCaption, tag );
			} );
		}

        /// <summary>
        /// リンクIDを検査する。
        /// </summary>
        /// <param name="linkId">リンクID</param>
        /// <param name="throwOnError">エラー時例外フラグ</param>
        /// <param name="tag">任意の情報</param>
        /// <returns>検査結果</returns>
        public static bool ValidateLinkId(int linkId, bool throwOnError, object tag)
        {
			return ValidateItemHelper( throwOnError, delegate
			{
				// The lower bound here is 1, whereas Id and LinkDetailId are compared against 0.
				EntityValidator.CheckGreater(linkId, 1, LinkIdCaption, tag);
			} );
		}

        /// <summary>
        /// リンク詳細ＩＤを検査する。
        /// </summary>
        /// <param name="linkDetailId">リンク詳細ID</param>
        /// <param name="throwOnError">エラー時例外フラグ</param>
        /// <param name="tag">任意の情報</param>
        /// <returns>検査結果</returns>
        public static bool ValidateLinkDetailId(int linkDetailId, bool throwOnError, object tag)
        {
			return ValidateItemHelper( throwOnError, delegate
			{
				EntityValidator.CheckGreater(linkDetailId, 0, LinkDetailIdCaption, tag);
			} );
		}
        
		/// <summary>
        /// URLを検査する
        /// </summary>
        /// <param name="uRL">URL</param>
        /// <param name="throwOnError">エラー時例外フラグ</param>
        /// <param name="tag">任意の情報</param>
        /// <returns>検査結果</returns>
        public static bool ValidateURL(string uRL, bool throwOnError, object tag)
        {
			return ValidateItemHelper( throwOnError, delegate
			{
                // The three checks run in sequence inside one delegate. If one throws, the rest of
                // the delegate does not run, so at most one URL problem is reported per call.
                EntityValidator.CheckNull(uRL, URLCaption, tag);
                EntityValidator.CheckLength(uRL, URLLength, URLCaption, tag);
                EntityValidator.CheckEmpty(uRL, URLCaption, tag);
			} );
		}
        #endregion

        #region エンティティ検査メソッド

        /// <summary>
        /// エンティティを検査する。
        /// </summary>
        /// <returns>True:正常、False:異常</returns>
        public bool Validate()
        {
            System.Text.StringBuilder errorMsg = new System.Text.StringBuilder();
            m_InvalidMessage = string.Empty;

            // Each field has its own try block, so one failure does not stop the others. With a
            // bad LinkId and a bad URL, both messages end up in m_InvalidMessage, each on its own
            // line.
            try
            {
				ValidateId( this.Id, true, this.Id );
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            try
            {
                ValidateLinkType(this.LinkType, true, this.LinkType);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            try
            {
				ValidateLinkId(this.LinkId, true, this.LinkId);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

            try
            {
                ValidateLinkDetailId(this.LinkDetailId, true, this.LinkDetailId);
            }
            catch (TormetoBEException ex)
            {
                errorMsg.AppendLine(ex.Message);
            }

			try
			{
				// Going through the URL property means null has already become an empty string and
				// trailing whitespace is gone, so ValidateURL never receives null from here.
				ValidateURL( this.URL, true, URL );
			}
			catch( TormetoBEException ex )
			{
				errorMsg.AppendLine( ex.Message );
			}

            // Any appended message means failure; the joined text is kept for GetInvalidMessage.
            if (0 < errorMsg.Length)
            {
                m_InvalidMessage = errorMsg.ToString();
                return false;
            }

            return true;
        }

        #endregion

        #region プロパティ

        /// <summary>
        /// イベントＩＤ
        /// </summary>
		[ToStringParameter]
        public int Id
        {
            get { return m_Id; }
            set { m_Id = value; }
        }

        /// <summary>
        /// リンク種類
        /// </summary>
		[ToStringParameter]
        public EDocLinkType LinkType
        {
            get { return m_LinkType; }
            set { m_LinkType = value; }
        }

        /// <summary>
        /// リンクＩＤを
        /// </summary>
		[ToStringParameter]
        public int LinkId
        {
            get { return m_LinkId; }
            set { m_LinkId = value; }
        }

        /// <summary>
        /// URL
        /// </summary>
        public string URL
        {
            get
            {
                return m_URL;
            }
            set
            {
                // Null becomes an empty string, and TrimEnd with an empty array removes trailing
                // white-space characters. A value of three spaces is stored as an empty string,
                // and the 4000 length limit applies to the trimmed text.
                m_URL = ( value ?? string.Empty ).TrimEnd( Array.Empty<char>() );
            }
        }

        /// <summary>
        /// 更新日付・時間
        /// </summary>
        public System.DateTime UpdateTime
        {
            get { return m_UpdateTime; }
            set { m_UpdateTime = value; }
        }

        /// <summary>
        /// リンク詳細ＩＤ
        /// </summary>
		[ToStringParameter]
        public int LinkDetailId
        {
            get { return m_LinkDetailId; }
            set { m_LinkDetailId = value; }
        }

      #endregion

        #region メソッド
        /// <summary>
        /// エラーメッセージを取得する。
        /// </summary>
        /// <returns>エラーメッセージ。エラーが無い場合はString.Emptyを返す。</returns>
        public string GetInvalidMessage()
        {
            return m_InvalidMessage;
        }

        /// <summary>
        /// メンバ変数の値を新しいインスタンスにコピーする。
        /// </summary>
        /// <param name="obj"> コピー先のオブジェクト</param>
        public void CopyTo(BEEDocLink obj)
        {
            // Only the base copy runs; no field of this class is copied explicitly in this method.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分自身の内容をコピーした新しいインスタンスを生成する。
        /// </summary>
        /// <returns>自分自身の内容をコピーした新しいインスタンス</returns>
        public new BEEDocLink Clone()
        {
            // The new modifier hides the inherited Clone to return BEEDocLink; the cast throws
            // InvalidCastException if base.Clone yields another type.
            return (BEEDocLink)base.Clone();
        }
        #endregion

        #region IMasterEntity メンバ
        /// <summary>
        /// マスタ名称
        /// </summary>
        public string DisplayEntity
        {
            get 
            {
                // The result is the MasterName constant alone, whatever the field values are.
                StringBuilder result = new StringBuilder();
                result.Append( MasterName );
                return result.ToString();
            }
        }
        #endregion
    }
}
