/*
 * Four values numbered 0 to 3; RaiseAllMembers (0) is the default.
 */
namespace POSCrossApp.Enums
{
    public enum DepartmentPageActions
    {
        RaiseAllMembers,
        SearchDepartment,
        GetDataFromLocal,
        GetDataFromServer
    }
}
