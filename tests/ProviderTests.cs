/*
 * Checks the search provider directly, as ProviderHelper creates it for ListofProviders.YOUTUBE.
 * Each test gets a new provider. Search tests compare the results with the entries Matches reads
 * from the catalogue file. Download tests run Download on a background worker and poll the target
 * folder with MyFormTests.WaitUntil. They then clear isDownloadInProgress and join the worker so
 * that its loop ends.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using NUnit.Framework;
using SearchProviders;

namespace SearchnDownload.Tests
{
    /// <summary>
    /// The provider as MyForm creates it, against the video service stand-in (stubs/server.py).
    /// </summary>
    [TestFixture]
    public class ProviderTests
    {
        IVideoSearch provider;

        /// <summary>
        /// The stand-in's catalogue entries (id, title, seconds, size) whose title holds word, in
        /// catalogue order.
        /// </summary>
        internal static List<string[]> Matches(string word)
        {
            // The catalogue is found three folders above the test assembly's location, so moving
            // the build output breaks every test that calls Matches.
            string folder = Path.GetDirectoryName(new Uri(typeof(ProviderTests).Assembly.CodeBase).LocalPath);
            // Lines starting with # are skipped. Only the title is lower-cased, so word must be
            // given in lower case. A line with no tab makes fields[1] throw.
            return File.ReadAllLines(Path.Combine(folder, "../../../stubs/catalogue.tsv"))
                .Where(line => !line.StartsWith("#")).Select(line => line.Split('\t'))
                .Where(fields => fields[1].ToLower().Contains(word)).ToList();
        }

        [SetUp]
        public void CreateProvider()
        {
            provider = (IVideoSearch)ProviderHelper.CreateProvider(ListofProviders.YOUTUBE);
        }

        [Test]
        public void SearchGivesMatchingCatalogueEntries()
        {
            ArrayList results = provider.Search("guitar", 3);
            List<string[]> expected = Matches("guitar");
            Assert.AreEqual(3, results.Count);
            // Result i must carry the watch address and title of catalogue entry i, plus a
            // thumbnail address that contains the entry's id.
            for (int i = 0; i < 3; i++)
            {
                YoutubeFields result = (YoutubeFields)results[i];
                Assert.AreEqual("http://www.youtube.com/watch?v=" + expected[i][0], result.youtubeURI);
                StringAssert.Contains(expected[i][0], result.thumbnailURI);
                Assert.AreEqual(expected[i][1], result.title);
            }
        }

        [Test]
        public void SearchPagesPastFiftyAndStopsAtTheLastMatch()
        {
            // Asking for 60 is satisfied only if the search goes past the first fifty. Asking for
            // 200 must stop at the number of matches.
            Assert.AreEqual(60, provider.Search("guitar", 60).Count);
            Assert.AreEqual(Matches("guitar").Count, provider.Search("guitar", 200).Count);
        }

        [Test]
        public void DownloadWritesTheVideoNamedAfterItsTitle()
        {
            // "Street party \o/ highlights": separators in a title become spaces.
            string[] video = Matches("street")[0];
            string name = video[1].Replace('\\', ' ').Replace('/', ' ');
            string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(folder);
            // The single result is queued before Download starts, so the worker finds it waiting.
            provider.downloadQueue.Enqueue(provider.Search("street", 1)[0]);
            Thread worker = new Thread(() => provider.Download(folder + Path.DirectorySeparatorChar));
            worker.IsBackground = true;
            worker.Start();
            try
            {
                string file = null;
                // The file path is captured inside the wait. A file counts only once its length
                // equals the catalogue size, so a partly written file is never opened.
                Assert.IsTrue(MyFormTests.WaitUntil(() =>
                    (file = Directory.GetFiles(folder, name + "(*).flv")
                        .FirstOrDefault(f => new FileInfo(f).Length == long.Parse(video[3]))) != null, 30));
                // The first three bytes must spell FLV, the signature at the start of a Flash
                // video file.
                using (StreamReader reader = new StreamReader(file))
                    Assert.AreEqual("FLV", new string(new char[] { (char)reader.Read(), (char)reader.Read(), (char)reader.Read() }));
            }
            finally
            {
                // Clearing the flag ends the worker's Download before the folder is deleted.
                provider.isDownloadInProgress = false;
                worker.Join(5000);
                Directory.Delete(folder, true);
            }
        }

        [Test]
        public void ClearingTheFlagEndsADownloadWithNothingQueued()
        {
            // Nothing is queued, so Download has no work and should only wait on the flag.
            Thread worker = new Thread(() => provider.Download(Path.GetTempPath()));
            worker.IsBackground = true;
            worker.Start();
            // Download must raise the flag itself, even with an empty queue.
            Assert.IsTrue(MyFormTests.WaitUntil(() => provider.isDownloadInProgress, 5));
            provider.isDownloadInProgress = false;
            // Join returning true within 5 s shows that clearing the flag alone ended the call.
            Assert.IsTrue(worker.Join(5000));
        }
    }
}
