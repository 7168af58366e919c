/*
 * Main window of a WPF viewer that lists the movie files found under a chosen folder in a tree and
 * shows the selected one. Choosing a folder in the combo box rebuilds the tree from that folder's
 * VideoFileEpoch650 subfolder, and also from VideoFile6LT when Global.Support6LT() holds, with
 * .VID files under one branch and .avi files under another. The selected tree item is kept in
 * m_curSelTreeView. The menu enabling, delete, tab header and display code all read it through the
 * item's Tag, which holds an ETreeLevel, and through its ToolTip, which holds the full path of a
 * file item. Display, stepping and deletion are passed to m_RtDisplay, and after each step the
 * navigation buttons are re-enabled from its current and total record counts. Window placement and
 * the last gage-movie index are read from m_UserSetting at startup and written back when the
 * window closes.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Diagnostics;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Windows.Interop;
using System.Windows.Threading;

namespace GageViewMovie
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Matches DependencyObject.SetValue(DependencyProperty, object), so it can wrap
        /// MainProgressBar.SetValue and be handed to Dispatcher.Invoke with its two arguments
        /// packed in an object array.
        /// </summary>
        delegate void UpdateProgressBarDelegate(DependencyProperty dp, Object value);

        /// <summary>
        /// Created again on every LoadAndSelectLastMovieDir call, so it is null until the combo box
        /// raises Loaded. The three canvas size handlers test it for null so they do nothing before
        /// then.
        /// </summary>
        MovieDir m_MovieDir;
        /// <summary>
        /// Folder list read from m_MovieDir. LoadAndSelectLastMovieDir copies it entry for entry
        /// into MovieDirComboBox.
        /// </summary>
        public List<string> m_MovieDirList;
        private  MovieGraphics m_MovieGraphics = null;
        // the next variables are used to keep track of the tree items
        private TreeViewItem    m_curSelTreeView = null;
        /// <summary>
        /// Root of the tree, labelled with the last path segment of the selected folder.
        /// BuildTopLevelTree recreates it and its two children on every rebuild.
        /// </summary>
        private TreeViewItem    m_TopLevelTreeItem = null;
        /// <summary>
        /// Parent of the .VID file items. Every index-based select, find and delete method for gage
        /// movies counts positions inside this item only.
        /// </summary>
        private TreeViewItem    m_GageMovieTreeItem = null;
        /// <summary>
        /// Parent of the .avi file items, counted by SelectMovieTree, GetSelectMovieIndex and
        /// DeleteMovie.
        /// </summary>
        private TreeViewItem    m_MovieTreeItem = null;
        /// <summary>
        /// Rebound by each SetupProcessBar call. UpdateProgressBar needs it, and the constructor
        /// creates it early through SetupProcessBar(100).
        /// </summary>
        private UpdateProgressBarDelegate m_updatePbDelegate;
        private RtDisplay m_RtDisplay = null;
        private Pen m_drawingPen = new Pen(Brushes.Red, 1);
        private UserSetting m_UserSetting = null;
        private UserSetting m_UserUpgrade = null;
        /// <summary>
        /// Gage-movie index loaded from the "SurveySelection" setting. It is used every time the
        /// folder selection changes, so a new folder also opens at that position, clamped to 0 when
        /// it is out of range.
        /// </summary>
        private int m_iPrevSurveySel;
        /// <summary>
        /// True while a .VID file is displayed and false for an .avi. ShowHideMovieCtrl,
        /// SetGageMovieButton and the canvas size handlers branch on it, and it starts true.
        /// </summary>
        private bool m_bGageMoveFile = true;

        public MainWindow()
        {
            // Declared outside the try so the catch can still close the splash when any startup
            // step throws.
            SplashScreen splash = null;
            try
            {
                splash = new SplashScreen("ImageFiles/GageViewVideoFlashScreen.jpg");
                // Show(false) turns off automatic closing, so the splash stays up until one of the
                // explicit Close calls below.
                splash.Show(false);

                // Must run before anything touches named XAML elements, such as MainProgressBar in
                // SetupProcessBar or the canvases passed to m_RtDisplay.Init.
                InitializeComponent();

                // Global initialisation comes first, then the upgrade step and application setup,
                // then debug mode, which runs before the Global.bDebug checks further down.
                Global.Init();

                PanUpgrade.UpgradeForEpoch6506Lt();
                PanFile.SetupApplication();
                Global.SetDebugMode();

            m_RtDisplay = new RtDisplay();
            m_MovieGraphics = new MovieGraphics();            
            m_UserSetting = new UserSetting();
            // Settings are initialised here because SetUserSetting, a few lines below, reads
            // bUserSetting and the stored values.
            m_UserSetting.Init(false);
            // Gives the progress bar a 0 to 100 range and creates the dispatcher delegate before
            // any file is shown.
            SetupProcessBar(100);
            SetUSBSetting();
            //  Setup the Menu Bar
            SetMenuToolBar();
            SetUserSetting();            
            // Hands m_RtDisplay this window and the canvas and media elements it draws on or plays
            // into. Every later m_RtDisplay call in this class relies on that.
            m_RtDisplay.Init(this, TopCanvas, GageMovieCanvas, MovieMediaEle);

            // Outside debug mode the temporary-folder menu item is collapsed, which removes it
            // from the layout. The status bar below is only hidden, so it keeps its space.
            if (!Global.bDebug)
                OpenTempMenuItem.Visibility = Visibility.Collapsed;

            if (!Global.bDebug)
                MainStatusBar.Visibility = Visibility.Hidden;

            // A zero TimeSpan closes the splash at once, with no fade.
            splash.Close(new TimeSpan(0, 0, 0));
            }
            catch (Exception e)
            {
                if (splash != null)
                    splash.Close(new TimeSpan(0, 0, 0));
                // A startup failure is reported and construction ends here. Whatever steps had
                // already run stay in place.
                Global.DisplayError(e);
            }
        }   // MainWindow

        /// <summary>
        /// The port object is stored in Global.MainPort, where ExitUSB later looks for it.
        /// </summary>
        private void SetUSBSetting()
        {
            Global.MainPort = new PanSerialPort();
            Global.MainPort.SetupPort();
        }   // SetUSBSetting

        /// <summary>
        /// Closes the port only when it exists and Global.IsOnLine is true. Otherwise it does
        /// nothing.
        /// </summary>
        private void ExitUSB()
        {
            if (Global.MainPort != null)
            {
                if (Global.IsOnLine)
                {
                    Global.MainPort.ClosePort();
                }
            }
        }   //ExitUSB

        /// <summary>
        /// With no selection, the six file commands are disabled. A .VID or .avi item enables them
        /// all. A folder-level item matches neither branch, so the buttons keep whatever state they
        /// already had.
        /// </summary>
        private void SetMenuToolBar()
        {
            if (m_curSelTreeView == null)
            {
                PrintBtn1.IsEnabled = false;
                DeleteMenuItem.IsEnabled = false;
                SaveBtn1.IsEnabled = false;
                SaveAsBtn1.IsEnabled = false;
                RenameBtn.IsEnabled = false;
                DeleteBtn.IsEnabled = false;
            }
            else
            {
                // The Tag is always an ETreeLevel, because every item is built by
                // CreateTopLevelTreeItem or CreateLevelOneTreeItem, and both set it.
                ETreeLevel eTreeLevel = (ETreeLevel)m_curSelTreeView.Tag;
                if (
                    eTreeLevel == ETreeLevel.GageMovieFile
                    || eTreeLevel == ETreeLevel.MovieFile
                    )
                {
                    PrintBtn1.IsEnabled = true;
                    DeleteMenuItem.IsEnabled = true;
                    SaveBtn1.IsEnabled = true;
                    SaveAsBtn1.IsEnabled = true;
                    RenameBtn.IsEnabled = true;
                    DeleteBtn.IsEnabled = true;
                }
            }
        }   //SetMenuToolBar

        /// <summary>
        /// Each column's current rendered width becomes its minimum, and its width is then set to
        /// 213 device-independent units.
        /// </summary>
        private void SetDataGridColumnWidth(DataGrid SetupGrid)
        {
            foreach (DataGridColumn col in SetupGrid.Columns)
            {
                col.MinWidth = col.ActualWidth;
                col.Width = 213;
            }
        }   //SetDataGridColumnWidth

        private void ImageTabLoaded(object sender, RoutedEventArgs e)
        {
        }   // ImageTabLoaded

        /// <summary>
        /// Stores the combo box's selection, or an empty string when nothing is selected, in both
        /// m_MovieDir.SelectDir and Global.strCurSelDir so the two copies match. It needs
        /// m_MovieDir to be created first.
        /// </summary>
        private string  SetSelectedMovieDirLocation()
        {
            string  strSelectedDir = "";
            if (MovieDirComboBox.SelectedItem != null)
                strSelectedDir = MovieDirComboBox.SelectedItem.ToString();
            m_MovieDir.SelectDir = strSelectedDir;
            Global.strCurSelDir = strSelectedDir;
            return strSelectedDir;
        } // SetSelectedMovieDirLocation

        /// <summary>
        /// An empty string from SurveyGetDirLocation ends the click with nothing changed.
        /// </summary>
        private void MovieDirBrowseClick(object sender, RoutedEventArgs e)
        {
            String  strSelectedDir = m_MovieDir.SurveyGetDirLocation();
            if (strSelectedDir == "")
                return;
            //  if the dir is not on the list, add it            
            if (!MovieDirComboBox.Items.Contains(strSelectedDir))
            {
                // A new folder is recorded through MovieDir, inserted at the top of the combo box
                // and selected. The selection change then rebuilds the tree.
                MovieDir.SurveyDirAddDir(strSelectedDir);
                MovieDirComboBox.Items.Insert(0, strSelectedDir);
                MovieDirComboBox.SelectedIndex = 0;
            }
            else
            {
                // Choosing a folder already in the list only moves the selection. If it is already
                // the selected item, no SelectionChanged fires and the tree is not rebuilt.
                MovieDirComboBox.SelectedItem = strSelectedDir;
            }
        }   // MovieDirBrowseClick

        /// <summary>
        /// Rebuilds the combo box from the stored folder list and picks one entry. It picks the
        /// first when bSelectFirstOne is set, when SelectDir is empty, or when the saved SelectDir
        /// is not in the list. Otherwise the saved folder stays selected. Example: with list [A,
        /// B], a saved B selects B, and a saved C selects A. Reading entry 0 assumes the list has
        /// at least one folder.
        /// </summary>
        void LoadAndSelectLastMovieDir(bool bSelectFirstOne)
        {
            ClearSurveyArea();
            m_MovieDir = new MovieDir();
            m_MovieDirList = m_MovieDir.SurveyDirRead();
            // Clearing the items raises SelectionChanged with a null selection, which the handler
            // ignores.
            MovieDirComboBox.Items.Clear();
            for (int ii = 0; ii < m_MovieDirList.Count; ii++)
                MovieDirComboBox.Items.Add(m_MovieDirList[ii]);
            //  Setup which dir to select
            if (bSelectFirstOne)
            {
                m_MovieDir.SelectDir = m_MovieDirList[0];
            }
            else if (m_MovieDir.SelectDir == "")
            {
                m_MovieDir.SelectDir = m_MovieDirList[0];
            }
            else
            {
                Boolean bFound = false;
                for (int ii = 0; ii < m_MovieDirList.Count && !bFound; ii++)
                {
                    if (m_MovieDirList[ii] == m_MovieDir.SelectDir)
                        bFound = true;
                }
                if (!bFound)
                {
                    m_MovieDir.SelectDir = m_MovieDirList[0];
                }
            }
            // The selection is null after Clear, so this assignment always raises
            // SelectionChanged. That rebuilds the tree for the chosen folder.
            MovieDirComboBox.SelectedItem = m_MovieDir.SelectDir;
        }   // LoadAndSelectLastMovieDir

        private void MovieDirComboBoxLoaded(object sender, RoutedEventArgs e)
        {
            // Passing false keeps the saved SelectDir when it is still in the list.
            LoadAndSelectLastMovieDir(false);
        }   // MovieDirComboBoxLoaded

        /// <summary>
        /// Builds a folder-level item whose header is a horizontal stack holding a 14x14 Folder.png
        /// icon, when that file exists, followed by the label. Any exception is swallowed, so the
        /// item is still returned, possibly without a header.
        /// </summary>
        private TreeViewItem CreateTopLevelTreeItem(String strLabel, ETreeLevel TagValue)
        {
            TreeViewItem item = new TreeViewItem();
            item.Tag = TagValue;
            item.IsExpanded = true;

            StackPanel stack = new StackPanel();
            stack.Orientation = Orientation.Horizontal;
            stack.Height = 23;
            try
            {
                Image image = new Image();
                image.VerticalAlignment = VerticalAlignment.Center;
                image.Margin = new Thickness(0, 0, 1, 0);
                String strImageLocation = PanFile.GetImageDir() + "\\Folder.png";
                if (System.IO.File.Exists(strImageLocation))
                {
                    BitmapImage bimg = new BitmapImage(new Uri(strImageLocation, UriKind.RelativeOrAbsolute));
                    image.Source = bimg;
                    image.Height = 14;
                    image.Width = 14;
                    stack.Children.Add(image);
                }

                Label name = new Label();
                name.Content = strLabel;
                stack.Children.Add(name);
                item.Header = stack;
            }
            catch
            {
            }
            return item;
        }   // CreateTopLevelTreeItem

        /// <summary>
        /// Builds a file item. Its ToolTip keeps the full path, which GetCurSelectFilename and
        /// SetUpTabInfo read back later. The header shows the name without its extension, next to
        /// the given icon or FolderSurvey.PNG when none is named.
        /// </summary>
        public TreeViewItem CreateLevelOneTreeItem(String strFilename, ETreeLevel TagValue, String strImageFilename)
        {
            TreeViewItem item = new TreeViewItem();
            item.Tag = TagValue;
            item.ToolTip = strFilename;
            item.IsExpanded = true;

            StackPanel stack = new StackPanel();
            stack.Orientation = Orientation.Horizontal;
            stack.Height = 23;
            try
            {
                Image image = new Image();
                image.VerticalAlignment = VerticalAlignment.Center;
                image.Margin = new Thickness(0, 0, 1, 0);
                if (strImageFilename == "")
                    strImageFilename = "FolderSurvey.PNG";
                String strImageLocation = PanFile.GetImageDir() + "\\" + strImageFilename;
                if (System.IO.File.Exists(strImageLocation))
                {
                    BitmapImage bimg = new BitmapImage(new Uri(strImageLocation, UriKind.RelativeOrAbsolute));
                    image.Source = bimg;
                    image.Height = 14;
                    image.Width = 14;
                    stack.Children.Add(image);
                }

                Label name = new Label();
                String strFilenameNoExtension = System.IO.Path.GetFileNameWithoutExtension(strFilename);
                // A WPF Label treats a single underscore as an access-key marker. Doubling it
                // makes "run_1" display as "run_1" instead of "run1" with an underlined 1.
                strFilenameNoExtension = strFilenameNoExtension.Replace("_", "__");
                name.Content = strFilenameNoExtension;
                stack.Children.Add(name);
                item.Header = stack;
            }
            catch (System.Exception ex)
            {
                // The error is reported, and the partly built item is still returned and added by
                // the caller.
                Global.DisplayError(ex);
            }
            return item;
        }   // CreateLevelOneTreeItem

        /// <summary>
        /// The comparison is case-sensitive. ".avi" gives FolderMovie.PNG, while ".VID", ".vid" and
        /// ".AVI" all end up with FolderSurvey.PNG.
        /// </summary>
        private String GetMovieIconFilenameType(String strSurveyFilename)
        {
            String strExtension = System.IO.Path.GetExtension(strSurveyFilename);
            String strIconFilename = "FolderSurvey.PNG";
            if (strExtension.Equals(".VID"))
                strIconFilename = "FolderSurvey.PNG";
            else if (strExtension.Equals(".avi"))
                strIconFilename = "FolderMovie.PNG";
            return strIconFilename;
        }

        public TreeViewItem CreateMovieTreeItem(String strFilename)
        {   //Creates the movie treeview item

            // Every .avi item gets the FolderReport.PNG icon and the MovieFile level. It is
            // appended under m_MovieTreeItem, so BuildTopLevelTree must already have created that
            // branch.
            TreeViewItem item = CreateLevelOneTreeItem(strFilename, ETreeLevel.MovieFile, "FolderReport.PNG");
            m_MovieTreeItem.Items.Add(item);
            return item;
        }   // CreateMovieTreeItem

        private TreeViewItem CreateGageMovieTreeItem(ETreeLevel eTreeLevel, String strFilename)
        {   //Creates the movie treeview item for gage movies
            // The icon comes from the file's extension. The level comes from the caller, which in
            // this class is always GageMovieFile.
            String strIconFilename = GetMovieIconFilenameType(strFilename);            
            TreeViewItem item = CreateLevelOneTreeItem(strFilename, eTreeLevel, strIconFilename);
            m_GageMovieTreeItem.Items.Add(item);
            return item;
        }   // CreateGageMovieTreeItem

        private void SetupGageMovieTree(String strFullPath)
        {
            String strFilename;
            // The first time a folder without a VideoFileEpoch650 subfolder is shown, that
            // subfolder is created, and the .VID and .avi files lying directly in the folder are
            // moved into it. File.Move throws if a file with the same name is already at the
            // target.
            var MovieFileEpoch650 = strFullPath + "\\" + "VideoFileEpoch650";
            if (!Directory.Exists(MovieFileEpoch650))
            {
                Directory.CreateDirectory(MovieFileEpoch650);
                foreach (String MediaFileName in Directory.GetFiles(strFullPath, "*.VID"))
                {
                    strFilename = MediaFileName;
                    File.Move(strFilename, MovieFileEpoch650 + "\\" + Path.GetFileName(strFilename));
                }
                foreach (String MediaFileName in Directory.GetFiles(strFullPath, "*.avi"))
                {
                    strFilename = MediaFileName;
                    File.Move(strFilename, MovieFileEpoch650 + "\\" + Path.GetFileName(strFilename));
                }
            }
            
            // Only .VID files are listed here. The .avi files in the same subfolders are listed
            // under the movie branch by SetupMovieTree. Windows matches the pattern without regard
            // to case, so ".vid" files are listed too.
            foreach (String MediaFileName in Directory.GetFiles(MovieFileEpoch650, "*.VID"))
            {
                strFilename = MediaFileName;
                CreateGageMovieTreeItem(ETreeLevel.GageMovieFile, strFilename);
            }

            // The 6LT subfolder is created when missing, and its .VID items follow the Epoch650
            // ones. The branch order, and so every saved index, depends on this sequence.
            if (Global.Support6LT())
            {
                String MovieFile6LT = strFullPath + "\\" + "VideoFile6LT";
                if (!Directory.Exists(MovieFile6LT))
                {
                   Directory.CreateDirectory(MovieFile6LT);
                }
                foreach (String MediaFileName in Directory.GetFiles(MovieFile6LT, "*.VID"))
                {
                   strFilename = MediaFileName;
                   CreateGageMovieTreeItem(ETreeLevel.GageMovieFile, strFilename);
                }
            } //Support6LT() 

        }   // SetupGageMovieTree

        /// <summary>
        /// Returns with nothing added when no folder is selected. It lists .avi files from the same
        /// subfolders that SetupGageMovieTree creates, so it must run after that method, which
        /// BuildTopLevelTree ensures.
        /// </summary>
        private void SetupMovieTree()
        {
            String strDir = m_MovieDir.SelectDir;
            if (strDir == "")
                return;
            String strFilename;
            foreach (String MediaFileName in Directory.GetFiles(strDir + "\\" + "VideoFileEpoch650", "*.avi"))
            {
                strFilename = MediaFileName;
                CreateMovieTreeItem(strFilename);
            }

            if (Global.Support6LT())
            {
                foreach (String MediaFileName in Directory.GetFiles(strDir + "\\" + "VideoFile6LT", "*.avi"))
                {
                    strFilename = MediaFileName;
                    CreateMovieTreeItem(strFilename);
                }
            }
        }   // SetupMovieTree

        /// <summary>
        /// Discards the whole tree and rebuilds it for m_MovieDir.SelectDir. Any index taken before
        /// this call is only a position, and it may point to a different file afterwards.
        /// </summary>
        private void BuildTopLevelTree()
        {
            SurveyTree.Items.Clear();
            String folderName = m_MovieDir.SelectDir;
            // The label is the text after the last backslash. Example: "C:\Data\Site1" has its
            // last backslash at 7, so len is 8 and nameLength is 13 - 8 = 5, giving "Site1". A
            // path with no backslash gives -1 + 1 = 0 and uses the whole string.
            int len = folderName.LastIndexOf("\\") + 1;
            int nameLength = folderName.Length - len;
            String label2 = folderName.Substring(len, nameLength);
            m_TopLevelTreeItem = CreateTopLevelTreeItem(label2, ETreeLevel.TopLevel);
            m_GageMovieTreeItem = CreateTopLevelTreeItem("Gage Import Files", ETreeLevel.GageMovieLevel);
            m_MovieTreeItem = CreateTopLevelTreeItem("Movie Files", ETreeLevel.MovieLevel);
            m_TopLevelTreeItem.Items.Add(m_GageMovieTreeItem);
            m_TopLevelTreeItem.Items.Add(m_MovieTreeItem);
            SurveyTree.Items.Add(m_TopLevelTreeItem);

            //  Find files under the gage movie
            SetupGageMovieTree(folderName);

            // Find files under the movie 
            SetupMovieTree();
            // Opens every node under the gage branch. The items are already created with
            // IsExpanded set to true.
            m_GageMovieTreeItem.ExpandSubtree();
        }   // BuildTopLevelTree

        /// <summary>
        /// Selects an item in the gage branch by position. An out-of-range index falls back to 0:
        /// with 3 items, index 5 selects item 0. Setting IsSelected raises SelectedItemChanged,
        /// which runs MovieTreeSelectChanged and displays the file. An empty branch selects
        /// nothing.
        /// </summary>
        private void SelectGageMovieTree(int iIndex)
        {
            if (m_GageMovieTreeItem.Items.Count == 0)
                return;
            if (iIndex < 0 || iIndex >= m_GageMovieTreeItem.Items.Count)
                iIndex = 0;
            TreeViewItem item = (TreeViewItem)m_GageMovieTreeItem.Items.GetItemAt(iIndex);
            item.IsSelected = true;
        }   // SelectGageMovieTree

        /// <summary>
        /// Same clamping as SelectGageMovieTree, over the .avi branch.
        /// </summary>
        private void SelectMovieTree(int iIndex)
        {
            if (m_MovieTreeItem.Items.Count == 0)
                return;
            if (iIndex < 0 || iIndex >= m_MovieTreeItem.Items.Count)
                iIndex = 0;

            TreeViewItem item = (TreeViewItem)m_MovieTreeItem.Items.GetItemAt(iIndex);
            item.IsSelected = true;
        }   // SelectMovieTree

        /// <summary>
        /// Returns the position of the selected item in the gage branch. It returns 0 when nothing
        /// is selected, or when the selection is in another branch or is a folder item. Example:
        /// with an .avi item selected, the result is 0.
        /// </summary>
        private int GetSelectGageMovieIndex()
        {
            if (m_curSelTreeView == null)
                return 0;
            int iNumGageMovieTreeItems = m_GageMovieTreeItem.Items.Count;
            int iIndex = 0;
            for (int ii = 0; ii < iNumGageMovieTreeItems; ii++)
            {
                TreeViewItem item = (TreeViewItem)m_GageMovieTreeItem.Items.GetItemAt(ii);
                if (item.IsSelected)
                {
                    iIndex = ii;
                    break;
                }
            }
            return iIndex;
        }   // GetSelectGageMovieIndex

        /// <summary>
        /// Same search as GetSelectGageMovieIndex, over the .avi branch, with the same fallback to
        /// 0.
        /// </summary>
        private int GetSelectMovieIndex()
        {
            if (m_curSelTreeView == null)
                return 0;
            int iNumSurveyTreeItems = m_MovieTreeItem.Items.Count;
            int iIndex = 0;
            for (int ii = 0; ii < iNumSurveyTreeItems; ii++)
            {
                TreeViewItem item = (TreeViewItem)m_MovieTreeItem.Items.GetItemAt(ii);
                if (item.IsSelected)
                {
                    iIndex = ii;
                    break;
                }
            }
            return iIndex;
        }   // GetSelectMovieIndex

        private void MovieDirComboBoxSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the items raises this with no selection: the chosen folder stays as it is.
            if (MovieDirComboBox.SelectedItem == null)
                return;
            // Path.GetFileNameWithoutExtension(" ") returns " ", which blanks the tab header until
            // a file is displayed.
            ImageTab.Header = Path.GetFileNameWithoutExtension(" ");
            // The folder is stored first, then the tree is rebuilt from it and the folder list
            // saved. Selecting the remembered index last displays a file from the new tree.
            SetSelectedMovieDirLocation();
            BuildTopLevelTree();
            MovieDir.SurveyDirSave();
            SelectGageMovieTree(m_iPrevSurveySel);
        }   // MovieDirComboBoxSelectionChanged

        private void ClearSurveyArea()
        {            
        }   // ClearSurveyArea

        /// <summary>
        /// Switches to .avi mode: the flag is cleared before ShowHideMovieCtrl so the plain-movie
        /// layout is shown. The value passed to SetupMovie is the full path taken from the item's
        /// ToolTip.
        /// </summary>
        private void DisplayMovieFile()
        {
            m_bGageMoveFile = false;
            ShowHideMovieCtrl();
            String strFilenameNoExtension = GetCurSelectFilename();
            //  setup the menu bar
            SetMenuToolBar();
            //  Start a wait cursor on the thread
	        using (new PanWaitCursor())
	        {
                // Play and Stop stay disabled until the MediaElement raises BufferingEnded, whose
                // handler enables them again.
                gageMoviePlayBtn.IsEnabled = false;
                gageMovieStopBtn.IsEnabled = false;

                MainProgressBar.Visibility = Visibility.Hidden;
                m_RtDisplay.SetupMovie(strFilenameNoExtension);
                SetMovieButton();  
                SetUpTabInfo();
            }
        }   // DisplayMovieFile

        /// <summary>
        /// Needs a selected file item, since it casts the ToolTip to a string. The extension is
        /// removed twice. Example: "D:\m\run.1.VID" gives "run.1" and then "run".
        /// </summary>
        private void SetUpTabInfo()
        {
            String strFilenameNoExtension = Path.GetFileNameWithoutExtension((String)m_curSelTreeView.ToolTip);
            ImageTab.Header = Path.GetFileNameWithoutExtension(strFilenameNoExtension);
        }

        /// <summary>
        /// Switches between the two layouts. The .VID layout shows the tab, the create button and
        /// the six navigation buttons. The .avi layout shows only MovieOutlineRect. Hidden, rather
        /// than Collapsed, keeps their layout space.
        /// </summary>
        private void ShowHideMovieCtrl()
        {
            if (m_bGageMoveFile)
            {
                MainTab.Visibility = Visibility.Visible;
                CreateMovieBtn.Visibility = Visibility.Visible;
                gageMovieBegBtn.Visibility = Visibility.Visible;
                gageMoviePrevBtn.Visibility = Visibility.Visible;
                gageMovieNextBtn.Visibility = Visibility.Visible;
                gageMovieEndBtn.Visibility = Visibility.Visible;
                gageMovieFlagNextBtn.Visibility = Visibility.Visible;
                gageMovieFlagPrevBtn.Visibility = Visibility.Visible;                
                MovieOutlineRect.Visibility = Visibility.Hidden;
            }
            else
            {
                MainTab.Visibility = Visibility.Hidden;
                CreateMovieBtn.Visibility = Visibility.Hidden;
                gageMovieBegBtn.Visibility = Visibility.Hidden;
                gageMoviePrevBtn.Visibility = Visibility.Hidden;
                gageMovieNextBtn.Visibility = Visibility.Hidden;
                gageMovieEndBtn.Visibility = Visibility.Hidden;
                gageMovieFlagNextBtn.Visibility = Visibility.Hidden;
                gageMovieFlagPrevBtn.Visibility = Visibility.Hidden;                
                MovieOutlineRect.Visibility = Visibility.Visible;
            }
        }

        /// <summary>
        /// Sets the flag, layout and menu state, then loads the file. The progress bar range is
        /// taken from iNumGageMovieRec only after setupGageMovie, and SetGageMovieButton uses the
        /// same new counts, so this order must stay.
        /// </summary>
        private void DisplayGageMovieFile()
        {
	        using (new PanWaitCursor())
	        {                
                m_bGageMoveFile = true;
                ShowHideMovieCtrl();
                String strFilenameNoExtension = GetCurSelectFilename();
                // setup the menu bar
                SetMenuToolBar();
                
                m_RtDisplay.setupGageMovie(strFilenameNoExtension);

                SetupProcessBar(m_RtDisplay.iNumGageMovieRec);
                SetGageMovieButton();

                SetUpTabInfo();


                MainProgressBar.Visibility = Visibility.Visible;
            }
        }   // DisplayGageMovieFile

        /// <summary>
        /// Returns "" when nothing is selected. Otherwise it returns the item's ToolTip, which is
        /// the full path for file items and null for folder items.
        /// </summary>
        private String GetCurSelectFilename()
        {
            if (m_curSelTreeView == null)
                return "";

            String strFilename = (String)m_curSelTreeView.ToolTip;
            return strFilename;
        }   // GetCurSelectFilename

        private void SaveAsClick(object sender, RoutedEventArgs e)
        {
        }   // SaveAsClick

        private void SaveClick(object sender, RoutedEventArgs e)
        {
            try
            {
            if (m_curSelTreeView != null)    
            {
               ETreeLevel eTreeLevel = (ETreeLevel)m_curSelTreeView.Tag;
            }
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);
            }            
        }   // SaveClick

        private void SelectSurveyTree(int iIndex)
        {
            if (m_MovieTreeItem.Items.Count == 0)
                return;
            if (iIndex < 0 || iIndex >= m_MovieTreeItem.Items.Count)
                iIndex = 0;
            TreeViewItem item = (TreeViewItem)m_MovieTreeItem.Items.GetItemAt(iIndex);
            item.IsSelected = true;            
        }   // SelectSurveyTree

        /// <summary>
        /// Both answers return true. After confirmation, the file is removed through m_RtDisplay,
        /// then its tree item, and the same position is selected again. Example: deleting item 1 of
        /// 3 selects the item that moved into position 1. Deleting item 2 of 3 falls back to item
        /// 0.
        /// </summary>
        private Boolean DeleteMovie()
        {
            try
            {
                if (MessageBox.Show("Are You Sure You Want to Delete the Selected File ?",
                            "Confirmation", MessageBoxButton.YesNo) == MessageBoxResult.No)
                    return true;
                using (new PanWaitCursor())
                {
                    String strFilename = GetCurSelectFilename();
                    m_RtDisplay.DeleteMovie(strFilename);
                    int iIndex = GetSelectMovieIndex();
                    m_MovieTreeItem.Items.RemoveAt(iIndex);
                    SelectMovieTree(iIndex);
                }
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);
            }        
            return true;
        }   // DeleteMovie

        /// <summary>
        /// Same confirm, delete and reselect steps as DeleteMovie, applied to the gage branch
        /// through m_RtDisplay.DeleteGageMovie.
        /// </summary>
        private Boolean DeleteGageMovie()
        {
            try
            {
                if (MessageBox.Show("Are You Sure You Want to Delete the Selected File ?",
                            "Confirmation", MessageBoxButton.YesNo) == MessageBoxResult.No)
                    return true;
                using (new PanWaitCursor())
                {
                    String strFilename = GetCurSelectFilename();
                    m_RtDisplay.DeleteGageMovie(strFilename);
                    int iIndex = GetSelectGageMovieIndex();
                    m_GageMovieTreeItem.Items.RemoveAt(iIndex);
                    SelectGageMovieTree(iIndex);
                }
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);
            }
            return true;
        }   // DeleteGageMovie

        /// <summary>
        /// Chooses the gage or .avi delete path from the selected item's level. Folder-level items
        /// fall through with nothing deleted.
        /// </summary>
        private void DeleteClick(object sender, RoutedEventArgs e)
        {
            try
            {
                if (m_curSelTreeView != null)
                {
                    ETreeLevel eTreeLevel = 
                          (ETreeLevel)m_curSelTreeView.Tag;
                    if (eTreeLevel == ETreeLevel.GageMovieFile)
                        DeleteGageMovie();
                    else if (eTreeLevel == ETreeLevel.MovieFile)
                        DeleteMovie();

                }
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);
            }
        }   // DeleteClick

        /// <summary>
        /// Maps the selected item's level to ".VID" or ".avi", and to "" for folder levels. It
        /// needs a non-null selection.
        /// </summary>
        private String GetMovieFileExtension()
        {
            string strExtension = "";
            switch ((ETreeLevel)m_curSelTreeView.Tag)
            {
                case ETreeLevel.GageMovieFile:
                    strExtension = ".VID";
                    break;

                case ETreeLevel.MovieFile:
                    strExtension = ".avi";
                    break;
            }
            return strExtension;
        }   // GetMovieFileExtension

        private void RenameClick(object sender, RoutedEventArgs e)
        {
        }   // RenameClick

        /// <summary>
        /// Same steps as SetSelectedMovieDirLocation: both copies of the current folder are set
        /// from the combo box, or to "" when nothing is selected.
        /// </summary>
        private String SetSelectedSurveyDirLocation()
        {
            String strSelectedDir = "";
            if (MovieDirComboBox.SelectedItem != null)
                strSelectedDir = MovieDirComboBox.SelectedItem.ToString();
            m_MovieDir.SelectDir = strSelectedDir;
            Global.strCurSelDir = strSelectedDir;
            return strSelectedDir;
        }   // SetSelectedSurveyDirLocation

        /// <summary>
        /// ShowDialog returns bool?, so only an explicit true rebuilds the tree. The index is read
        /// before the rebuild, which discards the old items, and the same position is then
        /// selected. After an import added files, that position can hold a different file.
        /// </summary>
        private void ImportMovieClick(object sender, RoutedEventArgs e)
        {
            try
            {                
                SurveyImportDlg dlg = new SurveyImportDlg();
                dlg.Owner = Application.Current.MainWindow;
                var result = dlg.ShowDialog();

                if (result == true)
                {
                    int iIndex = GetSelectGageMovieIndex();
                    BuildTopLevelTree();
                    SelectGageMovieTree(iIndex);
                }
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);
            }

        }   // ImportMovieClick

        /// <summary>
        /// Same rebuild and reselect steps as ImportMovieClick, run after the cloud import dialog
        /// succeeds.
        /// </summary>
        private void ImportFromCloudMovieClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SurveyImportFromCloudDlg dlg = new SurveyImportFromCloudDlg();
                dlg.Owner = Application.Current.MainWindow;
                var result = dlg.ShowDialog();
                
                if (result == true)
                {
                    int iIndex = GetSelectGageMovieIndex();
                    BuildTopLevelTree();
                    SelectGageMovieTree(iIndex);
                }
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);
            }

        }   // ImportFromCloudMovieClick

        /// <summary>
        /// Resets the bar to 0 over the range 0 to MaxValue and binds the dispatcher delegate to
        /// this bar's SetValue.
        /// </summary>
        public void SetupProcessBar(double MaxValue)
        {
            MainProgressBar.Minimum = 0;
            MainProgressBar.Maximum = MaxValue;
            MainProgressBar.Value = 0;
            m_updatePbDelegate = new UpdateProgressBarDelegate(MainProgressBar.SetValue);            
        }

        /// <summary>
        /// Dispatcher.Invoke runs synchronously. At Background priority, pending higher-priority
        /// work such as rendering and input is handled before the value is set.
        /// </summary>
        public void UpdateProgressBar (double iNewValue)
        {
             Dispatcher.Invoke(
                  m_updatePbDelegate,
                  System.Windows.Threading.DispatcherPriority.Background,
                  new object[] { ProgressBar.ValueProperty, iNewValue });
        }

        /// <summary>
        /// The dialog runs modally and its result is not used.
        /// </summary>
        private void ExportClick(object sender, RoutedEventArgs e)
        {
            try
            {
                SurveyExportDlg dlg = new SurveyExportDlg();
                dlg.Owner = Application.Current.MainWindow;
                dlg.ShowDialog();
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);
            }
        }   // ExportClick

        private void PrintClick(object sender, RoutedEventArgs e)
        {

        }   // PrintClick

        private void AboutClick(object sender, RoutedEventArgs e)
        {
            AboutDlg dlg = new AboutDlg();
            dlg.Owner = Application.Current.MainWindow;
            dlg.ShowDialog();
        }   // AboutClick

        /// <summary>
        /// Reachable only in debug mode, because the constructor collapses this menu item
        /// otherwise.
        /// </summary>
        private void OpenTemporaryStorageFolderCmdClick(object sender, RoutedEventArgs e)
        {
            PanFile.OpenDir("Temporary Storage Folder", PanFile.GetTempDir());
        }   // OpenTemporaryStorageFolderCmdClick

        /// <summary>
        /// Centers the window using its size at the time of the call, then sets the size to
        /// 1066x717. Example: on a 1920x1080 screen with an 800x600 window, Left becomes 560 and
        /// Top becomes 240, and the new width and height are applied afterwards.
        /// </summary>
        private void SetDefaultUserSetting()
        {
            double dScreenWidth = System.Windows.SystemParameters.PrimaryScreenWidth;
            double dScreenHeight = System.Windows.SystemParameters.PrimaryScreenHeight;
            double left = Width;
            double top = Height;
            Left = (dScreenWidth / 2.0) - (left / 2.0);
            Top = (dScreenHeight / 2.0) - (top / 2.0);
            
            Width = 1066;
            Height = 717;
        }   // SetDefaultUserSetting

        /// <summary>
        /// Falls back to the defaults when settings are off. Otherwise an empty width or height
        /// keeps 1066 or 717, and a missing left or top centers the window on its current size. A
        /// negative Left is raised to 0, while Top is used as read. SurveySelection becomes
        /// m_iPrevSurveySel, or 0 when it is empty.
        /// </summary>
        private void SetUserSetting()
        {
            if (m_UserSetting.bUserSetting == false)
            {
                SetDefaultUserSetting();
                return;
            }
            String strWidth = m_UserSetting.ReadSetting("AppWinWidth");
            String strHeight = m_UserSetting.ReadSetting("AppWinHeight");
            String strLeft = m_UserSetting.ReadSetting("AppWinLeft").Trim();
            String strTop = m_UserSetting.ReadSetting("AppWinTop").Trim();

            double width = 1066;
            strWidth = strWidth.Trim();
            if (strWidth.Length != 0)
                width = PanHelper.ConvertToDouble(strWidth.Trim());

            double height = 717;
            strHeight = strHeight.Trim();
            if (strHeight.Length != 0)
                height = PanHelper.ConvertToDouble(strHeight.Trim());

            if ((strLeft.Length == 0) || strTop.Length == 0)
            {
                double dScreenWidth = System.Windows.SystemParameters.PrimaryScreenWidth;
                double dScreenHeight = System.Windows.SystemParameters.PrimaryScreenHeight;
                double left = Width;
                double top = Height;
                Left = (dScreenWidth / 2.0) - (left / 2.0);
                Top = (dScreenHeight / 2.0) - (top / 2.0);
            }
            else
            {
                double dLeft = PanHelper.ConvertToDouble(strLeft.Trim());
                if (dLeft < 0)
                    dLeft = 0;
                double dTop = PanHelper.ConvertToDouble(strTop.Trim());
                Left = dLeft;
                Top = dTop;
            }
            Width = width;
            Height = height;
            String strPrevSurvey = m_UserSetting.ReadSetting("SurveySelection");
            strPrevSurvey = strPrevSurvey.Trim();
            if (strPrevSurvey.Length != 0)
                m_iPrevSurveySel = PanHelper.ConvertToInt(strPrevSurvey.Trim());
            else
                m_iPrevSurveySel = 0;
        }   // SetUserSetting


        //  Save the information about the main screen setting
        private void SaveUserSetting()
        {
            // With settings turned off, nothing is written.
            if (m_UserSetting.bUserSetting == false)
                return;
            // A minimized window writes nothing, so the last saved placement and selection stay.
            if (WindowState != WindowState.Minimized)
            {
                m_UserSetting.WriteSetting("UpGradePath", Global.strUpgradePath);
                m_UserSetting.WriteSetting("AppWinLeft", Left.ToString());
                m_UserSetting.WriteSetting("AppWinTop", Top.ToString());
                m_UserSetting.WriteSetting("AppWinWidth", Width.ToString());
                m_UserSetting.WriteSetting("AppWinHeight", Height.ToString());
                // Only the gage-branch position is stored. It is read back into m_iPrevSurveySel
                // at the next start.
                m_UserSetting.WriteSetting("SurveySelection", GetSelectGageMovieIndex().ToString());
                m_UserSetting.WriteSetting("UpGradeEpoch650File", "1");
                // SaveSetting runs after all the values are written, so they are stored together.
                m_UserSetting.SaveSetting();
            }
        }   //SaveUserSetting

        private void DefaultSettingCmdClick(object sender, RoutedEventArgs e)
        {
            SetDefaultUserSetting();
        }   //DefaultSettingCmdClick

        /// <summary>
        /// The picker starts in the current folder, or with "" when none is selected. An empty
        /// result ends the click, and only an existing file is passed to Process.Start.
        /// </summary>
        private void OpenMovieClick(object sender, RoutedEventArgs e)
        {
            try
            {
                String strMediaDir = "";
                if (MovieDirComboBox.SelectedItem != null)
                    strMediaDir = MovieDirComboBox.SelectedItem.ToString();
                String strFilename = PanFile.OpenMovieDir("Movie Folder", strMediaDir);
                if (strFilename.Length == 0)
                    return;
                if (System.IO.File.Exists(strFilename))
                    Process.Start(strFilename);
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);
            }
        }   // OpenMovieClick

        /// <summary>
        /// With no folder selected, Process.Start receives an empty string and throws. The catch
        /// then reports the error.
        /// </summary>
        private void OpenContainingFolderClick(object sender, RoutedEventArgs e)
        {
            try
            {
                String strCurDir = "";
                if (MovieDirComboBox.SelectedItem != null)
                    strCurDir = MovieDirComboBox.SelectedItem.ToString();
                Process.Start(strCurDir);
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);
            }
        }   // OpenContainingFolderClick

        /// <summary>
        /// Close raises the Closing event, so exiting goes through the confirmation in AppClosing.
        /// </summary>
        private void ExitClick(object sender, RoutedEventArgs e)
        {
            Close();
        }   // ExitClick

        /// <summary>
        /// Settings are saved before Environment.Exit, which ends the process at once, so code
        /// after it never runs on that path: the port is closed just before it. When closing is
        /// refused, the port stays open with the window.
        /// </summary>
        private void AppClosing(object sender, CancelEventArgs e)
        {
           if (MessageBox.Show("Are You Sure You Want to Exit " +
                        Global.strProgramName + " ?",
                        "Exit", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                // Settings are written once the user answers Yes, even when IsOkToClose then keeps
                // the window open.
                SaveUserSetting();
                if (m_RtDisplay.IsOkToClose())
                {
                    ExitUSB();
                    System.Environment.Exit(0);
                }
                else
                    e.Cancel = true;
            }
            else
            {
                e.Cancel = true;
            }
        }   // AppClosing

        private void EnableRelatedBtn(Boolean bEnable)
        {
        }   // EnableRelatedBtn

        /// <summary>
        /// The new selection is stored before any branching, so m_curSelTreeView becomes null when
        /// the selection is cleared, for example while BuildTopLevelTree empties the tree. .VID and
        /// .avi items are displayed, and folder items take the default branch.
        /// </summary>
        private void MovieTreeSelectChanged(object sender, RoutedPropertyChangedEventArgs<object> e)
        {
            try
            {
                // A single space blanks the status text before the new selection is handled.
                MainStatusBar.Text = " ";
                m_curSelTreeView = e.NewValue as TreeViewItem;
                if (m_curSelTreeView != null)
                {
                    switch ((ETreeLevel)m_curSelTreeView.Tag)
                    {
                        case ETreeLevel.GageMovieFile:
                            EnableRelatedBtn(true);
                            DisplayGageMovieFile();
                            break;
                        case ETreeLevel.MovieFile:
                            EnableRelatedBtn(true);
                            DisplayMovieFile();
                            break;
                        default:
                            ClearSurveyArea();
                            EnableRelatedBtn(false);
                            break;
                    }
                }
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);
            }
        }   // MovieTreeSelectChanged

        /// <summary>
        /// While a .VID file is shown, every resize reloads the current file through
        /// setupGageMovie. The progress bar is reset to 0 over the new record count, and the
        /// buttons are re-enabled from the new position.
        /// </summary>
        private void MovieCanvasSizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (m_MovieDir == null || !m_bGageMoveFile)       // just started, or a plain movie shown
                return;

            //  Update Display
            String strFilenameNoExtension = GetCurSelectFilename();
            m_RtDisplay.setupGageMovie(strFilenameNoExtension);
            SetupProcessBar(m_RtDisplay.iNumGageMovieRec);
            SetGageMovieButton();
        }   // MovieCanvasSizeChanged

        /// <summary>
        /// Same reload as MovieCanvasSizeChanged, raised by a second element's resize.
        /// </summary>
        private void MovieCanvas1SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (m_MovieDir == null || !m_bGageMoveFile)       // just started, or a plain movie shown
                return;

            //  Update Display
            String strFilenameNoExtension = GetCurSelectFilename();
            m_RtDisplay.setupGageMovie(strFilenameNoExtension);
            SetupProcessBar(m_RtDisplay.iNumGageMovieRec);
            SetGageMovieButton();

        }   // MovieCanvas1SizeChanged

        /// <summary>
        /// Same reload as MovieCanvasSizeChanged, raised by a third element's resize.
        /// </summary>
        private void MovieCanvas2SizeChanged(object sender, SizeChangedEventArgs e)
        {
            if (m_MovieDir == null || !m_bGageMoveFile)       // just started, or a plain movie shown
                return;

            //  Update Display
            String strFilenameNoExtension = GetCurSelectFilename();
            m_RtDisplay.setupGageMovie(strFilenameNoExtension);
            SetupProcessBar(m_RtDisplay.iNumGageMovieRec);
            SetGageMovieButton();
        }   // MovieCanvas2SizeChanged

        private void MovieDirComboBox_DropDownOpened(object sender, EventArgs e)
        {
            // Each time the list opens it is read again and the combo box repopulated. The Clear
            // and reselect inside rebuild the tree.
            LoadAndSelectLastMovieDir(false);
        }   // MovieDirComboBox_DropDownOpened

        /// <summary>
        /// Filename plus FileExtension is used as a search pattern, so wildcards in Filename can
        /// match several files. Example: ("D:\m", "run", ".avi") deletes D:\m\run.avi. A null
        /// folder returns at once, and every exception is swallowed, so a failure part way through
        /// leaves no report.
        /// </summary>
        private void DeleteFiles(String strDir, String Filename, String FileExtension)
        {
            try
            {
                if (strDir == null)
                    return;
                String main = Filename+FileExtension;
                foreach (String MediaFileName in Directory.GetFiles(strDir, main))
                {
                   File.Delete(Path.GetFullPath(MediaFileName));
                }                
            } 
            catch (System.Exception)
            {
            }
            
        }   // DeleteFiles

        /// <summary>
        /// Next and End are disabled when iCurGageMovieRec + 1 &gt;= iNumGageMovieRec. Example:
        /// with 10 records, position 9 disables them. Prev and Beginning are disabled at position 0
        /// or below. In .avi mode only MovieOutlineRect is hidden before the early return.
        /// </summary>
        private void SetGageMovieButton()
        {
            MovieOutlineRect.Visibility = Visibility.Hidden;
            if (m_bGageMoveFile == false)
                return;
            gageMovieNextBtn.IsEnabled = true;
            gageMoviePrevBtn.IsEnabled = true;
            gageMovieEndBtn.IsEnabled = true;
            gageMovieBegBtn.IsEnabled = true;
            
            if ((m_RtDisplay.iCurGageMovieRec + 1) >= m_RtDisplay.iNumGageMovieRec)
            {
                gageMovieNextBtn.IsEnabled = false;
                gageMovieEndBtn.IsEnabled = false;
            }
            if (m_RtDisplay.iCurGageMovieRec <= 0)
            {
                gageMoviePrevBtn.IsEnabled = false;
                gageMovieBegBtn.IsEnabled = false;
            }
            // With no flags, both flag buttons are disabled and the bounds checks below are
            // skipped. The checks read the first and last entries of m_iVideoRecordFlag, which
            // would not exist when the count is 0.
            if (Global.m_gageMovieFile.m_MovieFileInfo.m_VideoHeader.m_iTotalVideoFlagCount == 0)
            {
                gageMovieFlagNextBtn.IsEnabled = false;
                gageMovieFlagPrevBtn.IsEnabled = false;
                return;
            }
            gageMovieFlagNextBtn.IsEnabled = true;
            gageMovieFlagPrevBtn.IsEnabled = true;
            // Flag Button
            if (m_RtDisplay.iCurGageMovieRec >= Global.m_gageMovieFile.m_MovieFileInfo.m_VideoHeader.m_iVideoRecordFlag[
                        Global.m_gageMovieFile.m_MovieFileInfo.m_VideoHeader.m_iTotalVideoFlagCount - 1])
                    gageMovieFlagNextBtn.IsEnabled = false;
            if (m_RtDisplay.iCurGageMovieRec <= Global.m_gageMovieFile.m_MovieFileInfo.m_VideoHeader.m_iVideoRecordFlag[0])
                gageMovieFlagPrevBtn.IsEnabled = false;
        }   // SetGageMovieButton

        /// <summary>
        /// Enables the four navigation buttons for .avi playback. The flag buttons are left as they
        /// were.
        /// </summary>
        private void SetMovieButton()
        {
            gageMovieNextBtn.IsEnabled = true;
            gageMoviePrevBtn.IsEnabled = true;
            gageMovieEndBtn.IsEnabled = true;
            gageMovieBegBtn.IsEnabled = true;
        }   // SetMovieButton

        /// <summary>
        /// Each navigation handler moves m_RtDisplay first and then refreshes the buttons, so the
        /// enable checks see the new position.
        /// </summary>
        private void gageMoviePrevBtnClick(object sender, RoutedEventArgs e)
        {
            m_RtDisplay.UpdateGageMoviePrev();
            SetGageMovieButton();
        }   // gageMoviePrevBtnClick

        /// <summary>
        /// Play and Stop are also enabled in .avi mode. There SetGageMovieButton only hides
        /// MovieOutlineRect and returns.
        /// </summary>
        private void gageMoviePlayBtnClick(object sender, RoutedEventArgs e)
        {
            m_RtDisplay.UpdateGageMoviePlay();
            SetGageMovieButton();
        }   //gageMoviePlayBtnClick

        private void gageMovieNextBtnClick(object sender, RoutedEventArgs e)
        {
            m_RtDisplay.UpdateGageMovieNext();
            SetGageMovieButton();
        }   // gageMovieNextBtnClick

        private void GageMovieEndBtnClick(object sender, RoutedEventArgs e)
        {
            m_RtDisplay.UpdateGageMovieEnd();
            SetGageMovieButton();
        }   // GageMovieEndBtnClick

        private void gageMovieBegBtnClick(object sender, RoutedEventArgs e)
        {
            m_RtDisplay.UpdateGageMovieBeg();
            SetGageMovieButton();
        }   // gageMovieBegBtnClick

        private void gageMovieStopBtnClick(object sender, RoutedEventArgs e)
        {
            m_RtDisplay.UpdateGageMovieStop();
            SetGageMovieButton();
        }   //gageMovieStopBtnClick

        /// <summary>
        /// The MediaElement is stopped and closed and the play state reset before anything else, so
        /// no file stays open in the player. The target is the selected file's folder and base name
        /// with ".avi". Example: "D:\m\VideoFileEpoch650\run.VID" gives
        /// "D:\m\VideoFileEpoch650\run.avi". If that file exists, a message is shown and nothing is
        /// created.
        /// </summary>
        private void CreateMovieProcess()
        {
            try
            {
                //  First Stop End Close File
                MovieMediaEle.Stop();
                MovieMediaEle.Close();
                m_RtDisplay.ResetPlayState();

                String strFilenameNoExtension = GetCurSelectFilename();
                String strMovieLocation = Path.GetDirectoryName(strFilenameNoExtension) + "\\" +
                    Path.GetFileNameWithoutExtension(strFilenameNoExtension) + ".avi";

                if (File.Exists(strMovieLocation))
                {
                    MessageBox.Show("Movie File " + Path.GetFileNameWithoutExtension(strMovieLocation) + 
                        " Exist.  Please Delete the Movie File under the Movie Files Folder.", "Create Movie");
                    return;
                }

                // The create button is disabled for the time the modal dialog is open. The dialog
                // receives this window along with the source path.
                CreateMovieBtn.IsEnabled = false;
                CreateMovieDlg dlg = new CreateMovieDlg(this, strFilenameNoExtension);
                dlg.Owner = Application.Current.MainWindow;
                dlg.ShowDialog();
                CreateMovieBtn.IsEnabled = true;
            }
            catch (System.Exception ex)
            {
                Global.DisplayError(ex);

            }
        }   // CreateMovieProcess

        /// <summary>
        /// The toolbar button and CreateMovieClick both go through CreateMovieProcess.
        /// </summary>
        private void createMovieBtnClick(object sender, RoutedEventArgs e)
        {
            CreateMovieProcess();
        }

        /// <summary>
        /// Moves to the next flagged record, then re-checks the flag bounds against the new
        /// position.
        /// </summary>
        private void gageMovieFlagNextBtnClick(object sender, RoutedEventArgs e)
        {
             m_RtDisplay.UpdateGageMovieNextFlag();
            SetGageMovieButton();
        }   //gageMovieFlagNextBtnClick

        private void gageMovieFlagPrevBtnClick(object sender, RoutedEventArgs e)
        {
            m_RtDisplay.UpdateGageMoviePrevFlag();
            SetGageMovieButton();
        }   //gageMovieFlagPrevBtnClick

        private void CreateMovieClick(object sender, RoutedEventArgs e)
        {
            CreateMovieProcess();
        }   // CreateMovieClick

        /// <summary>
        /// Raised when the MediaElement reaches the end of the .avi file. m_RtDisplay finishes the
        /// playback there.
        /// </summary>
        private void MediaEnded(object sender, RoutedEventArgs e)
        {
            m_RtDisplay.FinishDisplayMovie();
        }

        /// <summary>
        /// Pairs with DisplayMovieFile, which disables Play and Stop before loading the .avi.
        /// </summary>
        private void BufferingEnded(object sender, RoutedEventArgs e)
        {
            gageMoviePlayBtn.IsEnabled = true;//  Enables the media button once the MediaElement has loaded and is playable
            gageMovieStopBtn.IsEnabled = true;
        }  
    }
}
