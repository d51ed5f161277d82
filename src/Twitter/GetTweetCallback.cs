/*
 * Delegate type that receives only a success flag, with no response data.
 */
namespace Twitter
{
    public delegate void GetTweetCallback(bool success);
}
