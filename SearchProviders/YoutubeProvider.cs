/*
 * Searches a video feed and downloads selected videos to disk. Search pages through the Atom feed
 * and returns YoutubeFields records, which a caller can put on downloadQueue. Download then blocks
 * in a polling loop that drains the queue, scrapes each watch page for the video parameters and
 * streams the file into folderPath. That loop and the two progress getters share StartPosition,
 * fileSize and completedFiles. Clearing isDownloadInProgress ends the current transfer and then
 * the loop.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Net;
using System.IO;
using System.Xml;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Threading;
using SearchnDownload;

namespace SearchProviders
{
    /// <summary>
    /// Download reads only youtubeURI and thumbnailURI; the saved file name comes from the watch
    /// page's title meta tag, not from title.
    /// </summary>
    public struct YoutubeFields
    {
        public string youtubeURI;
        public string thumbnailURI;
        public string title;
    }

    public class YoutubeProvider : IVideoSearch
    {

        /// <summary>
        /// Search returns this same list instance, so a later Search clears the results an earlier
        /// caller received.
        /// </summary>
        ArrayList searchResults = new ArrayList();
        /// <summary>
        /// Synchronized so items can be enqueued while Download dequeues; entries are boxed
        /// YoutubeFields.
        /// </summary>
        private Queue _downloadQueue = Queue.Synchronized(new Queue());
        /// <summary>
        /// Volatile so a change made on another thread is seen by Download, which checks it between
        /// chunks and between items.
        /// </summary>
        private volatile bool _isDownloadInProgress = false;
        private volatile bool _isSearchInProgress = false;
        private string _currentlyDownloadingURI;
        /// <summary>
        /// StartPosition is both the bytes written so far and the next write offset; fileSize and
        /// EndPosition hold the response's ContentLength, which is -1 when the server sends none.
        /// </summary>
        private long fileSize, EndPosition, StartPosition;
        public string currentlyDownloadingURI
        {
            get
            {
                return _currentlyDownloadingURI;
            }
        }

        public Queue downloadQueue
        {
            get
            {
                return _downloadQueue;
            }
        }

        public bool isDownloadInProgress
        {
            get
            {
                return _isDownloadInProgress;
            }
            set
            {
                _isDownloadInProgress = value;
            }
        }

        public bool isSearchInProgress
        {
            get
            {
                return _isSearchInProgress;
            }
            set
            {
                _isSearchInProgress = value;
            }
        }


        int toDownload, downloaded;


        public int getOverallPercentage()
        {
            if (_downloadQueue != null && fileSize > 0)
            {
                // Averages per-file percentages: the current file's share plus 100 for each
                // finished file, divided by all files in the run, where +1 is the item already
                // dequeued. Example: one done, the current one half done and two queued gives (50
                // + 100) / (2 + 1 + 1) = 37.
                return (Int32)((((double)(StartPosition * 100) / fileSize + completedFiles * 100) / (_downloadQueue.Count + completedFiles + 1)));
            }
            else
            {
                return 0;
            }

        }

        public int getCurrentPercentage()
        {
            if (fileSize > 0)
            {
                // Integer division truncates, so 4,999 of 10,000 bytes gives 49.
                return (Int32)((StartPosition * 100) / (fileSize));
            }
            return 0;
        }

        /// <summary>
        /// Finished files in the current Download run; reset when the run starts.
        /// </summary>
        double completedFiles = 0;


        public void Download(string folderPath)
        {
            string token, video_id, lang, sURI, title;
            int bytesSize = 0;
            HttpWebResponse theRes = null;
            Stream fsFileOut = null;
            YoutubeFields youtubeObj = new YoutubeFields();
            // Progress counters restart for each run.
            StartPosition = 0;
            completedFiles = 0;
            isDownloadInProgress = true;
            while (true)
            {
                try
                {
                    if (_downloadQueue.Count > 0)
                    {
                        youtubeObj = (YoutubeFields)_downloadQueue.Dequeue();
                        // The item is already dequeued when the stop flag is checked, so on a stop
                        // it is dropped rather than left in the queue.
                        if (isDownloadInProgress == false)
                        {
                            break;
                        }
                        _currentlyDownloadingURI = youtubeObj.thumbnailURI;


                        // The first request fetches the watch page HTML; the video URL is built
                        // from values embedded in it.
                        HttpWebRequest theReq = (HttpWebRequest)WebRequest.Create(youtubeObj.youtubeURI);
                        theReq.Method = "GET";
                        theReq.Credentials = CredentialCache.DefaultCredentials;
                        theRes = (HttpWebResponse)theReq.GetResponse();
                        StreamReader theResStream = new StreamReader(theRes.GetResponseStream());
                        string theResBody = theResStream.ReadToEnd();
                        theRes.Close();

                        // 18 is the length of "/watch_fullscreen?", so sURI begins with the query
                        // text after that marker.
                        int startIdx = theResBody.IndexOf("/watch_fullscreen?") + 18;
                        int endIdx = theResBody.IndexOf("var watchGamUrl =") - 18;
                        sURI = theResBody.Substring(startIdx, endIdx - startIdx).Trim();


                        // Each value runs from just after its key ("&t=" and "&l=" are 3
                        // characters, "&video_id=" is 10) up to the next '&'.
                        startIdx = sURI.IndexOf("&t=") + 3;
                        endIdx = sURI.IndexOf("&", startIdx + 1);
                        token = sURI.Substring(startIdx, (endIdx - startIdx));

                        startIdx = sURI.IndexOf("&video_id=") + 10;
                        endIdx = sURI.IndexOf("&", startIdx + 1);
                        video_id = sURI.Substring(startIdx, (endIdx - startIdx));

                        startIdx = sURI.IndexOf("&l=") + 3;
                        endIdx = sURI.IndexOf("&", startIdx + 1);
                        lang = sURI.Substring(startIdx, (endIdx - startIdx));

                        // The three scraped values form the request for the video file itself.
                        sURI = string.Format("http://www.youtube.com/get_video?video_id={0}&l={1}&t={2}&fmt=18", video_id, lang, token);

                        // 28 is the length of the title meta tag prefix, so title is the content
                        // attribute up to the closing quote and bracket.
                        startIdx = theResBody.IndexOf("<meta name=\"title\" content=\"") + 28;
                        endIdx = theResBody.IndexOf("\">", startIdx + 1);
                        title = theResBody.Substring(startIdx, (endIdx - startIdx));

                        theReq = (HttpWebRequest)WebRequest.Create(sURI);
                        theReq.Method = "GET";
                        theRes = (HttpWebResponse)theReq.GetResponse();

                        fileSize = theRes.ContentLength;
                        bytesSize = 8192;
                        byte[] downBuffer = new byte[bytesSize];
                        Stream srStream = theRes.GetResponseStream();
                        // Appending the current time gives separate saves of one title different
                        // names; its colons, like every character in the pattern, then become
                        // spaces.
                        title = title + "(" + DateTime.Now + ")";
                        string Pattern = "[\\\\/:*?\"<>|]";
                        title = System.Text.RegularExpressions.Regex.Replace(title, Pattern, " ");
                        // folderPath is joined by plain concatenation, so it must end with a
                        // directory separator; FileMode.Create overwrites an existing file of that
                        // name.
                        fsFileOut = new FileStream(folderPath + title + ".flv", FileMode.Create);


                        EndPosition = fileSize;

                        int bytesRead;
                        do
                        {
                            bytesRead = srStream.Read(downBuffer, 0, bytesSize);
                            // With a known length the last chunk is trimmed so the file never
                            // grows past ContentLength; with -1 the loop ends only when Read
                            // returns 0 or the stop flag is cleared.
                            if (EndPosition > 0)
                            {
                                if ((StartPosition + bytesRead) > EndPosition)
                                    bytesRead = (int)(EndPosition - StartPosition);
                            }
                            // Writes at StartPosition, which equals the bytes already written to
                            // this file.
                            fsFileOut.Position = StartPosition;
                            fsFileOut.Write(downBuffer, 0, bytesRead);
                            StartPosition += bytesRead;


                            if (EndPosition > 0)
                            {
                                if (StartPosition >= EndPosition) break;
                            }

                        } while (bytesRead > 0 && isDownloadInProgress == true);
                        // Reached both on completion and on a stop request, so a stopped transfer
                        // leaves a partial file that is still counted in completedFiles.
                        fsFileOut.Close();
                        theRes.Close();
                        StartPosition = 0;
                        completedFiles++;

                    }
                    else
                    {
                        if (isDownloadInProgress == false)
                            break;
                        // Empty queue: poll once a second until items arrive or the stop flag is
                        // cleared.
                        Thread.Sleep(1000);
                    }
                }
                catch (System.Exception e)
                {
                    // Any failure skips only the current item; the loop then continues with the
                    // next queued entry. What the item left open is closed, and the next file starts
                    // at offset 0.
                    if (fsFileOut != null)
                        fsFileOut.Close();
                    if (theRes != null)
                        theRes.Close();
                    StartPosition = 0;
                    MessageBox.Show(e.Message + ":" + youtubeObj.youtubeURI);
                }
            }

            // Reached only through a break, and each break happens only once isDownloadInProgress
            // is false.
            Thread.Sleep(500);
            isDownloadInProgress = false;
        }




        /// <summary>
        /// Blocks until max results are gathered, the feed returns no entries, start-index 999 is
        /// reached, or a request fails.
        /// </summary>
        public ArrayList Search(string keyWords, int max)
        {
            toDownload = max;
            downloaded = 0;
            XmlDocument xdSource = new XmlDocument();
            // Without a resolver the parser fetches no external DTDs or entities.
            xdSource.XmlResolver = null;
            string xnList = "//ns:entry";
            string uri = "ns:link[@type='text/html']/attribute::href";
            string thumb = "media:group/media:thumbnail/attribute::url";
            string title = "ns:title";
            // Null keywords become an empty query; escaping keeps spaces and '&' from breaking the
            // URL.
            string query = Uri.EscapeDataString(keyWords ?? string.Empty);
            YoutubeFields info = new YoutubeFields();

            isSearchInProgress = true;
            searchResults.Clear();
            while (isSearchInProgress == true)
            {
                try
                {
                    HttpWebRequest objReq;
                    // Fewer than 50 remaining are fetched in one final request; otherwise pages of
                    // 50 are taken.
                    if (toDownload < 50)
                    {
                        objReq = WebRequest.Create("http://gdata.youtube.com/feeds/api/videos?vq=" + query + "&start-index=" + (downloaded + 1) + "&max-results=" + toDownload)
                                                   as HttpWebRequest;
                        downloaded = downloaded + toDownload;
                        toDownload = 0;
                    }

                    else
                    {
                        // After 950 results only 49 more are requested, so the run stops at 999.
                        if (downloaded == 950)
                        {
                            objReq = WebRequest.Create("http://gdata.youtube.com/feeds/api/videos?vq=" + query + "&start-index=" + (downloaded + 1) + "&max-results=49")
                                                      as HttpWebRequest;
                            downloaded = downloaded + 49;

                        }
                        else
                        {
                            objReq = WebRequest.Create("http://gdata.youtube.com/feeds/api/videos?vq=" + query + "&start-index=" + (downloaded + 1) + "&max-results=50")
                                                      as HttpWebRequest;
                            downloaded = downloaded + 50;

                        }
                        toDownload = max - downloaded;
                    }

                    objReq.Method = "GET";
                    HttpWebResponse objResp = objReq.GetResponse() as HttpWebResponse;

                    // The whole body is read into a string before parsing.
                    xdSource.Load(  new StringReader(
                                                              new StreamReader(
                                                                   objResp.GetResponseStream()
                                                                              ).ReadToEnd()
                                                                                       )
                                    );
                    objResp.Close();

                    // Both managers share one name table: the "ns" prefix serves the link and
                    // title paths, "media" the thumbnail path.
                    XmlNamespaceManager nsmRssChannel = new XmlNamespaceManager(xdSource.NameTable);
                    nsmRssChannel.AddNamespace("ns", "http://www.w3.org/2005/Atom");

                    XmlNamespaceManager media = new XmlNamespaceManager(xdSource.NameTable);
                    media.AddNamespace("media", "http://search.yahoo.com/mrss/");

                    XmlNodeList xnlItems = xdSource.SelectNodes(xnList, nsmRssChannel);
                    // No entries means the feed has nothing past this offset.
                    if (xnlItems.Count == 0)
                        break;

                    foreach (XmlNode xnResult in xnlItems)
                    {
                        // A missing link, thumbnail or title node makes SelectSingleNode return
                        // null, so the dereference throws and the catch below ends the search.
                        info.youtubeURI = xnResult.SelectSingleNode(uri, nsmRssChannel).Value;
                        info.thumbnailURI = xnResult.SelectSingleNode(thumb, media).Value;
                        info.title = xnResult.SelectSingleNode(title, nsmRssChannel).InnerText;
                        // info is a struct, so Add boxes a copy, and reusing info for the next
                        // entry leaves earlier results unchanged.
                        searchResults.Add(info);

                    }
                    // 999 is the cap reached through the 950 branch.
                    if (toDownload <= 0 || downloaded == 999)
                        break;
                    continue;
                }
                catch (TimeoutException e)
                {
                    // Results gathered before the failure are still returned.
                    MessageBox.Show(e.Message + "The Search Results may not be comprehensive.");
                }
                catch (System.Exception ex)
                {
                    MessageBox.Show(ex.Message + "The Search Results may not be comprehensive.");
                }
                // Runs only after a failed pass (a successful one continues above), so a failed
                // request stops the loop instead of retrying.
                isSearchInProgress = false;
            }
            return searchResults;
        }
    }
}
