/*
 * Exercises the main window end to end. Each test gets a newly shown MyForm from ShowForm, which
 * CloseForm disposes afterwards. Tests reach the form's private controls, provider and delegate
 * through Field and press its buttons with PerformClick. Work that finishes later is awaited with
 * WaitUntil, which keeps pumping messages so that timers, invoked updates and modal dialogs can
 * run on the test thread. Expected values come from ProviderTests.Matches, so the search and
 * download checks follow the catalogue file rather than fixed numbers.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using InterfaceLib;
using NUnit.Framework;

namespace SearchnDownload.Tests
{
    /// <summary>
    /// Drives the real main window; its controls and provider are private, so they are read by
    /// name.
    /// </summary>
    [TestFixture]
    public class MyFormTests
    {
        MyForm form;

        /// <summary>
        /// GetField only finds private fields declared on owner's own runtime type, not on its base
        /// classes. A wrong name makes GetValue throw NullReferenceException, and a wrong T throws
        /// InvalidCastException.
        /// </summary>
        internal static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        /// <summary>
        /// Pumps the window's messages until done is true or the seconds run out.
        /// </summary>
        internal static bool WaitUntil(Func<bool> done, int seconds)
        {
            DateTime end = DateTime.Now.AddSeconds(seconds);
            // done is tested before the deadline, so a condition that is already true returns true
            // at once, even with seconds of 0.
            while (!done())
            {
                if (DateTime.Now > end)
                    return false;
                // DoEvents lets the form's timers, Invoke calls from worker threads and painting
                // run on this thread; without it, a wait on state the UI updates could only time
                // out.
                Application.DoEvents();
                // Polls every 50 ms, so a 30 s wait checks the condition about 600 times.
                Thread.Sleep(50);
            }
            return true;
        }

        [SetUp]
        public void ShowForm()
        {
            form = new MyForm();
            form.Show();
            // One pass of the message queue lets the newly shown form handle its first messages
            // before a test reads its controls.
            Application.DoEvents();
        }

        [TearDown]
        public void CloseForm()
        {
            // Disposing closes the window and its controls, so no state carries over between
            // tests.
            form.Dispose();
        }

        [Test]
        public void StartLoadsResourcesAndCreatesTheProvider()
        {
            Assert.IsNotNull(form.Icon);
            Assert.IsNotNull(Field<Button>(form, "btnSeePreview").BackgroundImage);
            // The provider is checked only through the interface the form uses.
            Assert.IsInstanceOf<IVideoSearch>(Field<object>(form, "obj"));
        }

        [Test]
        public void SearchFillsThePreviewPanelWithCaptionedResults()
        {
            Field<TextBox>(form, "tbKeywords").Text = "guitar";
            // A maximum of 4 means the panel should show only the first four guitar matches, in
            // catalogue order.
            Field<TextBox>(form, "tbMaxResults").Text = "4";
            Field<Button>(form, "btnSeePreview").PerformClick();
            // Waits up to 30 s for the status label's finished text before reading the panel.
            Assert.IsTrue(WaitUntil(() => Field<Label>(form, "lblPreviewStatus").Text == "结果显示", 30));
            // fields[1] is the title column. Cast throws if the panel holds anything other than
            // PreviewControl.
            CollectionAssert.AreEqual(ProviderTests.Matches("guitar").Take(4).Select(fields => fields[1]),
                Field<Panel>(form, "previewPanel").Controls.Cast<PreviewControl>().Select(pc => pc.caption));
        }

        [Test]
        public void DownloadAllBeforeAnySearchDownloadsTheResultsAndShowsTheCurrentPicture()
        {
            Assert.IsNotNull(Field<ArrayList>(form, "searchResults"));
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // A fresh temporary folder with a trailing separator is set directly; the finally
            // block deletes it with its contents.
            typeof(MyForm).GetField("folderPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, folder + Path.DirectorySeparatorChar);
            IVideoSearch obj = Field<IVideoSearch>(form, "obj");
            // A download already running (GoDownload, without the callback's message box): it
            // takes the queued results, and none is started.
            Delegate download = Field<Delegate>(form, "delDownloadVideos");
            // DynamicInvoke passes no arguments, so the delegate must take none. A background
            // thread keeps the test thread free to pump messages.
            Thread worker = new Thread(() => download.DynamicInvoke());
            worker.IsBackground = true;
            worker.Start();
            // Controls touched off the UI thread throw, as under a debugger in .NET.
            Control.CheckForIllegalCrossThreadCalls = true;
            PictureBox pbCurrentFile = Field<PictureBox>(form, "pbCurrentFile");
            bool pictureShown = false;
            // Invalidated fires whenever the picture box is asked to repaint; the flag records
            // whether an image was present at that moment.
            pbCurrentFile.Invalidated += (sender, e) => pictureShown = pbCurrentFile.Image != null;
            try
            {
                // The click below must come after the worker has raised the flag, or the two would
                // race.
                Assert.IsTrue(WaitUntil(() => obj.isDownloadInProgress, 5));
                Field<TextBox>(form, "tbKeywords").Text = "piano";
                Field<Button>(form, "btnDownloadAll").PerformClick();
                List<string[]> piano = ProviderTests.Matches("piano");
                ListBox listBoxQueue = Field<ListBox>(form, "listBoxQueue");
                // Waits for three entries; the next check ties that count to the number of piano
                // matches.
                Assert.IsTrue(WaitUntil(() => listBoxQueue.Items.Count == 3, 30));
                CollectionAssert.AreEqual(piano.Select(fields => "http://www.youtube.com/watch?v=" + fields[0]), listBoxQueue.Items);
                // Each title needs a file named title(anything).flv whose length equals the size
                // column, fields[3].
                Assert.IsTrue(WaitUntil(() => piano.All(fields => Directory.GetFiles(folder, fields[1] + "(*).flv")
                    .Any(f => new FileInfo(f).Length == long.Parse(fields[3]))), 30));
                // The picture timer fires every 5 s.
                Assert.IsTrue(WaitUntil(() => pictureShown, 10));
            }
            finally
            {
                Control.CheckForIllegalCrossThreadCalls = false;
                // Clearing the flag ends the worker's Download. Join waits at most 5 s, and its
                // result is ignored.
                obj.isDownloadInProgress = false;
                worker.Join(5000);
                Directory.Delete(folder, true);
            }
        }

        [Test]
        public void CancellingTheFolderDialogQueuesNothingAndLeavesEachDownloadButtonUsable()
        {
            Field<TextBox>(form, "tbKeywords").Text = "piano";
            Field<TextBox>(form, "tbUrl").Text = "http://www.youtube.com/watch?v=" + ProviderTests.Matches("piano")[0][0];
            Field<Button>(form, "btnSeePreview").PerformClick();
            Assert.IsTrue(WaitUntil(() => Field<Label>(form, "lblPreviewStatus").Text == "结果显示", 30));
            // Checking the first preview gives Download Selected one item to work on.
            Field<CheckBox>(Field<Panel>(form, "previewPanel").Controls[0], "checkBox").Checked = true;
            // Closes the folder dialog, as its Cancel button does.
            System.Windows.Forms.Timer cancel = new System.Windows.Forms.Timer();
            cancel.Interval = 200;
            // Every 200 ms, closes each open form except the main window. ToArray takes a copy
            // first, because closing a form changes Application.OpenForms.
            cancel.Tick += (sender, e) => { foreach (Form open in Application.OpenForms.Cast<Form>().Where(open => open != form).ToArray()) open.Close(); };
            cancel.Start();
            try
            {
                foreach (string name in new string[] { "btnDownloadSelected", "btnDownloadAll", "btnDownloadUrl" })
                {
                    // PerformClick returns only after the handler and any modal dialog it opens
                    // have finished, so the Enabled check sees the state left after cancelling.
                    Field<Button>(form, name).PerformClick();
                    Assert.IsTrue(Field<Button>(form, name).Enabled, name);
                }
                // A count of zero shows that none of the three cancelled clicks queued anything.
                Assert.AreEqual(0, Field<IVideoSearch>(form, "obj").downloadQueue.Count);
            }
            finally
            {
                cancel.Dispose();
            }
        }
    }
}
