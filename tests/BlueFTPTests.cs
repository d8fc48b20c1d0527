/*
 * Drives the BlueFTP windows and helpers the way a user and a server would: the column chooser
 * dialog, the form size tracker backed by the registry, resource strings, build information, the
 * web version check and the language entries. Dialogs are answered through Answer from inside
 * their own message loop. The size test keeps its values under a fresh registry key and deletes
 * that tree at the end. The version check runs a one-shot local HTTP server and pumps messages
 * until a message box has been answered.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Net;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using BlueDorvidorGUI;
using BlueFTP;
using BlueShared;
using Microsoft.Win32;
using Xunit;

namespace Tests
{
    public class BlueFTPTests
    {
        [Fact]
        public void ColumnChooserButtonsAndResult()
        {
            // Eleven columns, none checked at start; defaults is the set the default button should
            // check.
            ColumnHeader[] columns = Enumerable.Range(0, 11).Select(i => new ColumnHeader { Text = "C" + i }).ToArray();
            bool[] start = new bool[11];
            bool[] defaults = { true, true, true, false, false, true, false, false, false, false, true };
            using (Details_FORM form = new Details_FORM(columns, start))
            {
                using (new Answer(f =>
                {
                    CheckedListBox list = (CheckedListBox)f.Controls["ChkList"];
                    // The helper presses a named button and reads back the check state of all 11
                    // items.
                    Func<string, bool[]> click = name =>
                    {
                        ((Button)f.Controls[name]).PerformClick();
                        return Enumerable.Range(0, 11).Select(list.GetItemChecked).ToArray();
                    };
                    Assert.True(click("BtnSelectAll").All(c => c));
                    // Clear all leaves column 0 checked, and invert keeps it checked as well, so
                    // the first column can never be hidden.
                    Assert.Equal(new[] { true }.Concat(new bool[10]), click("BtnClearAll"));
                    Assert.Equal(defaults, click("BtnDefault"));
                    Assert.Equal(defaults.Select((c, i) => i == 0 || !c), click("BtnInvert"));
                    // Unchecking item 0 directly is undone at once.
                    list.SetItemChecked(0, false);
                    Assert.True(list.GetItemChecked(0));
                    f.CancelButton.PerformClick();
                }))
                {
                    form.ShowDialog();
                }
                // Cancel leaves ColumnStat null.
                Assert.Null(form.ColumnStat);
            }
            using (Details_FORM form = new Details_FORM(columns, start))
            {
                using (new Answer(f => { ((Button)f.Controls["BtnDefault"]).PerformClick(); f.AcceptButton.PerformClick(); }))
                {
                    form.ShowDialog();
                }
                // OK after the default button returns exactly the defaults.
                Assert.Equal(defaults, form.ColumnStat);
            }
            // The array handed to the form is never written to.
            Assert.All(start, c => Assert.False(c));
        }

        [Fact]
        public void FormSizeTrackerRestoresBoundsButNotMinimized()
        {
            // A key named by a new GUID below the test key keeps runs apart; the outer wrapper
            // opens Software\BlueDorvidorTests and the inner one creates the child key.
            CRegKeyBT key = new CRegKeyBT(new CRegKeyBT(new[] { "Software", "BlueDorvidorTests" }), new[] { Guid.NewGuid().ToString("N") });
            Rectangle bounds = new Rectangle(40, 50, 320, 240);
            using (Form form = new Form())
            {
                new FormSizeTracker(form, key, true);
                form.Show();
                // DoEvents lets the form handle its show and resize messages, so the tracker sees
                // them before the next step.
                Application.DoEvents();
                form.Bounds = bounds;
                Application.DoEvents();
                form.Close();
            }
            // Closing stored the width 320 under the value ww.
            Assert.Equal(320, key.getDWord("ww", -1));
            using (Form form = new Form())
            {
                new FormSizeTracker(form, key, true);
                form.Show();
                Application.DoEvents();
                // A second form on the same key gets the saved bounds back.
                Assert.Equal(bounds, form.Bounds);
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                // This form is closed while minimized; the third form shows that the minimized
                // state was not stored.
                form.WindowState = FormWindowState.Minimized;
                Application.DoEvents();
                form.Close();
            }
            using (Form form = new Form())
            {
                new FormSizeTracker(form, key, true);
                // The form is never shown, yet its size is already restored and its state is
                // Normal, so the restore happens when the tracker is built.
                Assert.Equal(FormWindowState.Normal, form.WindowState);
                Assert.Equal(bounds.Size, form.Size);
            }
            // Removes the test key with every child key.
            Registry.CurrentUser.DeleteSubKeyTree(@"Software\BlueDorvidorTests");
        }

        [Fact]
        public void ResourceStrings()
        {
            ResourceManagerHelper strings = new ResourceManagerHelper("BlueFTP.Strings");
            // The count picks the singular or the plural: 1 file, 3 files.
            Assert.Equal("1 file", strings.CountString(1, "Files"));
            Assert.Equal("3 files", strings.CountString(3, "Files"));
            // The verbatim literal holds a backslash and an n, so FormatMex leaves that escape as
            // it stands; Version(2, 1) prints as 2.1.
            Assert.Equal(@"A new version of X is available: 2.1.\nOpen the download page?",
                strings.FormatMex("NewVersionFound", new object[] { "X", new Version(2, 1) }));
            Assert.Equal("No new version is available.", strings.GetString("NewVersionNone"));
        }

        [Fact]
        public void ExecutableInfoFromBuildFile()
        {
            Assert.Equal("BlueFTP v2.0.0.0", ExecutableInfo.NameVersion);
            Assert.Equal("BlueFTP", ExecutableInfo.TinyName);
            Assert.NotEmpty(ExecutableInfo.Comment);
        }

        // Serves text as the newest version on the VersionUrl of App.config, then runs the check as
        // the UI thread would; returns the text of the message box shown, or null.
        static string CheckVersion(string served, bool suppress)
        {
            string shown = null;
            // The listener answers a single request on the thread pool, sending served as the
            // whole body.
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:18731/");
            listener.Start();
            ThreadPool.QueueUserWorkItem(_ =>
            {
                try
                {
                    // GetContext throws HttpListenerException when listener.Close below runs
                    // before any request has come, and that ends this work item quietly.
                    HttpListenerContext request = listener.GetContext();
                    byte[] body = Encoding.ASCII.GetBytes(served);
                    request.Response.OutputStream.Write(body, 0, body.Length);
                    request.Response.Close();
                }
                catch (HttpListenerException)
                {
                    // Closed before any request came.
                }
            });
            // A Windows Forms context on this thread lets the check post its message box back
            // here, as it would on the UI thread.
            SynchronizationContext.SetSynchronizationContext(new WindowsFormsSynchronizationContext());
            using (new Answer(f =>
            {
                Assert.Equal(ExecutableInfo.FullName, f.Text);
                // The text shown is read from the box's private field msgbox_text, and No closes
                // the box.
                shown = (string)f.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(f);
                f.DialogResult = DialogResult.No;
            }))
            {
                WebVersion.Check(new ResourceManagerHelper("BlueFTP.Strings"), suppress);
                // Messages are pumped for at most 300 rounds of 10 ms, about 3 seconds, or until a
                // box has been answered.
                for (int i = 0; i < 300 && shown == null; i++)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
            }
            // Closing the listener also releases a worker still waiting in GetContext.
            listener.Close();
            return shown;
        }

        [Fact]
        public void VersionCheckTellsOfNewerVersionOnly()
        {
            // A newer version is announced even with a trailing newline, and the line break in the
            // box is CRLF.
            Assert.Equal("A new version of BlueFTP is available: 2.1.0.0.\r\nOpen the download page?", CheckVersion("2.1.0.0\n", false));
            // With suppress set, an up-to-date version shows no box at all, so null comes back
            // after the wait.
            Assert.Null(CheckVersion("1.0", true));
            Assert.Equal("No new version is available.", CheckVersion("1.0", false));
            // Text that is not a version is handled like no new version.
            Assert.Equal("No new version is available.", CheckVersion("no version", false));
        }

        [Fact]
        public void LanguageEntries()
        {
            // initialize sets the system language, which the default entry shows in its display
            // name.
            CLanguage.initialize("it");
            Assert.Equal("(default: italiano)", new CLanguage("").DisplayName);
            CLanguage german = new CLanguage("de");
            Assert.Equal("Deutsch (de)", german.ToString());
            // Equals with a string compares the code case-sensitively: de matches, DE does not.
            Assert.True(german.Equals("de"));
            Assert.False(german.Equals("DE"));
            // Two entries with the same code are equal.
            Assert.True(german.Equals(new CLanguage("de")));
        }
    }
}
