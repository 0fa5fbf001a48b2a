namespace POSCrossApp.Models.ResponseModels
{
    /// <summary>
    /// The sign-in reply. User and Business stay as parsed JSON; the caller reads them again as
    /// User and a list of BusinessSetup.
    /// </summary>
    public class UserRensponse
    {
        public string Access_Token { get; set; }
        public string Refresh_Token { get; set; }
        public string Token { get; set; }
        public string RefreshToken { get; set; }
        public string Expires { get; set; }
        public object User { get; set; }
        public object Business { get; set; }
    }
}
