/*
 * Drives the scraping window. The start handler validates the inputs and resets the shared run
 * state. Background tasks can first gather domains from Bing result pages for each keyword, then
 * start one crawl thread per website, capped by the numberOfThreads setting. Worker threads reach
 * the UI only through Application.Current.Dispatcher.Invoke, which carries log messages, found
 * domains and crawl results onto the UI thread. Pause and stop are cooperative: workers call
 * checkForPause, which polls the static killSignal flag and the pause button's caption, while
 * checkIfWeAreOverRequestLimit spaces requests using the last-request timestamps. When every
 * tracked thread has ended, the controls are restored.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.IO;
using MahApps.Metro.Controls;
using MahApps.Metro.Controls.Dialogs;
using System.Net;
using Microsoft.Win32;

namespace EmailScraper
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : MetroWindow
    {
        /// <summary>
        /// Set to this window in the constructor; worker code reaches the UI through it, so it
        /// holds a window only after construction.
        /// </summary>
        internal static MainWindow main;

        /// <summary>
        /// Every thread started for the current run. startButton_Click replaces the list,
        /// aliveThreads counts its live entries for the thread cap, and the completion loop waits
        /// until none of them is alive.
        /// </summary>
        public static volatile List<Thread> threads = new List<Thread>();


        /// <summary>
        /// Unix seconds of the most recent Bing request, set after each scrape in
        /// generateListOfWebsitesFromKeywords. Zero means no request yet this run, which makes
        /// checkIfWeAreOverRequestLimit return without waiting.
        /// </summary>
        public static volatile int bingLastRequestTime = 0;
        /// <summary>
        /// Counterpart of bingLastRequestTime, used when checkIfWeAreOverRequestLimit is called
        /// with any name other than "bing"; reset to zero at each start.
        /// </summary>
        public static volatile int websiteLastRequestTime = 0;
        /// <summary>
        /// Gains the timestamp of each Bing request; recreated empty at each start.
        /// </summary>
        public static volatile System.Collections.ArrayList bingRequestArrayList = new System.Collections.ArrayList();
        public static volatile System.Collections.ArrayList websiteRequestArrayList = new System.Collections.ArrayList();

        public static volatile bool finishedScrappingWebsites = false;

        /// <summary>
        /// Recreated empty at each start.
        /// </summary>
        public volatile HashSet<string> globalExternalURLsChecked = new HashSet<string>();

        /// <summary>
        /// Hosts already taken from Bing results, so a domain is queued only once per run even when
        /// several keywords or pages return it.
        /// </summary>
        public volatile HashSet<string> scrappedDomainList = new HashSet<string>();

        /// <summary>
        /// Addresses already reported, kept by IsNewEmail. Unlike the other sets, startButton_Click
        /// does not clear it, so an address found in an earlier run is still treated as seen.
        /// </summary>
        public volatile HashSet<string> emailsWeHaveFound = new HashSet<string>();

        /// <summary>
        /// Starts true, so nothing counts as running before Start. startButton_Click clears it and
        /// stopButton_Click sets it; once it is set, checkForPause aborts the calling thread and
        /// the keyword loop returns.
        /// </summary>
        public static volatile bool killSignal = true;


        /// <summary>
        /// CheckForInternetConnection polls this once a second and probes the network only after it
        /// becomes true.
        /// </summary>
        public static bool LoadedMainWindow = false;

        public MainWindow()
        {
            InitializeComponent();

            // Runs on a pool task and waits for LoadedMainWindow, so construction is not blocked.
            CheckForInternetConnection();


            // Sample input, one URL per line, in the format the start handler splits on
            // Environment.NewLine.
            String exampleText = "http://www.bbc.co.uk" + Environment.NewLine +
            "http://www.yahoo.com" + Environment.NewLine +
            "http://www.bored.com" + Environment.NewLine +
            "http://www.techcrunch.com"; 


            listOfWebsitesTextList.Text = exampleText;

            // Assigned before any background work can call back through main.
            main = this;

            // Shows the intro window and hides the application's main window, so the scraper UI
            // stays hidden until it is shown again.
            IntroWindow introWindow = new IntroWindow();
            introWindow.IntroBrowser.Navigate("https://DalmeVia.com/free-software/intro-page?software=email-scraper");
            introWindow.Show();
            Application.Current.MainWindow.Hide();



        }


        public void CheckForInternetConnection()
        {
            Task.Run(() =>
            {


                do
                {

                    System.Threading.Thread.Sleep(1000);
                } while (!LoadedMainWindow);

                try
                {
                    // Any non-empty response from the Bing home page counts as connected. A
                    // WebException or any other exception instead opens an error dialog on the UI
                    // thread. ShowMessageAsync is not awaited, so the task ends as soon as the
                    // dialog is opened.
                    using (var client = new WebClient())
                    {
                        if (client.DownloadString("http://www.bing.com").Length > 0)
                        {
                            //all good keep going
                            return;
                        }
                    }
                }
                catch (WebException)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        // The as-cast expects the application's main window to be a MetroWindow.
                        MetroWindow metroWindow = (Application.Current.MainWindow as MahApps.Metro.Controls.MetroWindow);
                        metroWindow.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                        metroWindow.ShowMessageAsync("error", "Internet connection must be present");

                    }));
                }
                catch (Exception)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        MetroWindow metroWindow = (Application.Current.MainWindow as MahApps.Metro.Controls.MetroWindow);
                        metroWindow.MetroDialogOptions.ColorScheme = MetroDialogColorScheme.Accented;
                        metroWindow.ShowMessageAsync("error", "Internet connection must be present");

                    }));
                }

            });
        }


        public void sendMessageBackToGui(string message)
        {
            // Callable from any thread. The message is wrapped in a CrawlUpdate and passed to
            // updateCrawlProgress through a blocking Dispatcher.Invoke, so the caller waits until
            // the log has been updated.
            CrawlUpdate progress = new CrawlUpdate();
            progress.message = message;

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {


                main.updateCrawlProgress(progress);

            }));
        }

        //close app
        private void exitThis(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void showSettings(object sender, RoutedEventArgs e)
        {
            var settings = new SettingsWindow();
            settings.Owner = Application.Current.MainWindow;
            settings.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            settings.ShowDialog();


        }

        private void visitWebPage(object sender, RoutedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://" + Properties.Settings.Default.WebsiteAddress);
        }

        private void showAbout(object sender, RoutedEventArgs e)
        {
            var about = new About();
            about.Owner = Application.Current.MainWindow;
            about.WindowStartupLocation = WindowStartupLocation.CenterOwner;
            about.ShowDialog();
        }

        private void exportToCSVButton_Click(object sender, RoutedEventArgs e)
        {
            // Builds the whole file in memory from the rows now in the list, header first, with
            // CRLF line endings.
            string csvContent = "\"EmailFound\",\"WhereEmailWasFound\"\r\n";

            foreach (resultsView result in this.listView.Items)
            {
                // Quoted like the header, with inner quotes doubled, so commas and quotes stay in
                // their column.
                csvContent = csvContent + "\"" + result.EmailFound.Replace("\"", "\"\"") + "\",\"" + result.WhereEmailWasFound.Replace("\"", "\"\"") + "\"\r\n";

            }

            SaveFileDialog saveFileDialog = new SaveFileDialog();
            saveFileDialog.FileName = "results"; // Default file name
            saveFileDialog.DefaultExt = ".csv"; // Default file extension
            saveFileDialog.Filter = "Comma Separated Values (.csv)|*csv"; // Filter files by extension

            // Show save file dialog box
            Nullable<bool> dialogResult = saveFileDialog.ShowDialog();

            // ShowDialog returns a nullable bool. Only an explicit true, meaning the user chose
            // Save, writes the file, and WriteAllText overwrites an existing file.
            if (dialogResult == true)
            {
                File.WriteAllText(saveFileDialog.FileName, csvContent);
            }
        }

        /// <summary>
        /// Website-list mode: enables the website inputs and disables the keyword inputs.
        /// </summary>
        private void listOfWebsitesOption_Click(object sender, RoutedEventArgs e)
        {
            this.listOfWebsitesLabel.IsEnabled = true;
            this.listOfWebsitesTextList.IsEnabled = true;

            this.crawlPerWebsiteLabel.IsEnabled = true;
            this.crawlPerWebsiteLabelTextbox.IsEnabled = true;
            this.checkerProgress.IsEnabled = true;

            this.listOfKeywordsLabel.IsEnabled = false;
            this.editResultsBeforeCrawling.IsEnabled = false;
            this.listOfKeywordsTextList.IsEnabled = false;

            this.resultsDepthLabel.IsEnabled = false;
            this.resultsDepthTextBox.IsEnabled = false;
            this.checkerProgress.IsEnabled = false;
            this.startButton.IsEnabled = true;
        }

        /// <summary>
        /// Keyword mode: enables the keyword inputs and disables the website box, which the Bing
        /// scrape fills. The per-website page count stays enabled because both modes crawl with it.
        /// </summary>
        private void scrapeWebsitesFromKeywordsOption_Click(object sender, RoutedEventArgs e)
        {
            this.listOfWebsitesLabel.IsEnabled = false;
            this.listOfWebsitesTextList.IsEnabled = false;
            this.checkerProgress.IsEnabled = false;

            this.listOfKeywordsLabel.IsEnabled = true;
            this.editResultsBeforeCrawling.IsEnabled = true;
            this.listOfKeywordsTextList.IsEnabled = true;

            this.resultsDepthLabel.IsEnabled = true;
            this.resultsDepthTextBox.IsEnabled = true;
            this.checkerProgress.IsEnabled = true;
            this.startButton.IsEnabled = true;


            this.crawlPerWebsiteLabel.IsEnabled = true;
            this.crawlPerWebsiteLabelTextbox.IsEnabled = true;
        }

        private void CopyContext_Click_1(object sender, RoutedEventArgs e)
        {
            // SelectedItem is null when nothing is selected; the as-cast plus null checks keep the
            // clipboard call from running without a row.
            resultsView selectedResult = this.listView.SelectedItem as resultsView;
            if (selectedResult != null && selectedResult.WhereEmailWasFound != null)
            {
                Clipboard.SetText(selectedResult.WhereEmailWasFound);
            }
        }



        private void showSubmitBug(object sender, RoutedEventArgs e)
        {

            // Only constructs the bug form, passing this window to its constructor.
            SubmitBug s = new SubmitBug(this);

        }
        //check when we submit
        public bool IsNewEmail(string emailFound)
        {
            if (emailsWeHaveFound.Contains(emailFound))
            {
                return false;
            }

            emailsWeHaveFound.Add(emailFound);

            return true;
        }

        //start button
        public void startButton_Click(object sender, RoutedEventArgs e)
        {

            // Nothing is reset unless validation passes, so a rejected start leaves the previous
            // results and state in place.
            if (this.PerformErrorChecking() == true)
            {

                this.checkerProgress.Value = 0;
                exportToCSVButton.Content = "Export 0 results to CSV";
                this.checkerProgress.IsEnabled = true;
                pauseButton.IsEnabled = true;
                stopButton.IsEnabled = true;


                crawlPerWebsiteLabelTextbox.IsEnabled = false;
                crawlPerWebsiteLabel.IsEnabled = false;

                resultsDepthLabel.IsEnabled = false;
                resultsDepthTextBox.IsEnabled = false;


                // Cleared before any worker starts, because workers abort or return as soon as
                // they see it set.
                killSignal = false;

                this.listView.Items.Clear();
                this.startButton.IsEnabled = false;

                this.activityLabel.IsEnabled = true;
                this.activityLog.IsEnabled = true;
                this.exportToCSVButton.IsEnabled = true;
                this.listView.IsEnabled = true;
                // Fresh collections for each run. Threads left from a stopped run are not in the
                // new list, so they no longer count toward the thread cap or the completion wait.
                threads = new List<Thread>();


                bingLastRequestTime = 0;
                websiteLastRequestTime = 0;
                globalExternalURLsChecked = new HashSet<string>();
                bingRequestArrayList = new ArrayList();
                scrappedDomainList = new HashSet<string>();
                websiteRequestArrayList = new ArrayList();

                finishedScrappingWebsites = false;


                int pagesToScrape = 0;
                string keywordText = "";
                bool editBeforeScrape = false;
                // Edit-before-crawl applies only in keyword mode, where the checkbox is enabled.
                if (this.editResultsBeforeCrawling.IsChecked == true && this.editResultsBeforeCrawling.IsEnabled == true)
                {
                    editBeforeScrape = true;
                }

                // PerformErrorChecking has already checked that this parses to a positive number.
                int pagesToCrawlPerWebsite = Int32.Parse(crawlPerWebsiteLabelTextbox.Text);


                bool scrapeWebsitesFromKeywordsOptionBool = false;

                if (this.scrapeWebsitesFromKeywordsOption.IsChecked == true)
                {

                    scrapeWebsitesFromKeywordsOptionBool = true;
                    keywordText = listOfKeywordsTextList.Text;
                    // The website box is emptied so that it ends up holding only the domains the
                    // Bing scrape adds.
                    listOfWebsitesTextList.Text = "";

                    pagesToScrape = Int32.Parse(resultsDepthTextBox.Text);
                }

                //go

                Task.Factory.StartNew(() =>
                {

                    // This outer task runs off the UI thread. The keyword scrape gets its own
                    // tracked thread and is joined, so the website list is complete before it is
                    // read.
                    List<string> websiteArray = new List<string>();
                    if (scrapeWebsitesFromKeywordsOptionBool)
                    {

                        finishedScrappingWebsites = false;

                        Thread websiteThread1 = new Thread(() =>
                        {
                            generateListOfWebsitesFromKeywords(keywordText, pagesToScrape);
                        });
                        websiteThread1.Start();
                        threads.Add(websiteThread1);
                        websiteThread1.Join();

                    }

                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {

                        // The text box can be read only on the UI thread, hence the Invoke;
                        // RemoveEmptyEntries drops blank lines.
                        websiteArray = listOfWebsitesTextList.Text.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();

                    }));

                    // Progress share per site, passed to each crawl. 100 / Count is integer
                    // division: 3 sites give each 33, and more than 100 sites give each 0.
                    double incrementCount = websiteArray.Count > 0 ? 100 / websiteArray.Count : 0;
                    Task.Factory.StartNew(() =>
                    {

                        // With editing requested, no crawl starts. The website box is re-enabled
                        // for the user, and the task goes straight to waiting on the threads
                        // already listed, which include the finished keyword thread.
                        if (editBeforeScrape)
                        {

                            Application.Current.Dispatcher.Invoke(new Action(() =>
                           {

                               listOfWebsitesTextList.IsEnabled = true;


                           }));


                        }
                        else
                        {
                            foreach (string websiteToCrawl in websiteArray)
                            {

                                // Waits in 100 ms steps until fewer than numberOfThreads tracked
                                // threads are alive, then starts one crawl and moves on. With the
                                // setting at 4 and 4 threads alive, the fifth site waits until one
                                // ends.
                                while (true)
                                {


                                    if (aliveThreads(threads) < Properties.Settings.Default.numberOfThreads)
                                    {


                                        // The lambda captures the foreach variable, which C# 5 and
                                        // later create fresh for each iteration, so each thread
                                        // gets its own site.
                                        Thread thread1 = new Thread(() =>
                                        {
                                            startCrawl(websiteToCrawl.Trim(), pagesToCrawlPerWebsite, incrementCount);
                                        });
                                        thread1.Start();
                                        threads.Add(thread1);

                                        break;
                                    }

                                    Thread.Sleep(100);
                                }

                            }
                        }



                        // Rechecks every 100 ms until no listed thread is alive, then restores the
                        // controls on the UI thread. The bar is set to 100 whether the run
                        // finished or was stopped.
                        bool threadsStillAlive = true;
                        while (threadsStillAlive == true)
                        {

                            threadsStillAlive = false;
                            foreach (Thread testFinished in threads)
                            {
                                if (testFinished.IsAlive)
                                {
                                    threadsStillAlive = true;
                                }

                            }
                            Thread.Sleep(100);
                        }

                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            pauseButton.IsEnabled = false;
                            stopButton.IsEnabled = false;
                            startButton.IsEnabled = true;
                            this.checkerProgress.Value = 100;

                            crawlPerWebsiteLabelTextbox.IsEnabled = true;
                            crawlPerWebsiteLabel.IsEnabled = true;

                            resultsDepthLabel.IsEnabled = true;
                            resultsDepthTextBox.IsEnabled = true;

                        }));
                    });


                });



            }



        }

        //used to perform error checking on the GUI
        public bool PerformErrorChecking()
        {
            // Collects every failing rule instead of stopping at the first, then shows them
            // together in one modal ErrorForm. Returns true only if no rule failed.
            bool returnSwitch = true;

            List<string> errorMessages = new List<string>();

            //is crawlPerWebsiteLabel > 0? Both options crawl with it.
            if (this.listOfWebsitesOption.IsChecked == true || this.scrapeWebsitesFromKeywordsOption.IsChecked == true)
            {
                // Int32.Parse throws on empty, non-numeric or out-of-range text, and the catch
                // turns any of these into the whole-number message. A parsed 0 or negative value
                // gets the above-zero message instead.
                try
                {
                    if (Int32.Parse(crawlPerWebsiteLabelTextbox.Text) <= 0)
                    {

                        errorMessages.Add("Pages to crawl per website must be above zero");
                        returnSwitch = false;
                    }
                }
                catch (Exception)
                {
                    errorMessages.Add("Pages to crawl per website must be a whole number");
                    returnSwitch = false;
                }
            }

            if (this.listOfWebsitesOption.IsChecked == true)
            {
                //option 1


                //listOfWebsitesLabel
                if (listOfWebsitesTextList.Text.Length == 0)
                {
                    errorMessages.Add("Please enter line seperated list of websites to crawl");
                    returnSwitch = false;
                }

            }
            else if (this.scrapeWebsitesFromKeywordsOption.IsChecked == true)
            {
                //option 2


                //resultsDepth 
                try
                {
                    if (Int32.Parse(resultsDepthTextBox.Text) <= 0)
                    {

                        errorMessages.Add("Pages scrape per keyword must be above 0");
                        returnSwitch = false;
                    }
                }
                catch (Exception)
                {
                    errorMessages.Add("Pages to scrape per keyword must be a whole number");
                    returnSwitch = false;
                }



                //listOfKeywords
                if (listOfKeywordsTextList.Text.Length == 0)
                {
                    errorMessages.Add("Please enter line seperated niche keywords");
                    returnSwitch = false;
                }

            }
            else
            {
                // Reached when neither mode's radio button is checked.
                errorMessages.Add("Please select a backlink searching method");
                returnSwitch = false;
            }



            //finally check for erro messages
            //spawn error window
            if (returnSwitch == false)
            {
                ErrorForm errors = new ErrorForm();

                errors.errorFormMessage.Text = string.Join(Environment.NewLine, errorMessages);

                //change the error window a little bit
                errors.Owner = Application.Current.MainWindow;
                errors.Width = 300;
                errors.errorFormMessage.Width = 300;
                errors.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // ShowDialog blocks until the error window closes, so startButton_Click continues
                // only after that.
                errors.ShowDialog();


            }


            return returnSwitch;

        }



        //used to check if we should be pausing
        public void checkForPause()
        {
            // Called by workers between steps. Each pass first honours the stop flag: it zeroes
            // the progress bar and aborts the calling thread. Otherwise it reads the pause
            // button's caption on the UI thread. A caption of "Resume" means paused, so the thread
            // sleeps 100 ms and checks again until the caption changes or stop is pressed.
            bool needToSleep = false;
            do
            {

                if (killSignal)
                {
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        this.checkerProgress.Value = 0;
                    }));

                    // Thread.Abort raises ThreadAbortException in the calling thread, so nothing
                    // after this call in a worker runs once stop is pressed.
                    Thread.CurrentThread.Abort();
                }
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if ((String)pauseButton.Content == "Resume")
                    {
                        Console.WriteLine("Pause detected");
                        needToSleep = true;
                    }
                    else
                    {
                        needToSleep = false;
                    }
                }));

                if (needToSleep)
                {
                    Thread.Sleep(100);
                }

            } while (needToSleep);

        }

        internal static int getTimeStamp()
        {
            // Whole seconds since the Unix epoch in UTC; the int cast truncates the fraction.
            return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalSeconds;
        }

        internal void checkIfWeAreOverRequestLimit(string searchEngine)
        {
            // Blocks the caller until the configured pause plus a random 0 to 2 seconds has passed
            // since the last request of that kind. Example: bingRequestPauseFrequency 5, random 1
            // and a last request at 1000 mean waiting until the timestamp reaches 1006. Any name
            // other than "bing" uses the website setting and timestamp.
            int requestFrequency;
            int lastRequestTime;
            if (searchEngine == "bing")
            {
                int randomBit = new Random().Next(0, 3);
                requestFrequency = (Properties.Settings.Default.bingRequestPauseFrequency + randomBit);
                lastRequestTime = bingLastRequestTime;
            }
            else
            {
                //website

                int randomBit = new Random().Next(0, 3);
                requestFrequency = (Properties.Settings.Default.websiteRequestPauseFrequency + randomBit);
                lastRequestTime = websiteLastRequestTime;
            }

            if (lastRequestTime == 0)
            {
                //no need tobecause we haven't done a search
                return;
            }

            int currentTime;


            do
            {
                currentTime = getTimeStamp();

                if (currentTime >= (requestFrequency + lastRequestTime))
                {
                    break;
                }


                // Sleeps one second per check and honours pause and stop between checks, so a stop
                // also ends the wait. It logs a line each time it still has to wait.
                Thread.Sleep(1000);
                checkForPause();
                Console.WriteLine("Sleeping for " + searchEngine + " " + (currentTime).ToString() + " is less than " + (requestFrequency + lastRequestTime).ToString());

                sendMessageBackToGui("Sleeping so we stay under request limit for " + searchEngine);


            } while (true);
        }

        public void generateListOfWebsitesFromKeywords(string keywords, int pagesToScrape)
        {

            // Runs on the keyword thread. For each keyword line it requests up to pagesToScrape
            // Bing result pages, waiting for the request limit before each one, and adds each new
            // host to the website box. A page reporting "no more links" or "errors" ends that
            // keyword and moves on to the next. The stop flag is checked before each keyword and
            // each page.
            List<string> toCrawl = keywords.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();

            List<string> returnListOfWebsites = new List<string>();

            int pageCounter;
            int searchPageCounter = 0;
            foreach (string keyWord in toCrawl)
            {

                if (killSignal == true)
                {
                    return;
                }

                pageCounter = 0;
                while (loopResultCondition(pageCounter, pagesToScrape))
                {

                    if (killSignal == true)
                    {
                        return;
                    }

                    checkIfWeAreOverRequestLimit("bing");
                    sendMessageBackToGui("Scraping bing for " + keyWord + " on page " + (pageCounter + 1));

                    BingScraper scraper = new BingScraper();
                    passBack returnedUrlLinks = scraper.ScrapeResultsFrom(keyWord, pageCounter);

                    // Recorded after the request returns, so the next wait is measured from the
                    // end of this request.
                    bingLastRequestTime = getTimeStamp();
                    bingRequestArrayList.Add(bingLastRequestTime);
                    checkForPause();

                    if (returnedUrlLinks.message == "no more links")
                    {
                        searchPageCounter += pagesToScrape;

                        break;
                    }
                    else if (returnedUrlLinks.message == "errors")
                    {

                        break;
                    }
                    else
                    {

                        foreach (string foundLink in returnedUrlLinks.messageDetailsSimple)
                        {

                            checkForPause();

                            // Skips any link containing these names anywhere, in any letter case.
                            if (foundLink.ToLower().Contains("msn") || foundLink.ToLower().Contains("microsoft"))
                            {
                                continue;
                            }


                            Uri myUri = new Uri(foundLink);

                            if (scrappedDomainList.Contains(myUri.Host) == false)
                            {

                                scrappedDomainList.Add(myUri.Host);
                                sendMessageBackToGui("Got website " + myUri.Host + " from bing");

                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {

                                    // Prepends the host to the website box, which the start
                                    // handler reads once this thread has been joined.
                                    main.updateGUIWithWebsiteToScrape(myUri.Host);

                                }));

                            }


                        }



                        // Advances only after a page has been processed; both break cases leave it
                        // unchanged.
                        pageCounter += 1;
                        searchPageCounter += 1;
                    }

                }
            }

        }


        private bool loopResultCondition(double pageCounter, int pagesToScrape)
        {

            // True while fewer than pagesToScrape pages have been done for the keyword; with
            // pagesToScrape 3 it allows pages 0, 1 and 2.
            if (pageCounter < pagesToScrape)
            {//if we havnt searched enough pages (pages input by user)
                return true;
            }


            return false;
        }


        public int aliveThreads(List<Thread> threads)
        {
            // Counts only threads whose IsAlive is true; null entries are skipped.
            int aliveThreads = 0;
            foreach (Thread thread in threads)
            {
                if (thread != null)
                {
                    if (thread.IsAlive)
                    {
                        aliveThreads += 1;
                    }
                }

            }

            return aliveThreads;

        }


        public void startCrawl(string url, int pagesToCrawlPerWebsite, double incrementCount)
        {


            // Runs on a crawl thread. The Crawler works through the site synchronously, and its
            // result message is then prepended to the activity log on the UI thread. The thread
            // stays alive through the one-second sleep, so it still counts toward the thread cap
            // and the completion wait during that time.
            Console.WriteLine("Crawling " + url);
            Crawler crawler = new Crawler();
            CrawlResult crawlerResults = crawler.startCrawl(url, pagesToCrawlPerWebsite, incrementCount);

            Thread.Sleep(1000);

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {


                main.endOfCrawlHandler(crawlerResults);

            }));
            Console.WriteLine("Finished " + url);

        }
        //handle when the website crawl is finished
        public void endOfCrawlHandler(CrawlResult result)
        {

            // Newest entry first.
            this.activityLog.Text = result.message + Environment.NewLine + this.activityLog.Text;

        }

        //handle progress updates from the scrape
        public void updateCrawlProgress(CrawlUpdate update)
        {

            // Counts lines by splitting on NewLine. Each message adds one line, so once more than
            // 201 have built up, the log is wiped in one step before the new message goes on top.
            if (activityLog.Text.Split((new string[] { Environment.NewLine }), StringSplitOptions.None).Length - 1 > 200)
            {
                activityLog.Text = "";
            }
            this.activityLog.Text = update.message + Environment.NewLine + this.activityLog.Text;



        }

        //used for whenever the crawler finds an email
        public void updateGUIWithHit(EmailFoundObject EmailWeHaveFound)
        {


            // Runs on the UI thread; the export button's caption follows the row count.
            resultsView result = new resultsView() { EmailFound = EmailWeHaveFound.EmailFound, WhereEmailWasFound = EmailWeHaveFound.WhereEmailWasFound };


            this.listView.Items.Add(result);

            this.exportToCSVButton.Content = "Export " + this.listView.Items.Count + " results to CSV";
        }

        //used for whenever the crawler finds a website when we scrape from keywords
        public void updateGUIWithWebsiteToScrape(string domain)
        {
            this.listOfWebsitesTextList.Text = domain + Environment.NewLine + this.listOfWebsitesTextList.Text;
        }

        private void pauseButton_Click(object sender, RoutedEventArgs e)
        {

            // The caption itself is the pause state that checkForPause reads: while it shows
            // "Resume", workers wait.
            if ((String)this.pauseButton.Content == "Pause")
            {
                this.pauseButton.Content = "Resume";
            }
            else
            {
                this.pauseButton.Content = "Pause";
            }
        }
        private void stopButton_Click(object sender, RoutedEventArgs e)
        {

            // Sets the flag workers poll. Threads stop only when they next reach checkForPause or
            // a keyword-loop check, and the completion wait then restores the remaining controls.
            // Resetting the caption to "Pause" makes the next run start unpaused.
            killSignal = true;
            this.pauseButton.Content = "Pause";
            this.pauseButton.IsEnabled = false;
            this.startButton.IsEnabled = true;
            this.stopButton.IsEnabled = false;
            this.checkerProgress.Value = 0;

        }


    }
}
