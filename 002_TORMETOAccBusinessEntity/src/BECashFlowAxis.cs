/*
 * Holds the data passed through cash-flow axis building and the conditions that drive it.
 * BECashFlowAxis carries a few ID and flag properties, a list of BECashFlowAxisTotalItem and a
 * dictionary of BECashFlowAxisMoney keyed by int. BECashFlowAxisCondition gathers the inputs:
 * layouts, edits, KmkList, HojoList, the axis format, the option flags and a count. Its Validate
 * runs each static Validate* method with throwOnError set and catches TormetoBEException from each
 * one separately. It joins all the messages into m_InvalidMessage, so one failing check never
 * hides another. Callers read GetInvalidMessage after Validate returns false, and any static
 * validator can also be called alone for a single value.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc.BusinessEntity;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// キャッシュ・フロー軸エンティティ
    /// </summary>
    [Serializable]
    public class BECashFlowAxis : BECashFlowBase
    {
        #region プロパティ
        /// <summary>
        /// 編集金額のタグ部分
        /// </summary>
        [ToStringParameter]
        public int EditId { get; set; }
        /// <summary>
        /// 作成方法間の軸構成が同じか
        /// ※軸構成が異なる場合、追加する補助科目の位置がPCA財務11とは異なる場合があるため
        /// </summary>
        [ToStringParameter]
        public bool IsMismatchKmk { get; set; }
        /// <summary>
        /// 追加する補助科目の位置調整のために必要な科目ID
        /// </summary>
        [ToStringParameter]
        public int InsertPositionKmkId { get; set; }
        /// <summary>
        /// 追加する補助科目の位置調整のために必要な補助科目ID
        /// </summary>
        [ToStringParameter]
        public int InsertPositionHojoId { get; set; }
        /// <summary>
        /// 合計項目一覧
        /// </summary>
        [ToStringParameter]
        public List<BECashFlowAxisTotalItem> TotalItemList { get; set; }
        /// <summary>
        /// 金額ディクショナリ
        /// </summary>
        [ToStringParameter]
        public Dictionary<int, BECashFlowAxisMoney> MoneyDictionary { get; set; }
        #endregion
        #region コンストラクタ
        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BECashFlowAxis()
        {
            // Both collections start empty rather than null, so code filling an axis can call Add
            // or assign by key at once. A setter or deserialization can still replace either one
            // with null.
            this.TotalItemList = new List<BECashFlowAxisTotalItem>();
            this.MoneyDictionary = new Dictionary<int, BECashFlowAxisMoney>();
        }
        #endregion
    }

    /// <summary>
    /// キャッシュ・フロー合計項目エンティティ
    /// </summary>
    [Serializable]
    public class BECashFlowAxisTotalItem : BusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// 科目グループ
        /// </summary>
        [ToStringParameter]
        public long GroupType { get; set; }
        /// <summary>
        /// 補正区分
        /// </summary>
        [ToStringParameter]
        public DrCrMode DrCrMode { get; set; }
        /// <summary>
        /// 科目補正
        /// </summary>
        [ToStringParameter]
        public CfCalcDrCrMode FollowKmkDrCrMode { get; set; }
        #endregion

        #region 共通メソッド
        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>自分自身のコピー</returns>
        public new BECashFlowAxisTotalItem Clone()
        {
            // The new modifier hides the base Clone so callers get this exact type back. The cast
            // works only if base.Clone returns an object whose runtime type is
            // BECashFlowAxisTotalItem or derived from it; otherwise InvalidCastException is
            // thrown.
            return (BECashFlowAxisTotalItem)base.Clone();
        }

        /// <summary>
        /// 指定した対象にデータをコピーします。
        /// </summary>
        /// <param name="obj">コピー対象</param>
        public void CopyTo(BECashFlowAxisTotalItem obj)
        {
            // All field copying is done by the base class; this overload only narrows the
            // parameter type and adds no handling of its own.
            base.CopyTo(obj);
        }

        #endregion
    }

    /// <summary>
    /// キャッシュ・フロー軸金額エンティティ
    /// </summary>
    [Serializable]
    public class BECashFlowAxisMoney : BusinessEntityBase
    {
        #region プロパティ
        /// <summary>
        /// 資金調達
        /// </summary>
        [ToStringParameter]
        public decimal FundTransaction { get; set; }
        /// <summary>
        ///  計算調整
        /// </summary>
        [ToStringParameter]
        public decimal Adjustment { get; set; }
        /// <summary>
        /// キャッシュ・フロー
        /// </summary>
        [ToStringParameter]
        public decimal CfAmount { get; set; }
        #endregion
    
        #region 共通メソッド
        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>自分自身のコピー</returns>
        public new BECashFlowAxisMoney Clone()
        {
            // Typed wrapper over base.Clone, with the same cast requirement as the other Clone
            // overrides here.
            return (BECashFlowAxisMoney)base.Clone();
        }

        /// <summary>
        /// 指定した対象にデータをコピーします。
        /// </summary>
        /// <param name="obj">コピー対象</param>
        public void CopyTo(BECashFlowAxisMoney obj)
        {
            // Delegates entirely to BusinessEntityBase.CopyTo.
            base.CopyTo(obj);
        }

        #endregion
    
    }

    /// <summary>
    /// キャッシュ・フロー軸取得条件エンティティ
    /// </summary>
    [Serializable]
    public class BECashFlowAxisCondition : BusinessEntityBase, IBusinessEntityBase
    {
        #region 定数

        /// <summary>
        /// キャッシュ・フロー作成対象科目
        /// </summary>
        public const string KmkExpandConditionCaption = "出力科目内容の設定";
        /// <summary>
        /// 軸構成
        /// </summary>
        public const string AxisFormatCaption = "軸構成";
        /// <summary>
        /// オプション
        /// </summary>
        public const string OptionCaption = "軸取得オプション";
        /// <summary>
        /// 金額ディクショナリ数フィールドの表示名称
        /// </summary>
        public const string MoneyDictionaryCountCaption = "金額ディクショナリ数";

        #endregion

        #region プロパティ

        /// <summary>
        /// キャッシュ・フローレイアウト定義情報リスト
        /// </summary>
        public List<BECashFlowLayout> LayoutList { get; set; }
        /// <summary>
        /// キャッシュ・フロー編集情報リスト
        /// </summary>
        public List<BECashFlowEdit> EditList { get; set; }
        /// <summary>
        /// キャッシュ・フロー作成対象科目
        /// </summary>
        public KmkExpandCondition KmkExpandCondition { get; set; }
        /// <summary>
        /// 主科目リスト
        /// </summary>
        public List<BEKmk> KmkList { get; set; }
        /// <summary>
        /// 補助科目リスト
        /// </summary>
        public List<BEHojo> HojoList { get; set; }
        /// <summary>
        /// 軸構成
        /// </summary>
        public CashFlowAxisFormat AxisFormat { get; set; }
        /// <summary>
        /// 軸取得オプション
        /// </summary>
        public CashFlowAxisOptionFlags Option { get; set; }
        /// <summary>
        /// 金額ディクショナリ数
        /// ※ 科目をいくつ持つか、RuleNoを算出するために意味もなく出力しているので、個々の実装では無くてもよい
        /// </summary>
        public int MoneyDictionaryCount { get; set; }

        #endregion

        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public BECashFlowAxisCondition()
        {
            // The four lists start empty, but KmkExpandCondition is left null. A freshly built
            // condition therefore reaches CheckNull in Validate with a null KmkExpandCondition
            // until one is assigned. LayoutList and KmkList also go through a collection-count
            // check with 1 as its first bound.
            this.LayoutList = new List<BECashFlowLayout>();
            this.EditList = new List<BECashFlowEdit>();
            this.KmkList = new List<BEKmk>();
            this.HojoList = new List<BEHojo>();
        }

        #endregion

        #region 検証
        /// <summary>
        /// キャッシュ・フローレイアウト定義情報を検証します。
        /// </summary>
        /// <param name="layoutList">キャッシュ・フローレイアウト定義情報</param>
        /// <param name="throwOnError">検証結果がエラーの場合に例外をスローするか</param>
        /// <param name="tag">エラーメッセージの embedメッセージID=0 で使用される（任意。ｎｕｌｌ可）</param>
        /// <returns>検証結果、エラーの場合は throwOnError=false を指定しない限り例外が送出されます。</returns>
        public static bool ValidateLayoutList(List<BECashFlowLayout> layoutList, bool throwOnError, object tag)
        {
            // The null check comes first, so the count check and the loop never see a null list.
            // Inside the loop, the first layout whose own Validate returns false throws with that
            // layout's GetInvalidMessage text, and the layouts after it are not examined.
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(layoutList, "キャッシュ・フローレイアウト", tag);
                EntityValidator.CheckCollectionCount(layoutList, 1, null, "キャッシュ・フローレイアウト", tag);
                foreach (var layout in layoutList)
                {
                    if (false == layout.Validate())
                    {
                        throw new TormetoBEException("キャッシュ・フローレイアウト", layout.GetInvalidMessage(), tag);
                    }
                }
            });
        }

        /// <summary>
        /// キャッシュ・フロー編集情報を検証します。
        /// </summary>
        /// <param name="editList">キャッシュ・フロー編集情報</param>
        /// <param name="throwOnError">検証結果がエラーの場合に例外をスローするか</param>
        /// <param name="tag">エラーメッセージの embedメッセージID=0 で使用される（任意。ｎｕｌｌ可）</param>
        /// <returns>検証結果、エラーの場合は throwOnError=false を指定しない限り例外が送出されます。</returns>
        public static bool ValidateEditList(List<BECashFlowEdit> editList, bool throwOnError, object tag)
        {
            // A null edit list returns true before the helper runs, even when throwOnError is
            // true. An empty list also passes because the loop has nothing to test, and unlike
            // layouts there is no count check, so zero edits are accepted.
            if (editList == null) return true;
            return ValidateItemHelper(throwOnError, () =>
            {
                foreach (var edit in editList)
                {
                    if (false == edit.Validate())
                    {
                        throw new TormetoBEException("キャッシュ・フロー編集情報", edit.GetInvalidMessage(), tag);
                    }
                }
            });
        }

        /// <summary>
        /// キャッシュ・フロー作成対象科目を検証します。
        /// </summary>
        /// <param name="kmkExpandCondition">キャッシュ・フロー作成対象科目</param>
        /// <param name="throwOnError">検証結果がエラーの場合に例外をスローするか</param>
        /// <param name="tag">エラーメッセージの embedメッセージID=0 で使用される（任意。ｎｕｌｌ可）</param>
        /// <returns>検証結果、エラーの場合は throwOnError=false を指定しない限り例外が送出されます。</returns>
        public static bool ValidateKmkExpandCondition(KmkExpandCondition kmkExpandCondition, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // The message names the item with KmkExpandConditionCaption, the same constant
                // Validate's other callers would see for this field.
                EntityValidator.CheckNull(kmkExpandCondition, KmkExpandConditionCaption, tag);
            });
        }

        /// <summary>
        /// 主科目リストを検証します。
        /// </summary>
        /// <param name="kmkList">主科目リスト</param>
        /// <param name="throwOnError">検証結果がエラーの場合に例外をスローするか</param>
        /// <param name="tag">エラーメッセージの embedメッセージID=0 で使用される（任意。ｎｕｌｌ可）</param>
        /// <returns>検証結果、エラーの場合は throwOnError=false を指定しない限り例外が送出されます。</returns>
        public static bool ValidateKmkList(List<BEKmk> kmkList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // Same order as the layout check: null, then the count check with 1, then each
                // BEKmk's own Validate, stopping at the first one that fails.
                EntityValidator.CheckNull(kmkList, "主科目", tag);
                EntityValidator.CheckCollectionCount(kmkList, 1, null, "主科目", tag);
                foreach (var kmk in kmkList)
                {
                    if (false == kmk.Validate())
                    {
                        throw new TormetoBEException("主科目", kmk.GetInvalidMessage(), tag);
                    }
                }
            });
        }

        /// <summary>
        /// 補助科目リストを検証します。
        /// </summary>
        /// <param name="hojoList">補助科目リスト</param>
        /// <param name="throwOnError">検証結果がエラーの場合に例外をスローするか</param>
        /// <param name="tag">エラーメッセージの embedメッセージID=0 で使用される（任意。ｎｕｌｌ可）</param>
        /// <returns>検証結果、エラーの場合は throwOnError=false を指定しない限り例外が送出されます。</returns>
        public static bool ValidateHojoList(List<BEHojo> hojoList, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                // HojoList gets only a null check and the per-item loop, so an empty list passes.
                // Messages use the caption 中小科目.
                EntityValidator.CheckNull(hojoList, "中小科目", tag);
                foreach (var hojo in hojoList)
                {
                    if (false == hojo.Validate())
                    {
                        throw new TormetoBEException("中小科目", hojo.GetInvalidMessage(), tag);
                    }
                }
            });
        }

        /// <summary>
        /// 軸構成を検証します。
        /// </summary>
        /// <param name="axisFormat">軸構成</param>
        /// <param name="throwOnError">検証結果がエラーの場合に例外をスローするか</param>
        /// <param name="tag">エラーメッセージの embedメッセージID=0 で使用される（任意。ｎｕｌｌ可）</param>
        /// <returns>検証結果、エラーの場合は throwOnError=false を指定しない限り例外が送出されます。</returns>
        public static bool ValidateAxisFormat(CashFlowAxisFormat axisFormat, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(axisFormat, AxisFormatCaption, tag);
                // After the null check, CheckEnum receives the value together with the
                // CashFlowAxisFormat type, so the value is tested against that enum type.
                EntityValidator.CheckEnum(axisFormat, typeof(CashFlowAxisFormat), AxisFormatCaption, tag);
            });
        }

        /// <summary>
        /// オプションを検証します。
        /// </summary>
        /// <param name="option">オプション</param>
        /// <param name="throwOnError">検証結果がエラーの場合に例外をスローするか</param>
        /// <param name="tag">エラーメッセージの embedメッセージID=0 で使用される（任意。ｎｕｌｌ可）</param>
        /// <returns>検証結果、エラーの場合は throwOnError=false を指定しない限り例外が送出されます。</returns>
        public static bool ValidateOption(CashFlowAxisOptionFlags option, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(option, OptionCaption, tag);
                // CheckFlags receives the flags type because Option can combine several
                // CashFlowAxisOptionFlags bits. Validate reads the IgnoreEdit bit from this same
                // value.
                EntityValidator.CheckFlags(option, typeof(CashFlowAxisOptionFlags), OptionCaption, tag);
            });
        }

        /// <summary>
        /// 金額ディクショナリ数を検証します。
        /// </summary>
        /// <param name="moneyDictionaryCount">金額ディクショナリ数</param>
        /// <param name="throwOnError">検証結果がエラーの場合に例外をスローするか</param>
        /// <param name="tag">エラーメッセージの embedメッセージID=0 で使用される（任意。ｎｕｌｌ可）</param>
        /// <returns>検証結果、エラーの場合は throwOnError=false を指定しない限り例外が送出されます。</returns>
        public static bool ValidateMoneyDictionaryCount(int moneyDictionaryCount, bool throwOnError, object tag)
        {
            return ValidateItemHelper(throwOnError, () =>
            {
                EntityValidator.CheckNull(moneyDictionaryCount, MoneyDictionaryCountCaption, tag);
                // The constructor never sets this count, so it stays 0 unless assigned, and that 0
                // is what CheckGreater compares with its bound of 0.
                EntityValidator.CheckGreater(moneyDictionaryCount, 0, MoneyDictionaryCountCaption, tag);
            });
        }

        #endregion
    
        #region 共通メソッド
        /// <summary>
        /// 指定した対象にデータをコピーします。
        /// </summary>
        /// <param name="obj">コピー対象</param>
        public void CopyTo(BECashFlowAxisCondition obj)
        {
            // Copying is left wholly to BusinessEntityBase; no list is handled here.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自分自身のコピーを作成します。
        /// </summary>
        /// <returns>自分自身のコピー</returns>
        public new BECashFlowAxisCondition Clone()
        {
            // Returns the base clone cast to this type; an object of another runtime type would
            // make the cast throw.
            return (BECashFlowAxisCondition)base.Clone();
        }

        /// <summary>
        /// Holds the joined messages from the latest Validate call. It is empty before any call and
        /// after a call that found nothing, because Validate clears it first.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 不正メッセージを取得します。
        /// </summary>
        /// <returns>不正なメッセージ</returns>
        public string GetInvalidMessage()
        {
            // Runs no checks; the text is only current if Validate was called after the last
            // change to the fields.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// エンティティのフィールドの検証を行います。
        /// </summary>
        /// <returns>検証で問題がなかった場合はtrue、問題があった場合はfalse</returns>
        public bool Validate()
        {
            // Each item has its own try/catch, so every check runs and each failing one adds one
            // line. The tag passed is the checked value itself. Example: if both the layout check
            // and the KmkList check throw, the message has two lines and Validate returns false.
            var probrems = new StringBuilder();
            // Cleared before any check so that text from an earlier failed call cannot survive a
            // call that passes.
            m_InvalidMessage = string.Empty;
            try
            {
                ValidateLayoutList(this.LayoutList, true, this.LayoutList);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            // 表示状態を使用しない作成方法
            bool isIgnoreEdit = (this.Option & CashFlowAxisOptionFlags.IgnoreEdit) == CashFlowAxisOptionFlags.IgnoreEdit;
            // When the IgnoreEdit bit is set, EditList is not validated at all, so any content,
            // null included, is accepted. Example: with Option = IgnoreEdit combined with other
            // bits, the mask gives IgnoreEdit back, isIgnoreEdit is true and this block is
            // skipped.
            if (false == isIgnoreEdit)
            {
                // 表示状態を使用する作成方法
                try
                {
                    ValidateEditList(this.EditList, true, this.EditList);
                }
                catch (TormetoBEException e)
                {
                    probrems.AppendLine(e.Message);
                }
            }

            try
            {
                ValidateKmkExpandCondition(this.KmkExpandCondition, true, this.KmkExpandCondition);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            try
            {
                ValidateKmkList(this.KmkList, true, this.KmkList);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            // The null guard is needed because KmkExpandCondition may have just failed its own
            // null check above. HojoList is validated only when IsOutputHojo is on, so with it off
            // a null HojoList is allowed.
            if (this.KmkExpandCondition != null && this.KmkExpandCondition.IsOutputHojo)
            {
                // 出力科目内容の設定の補助科目出力がOnの場合
                try
                {
                    ValidateHojoList(this.HojoList, true, this.HojoList);
                }
                catch (TormetoBEException e)
                {
                    probrems.AppendLine(e.Message);
                }
            }

            try
            {
                ValidateAxisFormat(this.AxisFormat, true, this.AxisFormat);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            try
            {
                ValidateOption(this.Option, true, this.Option);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            try
            {
                ValidateMoneyDictionaryCount(this.MoneyDictionaryCount, true, this.MoneyDictionaryCount);
            }
            catch (TormetoBEException e)
            {
                probrems.AppendLine(e.Message);
            }

            // Any appended line makes the length positive, so the result is false exactly when at
            // least one check threw TormetoBEException. Other exception types are not caught above
            // and leave Validate without setting a message.
            if (0 < probrems.Length)
            {
                m_InvalidMessage = probrems.ToString();
                return false;
            }

            return true;
        }
        #endregion
    
    }
}
