namespace TORMETO.Acc.Client.Journal.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直してください。
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "16.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    internal class Resources {
        private static global::System.Resources.ResourceManager resourceMan;

        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal Resources() {
        }
        
        /// <summary>
        ///   このクラスで使用されているキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TORMETO.Acc.Client.Journal.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   厳密に型指定されたこのリソース クラスを使用して、すべての検索リソースの
        ///   現在のスレッドの CurrentUICulture プロパティをオーバーライドします。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Acc_内部取引区分 {
            get {
                object obj = ResourceManager.GetObject("Acc_内部取引区分", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Acc_月初 {
            get {
                object obj = ResourceManager.GetObject("Acc_月初", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Acc_月次 {
            get {
                object obj = ResourceManager.GetObject("Acc_月次", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Acc_決算1 {
            get {
                object obj = ResourceManager.GetObject("Acc_決算1", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Acc_決算2 {
            get {
                object obj = ResourceManager.GetObject("Acc_決算2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Acc_決算3 {
            get {
                object obj = ResourceManager.GetObject("Acc_決算3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Acc_税計算 {
            get {
                object obj = ResourceManager.GetObject("Acc_税計算", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Acc_管理仕訳 {
            get {
                object obj = ResourceManager.GetObject("Acc_管理仕訳", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Acc_自動仕訳 {
            get {
                object obj = ResourceManager.GetObject("Acc_自動仕訳", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Acc_逆仕訳 {
            get {
                object obj = ResourceManager.GetObject("Acc_逆仕訳", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Attr_フセン {
            get {
                object obj = ResourceManager.GetObject("Attr_フセン", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Calc_条件 {
            get {
                object obj = ResourceManager.GetObject("Calc_条件", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Calc_条件2 {
            get {
                object obj = ResourceManager.GetObject("Calc_条件2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Calc_計算 {
            get {
                object obj = ResourceManager.GetObject("Calc_計算", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Calc_転送 {
            get {
                object obj = ResourceManager.GetObject("Calc_転送", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Calc_集計 {
            get {
                object obj = ResourceManager.GetObject("Calc_集計", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_修正 {
            get {
                object obj = ResourceManager.GetObject("Edit_修正", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_入力前 {
            get {
                object obj = ResourceManager.GetObject("Edit_入力前", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_切替 {
            get {
                object obj = ResourceManager.GetObject("Edit_切替", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_変更 {
            get {
                object obj = ResourceManager.GetObject("Edit_変更", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_新規 {
            get {
                object obj = ResourceManager.GetObject("Edit_新規", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_最新 {
            get {
                object obj = ResourceManager.GetObject("Edit_最新", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_検索 {
            get {
                object obj = ResourceManager.GetObject("Edit_検索", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_行削除 {
            get {
                object obj = ResourceManager.GetObject("Edit_行削除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_行挿入 {
            get {
                object obj = ResourceManager.GetObject("Edit_行挿入", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_行追加 {
            get {
                object obj = ResourceManager.GetObject("Edit_行追加", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_複写 {
            get {
                object obj = ResourceManager.GetObject("Edit_複写", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_詳細 {
            get {
                object obj = ResourceManager.GetObject("Edit_詳細", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap EInvoice_List {
            get {
                object obj = ResourceManager.GetObject("EInvoice_List", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap File_削除 {
            get {
                object obj = ResourceManager.GetObject("File_削除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap File_実行 {
            get {
                object obj = ResourceManager.GetObject("File_実行", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap File_登録 {
            get {
                object obj = ResourceManager.GetObject("File_登録", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap File_閉じる {
            get {
                object obj = ResourceManager.GetObject("File_閉じる", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap File_開く {
            get {
                object obj = ResourceManager.GetObject("File_開く", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Help_ヘルプ {
            get {
                object obj = ResourceManager.GetObject("Help_ヘルプ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Kick_マスター {
            get {
                object obj = ResourceManager.GetObject("Kick_マスター", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap List_失敗 {
            get {
                object obj = ResourceManager.GetObject("List_失敗", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap List_警告 {
            get {
                object obj = ResourceManager.GetObject("List_警告", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Move_前伝票 {
            get {
                object obj = ResourceManager.GetObject("Move_前伝票", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Move_右2 {
            get {
                object obj = ResourceManager.GetObject("Move_右2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Move_左2 {
            get {
                object obj = ResourceManager.GetObject("Move_左2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Move_次伝票 {
            get {
                object obj = ResourceManager.GetObject("Move_次伝票", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Print_印刷 {
            get {
                object obj = ResourceManager.GetObject("Print_印刷", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Print_印刷プレビュー {
            get {
                object obj = ResourceManager.GetObject("Print_印刷プレビュー", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Setting_備考 {
            get {
                object obj = ResourceManager.GetObject("Setting_備考", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Setting_月次予算 {
            get {
                object obj = ResourceManager.GetObject("Setting_月次予算", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Setting_設定 {
            get {
                object obj = ResourceManager.GetObject("Setting_設定", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap に型指定されたローカライズされたリソースを検索します。
        /// </summary>
        internal static System.Drawing.Bitmap Setting_設定2 {
            get {
                object obj = ResourceManager.GetObject("Setting_設定2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
