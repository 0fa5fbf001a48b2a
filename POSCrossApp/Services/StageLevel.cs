/*
 * Numbers the setup stages as Business 0, Location 1 and Register 2.
 */
namespace POSCrossApp.Services
{
    public enum StageLevel
    {
        Business,
        Location,
        Register,
    }
}
