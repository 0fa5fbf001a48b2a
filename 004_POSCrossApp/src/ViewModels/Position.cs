namespace POSCrossApp.ViewModels
{
    /// <summary>
    /// Side a function tab is placed on (TabViewModel).
    /// </summary>
    public enum Position
    {
        Left
    }
}
