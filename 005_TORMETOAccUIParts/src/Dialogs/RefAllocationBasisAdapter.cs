/*
 * Describes allocation basis master records to the shared reference window: its title, the section
 * name under which screen state is saved, three columns (code, kana index, name), the text shown
 * in each cell, and the order of rows. Compare builds a key list that starts with the column being
 * sorted, follows with the other two text columns and ends with the Id. It stops at the first key
 * that differs. Every string comparison uses the collation setting fixed in the constructor, and
 * UnspecifiedItem offers an extra "unspecified" entry.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using TORMETO.BaseFramework;

using TORMETO.Acc.BusinessEntity;
namespace TORMETO.Acc.UIParts.Dialogs
{
    /// <summary>
    /// 部門配賦基準マスタ参照ウインドウ用定義クラス
    /// </summary>
    internal class RefAllocationBasisAdapter : IRefEntityAdapter<BEAllocationBasis>, IRefEntityAdapterUnspecifiedItem<BEAllocationBasis>
    {
        #region フィールド

        /// <summary>
        /// データベースの照合順序設定
        /// </summary>
        private DatabaseCollationType m_CollationType;

        #endregion

        #region コンストラクタ

        /// <summary>
        /// 部門配賦基準マスタ参照ウインドウ用定義クラス(既定値によるインスタンス初期化)
        /// </summary>
        /// <param name="collationType"></param>
        public RefAllocationBasisAdapter(DatabaseCollationType collationType)
        {
            // Kept for the life of the adapter; Compare passes it to every StringTool.Compare
            // call, so code, kana and name all sort under the same collation setting.
            m_CollationType = collationType;
        }

        #endregion

        #region IRefEntityAdapter メンバ

        /// <summary>
        /// 参照ウインドウのテキスト（タイトル）
        /// </summary>
        public string Text
        {
            get { return "部門配賦基準"; }
        }

        /// <summary>
        /// 画面状態を保存する時に使用するセクション名
        /// </summary>
        public string SectionName
        {
            get { return "Ref_AllocationBasis"; }
        }

        /// <summary>
        /// 部門配賦基準マスタ参照ウインドウで入力する場合に追加表示モードかどうかの
        /// IsExMode = true なら入力モード、false なら修正モードで表示する
        /// BusinessEntityの共通データアクセスクラスを行った状態のエンティティが
        /// 代入されている。
        /// 入出力は以下の対応を守ること。
        /// 参照ウインドウ→New入力、search入力→修正、searchで保存失敗したら新規
        /// </summary>
        public bool IsExMode { get; set; }

        /// <summary>
        /// 参照ウインドウの表示列
        /// </summary>
        public RefColumn[] Columns
        {
            get
            {
                // A new array is built on every read, so a caller that changes a returned
                // RefColumn does not affect later reads. The column types here are the only ones
                // ColumnText and Compare accept.
                return new RefColumn[]
                {
                    new RefColumn{ Type = RefColumnType.Code, Text = "コード", Width = -2, ImeMode = ImeMode.Off },
                    new RefColumn{ Type = RefColumnType.Kana, Text = "ｶﾅ索引", Width = -2, ImeMode = ImeMode.KatakanaHalf },
                    new RefColumn{ Type = RefColumnType.Name, Text = "名称", Width = -2, ImeMode = ImeMode.Hiragana }
                };
            }
        }

        /// <summary>
        /// 指定列の文字列表現
        /// </summary>
        /// <param name="col">参照ウインドウの列情報</param>
        /// <param name="entity">部門配賦基準マスタオブジェクト</param>
        /// <returns>部門配賦基準マスタの表示文字列</returns>
        public string ColumnText(RefColumn col, BEAllocationBasis entity)
        {

            // Maps the column type to the matching entity property and returns it as stored, so a
            // null property gives null cell text.
            switch (col.Type)
            {
                case RefColumnType.Code:		// コード
                    return entity.Code;
                case RefColumnType.Kana:		// ｶﾅ索引
                    return entity.Kana;
                case RefColumnType.Name:		// 名称
                    return entity.Name;
                default:
                    // Any other type, StringId included, is rejected because the window shows no
                    // such column.
                    throw new TormetoException("実績計算項目の参照ウィンドウでは、表示しないカラムタイプが渡されました。");
            }
        }

        /// <summary>
        /// 部門配賦基準マスタ参照ウインドウの並び順
        /// </summary>
        /// <param name="col">ソートするフィールドの情報</param>
        /// <param name="x">比較対象１の部門配賦基準マスタオブジェクト</param>
        /// <param name="y">比較対象２の部門配賦基準マスタオブジェクト</param>
        /// <returns>通常の比較メソッドと同じだが、第３キーまで比較する点が異なる</returns>
        public int Compare(RefColumn col, BEAllocationBasis x, BEAllocationBasis y)
        {
            List<RefColumnType> checkTypeList = new List<RefColumnType>();

            // Chooses the key order: the sorted column comes first, then the remaining text
            // columns, and StringId last. Two rows therefore compare as 0 only when their Ids
            // match.
            switch (col.Type)
            {
                case RefColumnType.Code:
                    checkTypeList = new List<RefColumnType>() { 
                                    RefColumnType.Code, 
                                    RefColumnType.Kana, 
                                    RefColumnType.Name, 
                                    RefColumnType.StringId
                                  };
                    break;

                case RefColumnType.Kana:
                    checkTypeList = new List<RefColumnType>() { 
                                    RefColumnType.Kana, 
                                    RefColumnType.Code, 
                                    RefColumnType.Name, 
                                    RefColumnType.StringId
                                  };
                    break;

                case RefColumnType.Name:
                    checkTypeList = new List<RefColumnType>() { 
                                    RefColumnType.Name, 
                                    RefColumnType.Code, 
                                    RefColumnType.Kana, 
                                    RefColumnType.StringId
                                  };
                    break;

                // Types outside the three shown, including StringId, throw before any comparison
                // is made.
                default:
                    throw new TormetoException("実績計算項目の参照ウィンドウでは、表示しないカラムタイプが渡されました。");
            }

            int returnValue = 0;
            // Keys are tried in list order. Example: sorting by kana with equal kana values, Kana
            // gives 0, so Code is compared next; if the codes differ, that result is returned
            // without looking at Name or Id.
            foreach (RefColumnType rct in checkTypeList)
            {
                switch (rct)
                {
                    case RefColumnType.Code:
                        returnValue = StringTool.Compare(x.Code, y.Code, m_CollationType);
                        break;

                    case RefColumnType.Kana:
                        returnValue = StringTool.Compare(x.Kana, y.Kana, m_CollationType);
                        break;

                    case RefColumnType.Name:
                        returnValue = StringTool.Compare(x.Name, y.Name, m_CollationType);
                        break;

                    case RefColumnType.StringId:
                        // Final tiebreak by Id difference; for Ids 7 and 4 the result is 3, so x
                        // is placed after y.
                        returnValue = (x.Id - y.Id);
                        break;
                }

                // Leaving on the first nonzero result keeps the later keys as tiebreakers only;
                // the loop ends with 0 only when every key, Id included, is equal.
                if (returnValue != 0)
                {
                    break;
                }
            }

            return returnValue;
        }

        /// <summary>
        /// 2つのエンティティが同じであるかを判定する。普通は主キーの比較
        /// </summary>
        /// <param name="x">比較対象１の部門配賦基準マスタ</param>
        /// <param name="y">比較対象２の部門配賦基準マスタ</param>
        /// <returns>２つの部門配賦基準マスタが同じならtrue、異なるならfalse</returns>
        public bool EqualsByKey(BEAllocationBasis x, BEAllocationBasis y)
        {
            // IDで同じかどうかを比較する
            return x.Id == y.Id;
        }

        /// <summary>
        /// 部門配賦基準マスタエンティティの参照窓内の表示状態（網掛け）を決定するためのメソッド
        /// 0:通常表示（網掛けしない）
        /// 1:網掛け
        /// </summary>
        /// <param name="entity">部門配賦基準マスタのエンティティ</param>
        /// <returns>表示状態（0:網掛けなし、1:網掛けあり）</returns>
        public bool GetDisplayMode(BEAllocationBasis entity)
        {
            //部門配賦基準マスタは常に網掛けは行われないためtrueを返す
            return true; //表示 0:網掛けなし
        }

        /// <summary>
        /// 指定なしデータ
        /// </summary>
        public BEAllocationBasis UnspecifiedItem
        {
            // Builds a fresh entity on every read with only Name set to the "unspecified" label,
            // so each caller gets a separate object and changes to one do not reach the next.
            get { return new BEAllocationBasis { Name = "指定なし" }; }
        }

        #endregion
    }
}
