/*
 * Export dialog: its texts come from the numbered prompt table, the folder box starts at the
 * current drawing's folder, and OK or Cancel set the dialog result that the command checks before
 * exporting. The chosen folder and suffix are read back through Path and ListSuffix after the
 * dialog closes.
 */
using System.Windows;
using System.Windows.Controls;
using System.IO;

using Autodesk.AdvanceSteel.DotNetRoots.DatabaseAccess;

using App = Autodesk.AutoCAD.ApplicationServices.Core;

namespace AsToFabtrol
{
    [System.Runtime.Versioning.SupportedOSPlatform("Windows")]
    public partial class FabTrolDlg : Window
    {
        public FabTrolDlg()
        {
            InitializeComponent();
            InitializePrompts();

            // DWGPREFIX holds the folder of the current drawing, used as the default export
            // folder.
            string currDir = (string)App.Application.GetSystemVariable("DWGPREFIX");
            tBoxPath.Text = currDir;
        }

        private void InitializePrompts()
        {
            Title = AstCrtlDb.Instance.readUPS_PRP(50027);

            chkAssemblyList.Content = AstCrtlDb.Instance.readUPS_PRP(50020);
            chkDrawingList.Content = AstCrtlDb.Instance.readUPS_PRP(50021);
            chkRevList.Content = AstCrtlDb.Instance.readUPS_PRP(50022);
            lblFilesSuffix.Content = AstCrtlDb.Instance.readUPS_PRP(50023);
            lblExportPath.Content = AstCrtlDb.Instance.readUPS_PRP(50024);
            
            btnOk.Content = AstCrtlDb.Instance.readUPS_PRP(50025);
            btnCancel.Content = AstCrtlDb.Instance.readUPS_PRP(50026);            
        }
        /// <summary>
        /// Returns the box text unchanged, with no trimming or check that the folder exists.
        /// </summary>
        public string Path
        {
            get { return tBoxPath.Text; }
        }
        public string ListSuffix
        {
            get { return tBoxSuffix.Text; }
        }

        private void btnBrowse_Click(object sender, RoutedEventArgs e)
        {
            var form = new System.Windows.Forms.FolderBrowserDialog();
            form.SelectedPath = tBoxPath.Text;
            // The dialog's result is not checked; the box takes whatever SelectedPath holds
            // afterwards.
            form.ShowDialog();
            tBoxPath.Text = form.SelectedPath;
        }
        private void cbAllExports_CheckedChanged(object sender, RoutedEventArgs e)
        {
            // Clears all three list choices whenever this handler runs.
            this.chkAssemblyList.IsChecked = chkDrawingList.IsChecked = chkRevList.IsChecked = false;
        }
        private void cbExports_CheckedChanged(object sender, RoutedEventArgs e)
        {
        }

        private void btnOk_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = true;
            Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            DialogResult = false;
            Close();
        }

        private void tBoxSuffix_TextChanged(object sender, TextChangedEventArgs e)
        {
        }
    }
}
