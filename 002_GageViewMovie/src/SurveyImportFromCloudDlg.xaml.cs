/*
 * Lists movie files in the cloud store, marks those already in the chosen survey folder, and
 * downloads the selected ones into that folder's VideoFile6LT subfolder as .VID files. On load it
 * fills the destination combo box from the survey directory list, then fetches the cloud list
 * through PanCloudMgr and binds it to the grid. Changing the destination fetches the list again
 * and redoes the marks. Import walks the selected rows, asks before overwriting, downloads each
 * one and counts the successes, and that count sets the dialog result on close.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Threading;
using System.Windows.Input;

namespace GageViewMovie
{
    /// <summary>
    /// Interaction logic for SurveyImportFromCloudDlg.xaml
    /// </summary>

    public partial class SurveyImportFromCloudDlg : Window
    {
        // This delegate enables asynchronous calls for UpdateProgressBar 
        private delegate void UpdateProgressBarDelegate(DependencyProperty dp, Object value);

        // This delegate enables asynchronous calls for UpdateProgressBar 
        private UpdateProgressBarDelegate m_updatePbDelegate;

        /// <summary>
        /// One manager serves both the file listing and the downloads.
        /// </summary>
        private PanTypes.PanCloudMgr m_cloudMgr = new PanTypes.PanCloudMgr();
        /// <summary>
        /// Counts successful downloads and is never reset while the window is open, so it adds up
        /// across several Import clicks; CloseDialog reports success only when it is above zero.
        /// </summary>
        private int m_iNumImport;

        ArrayList m_driveList;
        private List<string> m_MovieDirList;

        /// <summary>
        /// Collects the destination path of each successful download, in the order of download.
        /// </summary>
        ArrayList m_importMovieFileList;

	        /// <summary>
	        /// InitializeComponent must run first so that the named controls used by the other
	        /// methods exist.
	        /// </summary>
	        public SurveyImportFromCloudDlg()
	        {
	            this.InitializeComponent();

	            m_driveList = new ArrayList();
	            m_importMovieFileList = new ArrayList();
	        }
        // Initialize progress bar values. iMax is the nuber of copies that must be done.
	            public void SetupProcessBar(int iMax)
	        {
	            // Must run before UpdateProgressBar, which invokes the delegate created here. With
	            // iMax 4, a value of 2 shows the bar half full.
	            importProgressBar.Minimum = 0;
	            importProgressBar.Maximum = iMax;

	            // Create a new instance of the UpdateProgressBarDelegate delegate.
	            m_updatePbDelegate = new UpdateProgressBarDelegate(importProgressBar.SetValue);
	        }

		        // Update importProgressBar
	            public void UpdateProgressBar(double iNewValue)
	        {
	               // Invoke blocks until the UI thread has run SetValue at Background priority, so
	               // a worker thread can call this to move the bar.
	               Dispatcher.Invoke(m_updatePbDelegate,DispatcherPriority.Background, new object[] { ProgressBar.ValueProperty,  iNewValue });
	        }

        /// <summary>
        /// Columns are configured by display position, and sorting is turned off for the first
        /// three; any later column only gets auto width.
        /// </summary>
        private void SetDataGridColumnWidth(DataGrid SetupGrid)
        {
            foreach (DataGridColumn objColumn in SetupGrid.Columns)
            {
                objColumn.Width = DataGridLength.Auto;
                switch (objColumn.DisplayIndex)
                {
                    case 0:    // Mark
                        objColumn.MinWidth = 5;
                        objColumn.Header = " ";
                        objColumn.CanUserSort = false;
                        break;
                    case 1:    // Unit
                        objColumn.Header = "File Name";
                        objColumn.CanUserSort = false;
                        objColumn.MinWidth = 420;
                        break;
                    case 2:    // Time
                        objColumn.CanUserSort = false;
                        objColumn.Header = "Create Date";
                        objColumn.MinWidth = 160;
                        break;
                }
            }
        }

        /// <summary>
        /// Each cloud entry becomes a row holding its name without extension, its creation date as
        /// text and its download URL. bError is set only when the manager reports failure. An
        /// exception is shown to the user and returns whatever rows were collected, with bError
        /// still false.
        /// </summary>
        private ArrayList GetCloudMovieList(ref bool bError)
        {
            TimeSpan StartTime = new TimeSpan(DateTime.Now.Ticks);

            ArrayList MovieList = new ArrayList();

            bError = false;

            try
            {
                bool bSucess = false;
                PanTypes.FileList filelist = m_cloudMgr.GetFileListOnCloud(ref bSucess);
                if( bSucess )
                {
                    foreach(PanTypes.Filedata filedata in filelist.filedata)
                    {
                        MovieList.Add(new MovieImportCloudData( Path.GetFileNameWithoutExtension(filedata.name),
                        filedata.dateCreated.ToString(), filedata.downloadUrl));
                    }
                }
                else
                    bError = true;
            }
            catch(Exception bug)
            {
                Global.DisplayError(bug);
            }

            TimeSpan EndTime = new TimeSpan(DateTime.Now.Ticks);
            TimeSpan TotalSec = EndTime - StartTime;

            string szElapsedTime = "Files: " + MovieList.Count + " / Time: " + TotalSec.TotalSeconds + " secs";

        
            return MovieList;
        }

        /// <summary>
        /// On a listing error it shows a message and leaves the grid as it was. Otherwise it
        /// rebinds the grid, selects and focuses the first row, and marks with "*" every row
        /// already present in the destination folder.
        /// </summary>
        private void DisplayCloudMovieList()
        {
            try
            {
                using (new PanWaitCursor() )
                {
                    bool bError = false;
                    ArrayList CloudMovieList = GetCloudMovieList(ref bError);
                    if (bError)
                    {
                        MessageBox.Show("ERROR: Cannot Get Directory list from the Device");
                        return;
                    }

                    this.ImportDataGrid.ItemsSource = CloudMovieList;


                    SetDataGridColumnWidth(this.ImportDataGrid);                    // Make datagrid header fit Columns
                    if (ImportDataGrid.Items.Count > 0)
                    {
                        ImportDataGrid.SelectedIndex = 0;
                        // Forces layout so that the first row's container exists;
                        // ContainerFromIndex returns null for rows not yet generated, which is why
                        // the result is checked.
                        ImportDataGrid.UpdateLayout();
                        DataGridRow firstRow = (DataGridRow)ImportDataGrid.ItemContainerGenerator.ContainerFromIndex(0);
                        if (firstRow != null)
                        {
                            firstRow.MoveFocus(new TraversalRequest(FocusNavigationDirection.Next));
                        }
                    }
                    if (ImportDataGrid.Items.Count > 0)
                    {
                        bool dirty = false;
                        MovieImportCloudData movieData;
                        // Matching uses names without extension and ArrayList.Contains, which is
                        // case-sensitive: cloud "abc" does not mark a local "ABC.VID".
                        ArrayList ExistMovieList = GetExitMovieList();
                        for (int i = 0; i < ImportDataGrid.Items.Count; i++)
                        {
                            movieData = (MovieImportCloudData)ImportDataGrid.Items[i];
                            if (ExistMovieList.Contains(movieData.Name ))
                            {
                                movieData.Status = "*";
                                dirty = true;
                            }
                        }
                        if (dirty)
                        {
                            // Refresh makes the grid read the changed Status values again.
                            ImportDataGrid.Items.Refresh();
                        }
                    }
                }
            }
            catch(Exception bug)
            {
                Global.DisplayError(bug);
            }
        }

        private void ImportDataGridLoaded(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Each target path is the chosen folder plus "\VideoFile6LT\" plus the row name plus
        /// ".VID"; folder C:\Data and name scan01 give C:\Data\VideoFile6LT\scan01.VID. Cancel on
        /// the overwrite prompt stops the loop before the next selected row.
        /// </summary>
        private void ImportMovieFromCloud()
        {
            string szCurrentMovieFileName = "";
            string szDestFolder = "";
            bool bCancel = false;

            bool bImport = true;
            for(int i = 0; i < ImportDataGrid.SelectedItems.Count && bCancel == false; i++)
            {
                bImport = true;
                MovieImportCloudData DataGridItem = (MovieImportCloudData)ImportDataGrid.SelectedItems[i];
                szDestFolder = (string)ImportToComboBx.SelectedItem + "\\VideoFile6LT\\" + DataGridItem.Name + ".VID";
                if (File.Exists(szDestFolder)) // Check to see if the File Exist
                {
                    // Yes keeps bImport true and downloads over the file, No skips only this file,
                    // and Cancel skips it and ends the loop.
                    MessageBoxResult msgBoxResult = MessageBox.Show("File " + DataGridItem.Name + " Exist.  OverWrite?", "Import File", MessageBoxButton.YesNoCancel);
                    if (msgBoxResult == MessageBoxResult.Cancel)
                    {
                        bCancel = true;
                        bImport = false;
                    }
                    else if (msgBoxResult == MessageBoxResult.No)
                    {
                        bImport = false;
                    }
                    // Overwrite: DownLoadFile replaces the file only once the download succeeds.
                }

                if( bImport )
                {
                    szCurrentMovieFileName = DataGridItem.Name;
                    ImportStatusBar.Text = "Import " + szCurrentMovieFileName + ". Please Wait... ";
                    ImportStatusBar.Text = "Import " + szCurrentMovieFileName + " to " + szDestFolder + ".";
                    // A failed download shows a message and the loop moves on to the next selected
                    // file; only successes are recorded and counted.
                    if (m_cloudMgr.DownLoadFile(DataGridItem.Url, szDestFolder))
                    {
                        m_importMovieFileList.Add(szDestFolder);
                        DataGridItem.Status = "*";
                        ImportDataGrid.Items.Refresh();
                        m_iNumImport++;
                    }
                    else
                    {
                        MessageBox.Show("Failed to Download " + DataGridItem.Name + " from the Cloud.");
                    }
                }
            }
            ImportDataGrid.Items.Refresh();
    }
        /// <summary>
        /// A destination folder is required before anything starts. The wait cursor covers the
        /// whole batch, and an exception partway through keeps the files already imported in the
        /// count.
        /// </summary>
        private void ImportClick(object sender, RoutedEventArgs e)
        {
            if( string.IsNullOrEmpty((string) ImportToComboBx.SelectedItem) )
            {
                MessageBox.Show("ERROR: Please Select the Directory Where the File is Imported To.");
                return;
            }

            using (new PanWaitCursor() )
            {
                try
                {
                    ImportMovieFromCloud();
                }
                catch (Exception bug)
                {
                    Global.DisplayError(bug);
                }

            }

        }

        private void ImportDataGridSelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void CheckClosing()
        {
            CloseDialog();
        }

        /// <summary>
        /// DialogResult tells the caller of ShowDialog whether at least one file arrived.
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
            CheckClosing();
        }


        /// <summary>
        /// The checkbox only changes the grid selection; the import acts on SelectedItems.
        /// </summary>
        private void SelectAllChecked(object sender, RoutedEventArgs e)
        {
            ImportDataGrid.SelectAll();
        }

        private void SelectAllUnchecked(object sender, RoutedEventArgs e)
        {
            ImportDataGrid.UnselectAll();
        }
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {

        }

        /// <summary>
        /// Folders load first so that GetExitMovieList has a selected directory when the cloud list
        /// is marked.
        /// </summary>
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            using (new PanWaitCursor())
            {
                LoadImportFolder();
                DisplayCloudMovieList();
            }
        }


        /// <summary>
        /// Any change of destination fetches the whole cloud list again rather than only redoing
        /// the marks.
        /// </summary>
        private void ImportFromComboBxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            DisplayCloudMovieList();
        }

        /// <summary>
        /// Rebuilds the destination list from the survey directories and preselects
        /// Global.strCurSelDir when the list has entries; it runs again each time the drop-down
        /// opens.
        /// </summary>
        private void LoadImportFolder()
        {
            try
            {
                MovieDir ReadDir = new MovieDir();

                m_MovieDirList = ReadDir.SurveyDirRead();

                ImportToComboBx.Items.Clear();

                for (int i = 0; i < m_MovieDirList.Count; i++)
                {
                    ImportToComboBx.Items.Add(m_MovieDirList[i]);
                }
                if (m_MovieDirList.Count > 0)
                {
                    ImportToComboBx.SelectedItem = Global.strCurSelDir;
                }
            }
            catch (Exception bug)
            {
                Global.DisplayError(bug);
            }

        }

        private void ImportToComboBxDropDownOpened(object sender, EventArgs e)
        {
            LoadImportFolder();
        }

        /// <summary>
        /// Returns the names without extension of the .VID files in the selected folder's
        /// VideoFile6LT subfolder. With no selection it returns an empty list; a missing folder
        /// shows the exception and also returns an empty list.
        /// </summary>
        private ArrayList GetExitMovieList()
        {
            ArrayList MovieList = new ArrayList();
            try
            {
                String dirName = (string)ImportToComboBx.SelectedItem;
                if( dirName == null )
                {
                    return MovieList;
                }
                string szFile6LTFolder = "\\VideoFile6LT";

                dirName = dirName + szFile6LTFolder;
                foreach (String dirPath in Directory.GetFiles(dirName, "*.VID"))
                {
                    MovieList.Add(Path.GetFileNameWithoutExtension(dirPath));
                }
            }
             catch(Exception bug)
            {
                Global.DisplayError(bug);
            }
            return MovieList;
        }

        private void FindClick(object sender, RoutedEventArgs e)
        {

        }

    }
}
