using Xunit;

public class JobTests
{
    const string Origin = "position 0.00 0.00 0.00 facing 0";
    const string Locked = " map Movement cursor Locked hidden animator ";
    const string Free = " map UI cursor None shown animator ";
    const string Walked = "position 2.00 0.00 -0.00 facing 90" + Locked;

    // Typed lines in, the last lines printed out; a Locked hidden line also shows Start's cursor.
    [Theory]
    [InlineData("Move 0 1\nwait 50\nMove 0 0\nwait 5", Walked)]
    [InlineData("Sprint\nMove 1 0\nwait 50\nMove 0 -1\nwait 50", "position -2.00 0.00 -4.00 facing 270" + Locked + "Sprint Move")]
    [InlineData("Jump\nwait 10\nJump\nwait 100", "0.82 0.00 facing 0" + Locked + "\n" + Origin + Locked)]
    [InlineData("MouseEscape\nMove 0 1\nwait 10", Origin + Free)]
    [InlineData("MouseEscape\nMouseCapture\nMove 0 1\nwait 50", Walked + "Move")]
    [InlineData("Close\nMouseEscape\nClose\nMouseCapture", Origin + Free)]
    public void Job(string typed, string printed)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(typed));
        Console.SetOut(output);
        // The argument "90" yaws the camera so forward input maps to +x. Float cos 90 is slightly
        // negative, which prints z as -0.00 in Walked.
        typeof(UI).Assembly.EntryPoint.Invoke(null, [new[] { "90" }]);
        Assert.EndsWith(printed + "\n", output.ToString());
    }
}
