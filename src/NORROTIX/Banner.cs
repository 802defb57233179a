namespace NORROTIX
{
    /// <summary>
    /// banner广告的位置
    /// </summary>
    public class Banner
    {
        public const int ONE = 1;
        public const int TWO = 2;
    }
}
