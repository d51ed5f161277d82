namespace Twitter
{
    /// <summary>
    /// The result of an access token request, handed to AccessTokenCallback.
    /// </summary>
    public class AccessTokenResponse
    {
    }
}
