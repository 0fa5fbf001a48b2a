namespace POSCrossApp.Enums
{
    /// <summary>
    /// Kind of user account (User.UserType). Admin is 1, so an unset value is not Admin.
    /// </summary>
    public enum UserType
    {
        Admin = 1
    }
}
