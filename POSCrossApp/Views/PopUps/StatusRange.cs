/*
 * Holds an integer range as a pair of minimum and maximum values.
 */
namespace POSCrossApp.Views.PopUps
{
    public class StatusRange
    {
        public int Min { get; set; }
        public int Max { get; set; }
    }
}
