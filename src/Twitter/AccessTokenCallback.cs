/*
 * Delegate type that receives an access-token request's success flag and response.
 */
namespace Twitter
{
    public delegate void AccessTokenCallback(bool success, AccessTokenResponse response);
}
