/*
 * Shows a small topmost waiting window with a centred message and closes it on request. A static
 * field holds the one window opened here, so ShowForm closes any earlier one first and CloseForm
 * can reach it later.
 */
using System.Drawing;
using System.Windows.Forms;

namespace DalvaTec
{
    /// <summary>
    /// 請稍候: one modeless window at a time, shown while a call runs and closed when it completes.
    /// </summary>
    public class WaitingForm : Form
    {
        private static WaitingForm form;

        public static void ShowForm(string msg)
        {
            // Without this close, a second ShowForm would overwrite the field and leave the
            // earlier window open with no way to close it.
            CloseForm();
            form = new WaitingForm
            {
                Text = "請稍候",
                ClientSize = new Size(300, 80),
                StartPosition = FormStartPosition.CenterScreen,
                FormBorderStyle = FormBorderStyle.FixedToolWindow,
                ControlBox = false,
                TopMost = true
            };
            // A null or empty msg falls back to the default text.
            form.Controls.Add(new Label { Text = string.IsNullOrEmpty(msg) ? "資料處理中，請稍候..." : msg, Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter });
            form.Show();
        }

        public static void CloseForm()
        {
            if (form != null)
            {
                form.Close();
                // Clearing the field makes a repeated CloseForm do nothing.
                form = null;
            }
        }
    }
}
