/*
 * Carries a main-account list, a sub-account list and two flags, and validates the lists.
 * ValidateKmkList and ValidateHojoList check that their list is present, then run each item's own
 * Validate and throw on the first item that fails. Validate calls both with throwOnError true,
 * collects their messages into m_InvalidMessage and returns whether none failed; GetInvalidMessage
 * reads that field. The two Boolean flags are carried but not checked.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    ///　年度切替え処理の実装で使用する業務エンティティクラスです。
    /// </summary>
    [Serializable()]
    public class BEConvertH20Data : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary> 主科目内容 の見出し</summary>
        public const string KmkListCaption = "主科目内容";

        /// <summary> 補助科目内容 の見出し</summary>
        public const string HojoListCaption = "補助科目内容";

        /// <summary> 税効果会計科目 の見出し</summary>
        public const string IsTaxEffectsCaption = "税効果会計科目";

        /// <summary> 基金科目 の見出し</summary>
        public const string IsFoundationCaption = "基金科目";

        #region プロパティ
        /// <summary>
        /// 科目内容
        /// </summary>
        public List<BEKmk> KmkList { get; set; }

        /// <summary>
        /// 科目内容
        /// </summary>
        public List<BEHojo> HojoList { get; set; }

        /// <summary>
        /// 税効果会計科目
        /// </summary>
        public Boolean IsTaxEffects { get; set; }

        /// <summary>
        /// 基金科目
        /// </summary>
        public Boolean IsIsFoundation { get; set; }


        #endregion

        #region バリデーション
        /// <summary>
        /// 主科目内容
        /// </summary>
        /// <param name="kmkList">主科目内容</param>
        /// <param name="throwOnError">エラーtrowの発生</param>
        /// <param name="tag">タグ</param>
        /// <returns>バリデーション結果【チェックOKならTrue】</returns>
        public static Boolean ValidateKmkList(List<BEKmk> kmkList, Boolean throwOnError, Object tag)
        {
            // The main list must be non-null and also goes through CheckCollectionCount with 1 and
            // null, a check the sub list does not get; its items are then validated one by one.
            return ValidateItemHelper(throwOnError, delegate()
            {
                EntityValidator.CheckNull(kmkList, KmkListCaption, tag);
                EntityValidator.CheckCollectionCount(kmkList, 1, null, "主科目", tag);

                // Validateのチェック
                foreach (var item in kmkList)
                {
                    // Stops at the first item whose Validate fails, so only that item's message,
                    // under "主科目", is reported, and later items are not checked in that run.
                    if (item.Validate() == false)
                    {
                        throw new TormetoBEException("主科目", item.GetInvalidMessage(), tag);
                    }
                }
            });
        }

        /// <summary>
        /// 中小科目内容
        /// </summary>
        /// <param name="hojoList">中小科目内容</param>
        /// <param name="throwOnError">エラーtrowの発生</param>
        /// <param name="tag">タグ</param>
        /// <returns>バリデーション結果【チェックOKならTrue】</returns>
        public static Boolean ValidateHojoList(List<BEHojo> hojoList, Boolean throwOnError, Object tag)
        {
            return ValidateItemHelper(throwOnError, delegate()
            {
                // Same as the main list but without the count check, so a non-null empty sub list
                // reaches no item checks.
                EntityValidator.CheckNull(hojoList, HojoListCaption, tag);

                // Validateのチェック
                foreach (var item in hojoList)
                {
                    if (item.Validate() == false)
                    {
                        throw new TormetoBEException("中小科目", item.GetInvalidMessage(), tag);
                    }
                }
            });
        }
        #endregion

        /// <summary>
        /// 自分のコピーを作成する
        /// </summary>
        /// <param name="obj">コピー先</param>
        public void CopyTo(BEConvertH20Data obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分のクローンを作成する
        /// </summary>
        /// <returns>作成されたクローン</returns>
        public new BEConvertH20Data Clone()
        {
            return (BEConvertH20Data)base.Clone();
        }

        /// <summary>
        /// エラーメッセージを取得する
        /// </summary>
        /// <returns>エラーメッセージ</returns>
        public String GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// チェックOKならTrue
        /// </summary>
        /// <returns>チェックOKならTrue</returns>
        public Boolean Validate()
        {
            StringBuilder error = new StringBuilder();
            // Reset before checking so a passing run clears old messages.
            this.m_InvalidMessage = String.Empty;

            // The list itself is passed as the tag. Each list is checked in its own try, so a
            // failure in the main list still lets the sub list be checked, and both messages end
            // up on separate lines.
            try { ValidateKmkList(this.KmkList, true, this.KmkList); }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            try { ValidateHojoList(this.HojoList, true, this.HojoList); }
            catch (TormetoBEException ex)
            {
                error.AppendLine(ex.Message);
            }

            if (0 < error.Length)
            {
                this.m_InvalidMessage = error.ToString();
                return false;
            }

            return true;
        }

        /// <summary>
        /// Filled only by Validate; it is empty otherwise.
        /// </summary>
        private String m_InvalidMessage = String.Empty;
    }
}
