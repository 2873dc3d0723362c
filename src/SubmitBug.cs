namespace EmailScraper
{
    /// <summary>
    /// Opens the program's bug-report page on its website in the default browser.
    /// </summary>
    public class SubmitBug
    {
        public SubmitBug(MainWindow owner)
        {
            System.Diagnostics.Process.Start("http://" + Properties.Settings.Default.WebsiteAddress + "/free-software/submit-bug?software=email-scraper");
        }
    }
}
