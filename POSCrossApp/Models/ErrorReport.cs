/*
 * Bundles an error code, short and detailed text, title and message resource keys, and an action.
 */
using POSCrossApp.Enums;

namespace POSCrossApp.Models;

public class ErrorReport
{
    public string ErrorCode{get;set;}
    public string ShortError{get;set;}
    public ResourceKey TitleResource{get;set;}
    public ResourceKey MesageResource{get;set;}

    public string Detail{get;set;}
    public Action Action { get; set; }
}
