using System.Windows;

namespace EmailScraper
{
    /// <summary>
    /// Interaction logic for ErrorForm.xaml; the OK button closes it as the dialog's cancel button.
    /// </summary>
    public partial class ErrorForm : Window
    {
        public ErrorForm()
        {
            InitializeComponent();
        }
    }
}
