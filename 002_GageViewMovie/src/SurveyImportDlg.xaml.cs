/*
 * Lists .VID movie files either from a removable drive or, through Global.MainPort, from the
 * gauge's own storage, and copies the selected ones into a survey folder. Window_Loaded fills the
 * device box, the drive list and the target folders before the first listing, because the listing
 * reads all three selections. Every listing marks files already present in the target video folder
 * with "*". Imports add the target paths to importMovieFileList and raise m_iNumImport, which sets
 * the DialogResult on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Data;
using System.Windows.Threading;
using System.Linq;
using System.Text.RegularExpressions;

namespace GageViewMovie
{
    /// <summary>
    /// Interaction logic for SurveyImportDlg.xaml
    /// </summary>
    public partial class SurveyImportDlg : Window
    {
        /// <summary>
        /// Its signature matches DependencyObject.SetValue. That lets SetupProcessBar wrap the
        /// progress bar's SetValue so UpdateProgressBar can run it through the Dispatcher.
        /// </summary>
        private delegate void UpdateProgressBarDelegate(DependencyProperty dp, object value);

        #region private variable
        /// <summary>
        /// Null until SetupProcessBar runs, so UpdateProgressBar must not be called before then.
        /// </summary>
        private UpdateProgressBarDelegate m_updatePbDelegate;
        /// <summary>
        /// Counts files copied or fetched in this dialog session; any value above zero makes
        /// CloseDialog report true.
        /// </summary>
        private int m_iNumImport;
        /// <summary>
        /// Holds root paths such as "E:\" at the same index as their entries in ImportFromComboBx,
        /// so the box's SelectedIndex picks the path. LoadImportDrive clears and refills both
        /// together.
        /// </summary>
        private ArrayList m_driveList;
        private List<String> m_MovieDirList;
        /// <summary>
        /// Target paths of every imported file, in import order. The list is never cleared, so a
        /// caller reading importMovieFileList after the dialog sees the whole session.
        /// </summary>
        private ArrayList m_importMovieFileList;
        #endregion

        public ArrayList importMovieFileList
        {
            get { return m_importMovieFileList; }
        }

        public SurveyImportDlg()
        {
            InitializeComponent();
            importFromGageCheckBox.Visibility = System.Windows.Visibility.Hidden;
            m_driveList = new ArrayList();
            m_importMovieFileList = new ArrayList();
        }

        /// <summary>
        /// Sets the bar range to 0 through iMax and creates the delegate that UpdateProgressBar
        /// needs. It is public so that code handed this dialog can drive the bar.
        /// </summary>
        public void SetupProcessBar(Int32 iMax)
        {
            importProgressBar.Minimum = 0;
            importProgressBar.Maximum = iMax;
            m_updatePbDelegate = new UpdateProgressBarDelegate(importProgressBar.SetValue);
        }

        /// <summary>
        /// Dispatcher.Invoke is synchronous, so the caller waits until the value is set on the UI
        /// thread. Queuing at Background priority lets already-queued higher-priority work such as
        /// rendering run first, so the bar can repaint during a long transfer.
        /// </summary>
        public void UpdateProgressBar(Double iNewValue)
        {
            Dispatcher.Invoke(m_updatePbDelegate,
                System.Windows.Threading.DispatcherPriority.Background,
                new object[] { System.Windows.Controls.Primitives.RangeBase.ValueProperty, iNewValue });
        }

        /// <summary>
        /// Works by display index and assumes the columns come in the order: status marker, file
        /// name, creation date. Gauge listings carry only a blank date. For them the date column
        /// shrinks to 1 with a blank header and the name column grows from 420 to 564 to take up
        /// the room.
        /// </summary>
        private void SetDataGridColumnWidth(DataGrid SetupGrid)
        {
            foreach (DataGridColumn column in SetupGrid.Columns)
            {
                column.Width = DataGridLength.Auto;
                if (column.DisplayIndex == 0)
                {
                    column.MinWidth = 5;
                    column.Header = " ";
                    column.CanUserSort = false;
                }
                else if (column.DisplayIndex == 1)
                {
                    column.Header = "File Name";
                    column.CanUserSort = false;
                    if (importFromGageCheckBox.IsChecked == true)
                    {
                        column.MinWidth = 564;
                    }
                    else
                    {
                        column.MinWidth = 420;
                    }
                }
                else if (column.DisplayIndex == 2)
                {
                    column.CanUserSort = false;
                    if (importFromGageCheckBox.IsChecked == true)
                    {
                        column.MinWidth = 1;
                        column.Header = " ";
                    }
                    else
                    {
                        column.Header = "Create Date";
                        column.MinWidth = 160;
                    }
                }
            }
        }
        
        private Boolean IsEpoch650()
        {
            if (this.ImportFromDeviceComboBx.SelectedIndex == 0) return true;
            return false;
        }

        private Boolean Is6LT()
        {
            if (this.ImportFromDeviceComboBx.SelectedIndex == 1) return true;
            return false;
        }

        /// <summary>
        /// Builds the rows from the drive picked in ImportFromComboBx; with no pick the list is
        /// empty. Exceptions are shown through Global.DisplayError, and whatever was collected so
        /// far is returned.
        /// </summary>
        private ArrayList GetUSBMovieList(ref Boolean bError)
        {
            ArrayList movieList = new ArrayList();
            bError = false;

            try
            {
                if (this.ImportFromComboBx.SelectedIndex == -1) return movieList;
                DirectoryInfo directory = new DirectoryInfo((String)this.m_driveList[this.ImportFromComboBx.SelectedIndex]);

                FileInfo[] movieFiles = null;
                if (IsEpoch650())
                {
                    movieFiles = directory.GetFiles("*.VID");
                }
                else
                {
                    // FullName of a drive root such as "E:\" already ends in a backslash, so
                    // appending the relative video path forms a valid folder path. If that folder
                    // is absent, movieFiles stays null and the list comes back empty.
                    if (Directory.Exists(directory.FullName + @"Epoch6LT\EXP_IMP\Video"))
                    {
                        movieFiles = directory.GetFiles(@"Epoch6LT\EXP_IMP\Video\*.VID");
                    }
                }

                if (movieFiles != null)
                {
                    // Sorted oldest first by creation time. The date column reads short date, two
                    // spaces, then short time.
                    movieFiles = movieFiles.OrderBy(p => p.CreationTime).ToArray();
                    foreach (FileInfo fileInfo in movieFiles)
                    {
                        movieList.Add(new MovieImportData(Path.GetFileNameWithoutExtension(fileInfo.Name), 
                            fileInfo.CreationTime.ToShortDateString() + "  " + fileInfo.CreationTime.ToShortTimeString()));
                    }
                }
            }
            catch (Exception exc)
            {
                Global.DisplayError(exc);
            }

            return movieList;
        }

        /// <summary>
        /// Reads the device's directory text through Global.MainPort.GetInternalDir, while
        /// importFromGageCheckBoxClick holds the port open. A false return gives an empty list.
        /// Otherwise the text is split on CRLF and only .VID entries become rows, each with a blank
        /// date.
        /// </summary>
        private ArrayList GetGageMovieList(ref Boolean bError)
        {
            ArrayList movieList = new ArrayList();
            bError = false;
            String strReadDir;
            Int32 delim;

            try
            {
                strReadDir = "";
                if (!Global.MainPort.GetInternalDir(ref strReadDir)) return movieList;
                if (strReadDir.Length != 0)
                {
                    Regex regex = new Regex("\r\n");
                    string[] stringArray = regex.Split(strReadDir);
                    delim = 0;
                    foreach (String item in stringArray)
                    {
                        // Example: "MOV01.VID" has its first dot at 5, and characters 6 to 8 read
                        // "VID", so "MOV01" is listed.
                        delim = item.IndexOf('.');
                        // Compares up to three characters after the first dot, so a name like
                        // "A.B.VID" is skipped, and so is one with a shorter extension.
                        if ((delim != -1) && (String.CompareOrdinal(item, delim + 1, "VID", 0, 3) == 0))
                            movieList.Add(new MovieImportData(item.Substring(0, delim), " "));
                    }
                }
            }
            catch (Exception exc)
            {
                Global.DisplayError(exc);
            }

            return movieList;
        }

        /// <summary>
        /// Every drive or device change lands here, so the gauge check box always returns to
        /// unchecked, and only the second device may enable it. It then fills the grid, sizes the
        /// columns, focuses the first row and marks files already in the target folder.
        /// </summary>
        private void DisplayUSBMovieList()
        {
            try
            {
                if (IsEpoch650())
                {
                    // The USB listing reads the source drive box, so both branches enable it; only
                    // checking the gauge check box disables it.
                    ImportFromComboBx.IsEnabled = true;
                    importFromGageCheckBox.IsEnabled = false;
                    importFromGageCheckBox.IsChecked = false;
                }
                else
                {
                    ImportFromComboBx.IsEnabled = true;
                    importFromGageCheckBox.IsEnabled = true;
                    importFromGageCheckBox.IsChecked = false;
                }

                using (new PanWaitCursor())
                {
                    Boolean error = false;
                    ArrayList MovieList;
                    
                    MovieList = GetUSBMovieList(ref error);
                    if (error)
                    {
                        MessageBox.Show("ERROR: Cannot Get Directory list from the Device");
                        return;
                    }

                    ImportDataGrid.ItemsSource = MovieList;

                    SetDataGridColumnWidth(ImportDataGrid);
                    if (this.ImportDataGrid.Items.Count > 0)
                    {
                        this.ImportDataGrid.SelectedIndex = 0;
                        // UpdateLayout makes the grid generate row containers so
                        // ContainerFromIndex(0) can return the first row. If it still returns
                        // null, the focus move is simply skipped.
                        ImportDataGrid.UpdateLayout();
                        DataGridRow row = (DataGridRow)this.ImportDataGrid.ItemContainerGenerator.ContainerFromIndex(0);
                        if (row != null)
                        {
                            row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        }
                    }

                    if (ImportDataGrid.Items.Count > 0)
                    {
                        Boolean bUpdate = false;
                        // ArrayList.Contains compares strings with Equals, so the match is exact
                        // and case-sensitive. An existing "MOV01.VID" in the target folder marks
                        // row "MOV01" with "*".
                        ArrayList strFileList = GetExitMovieList();
                        for (Int32 iIdx = 0; iIdx < ImportDataGrid.Items.Count; iIdx++)
                        {
                            MovieImportData data = (MovieImportData)ImportDataGrid.Items[iIdx];
                            if (strFileList.Contains(data.Name))
                            {
                                data.Status = "*";
                                bUpdate = true;
                            }
                        }
                        // Items.Refresh re-creates the view so the grid shows the new Status
                        // values. It runs once, and only if some row changed.
                        if (bUpdate)
                            ImportDataGrid.Items.Refresh();
                    }
                }
            }
            catch (Exception exc)
            {
                Global.DisplayError(exc);
            }
        }


        /// <summary>
        /// Same flow as DisplayUSBMovieList, but the rows come from the gauge. It is called only
        /// while importFromGageCheckBoxClick has the port open, and it leaves the check box and
        /// drive box alone.
        /// </summary>
        private void DisplayGageMovieList()
        {
            try
            {
                using (new PanWaitCursor())
                {
                    Boolean error = false;
                    ArrayList MovieList;

                    MovieList = GetGageMovieList(ref error);
                    if (error)
                    {
                        MessageBox.Show("ERROR: Cannot Get Directory list from the Device");
                        return;
                    }

                    ImportDataGrid.ItemsSource = MovieList;

                    SetDataGridColumnWidth(ImportDataGrid);
                    if (this.ImportDataGrid.Items.Count > 0)
                    {
                        this.ImportDataGrid.SelectedIndex = 0;
                        ImportDataGrid.UpdateLayout();
                        DataGridRow row = (DataGridRow)this.ImportDataGrid.ItemContainerGenerator.ContainerFromIndex(0);
                        if (row != null)
                        {
                            row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        }
                    }

                    if (ImportDataGrid.Items.Count > 0)
                    {
                        Boolean bUpdate = false;
                        ArrayList strFileList = GetExitMovieList();
                        for (Int32 iIdx = 0; iIdx < ImportDataGrid.Items.Count; iIdx++)
                        {
                            MovieImportData data = (MovieImportData)ImportDataGrid.Items[iIdx];
                            if (strFileList.Contains(data.Name))
                            {
                                data.Status = "*";
                                bUpdate = true;
                            }
                        }
                        if (bUpdate)
                            ImportDataGrid.Items.Refresh();
                    }
                }
            }
            catch (Exception exc)
            {
                Global.DisplayError(exc);
            }
        }

        private void ImportDataGridLoaded(object sender, RoutedEventArgs e)
        {
        }
        
        /// <summary>
        /// Copies each selected row from the chosen drive into the current device's video subfolder
        /// of the selected survey folder; without a drive it returns at once. File.Copy exceptions
        /// are not caught here. They reach ImportClick and end the loop, and files copied before
        /// then stay recorded and counted.
        /// </summary>
        private void ImportMovieFromUSB()
        {
            String strSourceFile = "";
            String strTargetFile = "";


            if (this.ImportFromComboBx.SelectedIndex < 0) return;
            String strImportFromDir = (String)this.m_driveList[this.ImportFromComboBx.SelectedIndex];
            Boolean bAbort = false;
            Boolean bImport = true;

            for (Int32 iIdx = 0; iIdx < ImportDataGrid.SelectedItems.Count && bAbort == false; iIdx++)
            {
                bImport = true;
                MovieImportData data = (MovieImportData)ImportDataGrid.SelectedItems[iIdx];

                String strFolder = "";
                // The defaults are the first device's folders; Is6LT swaps in the device's source
                // subfolder and the VideoFile6LT target. Example: folder "C:\Survey1" and row
                // "MOV01" give the target "C:\Survey1\VideoFile6LT\MOV01.VID".
                String strVideo = "\\VideoFileEpoch650\\";
                if (Is6LT())
                {
                    strFolder = @"\Epoch6LT\EXP_IMP\Video\";
                    strVideo = @"\VideoFile6LT\";
                }

                strSourceFile = strImportFromDir + strFolder + data.Name + ".VID";
                strTargetFile = (String)this.ImportToComboBx.SelectedItem + strVideo + data.Name + ".VID";
                // This File.Copy overload does not overwrite, so Yes deletes the existing target
                // first. No skips only this row, and Cancel ends the loop while keeping files
                // already imported.
                if (File.Exists(strTargetFile))
                {
                    MessageBoxResult diag_res = MessageBox.Show("File " + data.Name + " Exist.  OverWrite?", "Import File", MessageBoxButton.YesNoCancel);
                    if (diag_res == MessageBoxResult.Cancel)
                    {
                        bAbort = true;
                        bImport = false;
                    }
                    else if (diag_res == MessageBoxResult.No)
                        bImport = false;
                    else
                        File.Delete(strTargetFile);
                }

                if (bImport)
                {
                    ImportStatusBar.Text = "Import " + strSourceFile + ". Please Wait... ";
                    ImportStatusBar.Text = "Import " + strSourceFile + " to " + strTargetFile + ".";
                    File.Copy(strSourceFile, strTargetFile);
                    this.m_importMovieFileList.Add(strTargetFile);
                    data.Status = "*";
                    ImportDataGrid.Items.Refresh();
                    m_iNumImport++;
                }
            }

            ImportDataGrid.Items.Refresh();
        }

        /// <summary>
        /// Fetches each selected row by its bare file name through
        /// Global.MainPort.GetGageMovieFile, passing this dialog along. The overwrite prompt
        /// behaves as in the USB import.
        /// </summary>
        private void ImportMovieFromGage()
        {
            String strSourceFile = "";
            String strTargetFile = "";

            Boolean bAbort = false;
            Boolean bImport = true;

            for (Int32 iIdx = 0; iIdx < ImportDataGrid.SelectedItems.Count && bAbort == false; iIdx++)
            {
                bImport = true;
                MovieImportData data = (MovieImportData)ImportDataGrid.SelectedItems[iIdx];

                String strVideo = @"\Epoch6LT\EXP_IMP\Video\";

                strSourceFile = data.Name + ".VID";
                strTargetFile = (String)this.ImportToComboBx.SelectedItem + strVideo + data.Name + ".VID";
                if (File.Exists(strTargetFile))
                {
                    MessageBoxResult diag_res = MessageBox.Show("File " + data.Name + " Exist.  OverWrite?", "Import File", MessageBoxButton.YesNoCancel);
                    if (diag_res == MessageBoxResult.Cancel)
                    {
                        bAbort = true;
                        bImport = false;
                    }
                    else if (diag_res == MessageBoxResult.No)
                        bImport = false;
                    else
                        File.Delete(strTargetFile);
                }

                if (bImport)
                {
                    ImportStatusBar.Text = "Import " + strSourceFile + ". Please Wait... ";
                    // When the transfer returns false, the row is left unmarked, uncounted and
                    // unrecorded, and the loop moves on. After a success the bar is reset to 0 for
                    // the next file.
                    if (Global.MainPort.GetGageMovieFile(this, strSourceFile, strTargetFile))
                    {
                        this.m_importMovieFileList.Add(strTargetFile);
                        ImportStatusBar.Text = "Import " + strSourceFile + " to " + strTargetFile + ".";
                        data.Status = "*";
                        ImportDataGrid.Items.Refresh();
                        m_iNumImport++;

                        UpdateProgressBar(0);
                    }
                }
            }

            ImportDataGrid.Items.Refresh();
        }


        /// <summary>
        /// Requires a target folder, then picks the import path from the check box. A single catch
        /// covers both paths, so a failure shows its error and leaves the remaining rows
        /// unimported.
        /// </summary>
        private void ImportClick(object sender, RoutedEventArgs e)
        {
            if (String.IsNullOrEmpty((String)(this.ImportToComboBx.SelectedItem)))
            {
                MessageBox.Show("ERROR: Please Select the Directory Where the File is Imported To.");
                return;
            }

            using (new PanWaitCursor())
            {
                try
                {
                    if (importFromGageCheckBox.IsChecked == true)
                    {
                        this.ImportMovieFromGage();
                    }
                    else
                    {
                        this.ImportMovieFromUSB();
                    }
                }
                catch (Exception exc)
                {
                    Global.DisplayError(exc);
                }


            }
        }

        private void ImportDataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void CheckClosing()
        {

            this.CloseDialog();
        }

        /// <summary>
        /// DialogResult tells the caller whether anything was imported. Setting it requires that
        /// the dialog was shown with ShowDialog.
        /// </summary>
        private void CloseDialog()
        {
            if (m_iNumImport > 0)
                this.DialogResult = true;
            else
                this.DialogResult = false;

            this.Close();
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            this.CheckClosing();
        }

        private void SelectAllChecked(object sender, RoutedEventArgs e)
        {
            this.ImportDataGrid.SelectAll();
        }
        private void SelectAllUnchecked(object sender, RoutedEventArgs e)
        {
            this.ImportDataGrid.UnselectAll();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }

        /// <summary>
        /// Lists only ready removable drives, with entries such as "Drive E:\ Removable", and
        /// clears the path list together with the box so their indices stay aligned. If none are
        /// found, the import button is disabled; otherwise the first drive is selected.
        /// </summary>
        private void LoadImportDrive()
        {
            this.m_driveList.Clear();
            this.ImportFromComboBx.Items.Clear();

            //List Drive
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.IsReady && drive.DriveType == DriveType.Removable)
                {
                    m_driveList.Add(drive.Name);
                    ImportFromComboBx.Items.Add("Drive " + drive.Name + " " + drive.DriveType);
                }
            }

            if (ImportFromComboBx.Items.IsEmpty)
            {
                MessageBox.Show("No USB Plug in to Import Movie File.");
                ImportBtn.IsEnabled = false;
            }
            else
            {
                ImportBtn.IsEnabled = true;
                ImportFromComboBx.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// The order matters. The device box must have a selection for IsEpoch650 and Is6LT, and
        /// the listing and its "*" marks need the drive and target selections. Because Support6LT
        /// returns true, the second device ends up selected.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            using (new PanWaitCursor())
            {
                ImportFromDeviceComboBx.Items.Add("Epoch 650");
                ImportFromDeviceComboBx.SelectedIndex = 0;
                if (Global.Support6LT())
                {
                    ImportFromDeviceComboBx.Items.Add("Epoch 6LT");
                    ImportFromDeviceComboBx.SelectedIndex = 1;
                }
                LoadImportDrive();
                LoadImportFolder();
                this.DisplayUSBMovieList();
            }
        }

        private void ImportFromComboBxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.DisplayUSBMovieList();
        }

        private void ImportFromComboBxDropDownOpened(object sender, EventArgs e)
        {
            using (new PanWaitCursor())
            {
            }
        }

        /// <summary>
        /// Reloads the survey folders from MovieDir.SurveyDirRead, including on every drop-down
        /// open. Each reload clears the box and resets its selection to Global.strCurSelDir, so a
        /// folder picked earlier in the box is replaced. Errors are shown, and any items already
        /// added stay.
        /// </summary>
        private void LoadImportFolder()
        {
            try
            {
                MovieDir dir = new MovieDir();
                m_MovieDirList = dir.SurveyDirRead();

                this.ImportToComboBx.Items.Clear();
                for (Int32 i = 0; i < m_MovieDirList.Count; i++)
                {
                    this.ImportToComboBx.Items.Add(this.m_MovieDirList[i]);
                }
                if (m_MovieDirList.Count > 0)
                {
                    ImportToComboBx.SelectedItem = Global.strCurSelDir;
                }
            }
            catch (Exception exc)
            {
                Global.DisplayError(exc);
            }
        }

        private void ImportToComboBxDropDownOpened(object sender, EventArgs e)
        {
            LoadImportFolder();
        }

        /// <summary>
        /// Returns the names, without extension, of .VID files in the current device's video
        /// subfolder of the selected target. With no target the list is empty. A missing subfolder
        /// is reported through Global.DisplayError and also gives an empty list.
        /// </summary>
        private ArrayList GetExitMovieList()
        {
            String strSurveyDir = "";
            ArrayList movieList = new ArrayList();

            try
            {
                strSurveyDir = (String)this.ImportToComboBx.SelectedItem;
                if (strSurveyDir == null)
                    return movieList;

                String strVideo = "\\VideoFileEpoch650";
                if (Is6LT())
                {
                    strVideo = "\\VideoFile6LT";
                }
                strSurveyDir = strSurveyDir + strVideo;

                foreach (string name in Directory.GetFiles(strSurveyDir, "*.VID"))
                {
                    movieList.Add(Path.GetFileNameWithoutExtension(name));
                }
            }
            catch (Exception exc)
            {
                Global.DisplayError(exc);
            }

            return movieList;
        }

        private void ImportFromDeviceComboBxSelectChanged(object sender, SelectionChangedEventArgs e)
        {
            this.DisplayUSBMovieList();
        }

        /// <summary>
        /// When checked, it confirms the device is online (which may prompt the user), opens the
        /// port, calls SetDataRevMode(false), reads the gauge list and closes the port. It then
        /// disables the drive box because the rows no longer come from it. An early return leaves
        /// the previous list on screen. When unchecked, it goes back to the drive listing.
        /// </summary>
        private void importFromGageCheckBoxClick(object sender, RoutedEventArgs e)
        {
            if (importFromGageCheckBox.IsChecked == true)
            {
                Global.CheckOnLine();
                if (!Global.IsOnLine)
                {
                    return;
                }
                if (Global.MainPort.OpenPort(false) == false)
                {
                    MessageBox.Show("ERROR: Cannot Connect to Device.");
                    return;
                }
                Global.MainPort.SetDataRevMode(false);

                this.DisplayGageMovieList();
                Global.MainPort.ClosePort();
                ImportFromComboBx.IsEnabled = false;
            }
            else
            {
                ImportFromComboBx.IsEnabled = true;
                this.DisplayUSBMovieList();
            }
        }
    }
}
