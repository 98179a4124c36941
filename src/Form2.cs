/*
 * Shows a titled window with a matching tray icon that is removed when the window closes.
 */
using System.Windows.Forms;

namespace TelroRia
{
    public class Form2 : Form
    {
        private NotifyIcon notifyIcon1;

        public Form2()
        {
            Text = "票助手";
            notifyIcon1 = new NotifyIcon();
            notifyIcon1.Text = "票助手";
            // Reuses the form's own icon, so tray and window match.
            notifyIcon1.Icon = Icon;
            notifyIcon1.Visible = true;
            FormClosed += Form2_FormClosed;
        }

        private void Form2_FormClosed(object sender, FormClosedEventArgs e)
        {
            notifyIcon1.Dispose();
        }
    }
}
