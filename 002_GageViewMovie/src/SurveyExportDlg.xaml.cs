/*
 * Exports recorded .VID movie files from a chosen survey directory to one of three targets: a
 * removable drive, cloud storage through PanCloudMgr, or a connected gage device through
 * Global.MainPort. On load, the device-type combo, the removable-drive list, the source
 * directories and then the file grid are filled in that order, because the grid listing depends on
 * the device type and on the selected source. ExportClick picks the route from m_bUsb and the
 * selected device. Each export routine walks the grid's selected rows and marks every row it
 * exports with a "*" status. m_driveList holds drive roots in the same order as the entries of the
 * destination combo box.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Input;
using System.IO;
using System.Linq;
using PanTypes;

namespace GageViewMovie
{
	public partial class SurveyExportDlg : System.Windows.Window
	{
        private delegate void UpdateProgressBarDelegate(System.Windows.DependencyProperty dp, Object value);
        /// <summary>
        /// Created by SetupProcessBar and invoked by UpdateProgressBar, so SetupProcessBar must be
        /// called first.
        /// </summary>
        private UpdateProgressBarDelegate m_updatePbDelegate;
        /// <summary>
        /// CloseDialog returns a true dialog result only when this count is above zero.
        /// </summary>
        private int m_iNumImport;
        /// <summary>
        /// Drive roots such as "E:\", kept in the same order as the ExportToComboBx items so that a
        /// combo index picks the matching root.
        /// </summary>
        private ArrayList m_driveList;

        /// <summary>
        /// Source directories read by MovieDir.SurveyDirRead; they fill ExportFromComboBx.
        /// </summary>
        private List<string> m_MovieDirList;
        /// <summary>
        /// True when at least one ready removable drive was found; ExportClick sends files to a
        /// drive or the cloud when it is true, and to the device otherwise.
        /// </summary>
        private Boolean m_bUsb;
        /// <summary>
        /// Upload client used only by ExportMovieToCloud.
        /// </summary>
        private PanCloudMgr m_cloudMgr = new PanCloudMgr();

		public SurveyExportDlg()
		{
			this.InitializeComponent();
            m_driveList = new ArrayList();
           
		}

        public void SetupProcessBar(int iMax)
        {
            exportProgressBar.Minimum = 0;
            exportProgressBar.Maximum = iMax;

            // Binds the bar's SetValue so UpdateProgressBar can call it through the dispatcher.
            m_updatePbDelegate = new UpdateProgressBarDelegate(exportProgressBar.SetValue);
        }

        public void UpdateProgressBar(double iNewValue)
        {
            // Runs synchronously on the window's dispatcher at Background priority.
            this.Dispatcher.Invoke(m_updatePbDelegate, System.Windows.Threading.DispatcherPriority.Background,
                new object[] { ProgressBar.ValueProperty, iNewValue });
        }


        private void BrowseBtnClick(object sender, RoutedEventArgs e)
        {
             MovieDir.SurveyReadSelectedDir();
        }
        /// <summary>
        /// Headers and minimum widths are chosen by display position: 0 is a narrow column with a
        /// blank header, 1 is the file name and 2 is the creation date. Every column sizes to its
        /// content, and sorting is switched off for the first three.
        /// </summary>
        private void SetDataGridColumnWidth(DataGrid SetupGrid)
        {
            foreach (DataGridColumn col in SetupGrid.Columns)
            {
                col.Width = DataGridLength.Auto;
                switch (col.DisplayIndex)
                {
                    case 0:
                        col.MinWidth = 5;
                        col.Header = " ";
                        col.CanUserSort = false;
                        break;
                    case 1:
                        col.MinWidth = 455;
                        col.Header = "File Name";
                        col.CanUserSort = false;
                        break;
                    case 2:
                        col.MinWidth = 140;
                        col.CanUserSort = false;
                        col.Header = "Create Date";
                        break;
                }
            }
        }

        /// <summary>
        /// Returns one MovieImportData per .VID file in the device subfolder of the selected source
        /// directory, oldest first. The list is empty when no source is selected; when an error
        /// occurs, it is shown and whatever was gathered before it is returned.
        /// </summary>
        private ArrayList GetExportMovieList(ref bool bError)
        {
            ArrayList movieListFiles = new ArrayList();

            try
            {
                // Cleared at the start; DisplayMovieList tests it after the call.
                bError = false;
                string strCurSelDir = (string)(ExportFromComboBx.SelectedItem);
                if (strCurSelDir == null)
                {
                    return movieListFiles;
                }

                // The subfolder follows the device choice: with 6LT selected, "D:\Survey1" becomes
                // "D:\Survey1\VideoFile6LT", otherwise "D:\Survey1\VideoFileEpoch650".
                string strAppend = "\\VideoFileEpoch650";
                if (Is6LT())
                {
                    strAppend = "\\VideoFile6LT";
                }
                strCurSelDir += strAppend;

                var info = new DirectoryInfo(strCurSelDir);
                // Ordering by CreationTime lists the oldest file first.
                var fileInfos = (from p in info.GetFiles("*.VID")
                                    orderby p.CreationTime
                                    select p).ToArray();

                foreach (var fi in fileInfos)
                {
                    // The row name drops the extension, and the date column joins the short date
                    // and the short time with two spaces.
                    movieListFiles.Add(new MovieImportData((Path.GetFileNameWithoutExtension(fi.Name)), (fi.CreationTime.ToShortDateString()) + "  " + (fi.CreationTime.ToShortTimeString())));
                }
            }
            catch (Exception error)
            {
                Global.DisplayError(error);
            }
            return (movieListFiles);
        }
      
        private void DisplayMovieList()
        {
            using (new PanWaitCursor())
            {
                bool bError = false;
                ArrayList movieList = GetExportMovieList(ref bError);
                if (bError == true)
                {
                    MessageBox.Show("ERROR: Cannot Get Directory list from the Device");
                    return;
                }

                // bind file list to the file list view
                ImportDataGrid.ItemsSource = movieList;
                SetDataGridColumnWidth(ImportDataGrid);

                // set the first item to be selected by default
                if (ImportDataGrid.Items.Count > 0)
                {
                    // Selecting row 0 and forcing a layout pass lets ContainerFromIndex return the
                    // generated row so focus can move into it; if the row is still null, focus is
                    // left as it is.
                    ImportDataGrid.SelectedIndex = 0;
                    ImportDataGrid.UpdateLayout();
                    DataGridRow row = (DataGridRow)ImportDataGrid.ItemContainerGenerator.ContainerFromIndex(0);
                    if (row != null)
                    {
                        row.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                    }
                }
            }
        }
        private Boolean IsEpoch650()
        {
            // Index 0 is the "Epoch 650" entry, which Window_Loaded always adds first.
            if (ExportToDeviceComboBx.SelectedIndex == 0)
            {
                return true;
            }
            return false;
        }
        private Boolean Is6LT()
        {
            // Index 1 exists only when Global.Support6LT let Window_Loaded add "Epoch 6LT", and
            // that entry is then selected by default.
            if (ExportToDeviceComboBx.SelectedIndex == 1)
            {
                return true;
            }
            return false;
        }
        private void ImportDataGridLoaded(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Uploads each selected row's file from the source directory's Epoch6LT\EXP_IMP\Video
        /// folder. A row is marked "*" only when UploadFile returns true, and an exception skips
        /// the remaining rows.
        /// </summary>
        private void ExportMovieToCloud()
        {
            using (new PanWaitCursor())
            {
                try
                {
                    String strTo;
                    String strFileFromPathName;
                    bool bExit = false;
                    ExportBtn.IsEnabled = false;
                    MovieImportData item;
                    strTo = (String)m_driveList[ExportToComboBx.SelectedIndex];

                    int i;
                    string strAppendTo = "\\Epoch6LT\\EXP_IMP\\Video\\";

                    for (i = 0; i < (ImportDataGrid.SelectedItems.Count) && (bExit == false); i++)
                    {
                        item = (MovieImportData)ImportDataGrid.SelectedItems[i];
                        // For example, source "D:\Survey1" and name "run1" give
                        // "D:\Survey1\Epoch6LT\EXP_IMP\Video\run1.VID".
                        strFileFromPathName = (String)ExportFromComboBx.SelectedItem + strAppendTo + item.Name + ".VID";

                        if (m_cloudMgr.UploadFile(strFileFromPathName))
                        {
                            item.Status = "*";
                            ImportDataGrid.Items.Refresh();
                        }
                    }

                    ImportDataGrid.Items.Refresh();
                }
                catch (Exception error)
                {
                    Global.DisplayError(error);
                }
            }
        }
        /// <summary>
        /// Copies each selected file from the source's device subfolder to the chosen drive, asking
        /// before it replaces an existing file. An exception ends the loop, and files already
        /// copied keep their "*" mark.
        /// </summary>
        private void ExportMovieToUSB()
        {
            using (new PanWaitCursor())
            {
                try
                {
                    String strTo;
                    String strToFileName = "";
                    String strFileFromPathName;
                    bool bExit = false;
                    bool bOk = true;
                    ExportBtn.IsEnabled = false;
                    MovieImportData item;
                    strTo = (String)m_driveList[ExportToComboBx.SelectedIndex];

                    int i;

                    for (i = 0; i < (ImportDataGrid.SelectedItems.Count) && (bExit == false); i++)
                    {
                        bOk = true;
                        item = (MovieImportData)ImportDataGrid.SelectedItems[i];

                        // With 6LT, drive "E:\" and name "run1", the target is
                        // "E:\Epoch6LT\EXP_IMP\Video\run1.VID" and the source is
                        // "<dir>\VideoFile6LT\run1.VID"; for Epoch 650 the file goes directly
                        // under the drive root.
                        string strAppend = "\\VideoFileEpoch650\\";
                        string strAppendTo = "";

                        if (Is6LT())
                        {
                            strAppend = "\\VideoFile6LT\\";
                            strAppendTo = "Epoch6LT\\EXP_IMP\\Video";
                        }

                        // Make sure the target directory exists
                        if (!Directory.Exists(strTo + strAppendTo))
                        {
                            // CreateDirectory builds every missing level of the path in one call.
                            Directory.CreateDirectory(strTo + strAppendTo);
                        }

                        strToFileName = strTo + strAppendTo + "\\" + item.Name + ".VID";
                        strFileFromPathName = (String)ExportFromComboBx.SelectedItem + strAppend + item.Name + ".VID";

                        if (File.Exists(strToFileName))
                        {
                            MessageBoxResult rc = MessageBox.Show("File " + item.Name + " Exist.  OverWrite?", "Export File", MessageBoxButton.YesNoCancel);
                            // Cancel stops the whole loop, No skips only this file, and Yes
                            // deletes the existing copy.
                            if (rc == MessageBoxResult.Cancel)
                            {
                                bExit = true;
                                bOk = false;
                            }
                            else if (rc == MessageBoxResult.No)
                            {
                                bOk = false;
                            }
                            else
                            {
                                // The delete is needed because File.Copy without an overwrite flag
                                // throws when the target already exists.
                                File.Delete(strToFileName);
                            }
                        }
                       
                        if (bOk == true)
                        {
                            File.Copy(strFileFromPathName, strToFileName);
                            item.Status = "*";
                            ImportDataGrid.Items.Refresh();
                        }
                    }

                    ImportDataGrid.Items.Refresh();
                }
                catch (Exception error)
                {
                    Global.DisplayError(error);
                }
            }
        }

        /// <summary>
        /// Sends each selected file to the connected device through Global.MainPort, with only the
        /// bare file name as the target. The source is always read from the VideoFile6LT subfolder,
        /// whichever device is selected.
        /// </summary>
        private void ExportMovieToGage()
        {
            using (new PanWaitCursor())
            {
                try
                {
                    String strToFileName = "";
                    String strFileFromPathName;
                    bool bExit = false;
                    bool bOk = true;
                    ExportBtn.IsEnabled = false;
                    MovieImportData item;

                    int i;
                    string strAppend = "\\VideoFile6LT\\";

                    for (i = 0; i < (ImportDataGrid.SelectedItems.Count) && (bExit == false); i++)
                    {

                        bOk = true;
                        item = (MovieImportData)ImportDataGrid.SelectedItems[i];
                        strToFileName = item.Name  + ".VID";
                        strFileFromPathName = (String)ExportFromComboBx.SelectedItem + strAppend + item.Name + ".VID";

                        // The device is asked whether the name already exists; Yes leaves bOk set
                        // and lets the export go ahead with no local delete.
                        if (Global.MainPort.IsGageMovieFileExit(strToFileName))
                        {
                            MessageBoxResult rc = MessageBox.Show("File " + item.Name + " Exist.  OverWrite?", "Export File", MessageBoxButton.YesNoCancel);
                            if (rc == MessageBoxResult.Cancel)
                            {
                                bExit = true;
                                bOk = false;
                            }
                            else if (rc == MessageBoxResult.No)
                            {
                                bOk = false;
                            }
                        }

                        if (bOk == true)
                        {
                            if (Global.MainPort.GageMovieFileExport(this, strFileFromPathName, strToFileName))
                            {
                                item.Status = "*";
                                ImportDataGrid.Items.Refresh();
                            }
                            else
                            {
                                // A failed export is reported for that file, and the loop moves on
                                // to the next row.
                                MessageBox.Show("Movie File Failed to Export to the Device.", "Error");
                            }
                        }
                    }

                    ImportDataGrid.Items.Refresh();
                }
                catch (Exception error)
                {
                    Global.DisplayError(error);
                }
            }
        }

        private void ExportClick(object sender, RoutedEventArgs e)
        {
            if (m_bUsb)
            {
                // An empty drive entry stops the export before anything is copied; the combo index
                // must be valid in m_driveList.
                if ((String)m_driveList[ExportToComboBx.SelectedIndex] == "")
                {
                    MessageBox.Show("ERROR: Please Select the Directory Where the File is Exported To.");
                    return;
                }

                // The cloud route is taken only when the 6LT device is selected and the
                // destination value is "To Cloud"; any other destination copies to the drive.
                if (Is6LT() && ExportToComboBx.SelectedValue == (object)"To Cloud")
                {
                    this.ExportMovieToCloud();
                }
                else
                {
                    this.ExportMovieToUSB();
                }
            }
            else
            {
                this.ExportMovieToGage();
            }
            // Enabled again here because each export routine disables the button when it starts.
            ExportBtn.IsEnabled = true;
        }
        private void ImportDataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        
        private void CheckClosing()
        {
            CloseDialog();
        }

        private void CloseDialog()
        {
            if (m_iNumImport > 0)
            {
                DialogResult = true;
            }
            else
            {
                DialogResult = false;
            }
            Close();
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            // Closing goes through CloseDialog, which sets DialogResult from m_iNumImport.
            CheckClosing();
        }

        private void SelectAllChecked(object sender, RoutedEventArgs e)
        {
            // Grid selection decides which rows the export routines process, so Select All marks
            // every listed file for export.
            ImportDataGrid.SelectAll();
        }

        private void SelectAllUnchecked(object sender, RoutedEventArgs e)
        {
            ImportDataGrid.UnselectAll();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        private void LoadExportDrive()
        {
            // The drive list and the combo are cleared and refilled together so their indices stay
            // in step; only ready removable drives are added.
            m_driveList.Clear();
            ExportToComboBx.Items.Clear();
            DriveInfo[] allDrives = DriveInfo.GetDrives();

            foreach (DriveInfo d in allDrives)
            {
                if (d.IsReady == true)
                {
                    if (d.DriveType == DriveType.Removable)
                    {
                        m_driveList.Add(d.Name);
                        ExportToComboBx.Items.Add("Drive " + d.Name + " " + d.DriveType);
                    }
                }
            }

            m_bUsb = true;

            // With no removable drive, m_bUsb is cleared and Export is disabled; otherwise the
            // first drive is selected and the combo is locked.
            if ((m_bUsb) && (ExportToComboBx.Items.IsEmpty))
            {
                MessageBox.Show("No USB Plug in to Export Movie File.");
                m_bUsb = false;
                ExportBtn.IsEnabled = false;
                return;
            }
            else
            {
                ExportBtn.IsEnabled = true;
            }
            // Default to the first drive
            ExportToComboBx.SelectedIndex = 0;
            ExportToComboBx.IsEnabled = false;
        }

        private void LoadImportFolder()
        {
            try
            {
                MovieDir movieDir = new MovieDir();
                m_MovieDirList = movieDir.SurveyDirRead();

                // Clear Directory
                ExportFromComboBx.Items.Clear();

                // Directory List
                for (int i = 0; i < m_MovieDirList.Count; ++i)
                {
                    ExportFromComboBx.Items.Add(m_MovieDirList[i]);
                }

                // Select the Current Dir in Combo Box
                if (m_MovieDirList.Count > 0)
                {
                    // Preselects Global.strCurSelDir; if that path is not among the items, nothing
                    // is selected and the grid lists no files.
                    ExportFromComboBx.SelectedItem = Global.strCurSelDir;
                }
                if (m_MovieDirList.Count == 0)
                {
                    // With no source directory there is nothing to export, so Export is switched
                    // off.
                    ExportBtn.IsEnabled = false;
                }
            }
            catch (Exception error)
            {
                Global.DisplayError(error);
            }
        }
        /// <summary>
        /// LoadImportFolder runs after LoadExportDrive, so an empty directory list disables Export
        /// even when a drive was found, and DisplayMovieList runs last so it can read both
        /// selections.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            using (new PanWaitCursor())
            {
                ExportToDeviceComboBx.Items.Add("Epoch 650");
                // Setting SelectedIndex raises ExportToDeviceComboBxSelectChanged, which lists
                // files before the source directories are loaded; with no source selected yet,
                // that listing is empty.
                ExportToDeviceComboBx.SelectedIndex = 0;
                if (Global.Support6LT())
                {
                    ExportToDeviceComboBx.Items.Add("Epoch 6LT");
                    ExportToDeviceComboBx.SelectedIndex = 1;
                }

                LoadExportDrive();
                LoadImportFolder();
                DisplayMovieList();
            }
        }
        private void ExportToComboBxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        private void ExportFromComboBxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Rebuilds the grid for the newly chosen source directory.
            DisplayMovieList();
            using (new PanWaitCursor())
            {
                DisplayMovieList();
            }
        }

        private void ExportToComboBxDropDownOpened(object sender, EventArgs e)
        {
            using (new PanWaitCursor())
            {
                // Scans the drives again each time the list opens, so drives plugged in after load
                // appear.
                LoadExportDrive();
            }
        }

        private void ExportToDeviceComboBxSelectChanged(object sender, SelectionChangedEventArgs e)
        {
            // A device change alters the subfolder that is read, so the grid is rebuilt.
            DisplayMovieList();
        }
	}
}
