namespace POSCrossApp.Enums
{
    public enum FunctionButtonType
    {
        Space,
        Link
    }
}
