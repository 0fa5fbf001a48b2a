namespace POSCrossApp.Styles
{
    /// <summary>
    /// MaterialIcons glyphs named in the XAML.
    /// </summary>
    public static class IconFont
    {
        public const string Magnify = "\U000F0349";
        public const string ChevronDown = "\U000F0140";
        public const string DotsVertical = "\U000F01D9";
        public const string MoreVert = "\U000F01D9";
    }
}
