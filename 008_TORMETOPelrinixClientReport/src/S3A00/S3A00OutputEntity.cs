using System;
using System.Collections.Generic;
using TORMETO.Pelrinix.BusinessEntity;
using TORMETO.Pelrinix.Common;

namespace TORMETO.Pelrinix.Client.Report.S3A00
{
    /// <summary>
    /// クライアント帳票COUTPUTエンティティクラスの定義
    /// </summary>
    public class S3A00OutputEntity : BES3A00, IPelrinixBookMarkOutputEntity
    {
        #region コンストラクタ

        /// <summary>
        /// コンストラクタ
        /// </summary>
        /// <overload version="初期化指定">エンティティ値からの継承をサポート</overload>
        public S3A00OutputEntity(BES3A00 target)
        {
            // エンティティ値の継承をサポートしてください
            target.CopyTo(this);
        }
        #endregion

        #region プロパティ
        /// <summary>
        /// 倉庫コード
        /// </summary>
        public string SokoCode
        {
          // Warehouse, number, quantity and material values start at their defaults after
          // construction. Only members of BES3A00 are filled by CopyTo.
          get;set;
        }

        /// <summary>
        /// 倉庫名
        /// </summary>
        public string SokoMei
        {
          get;set;
        }

        /// <summary>
        /// 連番
        /// </summary>
        public int No
        {
          get;set;
        }

        /// <summary>
        /// 製作数
        /// </summary>
        public decimal Seisakusu
        {
          get;set;
        }

        /// <summary>
        /// 資材コード＋名
        /// </summary>
        public string SizaiCodeMei
        {
          get; set;
        }

        #region IPelrinixBookMarkOutputEntity メンバ

        /// <summary>
        /// ブックマークコード
        /// </summary>
        public string BookMarkCode
        {
          // Every bookmark value is always empty, so this line never adds a bookmark entry through
          // the IPelrinixBookMarkOutputEntity contract. Return a real value here only if the report
          // should gain bookmarks.
          get { return string.Empty; }
        }

        /// <summary>
        /// ブックマーク名称１             
        /// </summary>
        public string BookMarkMei1
        {
          get { return string.Empty; }
        }

        /// <summary>
        /// ブックマーク名称２             
        /// </summary>
        public string BookMarkMei2
        {
          get { return string.Empty; }
        }

        /// <summary>
        /// 明細行区分
        /// </summary>
        public string RowType
        {
            // Row type is set by whoever builds the line. The base record copy in the constructor
            // leaves it untouched unless BES3A00 carries the same member.
            get;set;
        }

        #endregion
        #endregion
    }
}
