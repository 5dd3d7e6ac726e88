using TORMETO.BaseFramework;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 科目補助条件エンティティ
    /// </summary>
    [Serializable]
    public class KmkHojoCondition : BusinessEntityBase
    {
        /// <summary>
        /// 別インスタンスと同じ内容にする。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(KmkHojoCondition obj)
        {
            // Delegates entirely to the base copy, so any field added here is copied only if the
            // base copy picks it up.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 複製
        /// </summary>
        /// <returns></returns>
        public new KmkHojoCondition Clone()
        {
            // The cast holds as long as the base Clone returns an object of the runtime type of
            // this instance.
            return (KmkHojoCondition)base.Clone();
        }

        /// <summary>
        /// ID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// 種類
        /// </summary>
        public KmkHojoConditionType Type { get; set; }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public KmkHojoCondition()
        {

        }

        #region 入力データ整合性チェック

        /// <summary>
        /// IDと種類の整合性チェックを行い、エラー時には例外をスローする
        /// </summary>
        /// <param name="id">ID</param>
        /// <param name="type">種類</param>
        /// <param name="itemName">整合性チェック対象のプロパティ名（例外発生時のメッセージ表示に使用）</param>
        /// <param name="tag">例外発生時に設定されるタグ情報</param>
        private static void CheckConsistency(int id, KmkHojoConditionType type, string itemName, object tag)
        {
            // An id of 0 is accepted only together with the All type; any other type with id 0 is
            // rejected with a message naming the master.
            if (id == 0 && type != KmkHojoConditionType.All)
            {
                // 「ID=0指定時の{0}指定」「{0}を指定する必要があります。」
                throw new TormetoBEException(string.Format("IDに '0' 指定時の{0}指定", itemName),
                                         string.Format("{0}を指定する必要があります。", BEMgr.MasterName), tag);
            }
        }

        /// <summary>
        /// ID の値の検証を行う
        /// </summary>
        /// <param name="id">検証対象のプロパティ値</param>
        /// <param name="throwOnError">エラー検出時に例外をスローするか</param>
        /// <param name="itemName">検証対象のプロパティ名（例外発生時のメッセージ表示に使用）</param>
        /// <param name="tag">例外発生時に設定されるタグ情報</param>
        public static bool ValidateId(int id, bool throwOnError, string itemName, object tag)
        {
            // The label passed on is the item name plus "のID", so an item named 科目 is reported as
            // 科目のID.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckGreater(id, 0, string.Format("{0}のID", itemName), tag)
            );
        }

        /// <summary>
        /// Type の値の検証を行う
        /// </summary>
        /// <param name="type">種類</param>
        /// <param name="throwOnError">エラー検出時に例外をスローするか</param>
        /// <param name="itemName">検証対象のプロパティ名（例外発生時のメッセージ表示に使用）</param>
        /// <param name="tag">例外発生時に設定されるタグ情報</param>
        public static bool ValidateType(KmkHojoConditionType type, bool throwOnError,
            string itemName, object tag)
        {
            // Any value outside the declared members of KmkHojoConditionType, such as a cast
            // integer, goes to CheckEnum as an out-of-range case.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () => EntityValidator.CheckEnum(type, typeof(KmkHojoConditionType),
                               string.Format("{0}のエンティティ種類", itemName), tag)
            );
        }

        /// <summary>
        /// 科目ID-種類の整合性について検証を行う
        /// </summary>
        /// <param name="id">科目ID</param>
        /// <param name="type">科目種類</param>
        /// <param name="throwOnError">エラー検出時に例外をスローするか</param>
        /// <param name="itemName">検証対象のプロパティ名（例外発生時のメッセージ表示に使用）</param>
        /// <param name="tag">例外発生時に設定されるタグ情報</param>
        public static bool ValidateConsistency(int id, KmkHojoConditionType type, bool throwOnError,
            string itemName, object tag)
        {
            // Wraps the private consistency check so callers can choose between an exception and a
            // false return through throwOnError.
            return BusinessEntityBase.ValidateItemHelper(throwOnError,
                () => CheckConsistency(id, type, itemName, tag)
            );
        }

        #endregion
    }
}
