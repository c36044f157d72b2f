/*
 * An immutable error code and message, set only through the constructor.
 */
namespace Web.Helpers;

public class ErrorModel
{
    public ErrorModel(int code, string message)
    {
        Code = code;
        Message = message;
    }

    public int Code { get; }
    public string Message { get; }
}
