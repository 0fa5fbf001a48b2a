/*
 * A single value, MainMenu, which is 0 and so is also the default.
 */
namespace POSCrossApp.Enums
{
    public enum MenuType
    {
        MainMenu
    }
}
