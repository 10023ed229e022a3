/*
 * Shows a small always-on-top message window on its own background STA thread, so the caller keeps
 * running while the window is open. Show closes any earlier window, builds the form and keeps it
 * in frmMsg. Close takes that form from frmMsg and closes it on the form's own thread.
 */
using System.Threading;
using System.Windows.Forms;

namespace NorriDex
{
    /// <summary>
    /// 呼び出し元をブロックしないメッセージボックス
    /// </summary>
    public class AsyncMessageBox
    {
        public static int PrimaryThreadId;

        private Form frmMsg = null;

        public void Show(string message, string detail)
        {
            Close();

            Form frm = new Form();
            Label lbMessage = new Label();
            Button btnOK = new Button();

            lbMessage.AutoSize = true;
            lbMessage.Padding = new Padding(12);
            lbMessage.Text = message;
            if (detail != null && detail != "")
            {
                lbMessage.Text += "\r\n\r\n" + AppResource.GetString("STR_DETAILS_OF_ERROR") + "\r\n" + detail;
            }
            btnOK.Text = "OK";
            btnOK.Dock = DockStyle.Bottom;
            btnOK.DialogResult = DialogResult.OK;
            frm.Controls.Add(lbMessage);
            frm.Controls.Add(btnOK);
            frm.AcceptButton = btnOK;
            frm.AutoSize = true;
            frm.Font = AppConfig.AppFont;
            frm.FormBorderStyle = FormBorderStyle.FixedDialog;
            frm.MaximizeBox = false;
            frm.MinimizeBox = false;
            frm.StartPosition = FormStartPosition.CenterScreen;
            frm.Text = AppConfig.strProductTitle;
            frm.TopMost = true;
            frmMsg = frm;

            // ShowDialog runs a message loop on this new thread, so the form must be closed from
            // that thread. The form is disposed when the dialog returns.
            Thread thread = new Thread(delegate() { frm.ShowDialog(); frm.Dispose(); });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public void Close()
        {
            // The field is cleared first, so a second Close or Show does not touch the same form
            // again.
            Form frm = frmMsg;
            frmMsg = null;
            if (frm != null)
            {
                frm.Shown += delegate { frm.Close(); };    // ウィンドウ作成前なら表示後に閉じる
            }
            if (frm != null && frm.IsHandleCreated)
            {
                // Once the window handle exists, the close is posted to the form's thread. Before
                // that, the Shown handler above closes the window.
                frm.BeginInvoke(new MethodInvoker(frm.Close));
            }
        }
    }
}
