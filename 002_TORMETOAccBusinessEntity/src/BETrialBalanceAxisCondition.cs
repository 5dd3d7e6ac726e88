namespace TORMETO.Acc.BusinessEntity
{
    using TORMETO.BaseFramework;
    using System;
    using System.Collections.Generic;

    /// <summary>試算表レイアウト集計軸編集クラスです。
    /// </summary>
    internal class BETrialBalanceAxisCondition : BusinessEntityBase
    {
        /// <summary>試算表ヘッダエントリのリストを持つ
        /// </summary>
        public BETrialBalanceHeader Header { get; set; }

        /// <summary>試算表レイアウトのリスト
        /// </summary>
        public List<BETrialBalanceLayout> LayoutList { get; set; }

        /// <summary>試算表編集エントリのリスト
        /// </summary>
        /// <remarks>この属性が追加されるまで試算表編集エントリを追加していない場合は
        /// 空のリストが返る。
        /// </remarks>
        public List<BETrialBalanceEdit> EditList { get; set; }

        /// <summary>試算表評価金額表示区分
        /// </summary>
        /// <remarks>評価替仕訳をするデータの場合はこの区分を取得する。
        /// </remarks>
        public ValuationDisplayType ValuationDisplayType { get; set; }

        /// <summary>科目出力徹底方法
        /// </summary>
        public KmkExpandCondition KmkExpandCondition { get; set; }

        /// <summary>科目マスタエントリのリスト
        /// </summary>
        /// <remarks>試算表データ区分 ＝ ７，８－１，８－２，９－１ の場合は、
        /// 科目マスタを参照し設定を行います。それ以外の場合は NULL 返す
        /// </remarks>
        public List<BEKmk> KmkList { get; set; }

        /// <summary>科目補助マスタエントリのリスト
        /// </summary>
        /// <remarks>試算表データ区分 ＝ ７，８－１，８－２，９－１ の場合は、
        /// 科目補助マスタを参照し設定を行います。それ以外の場合は NULL 返す
        /// </remarks>
        public List<BEHojo> HojoList { get; set; }

        /// <summary>　科目区分マスタエントリのリスト
        /// 表示順でリストを作り、科目属性集計グループマスタを参照で値を設定する。
        /// 　</summary>
        /// <remarks>企業が科目区分マスタが 0 件場合に、本クラスが初期化されたとき
        /// （空のリストがコンストラクフで作られた場合) は、NULL になる。
        /// </remarks>
        public List<BEKmkAttributeGroup> KmkAttributeGroupList { get; set; }

        /// <summary>企業
        /// </summary>
        public BEComp Comp { get; set; }

        /// <summary>変更可能操作
        /// </summary>
        /// <remarks>試算表データ区分 ＝ ５ の場合、　希望日
        /// 　　　　　　　　　、データ受入対象月
        /// 以外の属性が NULL にする。
        /// </remarks>
        public AxisOptionFlags Option { get; set; }

        #region IBusinessEntityBase メンバ

        /// <summary>エラーメッセージ.
        /// </summary>
        private string m_InvalidMessage = string.Empty;

        /// <summary>エラーメッセージを返します。
        /// </summary>
        /// <returns></returns>
        public string GetInvalidMessage()
        {
            return this.m_InvalidMessage;
        }

        /// <summary>試算表レイアウト集計軸編集クラスの妥当性検査を行います。
        /// </summary>
        /// <returns></returns>
        public Boolean Validate()
        {
            return true; 
        }
        #endregion

        #region IBusinessEntityBase メンバ
  
        /// <summary>試算表レイアウト集計軸編集クラスのコピーを生成して返します。
        /// </summary>
        /// <param name="obj"></param>
        public void CopyTo(BETrialBalanceAxisCondition obj)
        {
            base.CopyTo(obj);
        }

        /// <summary>新しい試算表レイアウト集計軸編集クラスを生成して現在の試算表レイアウト集計軸編集クラスの内容をコピーします。
        /// </summary>
        /// <returns></returns>
        public new BETrialBalanceAxisCondition Clone()
        {
            return (BETrialBalanceAxisCondition)base.Clone();
        }

        #endregion

    }
}
