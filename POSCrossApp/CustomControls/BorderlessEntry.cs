using Xamarin.Forms;

namespace POSCrossApp.CustomControls
{
    /// <summary>
    /// An Entry drawn without its underline by the platform renderer.
    /// </summary>
    public class BorderlessEntry : Entry
    {
    }
}
