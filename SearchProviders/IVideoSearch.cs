using System.Collections;

namespace SearchnDownload
{
    /// <summary>
    /// What the main window calls on a search provider: search, a download queue worked off by
    /// Download, and the progress of that download.
    /// </summary>
    public interface IVideoSearch
    {
        bool isDownloadInProgress { get; set; }
        string currentlyDownloadingURI { get; }
        Queue downloadQueue { get; }
        int getCurrentPercentage();
        int getOverallPercentage();
        void Download(string folderPath);
        ArrayList Search(string keyWords, int max);
    }
}
