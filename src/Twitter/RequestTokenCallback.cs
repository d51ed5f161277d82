/*
 * Delegate type that receives a success flag together with a RequestTokenResponse.
 */
namespace Twitter
{
    public delegate void RequestTokenCallback(bool success, RequestTokenResponse response);
}
