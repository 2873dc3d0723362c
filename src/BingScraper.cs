using System;
using System.Net;
using System.Text.RegularExpressions;

namespace EmailScraper
{
    /// <summary>
    /// Reads the result links of one Bing results page.
    /// </summary>
    public class BingScraper
    {
        // The heading link of each result.
        private static readonly Regex resultPattern = new Regex("<li class=\"b_algo\"[^>]*>.*?<h2[^>]*>\\s*<a [^>]*?href=\"([^\"]+)\"", RegexOptions.Singleline | RegexOptions.IgnoreCase);

        /// <summary>
        /// pageCounter counts result pages from 0. message is "no more links" when the page holds
        /// no result and "errors" when the request fails.
        /// </summary>
        public passBack ScrapeResultsFrom(string keyword, int pageCounter)
        {
            passBack result = new passBack();
            string page;
            try
            {
                using (WebClient client = new WebClient())
                {
                    page = client.DownloadString(Properties.Settings.Default.bingAddress + "/search?q=" + Uri.EscapeDataString(keyword) + "&first=" + (pageCounter * 10 + 1));
                }
            }
            catch (Exception)
            {
                result.message = "errors";
                return result;
            }

            foreach (Match match in resultPattern.Matches(page))
            {
                Uri link;
                if (Uri.TryCreate(WebUtility.HtmlDecode(match.Groups[1].Value), UriKind.Absolute, out link)
                    && (link.Scheme == Uri.UriSchemeHttp || link.Scheme == Uri.UriSchemeHttps))
                {
                    result.messageDetailsSimple.Add(link.AbsoluteUri);
                }
            }

            result.message = result.messageDetailsSimple.Count == 0 ? "no more links" : "links found";
            return result;
        }
    }
}
