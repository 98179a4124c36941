/*
 * Starts Program.Main on STA threads and finds its windows by title, checking that a second launch
 * only warns and that closing everything frees the named mutex; a second test checks the formats
 * SetDateTimeFormat writes.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace TelroRia.Tests
{
    public class ProgramTests
    {
        private static Thread StartMain()
        {
            // Main is private static, so reflection fetches it and invokes it with no arguments.
            MethodInfo main = typeof(Program).GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Thread thread = new Thread(() => main.Invoke(null, null));
            // WinForms needs a single-threaded apartment for its message loop.
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
            return thread;
        }

        private static Form WaitForForm(string text)
        {
            // Polls 300 times at 100 ms, about 30 seconds, before throwing.
            for (int i = 0; i < 300; i++)
            {
                Form form = Application.OpenForms.Cast<Form>().FirstOrDefault(f => f.Text == text);
                if (form != null)
                {
                    return form;
                }
                Thread.Sleep(100);
            }
            throw new TimeoutException(text);
        }

        [Fact]
        public void MainOpensOneWindowAndWarnsOnSecondLaunch()
        {
            Thread first = StartMain();
            Form window = WaitForForm("票助手");
            Assert.IsType<Form2>(window);

            Thread second = StartMain();
            Form warning = WaitForForm("提示");
            // The second launch must warn without opening another main window.
            Assert.Single(Application.OpenForms.OfType<Form2>());

            warning.Invoke((Action)warning.Close);
            // True within 10 seconds shows that Main returned once the warning closed.
            Assert.True(second.Join(10000));
            window.Invoke((Action)window.Close);
            Assert.True(first.Join(10000));
            // Succeeds only if both launches released the named mutex.
            Assert.True(new Mutex(false, "票助手").WaitOne(0));
        }

        [Fact]
        public void SetDateTimeFormatSetsTheThreeFormats()
        {
            // Clears leftover files so stale values cannot pass.
            foreach (string file in Directory.GetFiles("/tmp", "locale-2052-*"))
            {
                File.Delete(file);
            }
            Program.SetDateTimeFormat();
            Assert.Equal("HH:mm:ss", File.ReadAllText("/tmp/locale-2052-" + Program.LOCALE_STIME));
            Assert.Equal("yyyy-MM-dd", File.ReadAllText("/tmp/locale-2052-" + Program.LOCALE_SSHORTDATE));
            Assert.Equal("yyyy-MM-dd", File.ReadAllText("/tmp/locale-2052-" + Program.LOCALE_SLONGDATE));
        }
    }
}
