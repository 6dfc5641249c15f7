/*
 * Runs the main window of a video search and download tool on one IVideoSearch provider, obj,
 * created in the Load handler. A search runs LoadPreview on a thread-pool thread through delegate
 * BeginInvoke and stores the results in searchResults. LoadPreviewCallBack then re-posts to the UI
 * thread and lays out one PreviewControl per result. The three download paths (checked results,
 * all results, a typed address) add YoutubeFields items to the provider's downloadQueue and to the
 * history list, then start GoDownload in the background when no download is in progress.
 * GoDownload creates two timers that poll the provider and marshal updates back with BeginInvoke,
 * and the provider's isDownloadInProgress flag gates starting, polling, cancelling and closing.
 */
using System;
using System.Collections;
using System.Windows.Forms;
using InterfaceLib;
using System.Threading;
using SearchProviders;

namespace SearchnDownload
{

    /// <summary>
    /// Main window. One search provider, obj, serves every search and download. The work runs on
    /// thread-pool threads and control updates are re-posted to the UI thread.
    /// </summary>
    public class MyForm : Form
    {
        //Query
        private string query;
        //Declare a delegate for the async call
        private delegate void SearchVideos();
        /// <summary>
        /// Bound to LoadPreview in MyForm_Load. Its two callers pass different callbacks:
        /// btnSeePreview_Click passes LoadPreviewCallBack to show thumbnails, and
        /// btnDownloadAll_Click passes DownloadAllCallBack to queue everything.
        /// </summary>
        private SearchVideos delSearchVideos;

        // declare a delegate for the async call
        private delegate void DownloadVideos();
        /// <summary>
        /// Bound to GoDownload in MyForm_Load. Each call to its BeginInvoke passes
        /// GoDownloadCallBack and sits behind a check that obj.isDownloadInProgress is false.
        /// </summary>
        private DownloadVideos delDownloadVideos;
        /// <summary>
        /// Shared by every handler, it owns downloadQueue and the progress state that the timers
        /// read: the in-progress flag, the current URI and both percentages. It stays null until
        /// MyForm_Load assigns it.
        /// </summary>
        IVideoSearch obj;
        /// <summary>
        /// Holds YoutubeFields items, in the same order as the thumbnails in previewPanel.
        /// </summary>
        private ArrayList searchResults = new ArrayList();
        
        /// <summary>
        /// Set once from the folder dialog, with a trailing backslash, and reused afterwards.
        /// </summary>
        private string folderPath;
        /// <summary>
        /// Both are System.Threading timers, so their callbacks run off the UI thread and must
        /// re-post through BeginInvoke before touching controls. They stay null until the first
        /// GoDownload, and Dispose releases them.
        /// </summary>
        private System.Threading.Timer timerShowCurrentPicture;
        private System.Threading.Timer timerMonitor;
        
        public MyForm()
        {
            // Only the controls are built here; obj and the two delegates are assigned later, in
            // MyForm_Load.
            InitializeComponent();
        }
        
        /// <summary>
        /// Runs on a thread-pool thread from timerMonitor every 1000 ms, and does nothing while no
        /// download is in progress.
        /// </summary>
        void updateDownloadStatus(object state)
        {
            int percentage;
            int overallPercentage;
            // The flag is read first on the timer thread. When it is false, the tick ends without
            // posting anything to the UI thread.
            if (obj.isDownloadInProgress == true)
            {
                if (this.InvokeRequired)
                {
                    // BeginInvoke queues the call without blocking the timer thread. When it runs
                    // on the UI thread, isDownloadInProgress is checked again, so a cancel made in
                    // between skips the update.
                    this.BeginInvoke(new Action<object>(updateDownloadStatus), state);
                    return;
                }
                try
                {

                    // Both values are read on the UI thread after the re-post. For example, a
                    // reading of 42 becomes the label text "42%" and the bar value 42.
                    percentage = obj.getCurrentPercentage();
                    overallPercentage = obj.getOverallPercentage();
                    lblCurrentStatus.Text = percentage.ToString() + "%";
                    // The progress bars keep their default 0 to 100 range, so a value outside it
                    // throws ArgumentOutOfRangeException, which the catch below shows as a
                    // message.
                    pbarCurrentStatus.Value = percentage;
                    lblOverallStatus.Text = overallPercentage.ToString() + "%";
                    pbarOverallStatus.Value = overallPercentage;

                }
                catch (Exception exp)
                {
                    MessageBox.Show(exp.Message);
                }

            }
        }

        /// <summary>
        /// Runs from timerShowCurrentPicture every 5000 ms. It loads the image only while a
        /// download is in progress and currentlyDownloadingURI is neither null nor empty.
        /// </summary>
        void ShowCurrentPicture(object state)
        {
            // The empty and null checks keep LoadAsync from getting a blank path. Every tick that
            // passes them reloads the image, even when the URI has not changed since the last
            // tick.
            if (obj.isDownloadInProgress == true && obj.currentlyDownloadingURI != string.Empty && obj.currentlyDownloadingURI != null)
            {
                if (this.InvokeRequired)
                {
                    // As in updateDownloadStatus, the posted call checks the condition again when
                    // it runs on the UI thread.
                    this.BeginInvoke(new Action<object>(ShowCurrentPicture), state);
                    return;
                }
                // LoadAsync shows the error image when the load fails, instead of throwing.
                pbCurrentFile.LoadAsync(obj.currentlyDownloadingURI);
            }
        }

        /// <summary>
        /// The button is disabled and shows its hover image until LoadPreviewCallBack restores it;
        /// empty keywords restore it at once.
        /// </summary>
        private void btnSeePreview_Click(object sender, EventArgs e)
        {
            // The old thumbnails go at once, before the search starts. Until the callback rebuilds
            // the panel, the panel is empty while searchResults still holds the earlier results.
            previewPanel.Controls.Clear();
            // query keeps the text of the last search. btnDownloadAll_Click compares it with the
            // box to decide whether searchResults still matches the keywords.
            query = tbKeywords.Text;
            this.btnSeePreview.BackgroundImage = global::SearchnDownload.Properties.Resources.search_hover_c;
            this.btnSeePreview.BackgroundImageLayout = ImageLayout.Center;
            // A disabled button cannot be clicked while the search runs, but pressing Enter in
            // tbKeywords still calls this handler directly.
            btnSeePreview.Enabled = false;

            if (tbKeywords.Text != string.Empty)
            {
                // Filled in before the async call so that LoadPreview reads a number.
                if (tbMaxResults.Text == string.Empty)
                    tbMaxResults.Text = "10";
                // BeginInvoke queues LoadPreview to the thread pool and returns at once. The async
                // state is null because LoadPreviewCallBack never reads result.AsyncState.
                delSearchVideos.BeginInvoke(new AsyncCallback(LoadPreviewCallBack), null);

                lblPreviewStatus.Text = "载入结果...";
                // Refresh paints the status text immediately.
                lblPreviewStatus.Refresh();
            }
            else
            {
                MessageBox.Show("请输入关键字");
                this.btnSeePreview.BackgroundImage = global::SearchnDownload.Properties.Resources.search_c;
                this.btnSeePreview.BackgroundImageLayout = ImageLayout.Center;
                btnSeePreview.Enabled = true;
            }
        }

        /// <summary>
        /// Runs on a thread-pool thread through delSearchVideos.BeginInvoke; LoadPreviewCallBack
        /// follows when it returns.
        /// </summary>
        private void LoadPreview()
        {
            try
            {
                
                // Non-numeric text, e.g. "abc", makes Convert.ToInt32 throw FormatException; the
                // message is shown and searchResults keeps its earlier contents. The 999 fallback
                // applies only if the box is empty when this runs, because the click handler fills
                // in "10" first.
                int maxResults = tbMaxResults.Text == string.Empty ? 999 : Convert.ToInt32(tbMaxResults.Text);
                // The provider's list replaces the field instead of being merged into it, so each
                // search drops earlier results. tbKeywords.Text is read here, when the pool thread
                // runs, not the value the click handler saved in query.
                searchResults =  obj.Search(tbKeywords.Text, maxResults);

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }

        /// <summary>
        /// Called on the pool thread once LoadPreview ends, then re-posted to the UI thread before
        /// any control is touched. Both the success and failure paths re-enable the search button.
        /// </summary>
        private void LoadPreviewCallBack(IAsyncResult result)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<IAsyncResult>(LoadPreviewCallBack), result);
                return;
            }
            PreviewControl pc;
            try
            {
                // Cleared again so the panel holds only the controls built below, in result order.
                // btnDownloadSelected_Click pairs panel controls with searchResults entries by
                // that order.
                previewPanel.Controls.Clear();
                int i = 0;
                // foreach casts each item to YoutubeFields, so an item of another type throws
                // InvalidCastException. The catch below reports it, and any thumbnails added
                // before it stay on the panel.
                foreach ( YoutubeFields yf in searchResults)
                {
                    pc = new PreviewControl();
                    // Lays the thumbnails out in a grid three columns wide. For example, the fifth
                    // result (i = 4) goes to column 4 % 3 = 1 and row 4 / 3 = 1, at (pc.Width,
                    // pc.Height).
                    pc.Location = new System.Drawing.Point(((i % 3) * pc.Width), (i / 3) * pc.Height);
                    // Each control gets its result's thumbnail address and title before
                    // LoadPicture is called.
                    pc.uri = yf.thumbnailURI;
                    pc.caption = yf.title;
                    pc.LoadPicture();
                    previewPanel.Controls.Add(pc);
                    // Repainting after each control lets the thumbnails appear one by one rather
                    // than all at the end.
                    previewPanel.Refresh();
                    i++;
                }
                lblPreviewStatus.Text = "结果显示";
                this.btnSeePreview.BackgroundImage = global::SearchnDownload.Properties.Resources.search_c;
                this.btnSeePreview.BackgroundImageLayout = ImageLayout.Center;
                btnSeePreview.Enabled = true;

            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                this.btnSeePreview.BackgroundImage = global::SearchnDownload.Properties.Resources.search_c;
                this.btnSeePreview.BackgroundImageLayout = ImageLayout.Center;
                btnSeePreview.Enabled = true;
            }
        }
        /// <summary>
        /// Runs on a thread-pool thread through delDownloadVideos.BeginInvoke, so obj.Download does
        /// not hold up the UI.
        /// </summary>
        private void GoDownload()
        {
            // Runs obj.Download to the end on this pool thread, while the timers created below
            // poll its progress from other pool threads.
            try
            {
                // The timers are created once, on the first download, start after 20 ms and are
                // reused for every later download.
                if (timerMonitor == null)
                    timerMonitor = new System.Threading.Timer(new TimerCallback(updateDownloadStatus), null, 20, 1000);
                if (timerShowCurrentPicture == null)
                    timerShowCurrentPicture = new System.Threading.Timer(new TimerCallback(ShowCurrentPicture), null, 20, 5000);
                // Download gets the folder chosen earlier, which ends in a backslash. The call
                // holds this pool thread until it returns, and GoDownloadCallBack runs after that.
                obj.Download(folderPath);
                
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
            }
        }
        /// <summary>
        /// Called on the pool thread after GoDownload returns; the message shows only if the queue
        /// is empty by then.
        /// </summary>
        private void GoDownloadCallBack(IAsyncResult result)
        {
            if (obj.downloadQueue.Count == 0)
            {
                MessageBox.Show("下载完毕");
            }

        }

        /// <summary>
        /// Queues the checked results and starts a download. i pairs each panel control with the
        /// searchResults entry at the same index, and tag records whether anything was checked.
        /// </summary>
        private void btnDownloadSelected_Click(object sender, EventArgs e)
        {
            int i = 0;
            bool tag = false;
            // Saving the current text here means a later Download All click with the same keywords
            // reuses searchResults instead of searching again.
            query = tbKeywords.Text;
            this.btnDownloadSelected.BackgroundImage = global::SearchnDownload.Properties.Resources.download_hover_c;
            this.btnDownloadSelected.BackgroundImageLayout = ImageLayout.Center;
            btnDownloadSelected.Enabled = false;
            try
            {
                // Needs both keywords and at least one search result.
                if (tbKeywords.Text != string.Empty && searchResults.Count > 0)
                {
                    // The folder is asked for only while folderPath is empty, and no handler
                    // clears it, so the first chosen folder is kept for the whole run. A cancelled
                    // dialog leaves it empty, and the check below ends the handler.
                    if (string.IsNullOrEmpty(folderPath))
                    {
                        // This new dialog replaces the one set up in InitializeComponent, so its
                        // Description is not set.
                        folderBrowserDialog = new FolderBrowserDialog();
                        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                            folderPath = folderBrowserDialog.SelectedPath+"\\";
                    }
                    if (!string.IsNullOrEmpty(folderPath))
                    {
                        grpboxStatus.Visible = true;
                        // When a download is already in progress, nothing new is started, and the
                        // checked items below are only added to downloadQueue.
                        if (!obj.isDownloadInProgress)
                        {
                            delDownloadVideos.BeginInvoke(new AsyncCallback(GoDownloadCallBack), null);
                        }
                    }
                    else
                    {
                        // The folder dialog was cancelled, so nothing is queued.
                        this.btnDownloadSelected.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
                        this.btnDownloadSelected.BackgroundImageLayout = ImageLayout.Center;
                        btnDownloadSelected.Enabled = true;
                        return;
                    }
                    // i walks searchResults in step with previewPanel.Controls, so this relies on
                    // the panel holding exactly the PreviewControls added by LoadPreviewCallBack,
                    // in result order. Any other control type in the panel would throw
                    // InvalidCastException here.
                    foreach (PreviewControl pc in previewPanel.Controls)
                    {

                        // For example, with five results where only the second and fifth are
                        // checked, i is 1 and then 4 at the matches, so searchResults[1] and
                        // searchResults[4] are queued.
                        if (pc.checkBoxState == true)
                        {

                            // Queue.Contains compares with Equals, so a result already queued is
                            // not added twice.
                            if (!obj.downloadQueue.Contains(searchResults[i]))
                            {
                                obj.downloadQueue.Enqueue(searchResults[i]);
                                // The history list gets the address of each newly queued item. No
                                // code in this form removes items from it.
                                listBoxQueue.Items.Add(((YoutubeFields)searchResults[i]).youtubeURI);
                            }

                            // Once anything is checked the button stays disabled;
                            // btnCancelDownload_Click or DownloadAllCallBack enable it again.
                            tag = true;
                        }
                        i++;


                    }
                    // tag stays false only when no control was checked, which includes an empty
                    // panel.
                    if (!tag)
                    {
                        MessageBox.Show("没有选中");
                        this.btnDownloadSelected.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
                        this.btnDownloadSelected.BackgroundImageLayout = ImageLayout.Center;
                        btnDownloadSelected.Enabled = true;
                    }
                }
                else
                {
                    // The same prompt appears when keywords are present but searchResults is
                    // empty, because both conditions share this branch.
                    MessageBox.Show("请输入关键字");
                    this.btnDownloadSelected.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
                    this.btnDownloadSelected.BackgroundImageLayout = ImageLayout.Center;
                    btnDownloadSelected.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                this.btnDownloadSelected.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
                this.btnDownloadSelected.BackgroundImageLayout = ImageLayout.Center;
                btnDownloadSelected.Enabled = true;
            }

        }

        /// <summary>
        /// Follows the search started by btnDownloadAll_Click. It queues every result not already
        /// queued, starts a download if none is running, and re-enables the three download buttons
        /// only when the search returned results.
        /// </summary>
        private void DownloadAllCallBack(IAsyncResult result)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<IAsyncResult>(DownloadAllCallBack), result);
                return;
            }
            if (searchResults.Count > 0)
            {
                // This is the same de-duplicating enqueue that btnDownloadAll_Click uses when
                // results already exist, but here it runs on the UI thread after the re-post.
                foreach (YoutubeFields yf in searchResults)
                {
                    if (!obj.downloadQueue.Contains(yf))
                    {
                        obj.downloadQueue.Enqueue(yf);
                        listBoxQueue.Items.Add(yf.youtubeURI);
                    }

                }
                // btnDownloadAll_Click makes its own start check right after queuing the search.
                // Whether this check starts another GoDownload depends on isDownloadInProgress at
                // this moment.
                if (!obj.isDownloadInProgress)
                {
                    delDownloadVideos.BeginInvoke(new AsyncCallback(GoDownloadCallBack), null);
                }
                this.btnDownloadSelected.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
                this.btnDownloadSelected.BackgroundImageLayout = ImageLayout.Center;
                btnDownloadSelected.Enabled = true;
                this.btnDownloadAll.BackgroundImage = global::SearchnDownload.Properties.Resources.download_all_c;
                this.btnDownloadAll.BackgroundImageLayout = ImageLayout.Center;
                btnDownloadAll.Enabled = true;
                this.btnDownloadUrl.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
                this.btnDownloadUrl.BackgroundImageLayout = ImageLayout.Center;
                btnDownloadUrl.Enabled = true;



            }
        }
        /// <summary>
        /// Queues every result for the current keywords and runs a search first when there are
        /// none. Apart from the early-exit paths below, the button stays disabled until
        /// DownloadAllCallBack or btnCancelDownload_Click enables it again.
        /// </summary>
        private void btnDownloadAll_Click(object sender, EventArgs e)
        {
            this.btnDownloadAll.BackgroundImage = global::SearchnDownload.Properties.Resources.download_all_hover_c;
            this.btnDownloadAll.BackgroundImageLayout = ImageLayout.Center;
            btnDownloadAll.Enabled = false;
            try
            {
                if (tbKeywords.Text != string.Empty)
                {
                    // Here grpboxStatus is made visible only when the dialog picks a folder. Once
                    // folderPath is set, later clicks skip this block entirely.
                    if (string.IsNullOrEmpty(folderPath))
                    {
                        folderBrowserDialog = new FolderBrowserDialog();
                        if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                        {
                            folderPath = folderBrowserDialog.SelectedPath + "\\";
                            grpboxStatus.Visible = true;
                        }
                    }
                    if (!string.IsNullOrEmpty(folderPath))
                    {

                        // A changed keyword drops the old results, so the search below runs for
                        // the new text.
                        if (query != tbKeywords.Text)
                        {
                            query = tbKeywords.Text;
                            searchResults.Clear();
                        }

                        //In case they havent searched yet
                        if (searchResults.Count == 0)
                        {
                            // No results yet, so the search runs first and DownloadAllCallBack
                            // queues everything afterwards.
                            delSearchVideos.BeginInvoke(new AsyncCallback(DownloadAllCallBack), null);
                        }
                        else
                        {
                            // Results from an earlier search with the same keywords are queued at
                            // once, with no new search.
                            foreach (YoutubeFields yf in searchResults)
                            {
                                if (!obj.downloadQueue.Contains(yf))
                                {
                                    obj.downloadQueue.Enqueue(yf);
                                    listBoxQueue.Items.Add(yf.youtubeURI);
                                }

                            }

                        }
                        // On the search path this check also runs, right after the search is
                        // queued and before DownloadAllCallBack has added anything to
                        // downloadQueue.
                        if (!obj.isDownloadInProgress)
                        {
                            delDownloadVideos.BeginInvoke(new AsyncCallback(GoDownloadCallBack), null);
                        }

                    }
                    else
                    {
                        // Reached when the dialog was cancelled, so nothing is searched or queued.
                        this.btnDownloadAll.BackgroundImage = global::SearchnDownload.Properties.Resources.download_all_c;
                        this.btnDownloadAll.BackgroundImageLayout = ImageLayout.Center;
                        btnDownloadAll.Enabled = true;
                    }
                    
                }
                else
                {
                    MessageBox.Show("请输入关键字");
                    this.btnDownloadAll.BackgroundImage = global::SearchnDownload.Properties.Resources.download_all_c;
                    this.btnDownloadAll.BackgroundImageLayout = ImageLayout.Center;
                    btnDownloadAll.Enabled = true;
                }
            }
            catch (Exception exp)
            {
                MessageBox.Show(exp.Message);
                this.btnDownloadAll.BackgroundImage = global::SearchnDownload.Properties.Resources.download_all_c;
                this.btnDownloadAll.BackgroundImageLayout = ImageLayout.Center;
                btnDownloadAll.Enabled = true;
            }

        }

        /// <summary>
        /// Resets both progress bars and labels and re-enables every start button, but only when a
        /// download was in progress.
        /// </summary>
        private void btnCancelDownload_Click(object sender, EventArgs e)
        {
            this.btnCancelDownload.BackgroundImage = global::SearchnDownload.Properties.Resources.cancel_hover_c;
            this.btnCancelDownload.BackgroundImageLayout = ImageLayout.Center;
            // A cancel only clears the provider's flag and resets the form. downloadQueue and the
            // history list keep their items.
            if (obj.isDownloadInProgress == true)
            {
                // Clearing the flag also makes both timer callbacks skip their work, and stops the
                // close check from blocking.
                obj.isDownloadInProgress = false;
                this.btnDownloadSelected.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
                this.btnDownloadAll.BackgroundImage = global::SearchnDownload.Properties.Resources.download_all_c;
                this.btnDownloadUrl.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
                btnDownloadSelected.Enabled = true;
                btnDownloadAll.Enabled = true;
                btnSeePreview.Enabled = true;
                btnDownloadUrl.Enabled = true;
                pbarCurrentStatus.Value = 0;
                pbarOverallStatus.Value = 0;
                lblCurrentStatus.Text = string.Empty;
                lblOverallStatus.Text = string.Empty;
            }

            this.btnCancelDownload.BackgroundImage = global::SearchnDownload.Properties.Resources.cancel_c;
            this.btnCancelDownload.BackgroundImageLayout = ImageLayout.Center;
        }

        private void MyForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            try
            {
                // Closing is refused while a download is in progress. Any exception here is
                // ignored, so the form still closes.
                if (obj.isDownloadInProgress == true)
                {
                    MessageBox.Show("关闭前取消当前任务 !!");
                    e.Cancel = true;
                }
 
            }
            catch
            {

            }

        }

        private void MyForm_Load(object sender, EventArgs e)
        {
            // The delegates are bound here so that BeginInvoke can run the search and download
            // work off the UI thread.
            delSearchVideos = new SearchVideos(LoadPreview);
            delDownloadVideos = new DownloadVideos(GoDownload);
            
            // All handlers use obj, so they rely on this Load handler having run. The cast throws
            // InvalidCastException if the object returned does not implement IVideoSearch.
            obj = (IVideoSearch)ProviderHelper.CreateProvider(ListofProviders.YOUTUBE);
            
        }
        private void tbKeywords_KeyPress(object sender, KeyPressEventArgs e)
        {

            // KeyPress reports the Enter key as '\r', so pressing Enter runs the same search as
            // the button.
            if (e.KeyChar == '\r')
            {
                // The KeyPressEventArgs is passed as the EventArgs; btnSeePreview_Click reads
                // neither argument.
                this.btnSeePreview_Click(sender, e);


            }

        }


        /// <summary>
        /// Queues one typed address and starts a download if none is running. On success the button
        /// stays disabled until btnCancelDownload_Click or DownloadAllCallBack enables it.
        /// </summary>
        private void btnDownloadUrl_Click(object sender, EventArgs e)
        {
            this.btnDownloadUrl.BackgroundImage = global::SearchnDownload.Properties.Resources.download_hover_c;
            this.btnDownloadUrl.BackgroundImageLayout = ImageLayout.Center;
            btnDownloadUrl.Enabled = false;
            // Only an empty box is refused. Text made only of spaces passes this check and is
            // queued, trimmed, as an empty address.
            if (tbUrl.Text != string.Empty)
            {
                if (string.IsNullOrEmpty(folderPath))
                {
                    folderBrowserDialog = new FolderBrowserDialog();
                    if (folderBrowserDialog.ShowDialog() == DialogResult.OK)
                    {
                        folderPath = folderBrowserDialog.SelectedPath + "\\";
                        grpboxStatus.Visible = true;
                    }
                }
                if (!string.IsNullOrEmpty(folderPath))
                {
                    // Only youtubeURI is set, trimmed of spaces, so the duplicate check depends on
                    // how YoutubeFields compares such entries.
                    YoutubeFields yf = new YoutubeFields();
                    yf.youtubeURI = tbUrl.Text.Trim();
                    if (!obj.downloadQueue.Contains(yf))
                    {
                        obj.downloadQueue.Enqueue(yf);
                        listBoxQueue.Items.Add(yf.youtubeURI);
                    }

                    if (!obj.isDownloadInProgress)
                    {
                        delDownloadVideos.BeginInvoke(new AsyncCallback(GoDownloadCallBack), null);
                    }
                }
                else
                {
                    this.btnDownloadUrl.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
                    this.btnDownloadUrl.BackgroundImageLayout = ImageLayout.Center;
                    btnDownloadUrl.Enabled = true;
                }
            }
            else
            {
                MessageBox.Show("请输入网址");
                this.btnDownloadUrl.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
                this.btnDownloadUrl.BackgroundImageLayout = ImageLayout.Center;
                btnDownloadUrl.Enabled = true;
            }
        }

        /// <summary>
        /// Wired to grpboxSearch.Enter in InitializeComponent; its body is empty, as are the
        /// grpboxStatus.Enter, previewPanel.Paint and tbKeywords.TextChanged handlers below.
        /// </summary>
        private void grpboxSearch_Enter(object sender, EventArgs e)
        {


        }

        private void grpboxStatus_Enter(object sender, EventArgs e)
        {

        }
        private void previewPanel_Paint(object sender, PaintEventArgs e)
        {

        }

        /// <summary>
        /// Shows the hover image, starts an external process with a fixed web address as its
        /// argument, then restores the normal image. If Process.Start throws, for example because
        /// the executable cannot be started, the exception leaves the handler before the image is
        /// restored.
        /// </summary>
        private void btnHomepage_Click(object sender, EventArgs e)
        {
            this.btnHomepage.BackgroundImage = global::SearchnDownload.Properties.Resources.homegpage_hover_c;
            this.btnHomepage.BackgroundImageLayout = ImageLayout.Center;

            System.Diagnostics.Process prc = new System.Diagnostics.Process();
            prc.StartInfo.FileName = "iexplore.exe";
            prc.StartInfo.Arguments = "http://www.vendor-site.example";
            prc.Start();

            this.btnHomepage.BackgroundImage = global::SearchnDownload.Properties.Resources.homegpage_c;
            this.btnHomepage.BackgroundImageLayout = ImageLayout.Center;
            
        }

        /// <summary>
        /// The hover image stays on while the message box is open, because MessageBox.Show blocks
        /// until the user closes it.
        /// </summary>
        private void btnAbout_Click(object sender, EventArgs e)
        {
            this.btnAbout.BackgroundImage = global::SearchnDownload.Properties.Resources.about_hover_c;
            this.btnAbout.BackgroundImageLayout = ImageLayout.Center;

            MessageBox.Show("Alnelix Youtube FLV search+downloader \nCopyright(C) by Northwind Media Studio");
            this.btnAbout.BackgroundImage = global::SearchnDownload.Properties.Resources.about_c;
            this.btnAbout.BackgroundImageLayout = ImageLayout.Center;

        }
        private void tbKeywords_TextChanged(object sender, EventArgs e)
        {

        }

        private void linkLabel1_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            // Starts the same external program as btnHomepage_Click, passing a fixed download
            // address.
            System.Diagnostics.Process prc = new System.Diagnostics.Process();
            prc.StartInfo.FileName = "iexplore.exe";
            prc.StartInfo.Arguments = "http://www.vendor-site.example/download/AlnelixFLVConvert.exe";
            prc.Start();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Built from StartupPath so the converter is found beside the executable, whatever the
            // current directory is.
            string exepath = Application.StartupPath;
            // The backslash is added here because Application.StartupPath has no trailing
            // separator.
            exepath += "\\flvconvert.exe";
            System.Diagnostics.Process prc = new System.Diagnostics.Process();
            prc.StartInfo.FileName = exepath;
            prc.StartInfo.Arguments = "";
            prc.Start();
        }

        /// <summary>
        /// Disposes the designer container and both timers, but only when disposing is true. The
        /// timers are null when no download was ever started, hence the null checks.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            if (disposing && timerMonitor != null)
                timerMonitor.Dispose();
            if (disposing && timerShowCurrentPicture != null)
                timerShowCurrentPicture.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates and lays out every control, sets their resource images and texts, and wires all
        /// event handlers, so it must run before any handler touches a control. tbMaxResults starts
        /// as "20", so the "10" fallback in btnSeePreview_Click applies only after the user clears
        /// the box.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MyForm));
            this.folderBrowserDialog = new System.Windows.Forms.FolderBrowserDialog();
            this.grpboxStatus = new System.Windows.Forms.GroupBox();
            this.btnCancelDownload = new System.Windows.Forms.Button();
            this.pbCurrentFile = new System.Windows.Forms.PictureBox();
            this.lblOverallStatus = new System.Windows.Forms.Label();
            this.lblCurrentFile = new System.Windows.Forms.Label();
            this.lblOverallProgress = new System.Windows.Forms.Label();
            this.pbarOverallStatus = new System.Windows.Forms.ProgressBar();
            this.pbarCurrentStatus = new System.Windows.Forms.ProgressBar();
            this.lblCurrentStatus = new System.Windows.Forms.Label();
            this.grpboxPreview = new System.Windows.Forms.GroupBox();
            this.previewPanel = new System.Windows.Forms.Panel();
            this.grpBoxURL = new System.Windows.Forms.GroupBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnDownloadUrl = new System.Windows.Forms.Button();
            this.tbUrl = new System.Windows.Forms.TextBox();
            this.listBoxQueue = new System.Windows.Forms.ListBox();
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.tbKeywords = new System.Windows.Forms.TextBox();
            this.tbMaxResults = new System.Windows.Forms.TextBox();
            this.lblKeyWords = new System.Windows.Forms.Label();
            this.lblMaxResults = new System.Windows.Forms.Label();
            this.lblPreviewStatus = new System.Windows.Forms.Label();
            this.grpboxSearch = new System.Windows.Forms.GroupBox();
            this.btnSeePreview = new System.Windows.Forms.Button();
            this.btnDownloadSelected = new System.Windows.Forms.Button();
            this.btnDownloadAll = new System.Windows.Forms.Button();
            this.button1 = new System.Windows.Forms.Button();
            this.btnCallOtherProcess = new System.Windows.Forms.Button();
            this.btnAbout = new System.Windows.Forms.Button();
            this.btnHomepage = new System.Windows.Forms.Button();
            this.grpboxStatus.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentFile)).BeginInit();
            this.grpboxPreview.SuspendLayout();
            this.grpBoxURL.SuspendLayout();
            this.groupBox.SuspendLayout();
            this.grpboxSearch.SuspendLayout();
            this.SuspendLayout();
            // 
            // folderBrowserDialog
            // 
            this.folderBrowserDialog.Description = "Select a folder to save videos";
            // 
            // grpboxStatus
            // 
            this.grpboxStatus.AutoSize = true;
            this.grpboxStatus.BackColor = System.Drawing.Color.Transparent;
            this.grpboxStatus.Controls.Add(this.btnCancelDownload);
            this.grpboxStatus.Controls.Add(this.pbCurrentFile);
            this.grpboxStatus.Controls.Add(this.lblOverallStatus);
            this.grpboxStatus.Controls.Add(this.lblCurrentFile);
            this.grpboxStatus.Controls.Add(this.lblOverallProgress);
            this.grpboxStatus.Controls.Add(this.pbarOverallStatus);
            this.grpboxStatus.Controls.Add(this.pbarCurrentStatus);
            this.grpboxStatus.Controls.Add(this.lblCurrentStatus);
            this.grpboxStatus.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.grpboxStatus.Location = new System.Drawing.Point(7, 392);
            this.grpboxStatus.Name = "grpboxStatus";
            this.grpboxStatus.Size = new System.Drawing.Size(292, 179);
            this.grpboxStatus.TabIndex = 34;
            this.grpboxStatus.TabStop = false;
            this.grpboxStatus.Text = "下载状态";
            this.grpboxStatus.Enter += new System.EventHandler(this.grpboxStatus_Enter);
            // 
            // btnCancelDownload
            // 
            this.btnCancelDownload.BackgroundImage = global::SearchnDownload.Properties.Resources.cancel_c;
            this.btnCancelDownload.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCancelDownload.Location = new System.Drawing.Point(121, 127);
            this.btnCancelDownload.Name = "btnCancelDownload";
            this.btnCancelDownload.Size = new System.Drawing.Size(59, 30);
            this.btnCancelDownload.TabIndex = 39;
            this.btnCancelDownload.UseVisualStyleBackColor = true;
            this.btnCancelDownload.Click += new System.EventHandler(this.btnCancelDownload_Click);
            // 
            // pbCurrentFile
            // 
            this.pbCurrentFile.Location = new System.Drawing.Point(186, 22);
            this.pbCurrentFile.Name = "pbCurrentFile";
            this.pbCurrentFile.Size = new System.Drawing.Size(100, 99);
            this.pbCurrentFile.TabIndex = 17;
            this.pbCurrentFile.TabStop = false;
            // 
            // lblOverallStatus
            // 
            this.lblOverallStatus.AutoSize = true;
            this.lblOverallStatus.Location = new System.Drawing.Point(128, 83);
            this.lblOverallStatus.Name = "lblOverallStatus";
            this.lblOverallStatus.Size = new System.Drawing.Size(0, 13);
            this.lblOverallStatus.TabIndex = 16;
            // 
            // lblCurrentFile
            // 
            this.lblCurrentFile.AutoSize = true;
            this.lblCurrentFile.Location = new System.Drawing.Point(8, 22);
            this.lblCurrentFile.Name = "lblCurrentFile";
            this.lblCurrentFile.Size = new System.Drawing.Size(58, 13);
            this.lblCurrentFile.TabIndex = 15;
            this.lblCurrentFile.Text = "当前进度:";
            // 
            // lblOverallProgress
            // 
            this.lblOverallProgress.AutoSize = true;
            this.lblOverallProgress.Location = new System.Drawing.Point(8, 79);
            this.lblOverallProgress.Name = "lblOverallProgress";
            this.lblOverallProgress.Size = new System.Drawing.Size(58, 13);
            this.lblOverallProgress.TabIndex = 14;
            this.lblOverallProgress.Text = "总的进度:";
            // 
            // pbarOverallStatus
            // 
            this.pbarOverallStatus.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.pbarOverallStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pbarOverallStatus.Location = new System.Drawing.Point(6, 101);
            this.pbarOverallStatus.Name = "pbarOverallStatus";
            this.pbarOverallStatus.Size = new System.Drawing.Size(174, 18);
            this.pbarOverallStatus.TabIndex = 13;
            // 
            // pbarCurrentStatus
            // 
            this.pbarCurrentStatus.BackColor = System.Drawing.SystemColors.ButtonHighlight;
            this.pbarCurrentStatus.ForeColor = System.Drawing.SystemColors.ControlText;
            this.pbarCurrentStatus.Location = new System.Drawing.Point(6, 42);
            this.pbarCurrentStatus.Name = "pbarCurrentStatus";
            this.pbarCurrentStatus.Size = new System.Drawing.Size(174, 18);
            this.pbarCurrentStatus.TabIndex = 12;
            // 
            // lblCurrentStatus
            // 
            this.lblCurrentStatus.AutoSize = true;
            this.lblCurrentStatus.Location = new System.Drawing.Point(102, 29);
            this.lblCurrentStatus.Name = "lblCurrentStatus";
            this.lblCurrentStatus.Size = new System.Drawing.Size(0, 13);
            this.lblCurrentStatus.TabIndex = 11;
            // 
            // grpboxPreview
            // 
            this.grpboxPreview.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.grpboxPreview.BackColor = System.Drawing.Color.Transparent;
            this.grpboxPreview.Controls.Add(this.previewPanel);
            this.grpboxPreview.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.grpboxPreview.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.grpboxPreview.Location = new System.Drawing.Point(310, 93);
            this.grpboxPreview.Name = "grpboxPreview";
            this.grpboxPreview.Size = new System.Drawing.Size(637, 623);
            this.grpboxPreview.TabIndex = 35;
            this.grpboxPreview.TabStop = false;
            this.grpboxPreview.Text = "查找结果";
            // 
            // previewPanel
            // 
            this.previewPanel.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.previewPanel.AutoScroll = true;
            this.previewPanel.BackColor = System.Drawing.Color.Transparent;
            this.previewPanel.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.previewPanel.Cursor = System.Windows.Forms.Cursors.Default;
            this.previewPanel.ForeColor = System.Drawing.Color.Transparent;
            this.previewPanel.Location = new System.Drawing.Point(6, 22);
            this.previewPanel.Name = "previewPanel";
            this.previewPanel.RightToLeft = System.Windows.Forms.RightToLeft.No;
            this.previewPanel.Size = new System.Drawing.Size(625, 596);
            this.previewPanel.TabIndex = 0;
            this.previewPanel.Paint += new System.Windows.Forms.PaintEventHandler(this.previewPanel_Paint);
            // 
            // grpBoxURL
            // 
            this.grpBoxURL.BackColor = System.Drawing.Color.Transparent;
            this.grpBoxURL.Controls.Add(this.label1);
            this.grpBoxURL.Controls.Add(this.btnDownloadUrl);
            this.grpBoxURL.Controls.Add(this.tbUrl);
            this.grpBoxURL.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.grpBoxURL.Location = new System.Drawing.Point(7, 262);
            this.grpBoxURL.Name = "grpBoxURL";
            this.grpBoxURL.Size = new System.Drawing.Size(292, 96);
            this.grpBoxURL.TabIndex = 36;
            this.grpBoxURL.TabStop = false;
            this.grpBoxURL.Text = "下载网址";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 18);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(34, 13);
            this.label1.TabIndex = 35;
            this.label1.Text = "网址:";
            // 
            // btnDownloadUrl
            // 
            this.btnDownloadUrl.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
            this.btnDownloadUrl.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDownloadUrl.Location = new System.Drawing.Point(208, 61);
            this.btnDownloadUrl.Name = "btnDownloadUrl";
            this.btnDownloadUrl.Size = new System.Drawing.Size(78, 31);
            this.btnDownloadUrl.TabIndex = 1;
            this.btnDownloadUrl.UseVisualStyleBackColor = true;
            this.btnDownloadUrl.Click += new System.EventHandler(this.btnDownloadUrl_Click);
            // 
            // tbUrl
            // 
            this.tbUrl.Location = new System.Drawing.Point(5, 35);
            this.tbUrl.Name = "tbUrl";
            this.tbUrl.Size = new System.Drawing.Size(281, 20);
            this.tbUrl.TabIndex = 0;
            // 
            // listBoxQueue
            // 
            this.listBoxQueue.FormattingEnabled = true;
            this.listBoxQueue.Location = new System.Drawing.Point(5, 13);
            this.listBoxQueue.Name = "listBoxQueue";
            this.listBoxQueue.Size = new System.Drawing.Size(282, 82);
            this.listBoxQueue.TabIndex = 37;
            // 
            // groupBox
            // 
            this.groupBox.BackColor = System.Drawing.Color.Transparent;
            this.groupBox.Controls.Add(this.listBoxQueue);
            this.groupBox.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.groupBox.Location = new System.Drawing.Point(7, 576);
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size(292, 101);
            this.groupBox.TabIndex = 38;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "历史记录";
            // 
            // tbKeywords
            // 
            this.tbKeywords.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            this.tbKeywords.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tbKeywords.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tbKeywords.Location = new System.Drawing.Point(5, 36);
            this.tbKeywords.Name = "tbKeywords";
            this.tbKeywords.Size = new System.Drawing.Size(280, 26);
            this.tbKeywords.TabIndex = 32;
            this.tbKeywords.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.tbKeywords_KeyPress);
            this.tbKeywords.TextChanged += new System.EventHandler(this.tbKeywords_TextChanged);
            // 
            // tbMaxResults
            // 
            this.tbMaxResults.Location = new System.Drawing.Point(6, 118);
            this.tbMaxResults.Name = "tbMaxResults";
            this.tbMaxResults.Size = new System.Drawing.Size(51, 20);
            this.tbMaxResults.TabIndex = 33;
            this.tbMaxResults.Text = "20";
            // 
            // lblKeyWords
            // 
            this.lblKeyWords.AutoSize = true;
            this.lblKeyWords.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblKeyWords.Location = new System.Drawing.Point(4, 20);
            this.lblKeyWords.Name = "lblKeyWords";
            this.lblKeyWords.Size = new System.Drawing.Size(46, 13);
            this.lblKeyWords.TabIndex = 34;
            this.lblKeyWords.Text = "关键字:";
            // 
            // lblMaxResults
            // 
            this.lblMaxResults.AutoSize = true;
            this.lblMaxResults.ForeColor = System.Drawing.SystemColors.ControlText;
            this.lblMaxResults.Location = new System.Drawing.Point(4, 90);
            this.lblMaxResults.Name = "lblMaxResults";
            this.lblMaxResults.Size = new System.Drawing.Size(82, 13);
            this.lblMaxResults.TabIndex = 35;
            this.lblMaxResults.Text = "显示结果数目:";
            // 
            // lblPreviewStatus
            // 
            this.lblPreviewStatus.AutoSize = true;
            this.lblPreviewStatus.Location = new System.Drawing.Point(5, 76);
            this.lblPreviewStatus.Name = "lblPreviewStatus";
            this.lblPreviewStatus.Size = new System.Drawing.Size(0, 13);
            this.lblPreviewStatus.TabIndex = 38;
            // 
            // grpboxSearch
            // 
            this.grpboxSearch.AutoSize = true;
            this.grpboxSearch.BackColor = System.Drawing.Color.Transparent;
            this.grpboxSearch.Controls.Add(this.lblPreviewStatus);
            this.grpboxSearch.Controls.Add(this.btnSeePreview);
            this.grpboxSearch.Controls.Add(this.lblMaxResults);
            this.grpboxSearch.Controls.Add(this.btnDownloadSelected);
            this.grpboxSearch.Controls.Add(this.lblKeyWords);
            this.grpboxSearch.Controls.Add(this.btnDownloadAll);
            this.grpboxSearch.Controls.Add(this.tbMaxResults);
            this.grpboxSearch.Controls.Add(this.tbKeywords);
            this.grpboxSearch.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.grpboxSearch.ForeColor = System.Drawing.SystemColors.ActiveCaptionText;
            this.grpboxSearch.Location = new System.Drawing.Point(7, 93);
            this.grpboxSearch.Name = "grpboxSearch";
            this.grpboxSearch.Size = new System.Drawing.Size(292, 163);
            this.grpboxSearch.TabIndex = 33;
            this.grpboxSearch.TabStop = false;
            this.grpboxSearch.Text = "查找和下载";
            this.grpboxSearch.Enter += new System.EventHandler(this.grpboxSearch_Enter);
            // 
            // btnSeePreview
            // 
            this.btnSeePreview.BackColor = System.Drawing.SystemColors.Control;
            this.btnSeePreview.BackgroundImage = global::SearchnDownload.Properties.Resources.search_c;
            this.btnSeePreview.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnSeePreview.Font = new System.Drawing.Font("Tahoma", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnSeePreview.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSeePreview.Location = new System.Drawing.Point(208, 70);
            this.btnSeePreview.Name = "btnSeePreview";
            this.btnSeePreview.Size = new System.Drawing.Size(78, 28);
            this.btnSeePreview.TabIndex = 36;
            this.btnSeePreview.UseVisualStyleBackColor = false;
            this.btnSeePreview.Click += new System.EventHandler(this.btnSeePreview_Click);
            // 
            // btnDownloadSelected
            // 
            this.btnDownloadSelected.BackgroundImage = global::SearchnDownload.Properties.Resources.download_c;
            this.btnDownloadSelected.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDownloadSelected.Location = new System.Drawing.Point(96, 109);
            this.btnDownloadSelected.Name = "btnDownloadSelected";
            this.btnDownloadSelected.Size = new System.Drawing.Size(72, 31);
            this.btnDownloadSelected.TabIndex = 37;
            this.btnDownloadSelected.UseVisualStyleBackColor = true;
            this.btnDownloadSelected.Click += new System.EventHandler(this.btnDownloadSelected_Click);
            // 
            // btnDownloadAll
            // 
            this.btnDownloadAll.BackgroundImage = global::SearchnDownload.Properties.Resources.download_all_c;
            this.btnDownloadAll.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnDownloadAll.Location = new System.Drawing.Point(197, 109);
            this.btnDownloadAll.Name = "btnDownloadAll";
            this.btnDownloadAll.Size = new System.Drawing.Size(89, 31);
            this.btnDownloadAll.TabIndex = 36;
            this.btnDownloadAll.UseVisualStyleBackColor = true;
            this.btnDownloadAll.Click += new System.EventHandler(this.btnDownloadAll_Click);
            // 
            // button1
            // 
            this.button1.BackColor = System.Drawing.Color.Transparent;
            this.button1.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.button1.ForeColor = System.Drawing.Color.Black;
            this.button1.Location = new System.Drawing.Point(8, 362);
            this.button1.Name = "button1";
            this.button1.Size = new System.Drawing.Size(284, 25);
            this.button1.TabIndex = 42;
            this.button1.Text = "转换FLV到iPod,PSP,3GP,Zune 视频";
            this.button1.UseVisualStyleBackColor = false;
            this.button1.Click += new System.EventHandler(this.button1_Click);
            // 
            // btnCallOtherProcess
            // 
            this.btnCallOtherProcess.BackgroundImage = global::SearchnDownload.Properties.Resources.callotherproce;
            this.btnCallOtherProcess.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnCallOtherProcess.Location = new System.Drawing.Point(189, 681);
            this.btnCallOtherProcess.Name = "btnCallOtherProcess";
            this.btnCallOtherProcess.Size = new System.Drawing.Size(111, 31);
            this.btnCallOtherProcess.TabIndex = 41;
            this.btnCallOtherProcess.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.btnCallOtherProcess.UseVisualStyleBackColor = true;
            this.btnCallOtherProcess.Visible = false;
            // 
            // btnAbout
            // 
            this.btnAbout.BackgroundImage = global::SearchnDownload.Properties.Resources.about_c;
            this.btnAbout.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnAbout.Location = new System.Drawing.Point(189, 679);
            this.btnAbout.Name = "btnAbout";
            this.btnAbout.Size = new System.Drawing.Size(75, 31);
            this.btnAbout.TabIndex = 39;
            this.btnAbout.UseVisualStyleBackColor = true;
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            // 
            // btnHomepage
            // 
            this.btnHomepage.BackgroundImage = global::SearchnDownload.Properties.Resources.homegpage_c;
            this.btnHomepage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.btnHomepage.Location = new System.Drawing.Point(7, 681);
            this.btnHomepage.Name = "btnHomepage";
            this.btnHomepage.Size = new System.Drawing.Size(76, 31);
            this.btnHomepage.TabIndex = 39;
            this.btnHomepage.UseVisualStyleBackColor = true;
            this.btnHomepage.Click += new System.EventHandler(this.btnHomepage_Click);
            // 
            // MyForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackgroundImage = global::SearchnDownload.Properties.Resources.black;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.ClientSize = new System.Drawing.Size(959, 720);
            this.Controls.Add(this.button1);
            this.Controls.Add(this.btnCallOtherProcess);
            this.Controls.Add(this.btnAbout);
            this.Controls.Add(this.btnHomepage);
            this.Controls.Add(this.groupBox);
            this.Controls.Add(this.grpBoxURL);
            this.Controls.Add(this.grpboxPreview);
            this.Controls.Add(this.grpboxStatus);
            this.Controls.Add(this.grpboxSearch);
            this.ForeColor = System.Drawing.Color.Transparent;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MyForm";
            this.Opacity = 0.99D;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Alnelix YouTube Downloader 中文版";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MyForm_FormClosing);
            this.Load += new System.EventHandler(this.MyForm_Load);
            this.grpboxStatus.ResumeLayout(false);
            this.grpboxStatus.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbCurrentFile)).EndInit();
            this.grpboxPreview.ResumeLayout(false);
            this.grpBoxURL.ResumeLayout(false);
            this.grpBoxURL.PerformLayout();
            this.groupBox.ResumeLayout(false);
            this.grpboxSearch.ResumeLayout(false);
            this.grpboxSearch.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        /// <summary>
        /// InitializeComponent never assigns this, so the first branch in Dispose skips it unless
        /// something else sets it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        /// <summary>
        /// InitializeComponent creates it with a description, but each download handler replaces it
        /// with a fresh dialog the first time a folder is needed.
        /// </summary>
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog;
        private System.Windows.Forms.GroupBox grpboxStatus;
        private System.Windows.Forms.Label lblOverallStatus;
        private System.Windows.Forms.Label lblCurrentFile;
        private System.Windows.Forms.Label lblOverallProgress;
        private System.Windows.Forms.ProgressBar pbarOverallStatus;
        private System.Windows.Forms.ProgressBar pbarCurrentStatus;
        private System.Windows.Forms.Label lblCurrentStatus;
        private System.Windows.Forms.GroupBox grpboxPreview;
        /// <summary>
        /// Holds the PreviewControls built by LoadPreviewCallBack, one per searchResults entry in
        /// the same order. btnDownloadSelected_Click depends on that pairing.
        /// </summary>
        private System.Windows.Forms.Panel previewPanel;
        /// <summary>
        /// ShowCurrentPicture loads the image of the item being downloaded into this box every 5000
        /// ms.
        /// </summary>
        private System.Windows.Forms.PictureBox pbCurrentFile;
        private System.Windows.Forms.Button btnCancelDownload;
        private System.Windows.Forms.GroupBox grpBoxURL;
        private System.Windows.Forms.TextBox tbUrl;
        private System.Windows.Forms.Button btnDownloadUrl;
        /// <summary>
        /// Lists the address of each item added to downloadQueue, in the order it was queued.
        /// </summary>
        private System.Windows.Forms.ListBox listBoxQueue;
        private System.Windows.Forms.GroupBox groupBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Button btnHomepage;
        private System.Windows.Forms.Button btnAbout;
        private System.Windows.Forms.TextBox tbKeywords;
        /// <summary>
        /// LoadPreview parses this box with Convert.ToInt32 and passes the number to obj.Search as
        /// the result limit.
        /// </summary>
        private System.Windows.Forms.TextBox tbMaxResults;
        private System.Windows.Forms.Button btnDownloadAll;
        private System.Windows.Forms.Label lblKeyWords;
        private System.Windows.Forms.Button btnDownloadSelected;
        private System.Windows.Forms.Label lblMaxResults;
        private System.Windows.Forms.Button btnSeePreview;
        private System.Windows.Forms.Label lblPreviewStatus;
        private System.Windows.Forms.GroupBox grpboxSearch;
        private System.Windows.Forms.Button btnCallOtherProcess;
        private System.Windows.Forms.Button button1;

    }
}
