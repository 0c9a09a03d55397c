using System;
using System.IO;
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
                            return;
                        }
                    }
                }
            };
            _timer.Start();
        }

        public void Dispose()
        {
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
}
