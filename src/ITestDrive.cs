/// <summary>
/// Receives acceptance of a test drive; the call takes no arguments.
/// </summary>
public interface ITestDrive
{
    void AcceptTestDrive();
}
