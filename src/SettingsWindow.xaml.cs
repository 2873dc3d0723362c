/*
 * Lets the user edit three numeric settings. The constructor loads the stored values into text
 * boxes, and saveSettings parses all three and collects every problem in one list. If any problem
 * is found, the problems are shown together in an ErrorForm and nothing is stored; otherwise all
 * three are stored, saved and the window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;

namespace EmailScraper
{
    /// <summary>
    /// Interaction logic for SettingsWindow.xaml
    /// </summary>
    public partial class SettingsWindow : Window
    {
        public SettingsWindow()
        {
            InitializeComponent();

            numberOfThreadsTextBox.Text = Properties.Settings.Default.numberOfThreads.ToString();
            bingRequestPauseFrequencyTextBox.Text = Properties.Settings.Default.bingRequestPauseFrequency.ToString();
            websiteRequestPauseFrequencyTextBox.Text = Properties.Settings.Default.websiteRequestPauseFrequency.ToString();
        }

        //save the settings, or list what is wrong and save nothing
        private void saveSettings(object sender, RoutedEventArgs e)
        {
            List<string> errorMessages = new List<string>();
            int numberOfThreads, bingRequestPauseFrequency, websiteRequestPauseFrequency;

            // Only the thread count has a lower bound; the two pause fields accept zero and
            // negative numbers.
            if (!Int32.TryParse(numberOfThreadsTextBox.Text, out numberOfThreads))
            {
                errorMessages.Add("Number of threads must be a whole number");
            }
            else if (numberOfThreads < 1)
            {
                errorMessages.Add("Number of threads must be above zero");
            }
            if (!Int32.TryParse(bingRequestPauseFrequencyTextBox.Text, out bingRequestPauseFrequency))
            {
                errorMessages.Add("Seconds between Bing requests must be a whole number");
            }
            if (!Int32.TryParse(websiteRequestPauseFrequencyTextBox.Text, out websiteRequestPauseFrequency))
            {
                errorMessages.Add("Seconds between website requests must be a whole number");
            }

            // Returning here before any assignment means the stored settings are never left partly
            // changed.
            if (errorMessages.Count > 0)
            {
                ErrorForm errors = new ErrorForm();
                // Each problem goes on its own line, e.g. two bad fields give two lines.
                errors.errorFormMessage.Text = string.Join(Environment.NewLine, errorMessages);
                errors.Owner = this;
                errors.WindowStartupLocation = WindowStartupLocation.CenterOwner;
                // ShowDialog blocks until the error form closes, and the settings window then
                // stays open for correction.
                errors.ShowDialog();
                return;
            }

            Properties.Settings.Default.numberOfThreads = numberOfThreads;
            Properties.Settings.Default.bingRequestPauseFrequency = bingRequestPauseFrequency;
            Properties.Settings.Default.websiteRequestPauseFrequency = websiteRequestPauseFrequency;
            // Save persists the user-scoped values, so the next SettingsWindow and the next start
            // read them back.
            Properties.Settings.Default.Save();
            this.Close();
        }
    }
}
