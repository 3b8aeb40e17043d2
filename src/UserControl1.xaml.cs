using System.Windows.Controls;

namespace AsToFabtrol
{
    /// <summary>
    /// Interaction logic for UserControl1.xaml
    /// </summary>
    public partial class UserControl1 : UserControl
    {
        /// <summary>
        /// Builds the control from its XAML; it has no logic of its own.
        /// </summary>
        public UserControl1()
        {
            InitializeComponent();
        }
    }
}
