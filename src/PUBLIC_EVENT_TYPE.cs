/// <summary>
/// Shared UI events; the names (ToString) are the EventsMgr keys.
/// </summary>
public enum PUBLIC_EVENT_TYPE
{
    COMMON_BUTTON_CLICK,
    COMMON_CLOSEBUTTON_CLICK,
    COMMON_LIST_MOVE,
    COMMON_MENU_CHANGE,
    COMMON_DIALOG_OPEN,
    COMMON_DIALOG_CLOSE,
}
