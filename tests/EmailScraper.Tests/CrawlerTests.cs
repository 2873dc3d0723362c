/*
 * Calls crawlPage directly with a local PageServer. The tests check the addresses returned, the
 * crawled flag, and which links are queued in the shared list.
 */
using System.Collections.Generic;
using System.Linq;
using Xunit;

namespace EmailScraper.Tests
{
    public class CrawlerTests
    {
        [Fact]
        public void crawlPageFindsAddressesAndQueuesSameHostLinks()
        {
            using (PageServer server = new PageServer(new Dictionary<string, string>
            {
                ["/"] = "<p>Write to sales@example.com or <a href=\"mailto:help@example.org\">help</a>.</p>" +
                        "<a href=\"/about\">About</a> <a href='contact.html#form'>Contact</a>" +
                        "<a href=\"http://www.example.org/away\">Away</a> <a href=\"/about\">Again</a>"
            }))
            {
                InternalURL home = new InternalURL() { url = server.address + "/" };
                List<InternalURL> pages = new List<InternalURL>() { home };

                List<string> emails = new Crawler().crawlPage(home, pages);

                Assert.Equal(new[] { "sales@example.com", "help@example.org" }, emails);
                Assert.True(home.hasBeenCrawled);
                Assert.Equal(new[] { server.address + "/about", server.address + "/contact.html" },
                    pages.Where(p => !p.hasBeenCrawled).Select(p => p.url));
            }
        }

        [Fact]
        public void crawlPageSkipsAPageThatFails()
        {
            using (PageServer server = new PageServer(new Dictionary<string, string>()))
            {
                InternalURL missing = new InternalURL() { url = server.address + "/missing" };
                List<InternalURL> pages = new List<InternalURL>() { missing };

                // A 404 makes DownloadString throw, and crawlPage reports that as null.
                Assert.Null(new Crawler().crawlPage(missing, pages));
                Assert.True(missing.hasBeenCrawled);
                // A failed page queues nothing, so only the original entry remains.
                Assert.Single(pages);
            }
        }
    }
}
