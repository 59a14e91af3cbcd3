/// <summary>
/// Generic response envelope holding a status code, a typed payload and a message.
/// </summary>
public class BaseResponse<T>
{
    public int status;
    public T data;
    public string message;
}
