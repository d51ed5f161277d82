/*
 * Delegate type that receives just a success flag and no response payload.
 */
namespace Twitter
{
    public delegate void PostTweetCallback(bool success);
}
