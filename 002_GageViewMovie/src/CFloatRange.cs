namespace GageViewMovie
{
    /// <summary>
    /// A range of float values, such as a probe's allowed diameter.
    /// </summary>
    public class CFloatRange
    {
        public float Minimum { get; set; }
        public float Maximum { get; set; }

        public CFloatRange(float fMinimum, float fMaximum)
        {
            Minimum = fMinimum;
            Maximum = fMaximum;
        }
    }
}
