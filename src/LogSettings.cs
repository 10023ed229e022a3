/*
 * Holds the logging options that are serialized to XML with the monitor settings. The constructor
 * fills in defaults. The Delimiter property turns a tab into its two-character escape in the
 * serialized field and back again when read. SpanLogging turns SpanNum and SpanUnit into a
 * TimeSpan.
 */
using System;
using System.Xml.Serialization;

namespace NorriDex
{
    /// <summary>
    /// 記録設定情報
    /// </summary>
    public class LogSettings
    {
        /// <summary>
        /// 記録の有効/無効
        /// </summary>
        public bool LoggingOn;
        /// <summary>
        /// 記録先ディレクトリ
        /// </summary>
        public String pathDir;
        /// <summary>
        /// 記録間隔の数値
        /// </summary>
        public int SpanNum;
        /// <summary>
        /// 記録間隔の単位
        /// </summary>
        public ELogSpanUnit SpanUnit;
        /// <summary>
        /// 記録間隔の基準
        /// </summary>
        public ELogSpanBase SpanBase;
        /// <summary>
        /// ファイル分割の単位
        /// </summary>
        public ELogFileSpan FileSpan;
        /// <summary>
        /// 出力文字コードページ
        /// </summary>
        public int CodePage;
        /// <summary>
        /// 区切り文字（タブは"\t"の2文字で保存）
        /// </summary>
        [XmlElement( "Delimiter" )]
        public String m_Delimiter;

        /// <summary>
        /// Defaults are logging off, no directory, a one-minute interval counted from START, hourly
        /// files, code page 0 and a comma delimiter.
        /// </summary>
        public LogSettings()
        {
            LoggingOn = false;
            pathDir = "";
            SpanNum = 1;
            SpanUnit = ELogSpanUnit.MINUTE;
            SpanBase = ELogSpanBase.START;
            FileSpan = ELogFileSpan.HOUR;
            CodePage = 0;
            // Assigns through the property rather than the field, so any escaping the setter
            // applies also covers the default.
            Delimiter = ",";
        }

        /// <summary>
        /// 区切り文字アクセサ
        /// </summary>
        [XmlIgnore]
        public String Delimiter
        {
            get
            {
                // Only the exact two-character backslash-t value is turned back into a tab. Any
                // other stored text, including null, is returned as it is.
                if ( m_Delimiter == "\\t" )
                    return ( "\t" );
                return ( m_Delimiter );
            }
            set
            {
                // Only a value that is exactly one tab gets escaped. Strings that contain a tab
                // among other characters are stored unchanged.
                if ( value == "\t" )
                    m_Delimiter = "\\t";
                else
                    m_Delimiter = value;
            }
        }

        /// <summary>
        /// 記録間隔
        /// </summary>
        [XmlIgnore]
        public TimeSpan SpanLogging
        {
            get
            {
                // Any unit other than MINUTE, which here means SECOND, reads SpanNum as seconds.
                // For example, SpanNum 5 gives 00:00:05 with SECOND and 00:05:00 with MINUTE.
                if ( SpanUnit != ELogSpanUnit.MINUTE )
                    return ( new TimeSpan( 0, 0, SpanNum ) );
                return ( new TimeSpan( 0, SpanNum, 0 ) );
            }
        }

        /// <summary>
        /// ファイル分割の単位
        /// </summary>
        public enum ELogFileSpan : int
        {
            /// <summary>
            /// The explicit integer values are what the enum members are defined as, so keep them
            /// fixed when adding members.
            /// </summary>
            MINUTE = 0,
            HALF_HOUR = 1,
            HOUR = 2,
            DAY = 3,
            WEEK = 4,
            MONTH = 5,
        }

        /// <summary>
        /// 記録間隔の基準
        /// </summary>
        public enum ELogSpanBase : int
        {
            START = 0,
            JUST = 1,
        }

        /// <summary>
        /// 記録間隔の単位
        /// </summary>
        public enum ELogSpanUnit : int
        {
            SECOND = 0,
            MINUTE = 1,
        }
    } // LogSettings 定義終了
}
