/*
 * Loads application-wide settings into static AppConfig fields from .config sections,
 * entry-assembly attributes and the current user's registry. It also enforces a single running
 * instance with a named mutex plus a named event that a second launch signals to the first.
 * Initialize runs the loaders in a fixed order, and AppFont and AppEncoding then pick default or
 * Japanese values by comparing strLanguage with "ja-JP". The settings classes hold the network
 * kind, the TCP, serial and USB parameters and the connected-unit flags, which CAppSettings saves
 * and loads as XML. frmAppResource looks up localized strings and fills placeholders, and
 * CComPortComp sorts port names numerically.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Globalization;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Threading;
using System.Configuration;
using System.Reflection;
using System.Text;
using System.IO;

using System.ComponentModel;

using System.Drawing;
using System.Data;
using Microsoft.Win32;

namespace NorriDex
{
    /// <summary>
    /// Holds only static state. The init* methods called from Initialize write these fields, and
    /// each field keeps its initializer value when its source is missing or unreadable.
    /// </summary>
    public class AppConfig
    {
        /// <summary>
        /// Fallback log file prefix. It is used by the field initializer and whenever initLogging
        /// cannot read a Prefix value.
        /// </summary>
        private const string defLogPrefix = "log_";

        //************************************************
        //  static variables
        //************************************************
        public static string strLanguage = "unknown";
        public static string strProductTitle = "product title";
        public static string strProductCompany = "Product Company";
        public static string strProductName = "Product name";
        public static string strAppVersion = "*.**";
        public static string strCopyright = "copyright(C)";
        public static string strLicensedUser = "Unknown user";
        public static string strLicensedCompany = "Unknown company";

        /// <summary>
        /// Intervals are kept as the raw text read from configuration. initModbus and initMewtocol
        /// parse them into the protocol classes' timeInterval fields.
        /// </summary>
        public static string strModbusTcpInterval = "100";
        public static string strModbusRtuInterval = "100";
        public static string strMewtocolUsbInterval = "100";

        /// <summary>
        /// Null means no usable font was configured, and AppFont then falls back to the system icon
        /// title font.
        /// </summary>
        public static Font fontDefault = null;
        /// <summary>
        /// Zero means no code page was configured, which AppEncoding treats as "use
        /// Encoding.Default".
        /// </summary>
        public static int CodePage_Default = 0;

        public static Font fontJapanese = null;
        public static int CodePage_Japanese = 0;


        // logging
        public static string strLogPrefix = defLogPrefix;
        public static bool AutoFlush = false;
        /// <summary>
        /// Only initLogging sets this, and only for an exact English day name; anything else keeps
        /// Sunday.
        /// </summary>
        public static DayOfWeek BeginningOfWeek = DayOfWeek.Sunday;
        public static int EndOfMonth = 99;


        //! Watching the next instance running.
        public static bool initInstance()
        {
            // Returns true only for the first running instance, which then owns the named mutex
            // and runs a watcher thread. A later instance signals the shared event and returns
            // false. Both kernel objects are opened by name, so processes using "NorriDex.event"
            // and "NorriDex.mutex" share them. The event is manual-reset, so it stays signaled
            // until the watcher calls Reset.
            try
            {
                //! Create a new EventWaitHander 
                eventStartNextInstance = new EventWaitHandle(
                    false, EventResetMode.ManualReset, "NorriDex.event");

                //! Create a new Mutex object 
                mutexPrimaryInstance = new Mutex(false, "NorriDex.mutex");

                //! Try to attach a mutex to another instance
                if (!mutexPrimaryInstance.WaitOne(0, false))
                {
                    //! Can't onwer a mutex to the second instance, then notify the second 
                    //!  event handle for the first instance.
                    eventStartNextInstance.Set();
                    // After the Set, the first instance's watcher wakes and shows the
                    // multiple-start warning; this process never owns the mutex.
                    return false;
                }

                //! Start thread to watch the second instance running.
                threadWatchInstance = new Thread(new ThreadStart(doWatchInstance));
                // The flag is set before Start so that the watcher's first check in
                // doWatchInstance already sees true and enters its loop.
                runWatchInstance = true;
                // The thread is a foreground thread by default, so the process stays alive until
                // exitInstance clears runWatchInstance and wakes the thread.
                threadWatchInstance.Start();

            }
            catch (Exception e)
            {
                // Any failure creating the handles or the thread is reported and then treated like
                // a refused start.
                AppResource.ShowMsgBox("[FAITAL]\r\n" + e.ToString());
                return false;
            }
            return true;
        }
        /// <summary>
        /// Stops the watcher and gives up single-instance ownership, for use at shutdown of the
        /// instance whose initInstance returned true.
        /// </summary>
        public static void exitInstance()
        {
            if (threadWatchInstance != null)
            {
                // The flag is cleared before Set so that the woken watcher skips the warning and
                // leaves its loop instead of waiting again.
                runWatchInstance = false;
                eventStartNextInstance.Set();
            }
            if (mutexPrimaryInstance != null)
            {
                // ReleaseMutex requires the calling thread to own the mutex, which is the thread
                // whose initInstance call acquired it.
                mutexPrimaryInstance.ReleaseMutex();
                mutexPrimaryInstance = null;
            }
        }
        private static Mutex mutexPrimaryInstance = null;
        private static EventWaitHandle eventStartNextInstance = null;
        /// <summary>
        /// Written on the caller's thread and read on the watcher thread; together with the event,
        /// it tells the watcher whether to warn and keep looping.
        /// </summary>
        private static bool runWatchInstance = false;
        private static Thread threadWatchInstance = null;

        /// <summary>
        /// Order matters here. Localization runs first so that the thread culture is set before
        /// initVersion fetches the localized beta label. initProduct runs before initLicense
        /// because the license registry path is built from the product company and title.
        /// </summary>
        public static void Initialize()
        {
            initLocalize();
            initCodePage();
            initFont();
            initModbus();
            initMewtocol();

            initProduct();
            initVersion();
            initCopyright();
            initLicense();
            initLogging();
        }
        /// <summary>
        /// Applies strLanguage as both the UI culture and the formatting culture, but only for the
        /// calling thread. Each thread that shows localized text must call it, as doWatchInstance
        /// does. An unknown culture name is swallowed and leaves the thread's cultures unchanged.
        /// </summary>
        public static void setLocalize()
        {
            try
            {
                if (strLanguage != "")
                {
                    Thread.CurrentThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(strLanguage);
                    Thread.CurrentThread.CurrentCulture = CultureInfo.CreateSpecificCulture(strLanguage);
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Shrinks the child to fit the owner's screen work area, centers it over Owner plus the
        /// offset, then clamps the position so the child lies inside the work area. It both moves
        /// the child and returns the point. With no owner, the child keeps its current location.
        /// </summary>
        public static Point initChildWndPos(
          Form child,
          Form Owner,
          Size offset
          )
        {
            Rectangle workArea = new Rectangle();
            if (Owner == null)
            {
                return child.Location;
            }
            try
            {
                // GetWorkingArea picks the screen holding the largest part of the control. The
                // fallbacks try the owner's bounds as a rectangle and then the child itself.
                workArea = Screen.GetWorkingArea(Owner);
            }
            catch (Exception )
            {
                try
                {
                    Rectangle rect = new Rectangle(Owner.Location.X, Owner.Location.Y, Owner.Width, Owner.Height);
                    workArea = Screen.GetWorkingArea(rect);
                }
                catch(Exception)
                {
                    workArea = Screen.GetWorkingArea(child);
                }
            }
            if (child.Width > workArea.Size.Width)
            {
                child.Width = workArea.Size.Width;
            }
            if (child.Height > workArea.Size.Height)
            {
                child.Height = workArea.Size.Height;
            }
            // Example: an owner at (100,100) sized 800x600 and a child sized 400x300 give x =
            // (800-400)/2+100 = 300 and y = (600-300)/2+100 = 250, before the offset is added.
            int y = ((Owner.Height - child.Height) / 2) + Owner.Location.Y;
            int x = ((Owner.Width - child.Width) / 2) + Owner.Location.X;
            Point pt = new Point(offset.Width + x, offset.Height + y);
            // The child was already shrunk to the work area size, so pulling it back from the
            // right or bottom edge can never push it past the left or top edge.
            if (pt.X < workArea.Left)
            {
                pt.X = workArea.Left;
            }
            else if ((pt.X + child.Width) > workArea.Right)
            {
                pt.X = workArea.Right - child.Width;
            }
            if (pt.Y < workArea.Top)
            {
                pt.Y = workArea.Top;
            }
            else if ((pt.Y + child.Height) > workArea.Bottom)
            {
                pt.Y = workArea.Bottom - child.Height;
            }
            child.Location = pt;

            return pt;
        }

        /// <summary>
        /// Convenience overload that centers the form on its own Owner with no offset; a form
        /// without an owner is left where it is.
        /// </summary>
        public static Point initChildWndPos(
          Form child
          )
        {
            Size offs = new Size(0, 0);
            return initChildWndPos(child, child.Owner, offs);
        }

        /// <summary>
        /// Starts from the current culture name, then overrides it with the Language value from
        /// AppConfig/Localize. If the section is missing, the indexer throws and the catch restores
        /// the current culture name.
        /// </summary>
        private static void initLocalize()
        {
            NameValueCollection objSection = null;

            try
            {
                strLanguage = CultureInfo.CurrentCulture.Name;

                objSection = (NameValueCollection)ConfigurationManager.GetSection("AppConfig/Localize");
                strLanguage = objSection["Language"];

                setLocalize();
            }
            catch (Exception)
            {
                strLanguage = CultureInfo.CurrentCulture.Name;
            }
        }
        /// <summary>
        /// The two code pages are read independently, so a bad Japanese entry does not discard a
        /// good default one. A missing section, a missing key or a non-numeric value yields 0.
        /// </summary>
        private static void initCodePage()
        {
            NameValueCollection objDefSection;
            NameValueCollection objJapaneseSection;

            objJapaneseSection = null;
            objDefSection = null;

            try
            {
                objDefSection = (NameValueCollection)ConfigurationManager.GetSection("AppConfig/Default");
                string page = objDefSection["CodePage"];
                CodePage_Default = int.Parse(page);
            }
            catch (Exception)
            {
                CodePage_Default = 0;
            }
            try
            {
                objJapaneseSection = (NameValueCollection)ConfigurationManager.GetSection("AppConfig/Japanese");
                string page = objJapaneseSection["CodePage"];
                CodePage_Japanese = int.Parse(page);
            }
            catch (Exception)
            {
                CodePage_Japanese = 0;
            }
        }
        /// <summary>
        /// Builds fonts from FontName and FontSize in the same sections used for code pages; any
        /// missing or unparsable entry leaves that font null. float.Parse uses the culture set by
        /// initLocalize, so a size such as 9.75 must use that culture's decimal separator.
        /// </summary>
        private static void initFont()
        {
            string strFontName;
            float fSize;
            NameValueCollection objDefSection;
            NameValueCollection objJapaneseSection;

            try
            {
                objDefSection = (NameValueCollection)ConfigurationManager.GetSection("AppConfig/Default");
                strFontName = objDefSection["FontName"];
                fSize = float.Parse(objDefSection["FontSize"]);
                fontDefault = new Font(strFontName, fSize);
            }
            catch (Exception)
            {
                fontDefault = null;
            }
            try
            {
                objJapaneseSection = (NameValueCollection)ConfigurationManager.GetSection("AppConfig/Japanese");
                strFontName = objJapaneseSection["FontName"];
                fSize = float.Parse(objJapaneseSection["FontSize"]);
                fontJapanese = new Font(strFontName, fSize);
            }
            catch (Exception)
            {
                fontJapanese = null;
            }
        }
        /// <summary>
        /// The ModbusTcp interval is applied to both MCModbusTcp and MCModbusRtuOnEth, and the
        /// ModbusRtu interval to MCModbusRtu. Failures are swallowed and leave the existing
        /// timeInterval values as they were.
        /// </summary>
        private static void initModbus()
        {
            NameValueCollection objModbusRtuSection;
            NameValueCollection objModbusTcpSection;

            objModbusRtuSection = null;

            try
            {
                objModbusTcpSection = (NameValueCollection)ConfigurationManager.GetSection("ModbusConfig/ModbusTcp");
                strModbusTcpInterval = objModbusTcpSection["Interval"];
                // An empty Interval skips parsing and leaves the protocol timers untouched, while
                // the string field still records the empty text.
                if (strModbusTcpInterval != "")
                {
                    MCModbusTcp.timeInterval = int.Parse(strModbusTcpInterval);
                    MCModbusRtuOnEth.timeInterval = int.Parse(strModbusTcpInterval);
                }
            }
            catch (Exception)
            {
            }
            try
            {
                objModbusRtuSection = (NameValueCollection)ConfigurationManager.GetSection("ModbusConfig/ModbusRtu");
                strModbusRtuInterval = objModbusRtuSection["Interval"];
                if (strModbusRtuInterval != "")
                {
                    MCModbusRtu.timeInterval = int.Parse(strModbusRtuInterval);
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Same pattern for the MewtocolUsb section: a non-empty Interval sets
        /// MCMewtocol.timeInterval, and any failure keeps the previous value.
        /// </summary>
        private static void initMewtocol()
        {
            NameValueCollection objMewtocolUsbSection;

            try
            {
                objMewtocolUsbSection = (NameValueCollection)ConfigurationManager.GetSection("MewtocolConfig/MewtocolUsb");
                strMewtocolUsbInterval = objMewtocolUsbSection["Interval"];
                if (strMewtocolUsbInterval != "")
                {
                    MCMewtocol.timeInterval = int.Parse(strMewtocolUsbInterval);
                }
            }
            catch (Exception)
            {
            }
        }


        /// <summary>
        /// Reads the title, company and product attributes of the entry assembly in that order. If
        /// one is absent, indexing [0] throws: the values already read are kept and the remaining
        /// ones keep their defaults.
        /// </summary>
        private static void initProduct()
        {
            Assembly asm;
            object[] programTitleAttr = null;
            object[] programCompayAttr;
            object[] programProductAttr;

            programCompayAttr = null;
            programProductAttr = null;

            try
            {
                asm = Assembly.GetEntryAssembly();

                programTitleAttr = asm.GetCustomAttributes(typeof(AssemblyTitleAttribute), false);
                strProductTitle = ((AssemblyTitleAttribute)programTitleAttr[0]).Title;

                programCompayAttr = asm.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                strProductCompany = ((AssemblyCompanyAttribute)programCompayAttr[0]).Company;

                programProductAttr = asm.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                strProductName = ((AssemblyProductAttribute)programProductAttr[0]).Product;
            }
            catch (Exception)
            {
            }

        }
        private static void initVersion()
        {
            strAppVersion = Application.ProductVersion;
            char[] delimiterChars = { '.' };
            string[] tokens = strAppVersion.Split(delimiterChars);

            if (tokens.GetLength(0) > 1)
            {
                int[] vers = new int[tokens.GetLength(0)];
                for (int i = 0; i < tokens.GetLength(0); i++)
                {
                    try
                    {
                        // A non-numeric part counts as 0, which affects both the vers[2] == 0 test
                        // and the two-digit formatting.
                        vers[i] = int.Parse(tokens[i]);
                    }
                    catch (Exception)
                    {
                        vers[i] = 0;
                    }
                }

                if (vers.GetLength(0) > 3)
                {
                    if (vers[2] == 0)
                    {
                        // The second part is zero-padded to two digits, so 2 shows as "02", while
                        // the first part keeps its original text.
                        strAppVersion = tokens[0] + "." + vers[1].ToString("00");
                    }
                    else
                    {
                        strAppVersion = tokens[2] + "." + vers[3].ToString("00")
                        + " " + AppResource.GetString("CHR_BETA")
                        + "(" + tokens[1] + ")";
                    }
                }
                else
                {
                    strAppVersion = tokens[0] + "." + vers[1].ToString("00");
                }
            }
        }
        private static void initCopyright()
        {
            try
            {
                Assembly asm = Assembly.GetEntryAssembly();
                object[] obj = asm.GetCustomAttributes(typeof(AssemblyCopyrightAttribute), false);
                strCopyright = "© " + ((AssemblyCopyrightAttribute)obj[0]).Copyright;
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads the User and Company values from
        /// HKEY_CURRENT_USER\Software\&lt;company&gt;\&lt;title&gt;, using the strings set by
        /// initProduct. A missing key makes OpenSubKey return null and the first GetValue throw, so
        /// the defaults stay. An opened key is closed in a separate block, so a failed read still
        /// releases it.
        /// </summary>
        private static void initLicense()
        {
            string subKey = "Software\\" + strProductCompany + "\\" + strProductTitle;
            RegistryKey key = null;

            try
            {
                key = Registry.CurrentUser.OpenSubKey(subKey);
                strLicensedUser = (string)key.GetValue("User");
                strLicensedCompany = (string)key.GetValue("Company");
            }
            catch (Exception)
            {
            }
            try
            {
                if (key != null)
                {
                    key.Close();
                }
            }
            catch (Exception)
            {
            }
        }
        /// <summary>
        /// Reads Prefix, AutoFlush and BeginningOfWeek from AppConfig/Logging. If the section
        /// cannot be read, the prefix and flush flag are reset and the week start is left as is.
        /// </summary>
        private static void initLogging()
        {
            NameValueCollection obj = null;

            try
            {
                // GetSection returns null for an absent section rather than throwing. The later
                // indexer calls then throw, and each catch applies its own default.
                obj = (NameValueCollection)ConfigurationManager.GetSection("AppConfig/Logging");
            }
            catch (Exception)
            {
                strLogPrefix = defLogPrefix;
                AutoFlush = false;
                return;
            }
            try
            {
                strLogPrefix = obj["Prefix"];
                if (strLogPrefix == null)
                {
                    strLogPrefix = defLogPrefix;
                }
            }
            catch (Exception)
            {
                strLogPrefix = defLogPrefix;
            }
            try
            {
                // Only the exact lowercase "true" enables flushing; "True" or "1" leave it off.
                if (obj["AutoFlush"] == "true")
                {
                    AutoFlush = true;
                }
                else
                {
                    AutoFlush = false;
                }
            }
            catch (Exception)
            {
                AutoFlush = false;
            }
            string strWeek;
            try
            {
                // Comparisons are exact and case-sensitive. An unmatched or missing name keeps the
                // previous BeginningOfWeek.
                strWeek = obj["BeginningOfWeek"];
                if (strWeek == "Sunday")
                {
                    BeginningOfWeek = DayOfWeek.Sunday;
                }
                else if (strWeek == "Monday")
                {
                    BeginningOfWeek = DayOfWeek.Monday;
                }
                else if (strWeek == "Tuesday")
                {
                    BeginningOfWeek = DayOfWeek.Tuesday;
                }
                else if (strWeek == "Wednesday")
                {
                    BeginningOfWeek = DayOfWeek.Wednesday;
                }
                else if (strWeek == "Thursday")
                {
                    BeginningOfWeek = DayOfWeek.Thursday;
                }
                else if (strWeek == "Friday")
                {
                    BeginningOfWeek = DayOfWeek.Friday;
                }
                else if (strWeek == "Saturday")
                {
                    BeginningOfWeek = DayOfWeek.Saturday;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Body of the watcher thread. It sets its own culture so that the warning uses the
        /// configured language, then blocks on the event. Each signal from a second instance shows
        /// a warning unless exitInstance has cleared the flag, and Reset rearms the event before
        /// the next wait.
        /// </summary>
        private static void doWatchInstance()
        {
            setLocalize();

            if (runWatchInstance)
            {
                do
                {
                    if (eventStartNextInstance != null)
                    {
                        eventStartNextInstance.WaitOne();

                        if (runWatchInstance)
                        {
                            // DefaultDesktopOnly shows the box on the active desktop even though
                            // this thread owns no window.
                            MessageBox.Show(
                                AppResource.FormatString("STR_WARN_MULTI_START", strProductTitle),
                                strProductTitle,
                                MessageBoxButtons.OK,
                                MessageBoxIcon.Warning,
                                MessageBoxDefaultButton.Button1,
                                MessageBoxOptions.DefaultDesktopOnly);
                        }
                        // Without this Reset, the manual-reset event would stay signaled and the
                        // loop would show the warning over and over.
                        eventStartNextInstance.Reset();
                    }
                } while (runWatchInstance);
            }
        }

        /// <summary>
        /// Chooses the Japanese font only when strLanguage is exactly "ja-JP", and the default font
        /// otherwise. If the chosen font is unset, it falls back to the system icon title font, not
        /// to the other configured font.
        /// </summary>
        public static Font AppFont
        {
            get
            {
                if (strLanguage == "ja-JP")
                {
                    if (fontJapanese != null)
                    {
                        return fontJapanese;
                    }
                }
                else
                {
                    if (fontDefault != null)
                    {
                        return fontDefault;
                    }
                }

                return SystemFonts.IconTitleFont;
            }
        }
        /// <summary>
        /// Uses the same language split for text encoding. Code page 0, or a code page that
        /// GetEncoding rejects, falls back to Encoding.Default.
        /// </summary>
        public static Encoding AppEncoding
        {
            get
            {
                if (strLanguage == "ja-JP")
                {
                    if (CodePage_Japanese == 0)
                    {
                        return Encoding.Default;
                    }
                    try
                    {
                        return Encoding.GetEncoding(CodePage_Japanese);
                    }
                    catch (Exception)
                    {
                        return Encoding.Default;
                    }
                }
                else
                {
                    if (CodePage_Default != 0)
                    {
                        try
                        {
                            return Encoding.GetEncoding(CodePage_Default);
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
                return Encoding.Default;
            }
        }





    }
    
    /// <summary>
    /// Orders port names by the number after the first three characters, so "COM2" sorts before
    /// "COM10", which plain string order would reverse. Names with no numeric suffix count as 0 and
    /// sort before any positive number.
    /// </summary>
    public class CComPortComp : IComparer
    {
        public virtual int Compare(Object x, Object y)
        {
            int nx = 0;
            int ny = 0;

            string strx = (string)x;
            string stry = (string)y;

            try
            {
                nx = int.Parse(strx.Substring(3));
            }
            catch (Exception)
            {
                nx = 0;
            }
            try
            {
                ny = int.Parse(stry.Substring(3));
            }
            catch (Exception)
            {
                ny = 0;
            }
            // Sorters use only the sign of the difference; for example, "COM3" against "COM12"
            // returns -9.
            return (nx - ny);
        }
    }

    /// <summary>
    /// Connection parameters for TCP links, serialized as part of AppSettings. XmlSerializer uses
    /// the public fields and the parameterless constructor, so constructor values remain for any
    /// element missing from the file.
    /// </summary>
    public class TcpSettings
    {
        public enum ModbusProtocol
        {
            MODBUS_TCP,
            MODBUS_RTU
        }
        public string IP_Address;
        public int RemotePort;
        public int protocol_ID;
        public ModbusProtocol Protocol;
        public ushort broadcastInterval;

        //コンストラクタ
        public TcpSettings()
        {
            IP_Address = "192.168.1.5";
            RemotePort = 9095;
            protocol_ID = 0;
            Protocol = ModbusProtocol.MODBUS_TCP;
            broadcastInterval = 1000;
        }

        // ip address
        public byte[] IpAddr_get()
        {
            byte[] ipaddrs;
            string[] tokens=IP_Address.Split('.');


            ipaddrs = new byte[4];
            ipaddrs[0] = (byte)int.Parse(tokens[0]);
            ipaddrs[1] = (byte)int.Parse(tokens[1]);
            ipaddrs[2] = (byte)int.Parse(tokens[2]);
            ipaddrs[3] = (byte)int.Parse(tokens[3]);

            return ipaddrs;
        }
        public void IpAddr_set(byte[] addrs)
        {
            if (addrs.GetLength(0) >= 4)
            {
                IP_Address = addrs[0].ToString("0") + "." + addrs[1].ToString("0")
                    + "." + addrs[2].ToString("0") + "." + addrs[3].ToString("0");
            }
        }




    }

    public class ComSettings
    {
        public enum ComParity
        {
            None = 0,
            Odd = 1,
            Even =2
        }
        public string PortName;
        public int BaudRate;
        public int DataBits;
        public int StopBits;
        public ComParity Parity;
        public ushort broadcastInterval;

        //コンストラクタ
        public ComSettings()
        {
            PortName = "COM1";
            BaudRate = 19200;
            DataBits = 8;
            StopBits = 1;
            Parity = ComParity.Odd;
            broadcastInterval = 1000;
        }

        /// <summary>
        /// Maps the baud rate to its index in the list 1200 to 38400, so 9600 gives 3. An unlisted
        /// rate reports 4, the 19200 entry that the constructor also uses.
        /// </summary>
        public int BaudRate_id_get()
        {
            switch (BaudRate)
            {
                case 1200:
                    return 0;
                case 2400:
                    return 1;
                case 4800:
                    return 2;
                case 9600:
                    return 3;
                case 19200:
                    return 4;
                case 38400:
                    return 5;
            }
            return 4;
        }
        /// <summary>
        /// Inverse of BaudRate_id_get. Any index outside 0 to 5 selects 19200, so an unlisted rate
        /// becomes 19200 after a round trip through the index.
        /// </summary>
        public void BaudRate_id_set(int id)
        {
            switch (id)
            {
                case 0:
                    BaudRate = 1200;
                    break;
                case 1:
                    BaudRate = 2400;
                    break;
                case 2:
                    BaudRate = 4800;
                    break;
                case 3:
                    BaudRate = 9600;
                    break;
                case 4:
                    BaudRate = 19200;
                    break;
                case 5:
                    BaudRate = 38400;
                    break;
                default:
                    BaudRate = 19200;
                    break;
            }
        }

    }

    public class UsbSettings
    {
        public string PortName;

        //コンストラクタ
        public UsbSettings()
        {
            PortName = "COM1";
        }
    }
    /// <summary>
    /// Stores one selected link kind but keeps all three parameter sets, so switching selectNetwork
    /// does not lose the other sets' values.
    /// </summary>
    public class NetworkSettings
    {
        public enum NetworkType
        {
            Com=0,
            Tcp=1,
            Usb=2
        }
        public NetworkType selectNetwork;   // selcted network

        public TcpSettings Tcp;
        public ComSettings Com;
        public UsbSettings Usb;

        public int Retry;
        public int Timeout;    // ms

        //コンストラクタ
        public NetworkSettings()
        {
            selectNetwork = NetworkType.Tcp;
            Tcp = new TcpSettings();
            Com = new ComSettings();
            Usb = new UsbSettings();

            Retry = 1;
            Timeout = 1; // ms
        }


        // get() only
        public bool isMewtocol
        {
            // Only the USB selection counts as Mewtocol, matching the MewtocolUsb interval
            // section; serial and TCP report false.
            get
            {
                switch (selectNetwork)
                {
                    case NetworkType.Com:
                        return false;
                    case NetworkType.Tcp:
                        return false;
                    case NetworkType.Usb:
                        return true;
                    default:
                        return false;
                }
            }
        }
        public bool isRegAddrDecmal
        {
            get
            {
                // Always true, whichever network is selected.
                return true;
            }
        }
        // maximum number of devices
        public int MaxUnits
        {
            // Serial and TCP allow 248 units, matching the length of StationSettings.Connects, and
            // USB allows 100. CAppSettings.MaxUnitId gives the matching highest ids, 247 and 99.
            get
            {
                switch (selectNetwork)
                {
                    case NetworkType.Com:
                    case NetworkType.Tcp:
                        return 248;
                    case NetworkType.Usb:
                        return 100;
                    default:
                        return 248;
                }
            }
        }

        // selected network
        public int SelectID_get()
        {
            // The ids equal the enum's numeric values. An out-of-range enum value reports TCP, the
            // constructor default.
            switch (selectNetwork)
            {
                case NetworkType.Com:
                    return 0;
                case NetworkType.Tcp:
                    return 1;
                case NetworkType.Usb:
                    return 2;
                default:
                    return 1;
            }
        }
        public void SelectID_set(int id)
        {
            // Any id other than 0 or 2 selects TCP.
            switch (id)
            {
                case 0:
                    selectNetwork=NetworkType.Com;
                    break;
                case 2:
                    selectNetwork = NetworkType.Usb;
                    break;
                case 1:
                default:
                    selectNetwork = NetworkType.Tcp;
                    break;
            }
        }
        /// <summary>
        /// Serial shows the port name, TCP the address, and USB a localized label built from the
        /// port name.
        /// </summary>
        public string NetworkName()
        {
            switch (selectNetwork)
            {
                case NetworkType.Com:
                    return Com.PortName;
                case NetworkType.Tcp:
                    return Tcp.IP_Address;
                case NetworkType.Usb:
                    return AppResource.FormatString("STR_USB_NETWORK_NAME",Usb.PortName);
                default:
                    return "Unknown";
            }
        }

        public bool isMultiUnit()
        {
            // A USB link addresses a single unit, while serial and TCP allow several.
            if (selectNetwork == NetworkType.Usb)
            {
                return false;
            }
            else
            {
                return true;
            }
        }
     }

    /// <summary>
    /// Holds one connected flag per unit id; MaxUnits and MaxUnitId bound which entries apply to
    /// the selected network.
    /// </summary>
    public class StationSettings
    {
        //********************************
        // base inforamtion
        //********************************
        public bool[] Connects;


        //コンストラクタ
        public StationSettings()
        {
            // The 248 entries cover ids 0 to 247.
            Connects = new bool[248];
            Array.Clear(Connects, 0, 248);
        }

        /// <summary>
        /// Counts connected ids in the half-open range from sid up to but not including eid. For
        /// example, with only Connects[1] and Connects[3] set, (1, 4) returns 2. If sid is not
        /// below eid, it returns 0; an index outside the array throws.
        /// </summary>
        public int numofUnits(int sid, int eid)
        {
            int i;
            int nofUnts = 0;

            i = sid;
            if (sid < eid)
            {
                do
                {
                    if (Connects[i])
                    {
                        nofUnts++;
                    }
                    i++;
                } while (i < eid);
            }

            return nofUnts;
        }

    }

    /// <summary>
    /// Root object given to XmlSerializer, so its field names become the XML element names.
    /// Renaming a field stops files saved earlier from restoring that value.
    /// </summary>
    public class AppSettings
    {
        // Network Settings
        public NetworkSettings Network;

        // stations settings
        public StationSettings Stations;


        //コンストラクタ
        public AppSettings()
        {
            Network = new NetworkSettings();
            Stations = new StationSettings();
        }
    }

    /// <summary>
    /// Owns the current AppSettings instance. Load can replace it, so the shortcut properties read
    /// through Settings on every call, while references taken before Load still point at the old
    /// objects.
    /// </summary>
    public class CAppSettings
    {
        public AppSettings Settings;

        public CAppSettings()
        {
            Settings = new AppSettings();
        }

        //保存先のパスを取得
        public string Path
        {
            // Reading Path creates the settings folder, because GetAppDataPath creates it when
            // missing.
            get
            {
                return GetAppDataPath()
                       + System.IO.Path.DirectorySeparatorChar
                       + Application.ProductName
                       + ".setting";
            }
        }

        public NetworkSettings Network
        {
            get
            {
                return Settings.Network;
            }
        }
        public TcpSettings Tcp
        {
            get
            {
                return Settings.Network.Tcp;
            }
        }
        public ComSettings Com
        {
            get
            {
                return Settings.Network.Com;
            }
        }
        public UsbSettings Usb
        {
            get
            {
                return Settings.Network.Usb;
            }
        }
        public StationSettings Stations
        {
            get
            {
                return Settings.Stations;
            }
        }

        // limitations
        public int MaxUnitId
        {
            // Highest valid unit id: 247 for serial and TCP and 99 for USB, one less than
            // NetworkSettings.MaxUnits.
            get
            {
                if (Settings.Network.selectNetwork != NetworkSettings.NetworkType.Usb)
                {
                    return 247;
                }
                return 99;
            }
        }


        //設定ファイルが格納されているフォルダを取得
        public String GetAppDataPath()
        {
            //アプリ専用のApplicationDataのパス
            String basePath = Environment.GetFolderPath(
                Environment.SpecialFolder.ApplicationData);
            //会社名と製品名を取得
            String companyName = Application.CompanyName;
            // The folder is the roaming application data path followed by the company and product
            // names that Application reports from the assembly attributes.
            String productName = Application.ProductName;

            //会社名、製品名を組み合わせる
            String appPath = String.Format(
                "{0}" + System.IO.Path.DirectorySeparatorChar + "{1}" +
                System.IO.Path.DirectorySeparatorChar + "{2}",
                basePath, companyName, productName);

            //フォルダが存在しない時は作成する（会社名）
            if (!System.IO.Directory.Exists(appPath))
            {
                // CreateDirectory also creates any missing parent folders, so a missing company
                // folder is handled too.
                System.IO.Directory.CreateDirectory(appPath);
            }

            return appPath;
        }


        //XML形式で保存
        public bool Save()
        {
            // Overwrites the settings file with the current Settings serialized as XML. A failure
            // is reported through AppResource.ErrorMsgBox and returns false, and the writer is
            // closed in either case.
            StreamWriter x;

            bool flg = false;
            x = null;
            try
            {
                //ファイルを開く
                x = new StreamWriter(Path, false);
                //XmlSerializerオブジェクトを作成
                XmlSerializer serializer =
                    new XmlSerializer(typeof(AppSettings));
                //シリアル化し、XMLファイルに保存する
                serializer.Serialize(x, Settings);
                flg = true;
            }
            catch (Exception e)
            {
                AppResource.ErrorMsgBox("STR_FAIL_SAVE_APPCONFIG", e.Message);
            }
            finally
            {
                if (x != null)
                {
                    x.Close();
                }
            }

            return flg;
        }
        //XMLファイルから読み込んで復元
        public bool Load()
        {
            // Builds the same path as the Path property. A missing file returns false and keeps
            // the current Settings. A read or parse failure is reported and returns false without
            // assigning Settings.
            FileStream fs = null;
            FileInfo fi = new FileInfo(
                GetAppDataPath()
                + System.IO.Path.DirectorySeparatorChar
                + Application.ProductName
                + ".setting");
            bool flg=false;

            XmlSerializer objSerializer=null;

            fs = null;
            try
            {
                if (fi.Exists)
                {
                    fs = fi.OpenRead();
                    objSerializer = new XmlSerializer(typeof(AppSettings));

                    // Deserialize builds a new AppSettings, so the previous object is replaced
                    // only after the whole file has parsed.
                    Settings = (AppSettings)objSerializer.Deserialize(fs);
                    flg = true;
                }
            }
            catch (Exception e)
            {
                AppResource.ErrorMsgBox("STR_FAIL_LOAD_APPCONFIG", e.Message);
            }
            finally
            {
                if (fs != null)
                {
                    fs.Close();
                }

                // Ensures that callers never see a null Settings after Load, whatever happened
                // above.
                if (Settings == null)
                {
                    Settings = new AppSettings();
                }
            }

            return flg;
        }    
    }

    /// <summary>
    /// Its resource manager serves localized strings from this form's own resources, which are
    /// looked up by name.
    /// </summary>
    public class frmAppResource : System.Windows.Forms.Form
    {

    #region Form リソース

        private ComponentResourceManager m_resources;

        /// <summary>
        /// If InitializeComponent or the resource manager fails, the half-built form is disposed
        /// before the exception leaves the constructor.
        /// </summary>
        public frmAppResource() : base()
        {
            bool isSuccess = false;
            try
            {
                InitializeComponent();
                m_resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAppResource));
                isSuccess = true;
            }
            finally
            {
                if (!isSuccess)
                {
                    this.Dispose(true);
                }
            }
        }

        public ComponentResourceManager getRresources()
        {
            return m_resources;
        }

        public string GetString(string resoceName)
        {
            // Returns null for an unknown name, as ResourceManager.GetString does.
            return m_resources.GetString(resoceName);
        }

        /// <summary>
        /// Replaces %s1 to %s4 in the looked-up text, one after another. An unknown resource name
        /// makes Replace throw, because the lookup returned null. For example, "Port %s1 at %s2"
        /// with "COM3" and "9600" gives "Port COM3 at 9600".
        /// </summary>
        public string FormatString(string resoceName,string s1, string s2, string s3, string s4)
        {
            string strValue;
            strValue = m_resources.GetString(resoceName);

            strValue = strValue.Replace("%s1", s1);
            strValue = strValue.Replace("%s2", s2);
            strValue = strValue.Replace("%s3", s3);
            strValue = strValue.Replace("%s4", s4);
            return strValue;
        }
        public string FormatString(string resoceName, string s1, string s2, string s3)
        {
            string strValue;
            strValue = m_resources.GetString(resoceName);

            strValue = strValue.Replace("%s1", s1);
            strValue = strValue.Replace("%s2", s2);
            strValue = strValue.Replace("%s3", s3);
            return strValue;
        }
        public string FormatString(string resoceName, string s1, string s2 )
        {
            string strValue;
            strValue = m_resources.GetString(resoceName);

            strValue = strValue.Replace("%s1", s1);
            strValue = strValue.Replace("%s2", s2);
            return strValue;
        }

        /// <summary>
        /// This single-argument form replaces every plain "%s", a different placeholder from the
        /// numbered ones used above.
        /// </summary>
        public string FormatString(string resoceName,string strValue1)
        {
            string strValue;

            strValue = m_resources.GetString(resoceName);
            strValue = strValue.Replace("%s", strValue1);
            return strValue;
        }

    #endregion

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmAppResource));
            this.SuspendLayout();
            // 
            // $this
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "frmAppResource";
            this.ResumeLayout(false);

        }
        /// <summary>
        /// With disposing true, the components container is released first and the Form base
        /// afterwards; the finally block makes the base run even if the first step throws.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    disposeComponents();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void disposeComponents()
        {
            // components stays null unless a container is assigned, so this check skips disposal
            // in that case.
            if (components != null)
            {
                components.Dispose();
            }
        }
        private System.ComponentModel.Container components = null;

    }


}
