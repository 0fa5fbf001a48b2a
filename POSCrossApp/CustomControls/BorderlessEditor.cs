using Xamarin.Forms;

namespace POSCrossApp.CustomControls
{
    /// <summary>
    /// An Editor drawn without its underline by the platform renderer.
    /// </summary>
    public class BorderlessEditor : Editor
    {
    }
}
