/*
 * Declares a platform-name attribute that stores nothing, and because it is Conditional on NEVER
 * the compiler omits its uses unless that symbol is defined.
 */
namespace System.Runtime.Versioning
{
	[System.Diagnostics.Conditional ("NEVER")]
	[System.AttributeUsage (System.AttributeTargets.Assembly | System.AttributeTargets.Module | System.AttributeTargets.Class | System.AttributeTargets.Struct | System.AttributeTargets.Constructor | System.AttributeTargets.Method | System.AttributeTargets.Property | System.AttributeTargets.Event, AllowMultiple = true, Inherited = false)]
	internal sealed class SupportedOSPlatformAttribute : System.Attribute
	{
		public SupportedOSPlatformAttribute (string platformName)
		{
		}
	}
}
