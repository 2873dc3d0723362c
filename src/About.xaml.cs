/*
 * Fills the About window with the running assembly's version number and the website address held
 * in the user settings.
 */
using System.Reflection;
using System.Windows;

namespace EmailScraper
{
    /// <summary>
    /// Interaction logic for About.xaml
    /// </summary>
    public partial class About : Window
    {
        public About()
        {
            InitializeComponent();

            versionText.Text = "Version " + Assembly.GetExecutingAssembly().GetName().Version;
            websiteText.Text = Properties.Settings.Default.WebsiteAddress;
        }
    }
}
