/*
 * Rewrites the system default locale's time and date formats, then uses a named mutex so only the
 * first process opens the main form, while later launches show a warning and exit.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Runtime.InteropServices;

namespace TelroRia
{
    static class Program
    {
        public const int LOCALE_SLONGDATE = 32;

        public const int LOCALE_SSHORTDATE = 31;

        public const int LOCALE_STIME = 4099;
        

        [DllImport("kernel32.dll")]
        public static extern int GetSystemDefaultLCID();

        [DllImport("kernel32.dll", EntryPoint = "SetLocaleInfoA")]
        public static extern int SetLocaleInfo(int Locale, int LCType, string lpLCData);



        //在窗体程序中的一个方法中调用上面的两个API方法就可以了：

        /// <summary>
        /// 设置日期时间格式
        /// </summary>
        public static void SetDateTimeFormat()
        {
            try
            {
                // 取得系统的 LCID 
                int iSysLCID = GetSystemDefaultLCID();
                // Each call replaces one format string for that locale; return values are not
                // checked, so only thrown exceptions reach the catch below.
                SetLocaleInfo(iSysLCID, LOCALE_STIME, "HH:mm:ss");
                SetLocaleInfo(iSysLCID, LOCALE_SSHORTDATE, "yyyy-MM-dd");
                SetLocaleInfo(iSysLCID, LOCALE_SLONGDATE, "yyyy-MM-dd");
            }
            catch (Exception e)
            {
                Console.WriteLine(e);
            }
            finally
            {
            }
        }



        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            // Runs before the mutex check, so a duplicate launch also rewrites the formats.
            SetDateTimeFormat();
            bool createdNew = false;
            // Requesting ownership on creation leaves createdNew false when another process
            // already holds this name.
            Mutex instance = new Mutex(true, "票助手", out createdNew);
            if (createdNew)
            {
                Application.EnableVisualStyles();
                Application.SetCompatibleTextRenderingDefault(false);
                Application.Run(new Form2());
                // Reached once the form's message loop ends, releasing ownership before the
                // process exits.
                instance.ReleaseMutex();
            }
            else
            {
                MessageBox.Show("票助手软件已经启动，请在电脑右下角查看！", "提示", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            
        }
    }
}
