using System;
using System.Collections;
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
            while (!done())
            {
                if (DateTime.Now > end)
                    return false;
                Application.DoEvents();
                Thread.Sleep(50);
            }
            return true;
        }

        [SetUp]
        public void ShowForm()
        {
            form = new MyForm();
            form.Show();
            Application.DoEvents();
        }

        [TearDown]
        public void CloseForm()
        {
            form.Dispose();
        }

        [Test]
        public void StartLoadsResourcesAndCreatesTheProvider()
        {
            Assert.IsNotNull(form.Icon);
            Assert.IsNotNull(Field<Button>(form, "btnSeePreview").BackgroundImage);
            Assert.IsInstanceOf<IVideoSearch>(Field<object>(form, "obj"));
        }

        [Test]
        public void SearchFillsThePreviewPanelWithCaptionedResults()
        {
            Field<TextBox>(form, "tbKeywords").Text = "guitar";
            Field<TextBox>(form, "tbMaxResults").Text = "4";
            Field<Button>(form, "btnSeePreview").PerformClick();
            Assert.IsTrue(WaitUntil(() => Field<Label>(form, "lblPreviewStatus").Text == "结果显示", 30));
            CollectionAssert.AreEqual(ProviderTests.Matches("guitar").Take(4).Select(fields => fields[1]),
                Field<Panel>(form, "previewPanel").Controls.Cast<PreviewControl>().Select(pc => pc.caption));
        }

        [Test]
        public void DownloadAllBeforeAnySearchSearchesAndQueuesTheResults()
        {
            Assert.IsNotNull(Field<ArrayList>(form, "searchResults"));
            typeof(MyForm).GetField("folderPath", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(form, Path.GetTempPath());
            IVideoSearch obj = Field<IVideoSearch>(form, "obj");
            // As if a download were running: it takes the queued results, and none is started.
            obj.isDownloadInProgress = true;
            try
            {
                Field<TextBox>(form, "tbKeywords").Text = "piano";
                Field<Button>(form, "btnDownloadAll").PerformClick();
                ListBox listBoxQueue = Field<ListBox>(form, "listBoxQueue");
                Assert.IsTrue(WaitUntil(() => listBoxQueue.Items.Count == 3, 30));
                string[] expected = ProviderTests.Matches("piano").Select(fields => "http://www.youtube.com/watch?v=" + fields[0]).ToArray();
                CollectionAssert.AreEqual(expected, listBoxQueue.Items);
                CollectionAssert.AreEqual(expected, obj.downloadQueue.ToArray().Cast<SearchProviders.YoutubeFields>().Select(yf => yf.youtubeURI));
            }
            finally
            {
                obj.isDownloadInProgress = false;
            }
        }
    }
}
