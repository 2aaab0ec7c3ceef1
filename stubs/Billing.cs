// Stand-in for the carriers' payment SDK: it takes no money, so every order answers unpaid. Only a
// test's own call may make it answer paid.
using System;

public static class Billing
{
    private static bool sAnswerPaid;

    public static void SetAnswerPaidForTest(bool paid)
    {
        sAnswerPaid = paid;
    }

    public static bool Order(int productId, bool showConfirm)
    {
        Console.WriteLine("[billing] order " + productId + (showConfirm ? " after confirmation" : "") + ": " + (sAnswerPaid ? "paid" : "unpaid"));
        return sAnswerPaid;
    }
}
