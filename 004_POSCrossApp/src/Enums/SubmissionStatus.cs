namespace POSCrossApp.Enums
{
    public enum SubmissionStatus
    {
        Pending
    }
}
