/*
 * Defines a Shiny startup subclass whose constructor only calls the base constructor.
 */
namespace POSCrossApp
{
    public class ShinyAppStartUp : Shiny.ShinyStartup
    {
        public ShinyAppStartUp() : base()
        {
        }
    }
}
