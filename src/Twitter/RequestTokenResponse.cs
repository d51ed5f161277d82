namespace Twitter
{
    /// <summary>
    /// The result of a request token call, handed to RequestTokenCallback.
    /// </summary>
    public class RequestTokenResponse
    {
    }
}
