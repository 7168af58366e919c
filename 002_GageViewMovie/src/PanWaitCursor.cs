/*
 * Shows the WPF wait cursor while an instance exists and restores the previous override cursor
 * when it is disposed.
 */
using System;
using System.Windows.Input;

namespace GageViewMovie
{
    public class PanWaitCursor : IDisposable
    {
        private Cursor _previousCursor;

        public PanWaitCursor()
        {
            _previousCursor = Mouse.OverrideCursor;

            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = _previousCursor;
        }
    }
}
