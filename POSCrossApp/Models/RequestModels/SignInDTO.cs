/*
 * A user name and password pair for sign-in.
 */
namespace POSCrossApp.Models.RequestModels
{
    public class SignInDTO
    {
        public string UserName { get; set; }
        public string Password { get; set; }
    }
}
