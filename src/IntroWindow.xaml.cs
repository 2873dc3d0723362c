using System;
using System.Windows;

namespace EmailScraper
{
    /// <summary>
    /// Interaction logic for IntroWindow.xaml
    /// </summary>
    public partial class IntroWindow : Window
    {
        public IntroWindow()
        {
            InitializeComponent();
        }

        // Shows the hidden main window and lets its connection check run.
        private void introClosed(object sender, EventArgs e)
        {
            MainWindow.LoadedMainWindow = true;
            Application.Current.MainWindow.Show();
        }
    }
}
