// Stand-in for the push and advertising SDK: showing its promotion unit only prints that it did.
using System;

public static class PushAdSdk
{
    public static void ShowPushUnit()
    {
        Console.WriteLine("[push] promotion unit shown");
    }
}
