/// <summary>
/// Holds two internal string constants, FodyVersion and Realm, with version strings.
/// </summary>
internal class POSCrossAppAndroid_ProcessedByFody
{
    internal const string FodyVersion = "6.5.2.0";
    internal const string Realm = "10.3.0.0";
}
