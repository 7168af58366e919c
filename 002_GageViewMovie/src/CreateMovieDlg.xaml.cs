/*
 * Builds an AVI movie from a recorded source file through an RtDisplay that draws on this window's
 * two canvases. On load, the output path is taken from the source path with an .avi extension, and
 * the display is prepared with setupGageMovie. Start then runs CreateMoviePlay and, unless the run
 * was cancelled, adds the output file to the main window's tree. Cancelling, either with the
 * button or by closing the window, asks for confirmation, closes the movie file and deletes the
 * partial output. The progress bar is prepared by SetupProcessBar and then fed by
 * UpdateProgressBar, which passes each value to the dialog's dispatcher.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.IO;
using System.Threading;
using System.Windows.Threading;  // Dispatcher

namespace GageViewMovie
{
	public partial class CreateMovieDlg : System.Windows.Window
	{
		/// <summary>
		/// Renderer that draws the frames and writes the output file; it is created only in the
		/// two-argument constructor.
		/// </summary>
		RtDisplay m_createMovieRtDisplay;
        MainWindow m_TopWindow;
        /// <summary>
        /// The signature matches DependencyObject.SetValue, so the progress bar's own SetValue can
        /// be invoked through the dispatcher.
        /// </summary>
        private delegate void UpdateProgressBarDelegate(System.Windows.DependencyProperty dp, Object value);
        private UpdateProgressBarDelegate m_createMovieUpdatePbDelegate;
        private string m_strFilename;
        private string m_strOutputFileName = "";
        /// <summary>
        /// Set by CleanUpMovieFile; StartClick checks it so that a cancelled movie is not added to
        /// the tree.
        /// </summary>
        private bool m_bCancelCreate = false;
        /// <summary>
        /// True only while CreateMoviePlay runs; the cancel and closing handlers ask for
        /// confirmation only when it is set.
        /// </summary>
        private bool m_bCreateMovieInProgress = false;

        /// <summary>
        /// This form does not call InitializeComponent and leaves the display and file name unset.
        /// </summary>
        public CreateMovieDlg()
		{
		}

        public CreateMovieDlg(MainWindow topWindow, string strFilename)
		{
            // Setup errors are reported through Global.DisplayError instead of being thrown, so
            // the constructor returns normally even when a step fails.
            try
            {
                this.InitializeComponent();
                this.m_TopWindow = topWindow;

                m_createMovieRtDisplay = new RtDisplay();
                m_createMovieRtDisplay.Init(this, TopCreateMovieCanvas, CreateMovieCanvas);
                m_strFilename = strFilename;
            }
            catch (Exception error)
			{
				Global.DisplayError(error);
			}
		}

        private void CleanUpMovieFile()
        {
            // The movie file is closed and a short pause follows before the output file is
            // deleted.
            m_createMovieRtDisplay.CloseCreateMovieFile();
            Thread.Sleep(100);

            if (File.Exists(m_strOutputFileName))
            {
                File.Delete(m_strOutputFileName);
            }
            m_bCancelCreate = true;
        }

        private void CancelClick(object sender, RoutedEventArgs e)
        {
            if (m_bCreateMovieInProgress)
            {
                // Answering No returns without closing, so movie creation carries on.
                if (MessageBox.Show("Are You Sure You Want to Quit Creating Movie?", "Confirmation", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    CleanUpMovieFile();
                    // Cleared before Close so that Window_Closing does not ask a second time.
                    m_bCreateMovieInProgress = false;
                    Close();
                }
                else
                {
                    return;
                }
            }
            Close();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (m_bCreateMovieInProgress)
            {
                // Send Message to Create Movie Process to Stop
                if (MessageBox.Show("Are You Sure You Want to Quit Creating Movie?", "Confirmation", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    CleanUpMovieFile();
                    m_bCreateMovieInProgress = false;
                }
                else
                {
                    // Cancelling the closing event keeps the window open when the user chooses not
                    // to stop.
                    e.Cancel = true;
                }
            }
        }
        private void Window_Loaded(object sender, RoutedEventArgs e)
        {
            try
            {
                // Example: "C:\Data\run1.vid" gives "C:\Data\run1.avi", in the same folder as the
                // source file.
                m_strOutputFileName = Path.GetDirectoryName(m_strFilename) + "\\" + Path.GetFileNameWithoutExtension(m_strFilename) + ".avi";
                m_createMovieRtDisplay.setupGageMovie(m_strFilename);
            }
            catch (Exception error)
            {
                Global.DisplayError(error);
            }
        }

        private void StartClick(object sender, RoutedEventArgs e)
        {
            try
            {
                // Disabled first so that a second click cannot start another movie; it is enabled
                // again only when an exception occurs.
                StartBtn.IsEnabled = false;
                m_bCreateMovieInProgress = true;
                m_createMovieRtDisplay.CreateMoviePlay(m_strOutputFileName);
                m_bCreateMovieInProgress = false;
                
                // Put the movieFileName in the tree
                if (!m_bCancelCreate)
                {
                    // CreateMoviePlay has returned by this point; the tree entry is added only if
                    // CleanUpMovieFile has not set the cancel flag.
                    m_TopWindow.CreateMovieTreeItem(m_strOutputFileName);
                }
            }
            catch (Exception error)
            {
                Global.DisplayError(error);
                StartBtn.IsEnabled = true;
                m_bCreateMovieInProgress = false;
            }
        }

        /// <summary>
        /// Must be called before UpdateProgressBar, which invokes the delegate created here; the
        /// bar starts at 0 out of MaxValue.
        /// </summary>
        public void SetupProcessBar(double MaxValue)
        {
            MainProgressBar.Minimum = 0;
            MainProgressBar.Maximum = MaxValue;
            MainProgressBar.Value = 0;

            m_createMovieUpdatePbDelegate = new UpdateProgressBarDelegate(MainProgressBar.SetValue);
        }

        public void UpdateProgressBar(double iNewValue)
        {
            // Dispatcher.Invoke runs SetValue on the window's thread at Background priority and
            // waits for it to finish.
            this.Dispatcher.Invoke(m_createMovieUpdatePbDelegate, System.Windows.Threading.DispatcherPriority.Background,
                new object[] { ProgressBar.ValueProperty, iNewValue });
        }

	}
}
