namespace TORMETO.EITool.Properties {
    /// <summary>
    ///   ローカライズされた文字列などを検索するための、厳密に型指定されたリソース クラスです。
    /// </summary>
    // このクラスは StronglyTypedResourceBuilder クラスが ResGen 
    // または Visual Studio のようなツールを使用して自動生成されました。
    // メンバーを追加または削除するには、.ResX ファイルを編集して、/str オプションと共に 
    // ResGen を実行し直すか、または VS プロジェクトをビルドし直します。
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
        ///   このクラスによって使用されるキャッシュされた ResourceManager インスタンスを返します。
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        internal static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("TORMETO.EITool.Properties.Resources", typeof(Resources).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   このリソース クラスを使用して、すべての資源検索の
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
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Attr_承認 {
            get {
                object obj = ResourceManager.GetObject("Attr_承認", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Attr_承認2 {
            get {
                object obj = ResourceManager.GetObject("Attr_承認2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Attr_承認3 {
            get {
                object obj = ResourceManager.GetObject("Attr_承認3", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Attr_摘要 {
            get {
                object obj = ResourceManager.GetObject("Attr_摘要", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Calc_条件2 {
            get {
                object obj = ResourceManager.GetObject("Calc_条件2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Calc_転送2 {
            get {
                object obj = ResourceManager.GetObject("Calc_転送2", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Calc_集計 {
            get {
                object obj = ResourceManager.GetObject("Calc_集計", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Calc_集計対象 {
            get {
                object obj = ResourceManager.GetObject("Calc_集計対象", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Calc_集計対象外 {
            get {
                object obj = ResourceManager.GetObject("Calc_集計対象外", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_行コピー {
            get {
                object obj = ResourceManager.GetObject("Edit_行コピー", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Edit_詳細 {
            get {
                object obj = ResourceManager.GetObject("Edit_詳細", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap EDoc_リンクあり {
            get {
                object obj = ResourceManager.GetObject("EDoc_リンクあり", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap EDoc_リンクなし {
            get {
                object obj = ResourceManager.GetObject("EDoc_リンクなし", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap File_削除 {
            get {
                object obj = ResourceManager.GetObject("File_削除", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap File_情報登録 {
            get {
                object obj = ResourceManager.GetObject("File_情報登録", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap File_閉じる {
            get {
                object obj = ResourceManager.GetObject("File_閉じる", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap Help_ヘルプ {
            get {
                object obj = ResourceManager.GetObject("Help_ヘルプ", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
        
        /// <summary>
        ///   System.Drawing.Bitmap 型のローカライズされたリソースを参照します。
        /// </summary>
        internal static System.Drawing.Bitmap データインポート {
            get {
                object obj = ResourceManager.GetObject("データインポート", resourceCulture);
                return ((System.Drawing.Bitmap)(obj));
            }
        }
    }
}
