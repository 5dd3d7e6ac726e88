using System;
using System.Collections.Generic;
using TORMETO.BaseFramework;
using System.Windows.Forms;

namespace TORMETO.OutputTools
{
    /// <summary>
    /// 出力エンジン共通に使用するインターフェースです。
    /// </summary>
    public interface IOutputEngine
    {
        /// <summary>
        /// ページが変更されたときに発生するイベントを表します。
        /// </summary>
        event EventHandler PageChanged;

        /// <summary>
        /// 出力ドキュメントのヘッダー情報を取得、または設定します。
        /// </summary>
        OutputDocumentHeader DocumentHeader { get; set; }

        /// <summary>
        ///  出力業務データを取得、または設定します。
        /// </summary>
        OutputDocument Document { get; set; }

        /// <summary>
        /// 出力デザインの設計情報を取得、または設定します。
        /// </summary>
        OutputDesignLayout DesignLayout { get; set; }

        /// <summary>
        /// PDF出力オプション(設定ファイルから)。
        /// </summary>
        PdfCondition PrintSettings { get; set; }

        /// <summary>
        /// 印刷しないアイテムを定義したリストを取得、または設定します。
        /// </summary>
        List<string> InvisibleTypeNames { get; set; }

        /// <summary>
        /// 2行目に印刷する項目を定義したリストを取得、または設定します。
        /// </summary>
        List<string> SecondEntityNames { get; set; }

        /// <summary>
        /// 現在のページ番号を取得します。
        /// </summary>
        int CurrentPage { get; }

        /// <summary>
        /// 指定出力枚数を取得、または設定します。
        /// </summary>
        short DefaultSheetCount { get; set; }

        /// <summary>
        /// 列数を自動計算するか否かのフラグを取得、または設定します。
        /// </summary>
        bool AutoVisibleColumn { get; set; }

        /// <summary>
        /// 出力処理の中断を示すフラグを取得、または設定します。
        /// </summary>
        bool Cancel { get; set; }

        /// <summary>
        /// 出力エンジンが現在準備状態にあるか否かを示す値を取得します。
        /// </summary>
        /// <returns>出力エンジンが現在準備状態にある場合は true：そうでない場合は false。</returns>
        bool IsPrepared { get; }

        /// <summary>
        /// Pdf新規出力バージョン。
        /// falseまたは、設定なしの場合は、後方互換の為V13Pdfドロー処理。
        /// trueの場合は、V15PDFドロー。
        /// </summary>
        PdfDrawProcess PdfDrawProcess { get; set; }

        /// <summary>
        /// 出力エンジンの出力準備を行います。
        /// </summary>
        /// <returns></returns>
        bool PrepareDocument();

        /// <summary>
        /// 出力エンジンの出力実行を行います。
        /// </summary>
        /// <returns></returns>
        BusinessEntityResult<BEOutput> ExecuteCurrentDocument();

        /// <summary>
        /// 出力エンジンのファイナライズ処理を行います。
        /// </summary>
        /// <returns></returns>
        BusinessEntityResult<BEOutput> FinalizeDocument();
    }

    #region 列挙型定義

    /// <summary>
    /// PDF出力バージョンの定義(後方互換用)
    /// </summary>
    public enum PdfDrawProcess
    {
        /// <summary>
        /// V13Pdf is 0, so a value never set selects the older drawing.
        /// </summary>
        V13Pdf = 0
        ,V15Pdf
    }

    #region ドキュメント関連

    public enum DocumentPasswordOption
    {
        /// <summary>
        /// Used as the key in OutputDocument's password dictionary, so each option holds at most
        /// one password.
        /// </summary>
        NeedOpenPassword = 0,

        NeedChangeSettingPassword,
    }

    #endregion ドキュメント関連
    #endregion 列挙型定義
}
