/*
 * Runs BingScraper against a local PageServer. The scrape helper writes the server's address into
 * the shared bingAddress setting before each call, so every test points the scraper at its own
 * server.
 */
using System.Collections.Generic;
using Xunit;

namespace EmailScraper.Tests
{
    public class BingScraperTests
    {
        private static passBack scrape(PageServer server, string keyword, int pageCounter)
        {
            Properties.Settings.Default.bingAddress = server.address;
            return new BingScraper().ScrapeResultsFrom(keyword, pageCounter);
        }

        [Fact]
        public void resultsPageGivesEachResultLink()
        {
            using (PageServer server = new PageServer(new Dictionary<string, string>
            {
                ["/search"] = "<ol id=\"b_results\">" +
                    "<li class=\"b_algo\"><h2><a href=\"https://www.first.com/page?a=1&amp;b=2\" h=\"ID=1\">First</a></h2><p>first</p></li>" +
                    "<li class=\"b_algo\" data-bm=\"7\"><div class=\"b_title\"><h2><a target=\"_blank\" href=\"http://second.org/\">Second</a></h2></div></li>" +
                    "<li class=\"b_ad\"><h2><a href=\"http://ad.com/\">Ad</a></h2></li></ol>"
            }))
            {
                // Page 1 must ask for first=11 (1 * 10 + 1), and the space and '&' in the keyword
                // must be escaped in the query.
                passBack result = scrape(server, "garden & tools", 1);

                // The first link is HTML-decoded from &amp; to &. The second is found despite
                // extra attributes and a wrapping div, and the b_ad item is skipped because it is
                // not b_algo.
                Assert.Equal(new[] { "https://www.first.com/page?a=1&b=2", "http://second.org/" }, result.messageDetailsSimple);
                Assert.NotEqual("no more links", result.message);
                Assert.NotEqual("errors", result.message);
                Assert.Equal("/search?q=garden%20%26%20tools&first=11", server.lastRequest);
            }
        }

        [Fact]
        public void pageWithoutResultsGivesNoMoreLinks()
        {
            using (PageServer server = new PageServer(new Dictionary<string, string> { ["/search"] = "<ol id=\"b_results\"></ol>" }))
            {
                Assert.Equal("no more links", scrape(server, "nothing", 0).message);
            }
        }

        [Fact]
        public void failedRequestGivesErrors()
        {
            // With no pages every path answers 404, so DownloadString throws and the scraper
            // reports "errors".
            using (PageServer server = new PageServer(new Dictionary<string, string>()))
            {
                Assert.Equal("errors", scrape(server, "anything", 0).message);
            }
        }
    }
}
