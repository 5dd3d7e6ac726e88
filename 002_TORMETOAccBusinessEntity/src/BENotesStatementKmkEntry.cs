/*
 * Holds one account condition as three integer IDs, KmkId, HojoId and ShoId, and checks them. Each
 * ID has a static validator that runs CheckNull and then CheckGreater against 0 through
 * ValidateItemHelper. The instance Validate calls all three with throwOnError true, gathers each
 * TormetoBEException message one per line into m_InvalidMessage and returns false if any was
 * gathered. BENotesStatementCalcKobetsuCondition calls Validate on each entry of its list and
 * rethrows this entry's GetInvalidMessage text when the entry fails.
 */
using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 計算書類科目条件情報 VOクラスです。
    /// </summary>
    [Serializable]
    public class BENotesStatementKmkEntry : BusinessEntityBase, ICloneable
    {
        /// <summary>
        /// 情報マスタ名
        /// </summary>
        public const string MasterName = "科目条件";

        #region プロパティ

        /// <summary> 主科目IDの項目名です。 </summary>
        public const string KmkIdCaption = "主科目ID";
        /// <summary> <see cref="KmkId"/>に対するバッキングストアです。 </summary>
        private Int32 m_KmkId;

        /// <summary> 補助/中科目IDの項目名です。 </summary>
        public const string HojoIdCaption = "補助/中科目ID";
        /// <summary> <see cref="HojoId"/>に対するバッキングストアです。 </summary>
        private Int32 m_HojoId;

        /// <summary> 小科目IDの項目名です。 </summary>
        public const string ShoIdCaption = "小科目ID";
        /// <summary> <see cref="ShoId"/>に対するバッキングストアです。 </summary>
        private Int32 m_ShoId;

        /// <summary>
        /// Holds the joined lines from the last Validate call. The parent condition copies this
        /// text into its own exception message.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 主科目IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public Int32 KmkId
        {
            get { return m_KmkId; }
            set { m_KmkId = value; }
        }

        /// <summary>
        /// 補助/中科目IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public Int32 HojoId
        {
            get { return m_HojoId; }
            set { m_HojoId = value; }
        }

        /// <summary>
        /// 小科目IDを取得または設定します。
        /// </summary>
        [ToStringParameter]
        public Int32 ShoId
        {
            get { return m_ShoId; }
            set { m_ShoId = value; }
        }
        #endregion

        #region メソッド

        #region 単項目チェック

        /// <summary>
        /// 主科目IDの妥当性を検証します。
        /// </summary>
        public static Boolean ValidateKmkId(Int32 kmkId, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
                {
                    EntityValidator.CheckNull(kmkId, KmkIdCaption, tag);
                    // A new entry has all three IDs at 0, which is exactly the boundary passed to
                    // CheckGreater here.
                    EntityValidator.CheckGreater<int>(kmkId, 0, KmkIdCaption, tag);
                });
        }

        /// <summary>
        /// 補助/中科目IDの妥当性を検証します。
        /// </summary>
        public static Boolean ValidateHojoId(Int32 hojoId, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
                {
                    EntityValidator.CheckNull(hojoId, HojoIdCaption, tag);
                    // Same rule as KmkId under the sub-account caption, so a message tells which
                    // of the three levels failed.
                    EntityValidator.CheckGreater<int>(hojoId, 0, HojoIdCaption, tag);
                });
        }

        /// <summary>
        /// 小科目IDの妥当性を検証します。
        /// </summary>
        public static Boolean ValidateShoId(Int32 shoId, Boolean throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
                {
                    EntityValidator.CheckNull(shoId, ShoIdCaption, tag);
                    // All three levels use the identical rule. An entry naming only a main
                    // account, with 0 in HojoId and ShoId, therefore sends 0 to CheckGreater for
                    // both lower levels.
                    EntityValidator.CheckGreater<int>(shoId, 0, ShoIdCaption, tag);
                });
        }
        #endregion

        #region 一括チェック

        /// <summary>
        /// 無効な内容のメッセージテキストを返します。
        /// </summary>
        public string GetInvalidMessage()
        {
            // Empty until Validate fails, and reset by each later Validate call.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// プロパティ値の妥当性を検証します。
        /// </summary>
        /// <remarks>
        /// 計算書類科目条件情報のバリデートを行います
        /// </remarks>
        public new Boolean Validate()
        {
            //エラー文言を宣言します
            System.Text.StringBuilder errorMessage = new System.Text.StringBuilder();

            //メッセージを初期化します。
            this.m_InvalidMessage = string.Empty;

            #region 単項目チェック

            // 主科目ID
            try { ValidateKmkId(this.KmkId, true, this.KmkId); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }
            // 補助/中科目ID
            try { ValidateHojoId(this.HojoId, true, this.HojoId); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }
            // 小科目ID
            try { ValidateShoId(this.ShoId, true, this.ShoId); }
            catch (TormetoBEException ex) { errorMessage.AppendLine(ex.Message); }

            #endregion

            #region エラーメッセージを取得します。

            //1件も条件にひっかからなかったら、エラーメッセージの長さは「0」になっています。

            //エラーメッセージの長さが「0」より大きいときだけ次の処理を行います。
            if (0 < errorMessage.Length)
            {
                //エラーメッセージを格納
                this.m_InvalidMessage = errorMessage.ToString();
                // Returns false with one line per failed ID. For example, if HojoId and ShoId both
                // fail, the parent's exception carries those two lines.
                return false;
            }

            #endregion

            // Validate is declared new, so this version runs only when the call is made through a
            // BENotesStatementKmkEntry reference, as the parent's foreach does; a base-typed
            // reference would reach the base Validate.
            return true;
        }

        /// <summary>
        /// 自分のコピーを作成します。
        /// </summary>
        public new BENotesStatementKmkEntry Clone()
        {
            // Hides the base Clone with new and casts its result to BENotesStatementKmkEntry.
            return (BENotesStatementKmkEntry)base.Clone();
        }

        /// <summary>
        /// 自分の内容を別のインスタンスにコピーします。
        /// </summary>
        /// <param name="obj">内容をコピーする先のインスタンス</param>
        public void CopyTo(BENotesStatementKmkEntry obj)
        {
            // Copies through the base implementation; the typed parameter only limits what callers
            // may pass.
            base.CopyTo(obj);
        }

        #endregion
        #endregion
    }
}
