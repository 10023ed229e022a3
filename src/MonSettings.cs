/*
 * Stores the monitor screen's register lines and logging options, and saves or restores them as
 * XML. MonSettings is the serialized root, and MonSettingsCtrl owns one instance of it. The
 * controller exposes line counts, the log directory and the file location, which is
 * ApplicationData, then CompanyName, then ProductName, then ProductName + ".monitor". Load
 * replaces Settings with a new object, so Lines or Logging references taken earlier then point to
 * the old data. Reading Path or calling the parameterless Save or Load creates the data folder if
 * it is missing.
 */
using System;
using System.Xml.Serialization;
using System.IO;
using System.Windows.Forms;

namespace NorriDex
{
    /// <summary>
    /// モニター画面データ格納構成
    /// </summary>
    public class MonSettings
    {
        /// <summary>
        /// MonDataオブジェクト配列
        /// </summary>
        public MonData[] Lines;
        public LogSettings Logging;

        public MonSettings()
        {
            // A new object has no lines and logging switched off, using the LogSettings defaults.
            Lines = new MonData[0];
            Logging = new LogSettings();
        }
    } // MonSettings 定義終了

    /// <summary>
    /// モニター画面データ制御クラス
    /// </summary>
    public class MonSettingsCtrl
    {
        /// <summary>
        /// モニター画面データ本体
        /// </summary>
        public MonSettings Settings;
        public MonSettingsCtrl()
        {
            Settings = new MonSettings();
        }

        /// <summary>
        /// セッティング保存（固定ファイル位置）その１ 2013.01.21
        /// </summary>
        public String Path
        {
            // Reading this property creates the folder through GetAppDataPath. It yields the same
            // string the parameterless Save and Load use.
            get { return GetAppDataPath() + System.IO.Path.DirectorySeparatorChar + Application.ProductName + ".monitor"; }
        }


        /// <summary>
        /// 設定ファイルに格納されているレジスタ記述の行数
        /// </summary>
        public MonData[] Lines{ get{ return Settings.Lines; } }


        /// <summary>
        /// ステーション番号1以上で正しく設定されているレジスタ情報の行数  2013.07.18 stnが生存しているかは判定しないように修正
        /// </summary>
        public int numofValidLines
        {
            get
            {
                int numoflines = 0;

                foreach( MonData _lin in Settings.Lines )
                {
                    int _stn = _lin.StationNo;
                    // Stations 1 to 0xF7 inclusive pass, and 0 or anything from 0xF8 up is
                    // skipped. A passing line counts only if it has one of the six listed types.
                    // For example, station 1 with Hex4 counts, but station 0 with Hex4 does not.
                    if ( _stn >= 1 && _stn < 0xf8 )
                    {
                        switch( _lin.RegType )
                        {
                            case MonData.DataType.Signed16:
                            case MonData.DataType.Unsigned16:
                            case MonData.DataType.Signed32:
                            case MonData.DataType.Unsigned32:
                            case MonData.DataType.Hex4:
                            case MonData.DataType.Hex8:
                                ++numoflines;
                                break;

                            default:    // 不正
                                break;
                        }
                    }
                }
                return numoflines;
            }
        }


        /// <summary>
        /// LogingチェックオンのON項目の数
        /// </summary>
        public int numofLoggingLines
        {
            get
            {
                int nLines = 0;

                foreach( MonData _lin in Settings.Lines )
                {
                    // Counts the Logging flag without checking station or type, so this count can
                    // be larger than numofValidLines.
                    if ( _lin.Logging )
                        ++nLines;
                }
                return nLines;
            }
        }


        /// <summary>
        /// 記録設定情報
        /// </summary>
        public LogSettings Logging{ get{ return Settings.Logging; } }

        /// <summary>
        /// ログ記録先ディレクトリ（.NETの作業ディレクトリを基本場所にする）
        /// </summary>
        public String LogDir
        {
            get 
            {
                String s = Settings.Logging.pathDir;
                // An empty pathDir falls back to the working directory at the moment of the call,
                // so the result can change if the working directory changes.
                if( s == "" )  s = Environment.CurrentDirectory;   // .NETの作業ディレクトリにする。
                // Adds a trailing separator when it is missing, so "C:\logs" becomes "C:\logs\"
                // and callers can append a file name directly.
                if ( s.Length > 0 && s[ s.Length - 1 ] != System.IO.Path.DirectorySeparatorChar )
                    s += System.IO.Path.DirectorySeparatorChar;
                return( s );
            
            }
        }

        /// <summary>
        /// アプリケーションパス（Application.DataPath） 2013.01.21
        /// </summary>
        public string GetAppDataPath()
        {
            // {1} is reused as the separator in both places, which gives
            // ApplicationData\CompanyName\ProductName.
            string fullDataPath = string.Format( @"{0}{1}{2}{1}{3}"
                , Environment.GetFolderPath( Environment.SpecialFolder.ApplicationData )
                , System.IO.Path.DirectorySeparatorChar
                , Application.CompanyName
                , Application.ProductName);
            if ( !Directory.Exists( fullDataPath ) )
            {
                // CreateDirectory also creates any missing parent folders.
                Directory.CreateDirectory( fullDataPath );
            }
            return fullDataPath;
        }

        /// <summary>
        /// 新しくLinesを行数=numoflinesに設定して確保する。 
        /// すべて new MonData() で初期化する
        /// </summary>
        /// <param name="numoflines">Lineの総数設定</param>
        public void newLines( int numoflines )
        {
            // The old array is replaced, so all existing lines and their settings are discarded.
            Settings.Lines = new MonData[ numoflines ];
            int i = 0;

            // The loop variable is not used. The index i fills every slot, so no entry stays null.
            foreach( MonData ld in Settings.Lines )
            {
                Settings.Lines[ i ] = new MonData();
                ++i;
            }
        }


        /// <summary>
        /// コンフィグファイルを保存する
        /// </summary>
        /// <param name="argPath">コンフィグファイルパス</param>
        public bool Save( String argPath )
        {
            XmlSerializer s;

            StreamWriter w = null;
            bool bRet = false;
            try
            {
                // Overwrites any existing file. Errors are shown through ErrorMsgBox and reported
                // only by the false return value.
                w = new StreamWriter( argPath, false );
                s = new XmlSerializer( typeof( MonSettings ) );
                s.Serialize( w, Settings );
                bRet = true;
            }
            catch( Exception e )
            {
                AppResource.ErrorMsgBox( "STR_FAIL_SAVE_MONSETTINGS", e.Message );
            }
            finally
            {
                if ( w != null )
                    w.Close();
            }
            return ( bRet );
        }

        /// <summary>
        /// プロダクトバージョンディレクトリへ保存 2013.01.21
        /// </summary>
        public bool Save()
        {
            // Same path as the Path property, and building it creates the folder if needed.
            string p = GetAppDataPath() + System.IO.Path.DirectorySeparatorChar + Application.ProductName + ".monitor";
            return(Save( p ));
        }
        /// <summary>
        /// コンフィグファイルを開く
        /// </summary>
        /// <param name="argPath">コンフィグファイル文字列</param>
        public bool Load( String argPath )
        {
            FileStream fs = null;
            FileInfo finfo = new FileInfo( argPath );
            bool bRet = false;

            try
            {
                // If the file is missing, the method returns false and Settings keeps its current
                // contents.
                if ( finfo.Exists )
                {
                    fs = finfo.OpenRead();
                    XmlSerializer sz = new XmlSerializer( typeof( MonSettings ) );
                    // The whole Settings object is replaced, not merged, so the file's lines and
                    // logging options take effect together.
                    Settings = sz.Deserialize( fs ) as MonSettings;
                    bRet = true;
                }
            }
            catch( Exception e )
            {
                AppResource.ErrorMsgBox( "STR_FAIL_LOAD_MONSETTINGS", e.Message );
            }
            finally
            {
                if ( fs != null )
                    fs.Close();
                // After any outcome Settings is non-null. A failed read keeps the previous object.
                if ( Settings == null )
                    Settings = new MonSettings();
            }
            return ( bRet );
        }


        /// <summary>
        /// プロダクトバージョンディレクトリからロード 2013.01.21
        /// </summary>
        public bool Load()
        {
            // Same path as Path and the parameterless Save, so what Save writes, this reads back.
            string p = GetAppDataPath() + System.IO.Path.DirectorySeparatorChar + Application.ProductName + ".monitor";
            return (Load( p ));
        }

    } // MonSettingsCtrl 定義終了
}
