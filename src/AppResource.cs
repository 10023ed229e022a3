/*
 * Central helper for localized strings and message boxes. String lookups and formatting are
 * forwarded to one shared frmAppResource instance. Dialogs go either to a shared AsyncMessageBox
 * or to MessageBox.Show. The ShowMsgBox overloads funnel into two core variants, which pick
 * MessageBoxOptions by comparing the calling thread with AsyncMessageBox.PrimaryThreadId and
 * always use AppConfig.strProductTitle as the caption.
 */
using System.Windows.Forms;
using System.Threading;

namespace NorriDex
{
    public class AppResource
    {
        /// <summary>
        /// Created once when the class is first used and shared by every static lookup, so all
        /// GetString and FormatString calls read from this single instance.
        /// </summary>
        private static frmAppResource frmResource = new frmAppResource();
        /// <summary>
        /// One shared asynchronous error display; ErrorMsgDlg and ErrorMsgClose both act on this
        /// same instance.
        /// </summary>
        private static AsyncMessageBox AsyncMsgBox = new AsyncMessageBox();
        public AppResource()
        {

        }

        public static string GetString(string resoceName)
        {
            return frmResource.GetString(resoceName);
        }
        public static string FormatString(string resoceName, string s1, string s2, string s3, string s4)
        {
            return frmResource.FormatString(resoceName, s1, s2, s3, s4);
        }
        public static string FormatString(string resoceName, string s1, string s2, string s3)
        {
            return frmResource.FormatString(resoceName, s1, s2, s3);
        }
        public static string FormatString(string resoceName, string s1, string s2)
        {
            return frmResource.FormatString(resoceName, s1, s2);
        }
        public static string FormatString(string resoceName, string strValue1)
        {
            return frmResource.FormatString(resoceName, strValue1);
        }

        public static void ErrorMsgDlg(string Message, string Detail)
        {
            AsyncMsgBox.Show(Message, Detail);
        }
        public static void ErrorMsgClose()
        {
            AsyncMsgBox.Close();
        }
        public static System.Windows.Forms.DialogResult ErrorMsgBox(string MessageId, string Detail)
        {
            // MessageId is a resource key, not display text. It is resolved through GetString and
            // then shown with an OK button and the exclamation icon, with Detail appended as
            // ShowMsgBox describes.
            return ShowMsgBox(GetString(MessageId), Detail, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static System.Windows.Forms.DialogResult ErrorMsgBox(string MessageId)
        {
            // Same as above but without a Detail section, going through the three-argument
            // ShowMsgBox.
            return ShowMsgBox(GetString(MessageId), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
        }

        public static System.Windows.Forms.DialogResult ShowMsgBox(string Message, string Detail, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            MessageBoxOptions option;
            // Calls from any thread other than the recorded primary one get DefaultDesktopOnly, so
            // the box appears on the active desktop; the primary thread passes no options.
            if (Thread.CurrentThread.ManagedThreadId != AsyncMessageBox.PrimaryThreadId)
            {
                option = MessageBoxOptions.DefaultDesktopOnly;
            }
            else
            {
                option = 0;
            }
            // Null and empty Detail are treated alike and show only Message. Otherwise the text
            // becomes Message, a blank line, the localized STR_DETAILS_OF_ERROR heading, a line
            // break and then Detail.
            if (Detail != null && Detail != "")
            {
                return MessageBox.Show(Message + "\r\n" + "\r\n" + GetString("STR_DETAILS_OF_ERROR") + "\r\n" + Detail, AppConfig.strProductTitle, buttons, icon, MessageBoxDefaultButton.Button1, option);
            }
            else
            {
                return MessageBox.Show(Message, AppConfig.strProductTitle, buttons, icon, MessageBoxDefaultButton.Button1, option);
            }
        }
        
        /// <summary>
        /// Plain informational box with an OK button and no icon; Detail is appended as in the full
        /// overload when it is non-empty.
        /// </summary>
        public static System.Windows.Forms.DialogResult ShowMsgBox(string Message, string Detail)
        {
            return ShowMsgBox(Message, Detail, MessageBoxButtons.OK, MessageBoxIcon.None);
        } 
        
        public static System.Windows.Forms.DialogResult ShowMsgBox(string Message, System.Windows.Forms.MessageBoxButtons buttons, System.Windows.Forms.MessageBoxIcon icon)
        {
            // Same thread rule as the four-argument overload, expressed as two Show calls instead
            // of an options variable.
            if (Thread.CurrentThread.ManagedThreadId == AsyncMessageBox.PrimaryThreadId)
            {
                return MessageBox.Show(Message, AppConfig.strProductTitle, buttons, icon, MessageBoxDefaultButton.Button1);
            }
            return MessageBox.Show(Message, AppConfig.strProductTitle, buttons, icon, MessageBoxDefaultButton.Button1, MessageBoxOptions.DefaultDesktopOnly);
        }

        public static System.Windows.Forms.DialogResult ShowMsgBox(string Message)
        {
            return ShowMsgBox(Message, MessageBoxButtons.OK, MessageBoxIcon.None);
        }
        
    }
}
