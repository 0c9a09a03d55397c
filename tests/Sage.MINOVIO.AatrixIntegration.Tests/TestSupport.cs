using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using Xunit;

// Windows Forms under Mono and Setup's static caches want one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Sage.MINOVIO.AatrixIntegration.Tests
{
    /// <summary>
    /// Answers each message box that opens while it lives: notes its caption and text, then clicks the named button.
    /// </summary>
    sealed class MessageBoxAnswer : IDisposable
    {
        /// <summary>
        /// A Windows Forms timer ticks on the UI thread, so it still fires inside the loop of a
        /// modal box that blocks the code under test. Boxes are polled every 100 ms.
        /// </summary>
        readonly Timer _timer = new Timer { Interval = 100 };

        public int Count { get; private set; }
        public string Caption { get; private set; }
        public string Text { get; private set; }

        public MessageBoxAnswer(string button)
        {
            _timer.Tick += delegate
            {
                foreach (Form form in Application.OpenForms)
                {
                    // Other open forms, such as the one under test, are skipped by their type
                    // name.
                    if (form.GetType().Name != "MessageBoxForm")
                        continue;
                    foreach (Control control in form.Controls)
                    {
                        if (control is Button && control.Text == button)
                        {
                            Count++;
                            Caption = form.Text;
                            Text = (string)form.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form);
                            ((Button)control).PerformClick();
                            // At most one box is answered per tick.
                            return;
                        }
                    }
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
            // Boxes opened after disposal stay unanswered.
            _timer.Dispose();
        }
    }

    /// <summary>
    /// A new empty folder, deleted with its content at the end of a test.
    /// </summary>
    sealed class TempFolder : IDisposable
    {
        public string Path { get; } = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "aatrix-test-" + Guid.NewGuid().ToString("N"));

        public TempFolder()
        {
            Directory.CreateDirectory(Path);
        }

        public void Dispose()
        {
            Directory.Delete(Path, true);
        }
    }

    /// <summary>
    /// The lines that the Aatrix Forms stand-in logs after this is made.
    /// </summary>
    sealed class ViewerLog
    {
        readonly string _path = Path.Combine(Setup.pathToAatrixApp, "AatrixForms.log");
        readonly int _start;

        public ViewerLog()
        {
            // Lines already in the log when this is made are skipped by Lines.
            _start = File.Exists(_path) ? File.ReadAllLines(_path).Length : 0;
        }

        /// <summary>Waits up to ten seconds for the viewer, started apart, to log a line that ends with the text.</summary>
        public string[] WaitFor(string lineEnd)
        {
            // 100 tries of 100 ms each. On timeout the lines are returned anyway, so callers must
            // check for the ending.
            for (int tries = 0; tries < 100 && !Lines().Any(line => line.EndsWith(lineEnd)); tries++)
                System.Threading.Thread.Sleep(100);
            return Lines();
        }

        public string[] Lines()
        {
            string[] all = File.Exists(_path) ? File.ReadAllLines(_path) : new string[0];
            return all.Skip(_start).ToArray();
        }
    }

    /// <summary>Opens a company in the host stand-in whose data folder is a new temporary folder.</summary>
    sealed class OpenCompany : IDisposable
    {
        public readonly TempFolder DataFolder = new TempFolder();

        public OpenCompany()
        {
            Environment.SetEnvironmentVariable(Sage.Data.CRE.CRESession.CompanyDataFolderSetting, DataFolder.Path);
        }

        public void Dispose()
        {
            // The setting is per process. Clearing it before deleting the folder leaves later
            // tests with no open company.
            Environment.SetEnvironmentVariable(Sage.Data.CRE.CRESession.CompanyDataFolderSetting, null);
            DataFolder.Dispose();
        }
    }
}
