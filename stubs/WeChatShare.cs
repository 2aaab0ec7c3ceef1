// Stand-in for the WeChat share SDK: a share prints what it shares and reports it done.
using System;

public static class WeChatShare
{
    public static bool Share(string text)
    {
        Console.WriteLine("[wechat] shared: " + text);
        return true;
    }
}
