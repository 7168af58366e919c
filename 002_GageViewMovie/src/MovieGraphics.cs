namespace GageViewMovie
{
    /// <summary>
    /// The main window keeps one; the drawing itself is done by RtDisplay and its parts.
    /// </summary>
    public class MovieGraphics
    {
    }
}
