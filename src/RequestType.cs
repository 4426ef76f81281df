/// <summary>
/// Request types compared with RequestMsgBase.getType(). A request must be set to HTTP to be sent:
/// the default type 0 goes to the socket queue, which drains only while a socket is connected.
/// </summary>
public class RequestType
{
    public const int HTTP = 1;
}
