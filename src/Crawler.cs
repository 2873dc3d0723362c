/*
 * Collects email addresses from the pages of one website. startCrawl keeps a list of InternalURL
 * entries that starts with the given address, and each pass takes the first entry not yet crawled;
 * crawlPage downloads that entry, appends new same-host links to the same list and returns the
 * page's addresses. Before each page, startCrawl calls MainWindow.main's pause and request-limit
 * checks, and after it, startCrawl records the request time in MainWindow's static fields.
 * Addresses are checked and listed on the UI thread through the dispatcher, and the progress bar
 * moves once the loop ends.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using System.Windows;

namespace EmailScraper
{
    /// <summary>
    /// Crawls the pages of one website for email addresses.
    /// </summary>
    public class Crawler
    {
        private static readonly Regex emailPattern = new Regex(@"[A-Za-z0-9._%+-]+@[A-Za-z0-9.-]+\.[A-Za-z]{2,}");
        /// <summary>
        /// Needs a quoted value and stops at the closing quote or at '#', so
        /// href='contact.html#form' captures contact.html, and unquoted hrefs are not matched.
        /// </summary>
        private static readonly Regex linkPattern = new Regex("href\\s*=\\s*[\"']([^\"'#]*)", RegexOptions.IgnoreCase);

        /// <summary>
        /// Runs on a crawl thread: crawls at most pagesToCrawlPerWebsite pages of the website,
        /// listing each new address, then moves the progress bar on by incrementCount.
        /// </summary>
        public CrawlResult startCrawl(string url, int pagesToCrawlPerWebsite, double incrementCount)
        {
            // Keyword mode lists bare hosts.
            if (!url.Contains("://"))
            {
                url = "http://" + url;
            }

            List<InternalURL> pages = new List<InternalURL>() { new InternalURL() { url = url } };
            int pagesCrawled = 0;
            int newEmails = 0;
            InternalURL page;
            // The list is searched in insertion order, so pages are taken breadth-first. Failed
            // downloads count toward the limit, and a limit of 0 crawls nothing but still moves
            // the progress bar.
            while (pagesCrawled < pagesToCrawlPerWebsite && (page = pages.FirstOrDefault(p => !p.hasBeenCrawled)) != null)
            {
                MainWindow.main.checkForPause();
                MainWindow.main.checkIfWeAreOverRequestLimit("website");

                // crawlPage marks the page crawled before downloading, so a failing page is not
                // picked again on the next pass.
                List<string> emails = crawlPage(page, pages);
                pagesCrawled += 1;

                MainWindow.websiteLastRequestTime = MainWindow.getTimeStamp();
                MainWindow.websiteRequestArrayList.Add(MainWindow.websiteLastRequestTime);

                // Null means the download failed; a page without addresses gives an empty list
                // instead.
                if (emails == null)
                {
                    MainWindow.main.sendMessageBackToGui("Could not download " + page.url);
                    continue;
                }
                MainWindow.main.sendMessageBackToGui("Crawled " + page.url);

                foreach (string email in emails)
                {
                    // Invoke waits until the UI thread has run the delegate, so the checks from
                    // several crawl threads run one at a time and newEmails is complete by the
                    // return.
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (MainWindow.main.IsNewEmail(email))
                        {
                            newEmails += 1;
                            // page is declared outside the loop, and reading it here is correct
                            // only because Invoke finishes before the next pass reassigns it.
                            MainWindow.main.updateGUIWithHit(new EmailFoundObject() { EmailFound = email, WhereEmailWasFound = page.url });
                        }
                    }));
                }
            }

            Application.Current.Dispatcher.Invoke(new Action(() =>
            {
                MainWindow.main.checkerProgress.Value += incrementCount;
            }));

            return new CrawlResult() { message = "Finished " + url + ": " + pagesCrawled + " pages crawled, " + newEmails + " new emails found" };
        }

        /// <summary>
        /// Downloads the page and queues its links to the same host that are not queued yet.
        /// Returns the addresses in the page, or null when the download fails.
        /// </summary>
        public List<string> crawlPage(InternalURL page, List<InternalURL> pages)
        {
            page.hasBeenCrawled = true;
            try
            {
                using (WebClient client = new WebClient())
                {
                    page.urlResult = client.DownloadString(page.url);
                }
            }
            catch (Exception)
            {
                return null;
            }

            Uri pageUri = new Uri(page.url);
            foreach (Match link in linkPattern.Matches(page.urlResult))
            {
                Uri linkUri;
                if (Uri.TryCreate(pageUri, link.Groups[1].Value.Trim(), out linkUri)
                    && linkUri.Host == pageUri.Host
                    && (linkUri.Scheme == Uri.UriSchemeHttp || linkUri.Scheme == Uri.UriSchemeHttps)
                    && !pages.Any(p => p.url == linkUri.AbsoluteUri))
                {
                    pages.Add(new InternalURL() { url = linkUri.AbsoluteUri });
                }
            }

            // Distinct keeps first-seen order and compares case-sensitively.
            return emailPattern.Matches(page.urlResult).Cast<Match>().Select(m => m.Value).Distinct().ToList();
        }
    }
}
