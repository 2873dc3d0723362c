/*
 * Plain data carriers passed between the scraper parts and the window: a found email with its
 * source, one Bing results page, crawl messages, and records for internal and external links with
 * crawl-state flags.
 */
using System.Collections.Generic;
using System.Windows;

using Microsoft.Win32;

namespace EmailScraper
{
    public class EmailFoundObject
    {
        public string EmailFound { get; set; }
        /// <summary>
        /// The value the CSV export writes and the context menu copies.
        /// </summary>
        public string WhereEmailWasFound { get; set; }
    }

    /// <summary>
    /// A row of the results list.
    /// </summary>
    public class resultsView : EmailFoundObject
    {
    }

    /// <summary>
    /// What BingScraper.ScrapeResultsFrom found on one results page.
    /// </summary>
    public class passBack
    {
        /// <summary>
        /// The keyword loop checks for "no more links" or "errors"; any other value means
        /// messageDetailsSimple holds the result links.
        /// </summary>
        public string message;
        /// <summary>
        /// Starts empty, so callers can loop over it without a null check.
        /// </summary>
        public List<string> messageDetailsSimple = new List<string>();
    }

    public class CrawlResult
    {
        public string message;
    }

    public class CrawlUpdate
    {
        public string message;
    }

    public class InternalURL
    {
        public string url;
        public string urlResult;
        public bool hasBeenCrawled = false;
    }

    public class ExternalURL
    {
        public string url;
        public string sourcePage;
        public bool isAHit = false;
        public bool hasBeenCrawled = false;
        public string typeOfHit;
    }

    public class ExternalResult
    {
        public string url;
        public string urlResult;
    }

    public class TempExternalURL
    {

        public string source;
        public string externalURLDestination;

    }

}
