/*
 * Defines the WPF application object; its constructor adds no setup beyond the base class.
 */
namespace EddyMaster2014 {
    /// <summary>
    /// App
    /// </summary>
    public partial class App : System.Windows.Application {
        public App() {
        }
    }
}
