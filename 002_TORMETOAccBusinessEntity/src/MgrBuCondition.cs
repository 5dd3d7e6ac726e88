/*
 * Names either a Mgr, a MgrGroup, a Bu or a BuGroup by pairing an Id with a MgrBuConditionType.
 * GetMgr turns the pair into a MgrCondition and resolves it through MgrCondition.GetMgr; for a
 * business or business group, it first looks that up and uses its MgrId. GetBu returns null for
 * the Mgr types and otherwise resolves through BuCondition.GetBu. Validate collects messages from
 * three static checks into m_InvalidMessage for GetInvalidMessage. MgrBuConditionEqualityComparer
 * treats the (Type, Id) pair as the identity of a condition.
 */
using System;
using System.Collections.Generic;
using System.Text;
using TORMETO.BaseFramework;
using TORMETO.Acc;

namespace TORMETO.Acc.BusinessEntity
{
    /// <summary>
    /// 会計区分と事業の組み合わせを表すエンティティクラスです。
    /// </summary>
    /// <remarks>
    /// 試算表レイアウトのみで使用
    /// </remarks>
    [Serializable]
    public class MgrBuCondition : BusinessEntityBase, IBusinessEntityBase
    {
        /// <summary>
        /// 表示名
        /// </summary>
        public static readonly string Caption = string.Format("{0}と{1}の組み合わせ",TermTool.会計区分,TermTool.事業);

        /// <summary>
        /// エラーメッセージ
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>
        /// 指定された複製先のオブジェクトを，深い複製を行うように初期化します。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(MgrBuCondition obj)
        {
            // All copying is done by BusinessEntityBase.CopyTo; this overload only narrows the
            // parameter type.
            base.CopyTo(obj);
        }

        /// <summary>
        /// 自身の深い複製を作成（クローン）を取得します。
        /// </summary>
        /// <returns>複製を参照</returns>
        public new MgrBuCondition Clone()
        {
            return (MgrBuCondition)base.Clone();
        }

        /// <summary>
        /// エラーメッセージを返します
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            // Returns what the last Validate stored, without checking again.
            return this.m_InvalidMessage;
        }

        /// <summary>
        /// クラスの状態が有効かどうかを確認する。
        /// </summary>
        /// <returns>
        /// クラスの状態が有効な場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public Boolean Validate()
        {
            StringBuilder builder = new StringBuilder();
            // Cleared first so that a passing run leaves GetInvalidMessage returning an empty
            // string.
            this.m_InvalidMessage = string.Empty;
            try
            {
                // Caption is passed as the item name, so the message label is built as
                // "{Caption}のID". The Id itself goes in as tag.
                ValidateId(this.Id, true, Caption, this.Id);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                ValidateType(this.Type, true, Caption, this.Type);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            try
            {
                // Runs even when the checks above have failed, so a single call can report an Id
                // problem from both ValidateId and ValidateConsistency. As in the other blocks,
                // only TormetoBEException is caught.
                ValidateConsistency(this.Id, this.Type, true, Caption, this.Id);
            }
            catch (TormetoBEException ex)
            {
                builder.AppendLine(ex.Message);
            }
            if (builder.Length > 0)
            {
                // Each message ends with the newline added by AppendLine.
                this.m_InvalidMessage = builder.ToString();
                return false;
            }
            return true;
        }

        /// <summary>
        /// 会計区分・会計区分グループ・事業・事業グループのいずれかのID
        /// </summary>
        public int Id { get; set; }

        /// <summary>
        /// エンティティの種類
        /// </summary>
        public MgrBuConditionType Type { get; set; }

        /// <summary>
        /// 会計区分グループ
        /// </summary>
        /// <remarks>
        /// 試算表レイアウト時のみ使用
        /// </remarks>
        internal BEMgrGroup MgrGroup { get; set; }

        /// <summary>
        /// 事業グループ
        /// </summary>
        /// <remarks>
        /// 試算表レイアウト時のみ使用
        /// </remarks>
        internal BEBuGroup BuGroup { get; set; }

        /// <summary>
        /// 会計区分項目を算出する．
        /// </summary>
        /// <param name="mgrDict">会計区分の辞書</param>
        /// <param name="mgrGroupDict">会計区分グループの辞書</param>
        /// <param name="buDict">事業の辞書</param>
        /// <param name="buGroupDict">事業グループの辞書</param>
        /// <returns>算出した会計区分，無い場合はnull</returns>
        public IMasterCodeAndName GetMgr(Dictionary<int, BEMgr> mgrDict, Dictionary<int, BEMgrGroup> mgrGroupDict, Dictionary<int, BEBu> buDict, Dictionary<int, BEBuGroup> buGroupDict)
        {
            // A fresh MgrCondition is built on every call, and only MgrId and IsGroup are set
            // before GetMgr reads it. Only the dictionaries that the chosen case reads are
            // touched: with Type Mgr, for example, buDict and buGroupDict are never used.
            var mgCondition = new MgrCondition();
            switch (this.Type)
            {
                case MgrBuConditionType.Mgr:
                    // この ID は，会計区分の ID
                    mgCondition.MgrId = this.Id;
                    mgCondition.IsGroup = false;
                    break;
                case MgrBuConditionType.MgrGroup:
                    // この ID は，会計区分グループの ID
                    mgCondition.MgrId = this.Id;
                    // With IsGroup true, MgrCondition.GetMgr looks this Id up in mgrGroupDict and
                    // not in mgrDict.
                    mgCondition.IsGroup = true;
                    break;
                case MgrBuConditionType.Bu:
                    // 事業が見つからない場合は null を返す
                    BEBu bu;
                    // For example, with Id 7 found in buDict and that business's MgrId equal to 3,
                    // the result is mgrDict[3], or null if 3 is not a key there.
                    if (!buDict.TryGetValue(this.Id, out bu))
                    {
                        return null;
                    }
                    mgCondition.MgrId = bu.MgrId;
                    mgCondition.IsGroup = false;
                    break;
                case MgrBuConditionType.BuGroup:
                    // 事業グループが見つからない場合は null を返す
                    BEBuGroup buGroup;
                    if (!buGroupDict.TryGetValue(this.Id, out buGroup))
                    {
                        return null;
                    }
                    // The group's MgrId is looked up with IsGroup false, so the result comes from
                    // mgrDict as a single BEMgr, not from mgrGroupDict.
                    mgCondition.MgrId = buGroup.MgrId;
                    mgCondition.IsGroup = false;
                    break;
                default:
                    // Reached for any Type value outside the four named cases, such as an integer
                    // cast to the enum.
                    throw new TormetoArgumentException("エンティティの種類に不正な値が設定されています。");
            }
            // MgrCondition.GetMgr returns null when the ID is not a key in the dictionary it
            // reads.
            return mgCondition.GetMgr(mgrDict, mgrGroupDict);
        }

        /// <summary>
        /// 事業項目を算出する．
        /// </summary>
        /// <param name="buDict">事業の辞書</param>
        /// <param name="buGroupDict">事業グループの辞書</param>
        /// <returns>算出した事業/事業グループ，無い場合はnull</returns>
        public IMasterCodeAndName GetBu(Dictionary<int, BEBu> buDict, Dictionary<int, BEBuGroup> buGroupDict)
        {
            var buCondition = new BuCondition();
            // 会計区分がTypeに指定されているかどうかで処理を分岐させる．
            switch (this.Type)
            {
                // Both Mgr types return null straight away, without reading either dictionary.
                case MgrBuConditionType.Mgr:    // 会計区分の場合
                case MgrBuConditionType.MgrGroup:   // 会計区分グループの場合
                    // 会計区分のため，ここでは nullを返します。
                    return null;
                case MgrBuConditionType.Bu:     // 事業の場合
                    buCondition.BuId = this.Id;
                    buCondition.IsGroup = false;
                    break;
                case MgrBuConditionType.BuGroup:    // 事業グループの場合
                    buCondition.BuId = this.Id;
                    // IsGroup true makes BuCondition.GetBu look the Id up in buGroupDict. It
                    // returns null if the Id is absent.
                    buCondition.IsGroup = true;
                    break;
                default:
                    throw new TormetoArgumentException("エンティティの種類に不正な値が設定されています。");
            }
            return buCondition.GetBu(buDict, buGroupDict);
        }

        /// <summary>
        /// 会計区分と事業の組み合わせを文字列で表します。
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            // The enum name comes first, then the number, so a Bu condition with Id 12 prints
            // "(Bu, 12)".
            return string.Format("({0}, {1})", this.Type.ToString(), this.Id);
        }

        /// <summary>
        /// IDが有効かどうかを確認する。
        /// </summary>
        /// <param name="id">検査対象の値</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateId(
              int id
            , bool throwOnError
            , String itemName
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    // The message label is built from itemName, so Validate's call produces
                    // "{Caption}のID".
                    EntityValidator.CheckGreater(id, 0, string.Format("{0}のID", itemName), tag);
                }
            );
        }

        /// <summary>
        /// 指定されたエンティティ種類が有効かどうかを確認する。
        /// </summary>
        /// <param name="type">検査の対象になるエンティティタイプ</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateType(
              MgrBuConditionType type
            , bool throwOnError
            , String itemName
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    // Any Type value, including one outside the named members, is passed to
                    // CheckEnum with the label "{itemName}のエンティティ種類".
                    EntityValidator.CheckEnum(type, typeof(MgrBuConditionType), string.Format("{0}のエンティティ種類", itemName), tag);
                }
            );
        }

        /// <summary>
        /// MgrBuConditionオブジェクトの内部状態の整合性を検査する．
        /// </summary>
        /// <param name="id">項目のID</param>
        /// <param name="type">検査の対象になるエンティティタイプ</param>
        /// <param name="throwOnError">例外発生フラグ</param>
        /// <param name="itemName">項目名</param>
        /// <param name="tag">例外発生時に送出される例外（TormetoBEException)に設定するタグ。通常は、チェック対象の値を使います。（省略可）</param>
        /// <returns>
        /// ruleに準拠した場合はtrueを、そうでない場合は、falseを返します。
        /// </returns>
        public static bool ValidateConsistency(
              int id
            , MgrBuConditionType type
            , bool throwOnError
            , string itemName
            , object tag)
        {
            return ValidateItemHelper(
                  throwOnError
                , () =>
                {
                    // An Id of 0 is accepted only together with Type Mgr. For example, (MgrGroup,
                    // 0) or (Bu, 0) throws here, while (Mgr, 0) passes and (Bu, 5) passes because
                    // its Id is not 0.
                    if (id == 0)
                    {
                        if (type != MgrBuConditionType.Mgr)
                        {
                            throw new TormetoBEException(
                                String.Format("IDに '0' 指定時の{0}指定", itemName),
                                String.Format("{0}を指定する必要があります。", BEMgr.MasterName),
                                tag);
                        }
                    }
                }
            );
        }
    }

    /// <summary>
    /// MgrBuCondition の等価比較を定義するクラス
    /// </summary>
    /// <remarks>
    /// IdとTypeの組で同一性を比較する
    /// </remarks>
    public class MgrBuConditionEqualityComparer : IEqualityComparer<MgrBuCondition>
    {
        /// <summary>
        /// 指定したオブジェクトが等値かどうかを判定します．
        /// </summary>
        /// <param name="x">判定対象</param>
        /// <param name="y">判定対象</param>
        /// <returns>同一IDに設定された同一エンティティの場合はtrue</returns>
        public bool Equals(MgrBuCondition x, MgrBuCondition y)
        {
            // A null condition becomes a null pair. Otherwise, each side is reduced to a PTuple of
            // Type then Id, and the two results are compared with ==.
            var tx = x == null ? null : PTuple.Create(x.Type, x.Id);
            var ty = y == null ? null : PTuple.Create(y.Type, y.Id);
            return tx == ty;
        }

        /// <summary>
        /// 指定したオブジェクトのハッシュ値を求めます
        /// </summary>
        /// <param name="obj">対象</param>
        /// <returns>指定したオブジェクトのハッシュ値</returns>
        public int GetHashCode(MgrBuCondition obj)
        {
            // Built from the same (Type, Id) pair that Equals compares, so a change to one method
            // must be made in the other too. A null argument gives 0.
            return obj == null ? 0 : PTuple.Create(obj.Type, obj.Id).GetHashCode();
        }
    }
}
