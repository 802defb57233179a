namespace NORROTIX
{
    /// <summary>
    /// Positions of the banner ad.
    /// </summary>
    public class Banner
    {
        public const int ONE = 1;
        public const int TWO = 2;
    }
}
