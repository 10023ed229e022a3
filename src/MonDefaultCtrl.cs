/*
 * Defines the default recording policy for each register, read from an XML file whose path is the
 * executable path plus ".mondef". LocalizableString picks Japanese or default text from the
 * current language setting. MonDefaultCtrl.Load deserializes the file into Defaults and, once it
 * returns, Defaults is not null. Before any Load, Defaults is null, so Elements would throw if
 * read too early. SaveSample writes a ten-entry example file in the same format.
 */
using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace NorriDex
{
        /// <summary>
        /// 多言語対応文字列補完
        /// </summary>
        public class LocalizableString
        {
            /// <summary>
            /// 文字列記述リソースのデフォルト
            /// </summary>
            public String Default;
            /// <summary>
            /// 文字列記述リソース 日本語版
            /// </summary>
            public String Japanese;

            public LocalizableString()
            {
                Default = "";
                Japanese = "";
            }

            /// <summary>
            /// 文字列化 現在の言語設定に従って文字列を選択
            /// </summary>
            /// <returns></returns>
            public override string ToString()
            {
                // Japanese text is used only when AppConfig.strLanguage is exactly "ja-JP" and
                // Japanese is non-empty. Every other case returns Default.
                if ( AppConfig.strLanguage == "ja-JP" )
                {
                    if ( Japanese != "" )
                        return ( Japanese );
                    else
                        return ( Default );
                }
                return ( Default );
            }

        } // LocalizableString 定義終了

    /// <summary>
    /// 一つのレジスタ記録ポリシー
    /// </summary>
    public class MonDefine
    {
        /// <summary>
        /// レジスタ名の記述
        /// </summary>
        public LocalizableString Name;

        /// <summary>
        /// レジスタパーツアドレスの16進文字列表現
        /// </summary>
        public String RegAddr;

        /// <summary>
        /// 記録する値の種類
        /// </summary>
        public MonData.DataType RegType;

        /// <summary>
        /// 値の重み係数
        /// </summary>
        public Double Weight;

        /// <summary>
        /// 記録する値の単位記述
        /// </summary>
        public LocalizableString Unit;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public MonDefine()
        {
            // Name and Unit are created empty so their text can be assigned directly, as
            // SaveSample does.
            Name = new LocalizableString();
            RegAddr = "0000";                            // レジスタアドレス
            RegType = MonData.DataType.Signed16;     // 2バイト符号あり整数
            Weight = 0.1;                                // 10=0.1kW表現の場合0.1とする。
            Unit = new LocalizableString();
        }

        /// <summary>
        /// アドレスの整数アクセサ
        /// </summary>
        /// <returns>RegAddrの16進整数</returns>
        public Int32 getAddrInt()
        {
            // Reads RegAddr as hexadecimal without a "0x" prefix, so "0030" gives 48. Empty or
            // non-hex text throws FormatException, and a value too large for Int32 throws
            // OverflowException.
            return ( Int32.Parse( RegAddr, System.Globalization.NumberStyles.HexNumber ) );
        }
    } // MonDefine 定義終了

    /// <summary>
    /// レジスタ記録構成
    /// </summary>
    public class MonDefaults
    {
        /// <summary>
        /// Starts as an empty array, not null, so code that loops over it works before anything is
        /// loaded.
        /// </summary>
        public MonDefine[] Elements;

        public MonDefaults()
        {
            Elements = new MonDefine[ 0 ];
        }
    } //  MonDefaults 定義終了

    /// <summary>
    /// モニター記録ポリシー入出力ロジック用クラス
    /// </summary>
    public class MonDefaultCtrl
    {
        /// <summary>
        /// mondef ファイルから読み込んだ初期値
        /// </summary>
        public MonDefaults Defaults;
        public MonDefaultCtrl()
        {
            // Stays null until Load runs, and the Elements property depends on Load having run
            // first.
            Defaults = null;
        }

        /// <summary>
        /// mondef ファイルパス
        /// </summary>
        public String Path
        {
            get
            {
                // Builds the same path that the parameterless Load reads from.
                return ( Application.ExecutablePath + ".mondef" );
            }
        }

        /// <summary>
        /// レジスタ記録ポリシー表のコピー   プロパティ定義 2015.10.28
        /// </summary>
        public MonDefine[] Elements
        {
            get
            {
                // Returns the array held by Defaults itself, so changing its entries changes
                // Defaults.
                return ( Defaults.Elements );
            }
        }
        /// <summary>
        /// サンプルの mondef ファイルを保存する
        /// </summary>
        /// <param name="Path"></param>
        public static void SaveSample( String Path )
        {
            MonDefaults o = new MonDefaults();
            // Ten entries, with names suffixed "01" to "10". RegAddr is num + 47 written as four
            // hex digits, so i = 0 gives 48, which is "0030", and i = 9 gives 57, which is "0039".
            o.Elements = new MonDefine[10];

            for( int i = 0; i < 10; ++i )
            {
                o.Elements[i] = new MonDefine();
                int num = i + 1;
                o.Elements[i].Name.Default = "register sample Name" + num.ToString("00");
                o.Elements[i].Name.Japanese = "サンプルレジスタ名" + num.ToString("00");
                o.Elements[i].RegAddr = (num + 47).ToString("X4");
                o.Elements[i].Unit.Default = "$";
                o.Elements[i].Unit.Japanese = "￥";
            }

            StreamWriter w = null;

            try
            {
                // The second argument false overwrites any existing file. A failure only shows a
                // message box and is not rethrown, so the caller cannot tell it happened.
                w = new StreamWriter( Path, false );
                XmlSerializer s = new XmlSerializer( typeof( MonDefaults ) );
                s.Serialize( w, o );
            }
            catch( Exception e )
            {
                AppResource.ShowMsgBox("[Save App Messages Sample file Failed]：", e.Message );
            }
            finally
            {
                // Closing the writer flushes the serialized XML to disk, and the finally block
                // makes sure this runs even after an error.
                if ( w != null )
                { w.Close(); }
            }
        }

        /// <summary>
        /// アプリケーションパスを取得。
        /// </summary>
        /// <returns>アプリケーションパス(bin\Debug相当）</returns>
        public string GetAppConfigPath()
        {
            // Gives the folder that holds the executing assembly's file.
            return ( System.IO.Path.GetDirectoryName( Assembly.GetExecutingAssembly().Location ) );
        }

        /// <summary>
        /// アプリケーションパスから獲得
        /// </summary>
        /// <param name="argPath"></param>
        /// <returns></returns>
        public bool Load( String argPath )
        {
            FileStream fs = null;
            FileInfo finfo = new FileInfo( argPath );
            bool bRet = false ;

            try
            {
                // A missing file is not treated as an error. The method returns false and the
                // finally block still makes sure Defaults is not null.
                if ( finfo.Exists )
                {
                    fs = finfo.OpenRead();
                    XmlSerializer sz = new XmlSerializer( typeof( MonDefaults ) );
                    Defaults = sz.Deserialize( fs ) as MonDefaults;
                    // bRet is set only after deserialization succeeds, so any exception leaves the
                    // return value false.
                    bRet = true;
                }
            }
            catch( Exception e )
            {
                AppResource.ErrorMsgBox( "STR_FAIL_LOAD_DEF_MONSETTING", e.Message );
            }
            finally
            {
                if ( fs != null )
                    fs.Close();
                // This runs on success, failure and a missing file alike. An earlier non-null
                // Defaults is kept after a failed read, and otherwise an empty MonDefaults with
                // zero elements is supplied.
                if ( Defaults == null )
                    Defaults = new MonDefaults();
            }
            return ( bRet );
        }

        public bool Load()
        {
            // Same path as the Path property.
            string p = Application.ExecutablePath + ".mondef";
            return ( Load( p ) );
        }
    }
}
