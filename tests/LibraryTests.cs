/*
 * Checks how a PlayFab UUnit report counts results: each finished test adds one entry, passes and
 * skips have their own counters, and AllTestsPassed is false for an empty report, with a PENDING
 * result or after a FAILED one, but true when only passed and skipped results exist.
 */
using PlayFab.UUnit;
using Xunit;

public class LibraryTests : GameTest
{
    [Fact]
    public void UUnitReportCountsEachFinishState()
    {
        var report = new UUnitTestReport("Suite");
        Assert.False(report.AllTestsPassed());
        foreach (var state in new[] { UUnitFinishState.PASSED, UUnitFinishState.SKIPPED, UUnitFinishState.PENDING })
        {
            report.TestStarted();
            report.TestComplete("t" + state, state, 5, "", null);
        }
        Assert.Equal(3, report.InternalReport.testResults.Count);
        Assert.Equal(1, report.InternalReport.passed);
        Assert.Equal(1, report.InternalReport.skipped);
        Assert.False(report.AllTestsPassed());
        report.TestStarted();
        // The recorded failure text is the state name rather than the message given, while the
        // stack trace is stored as passed.
        report.TestComplete("failing", UUnitFinishState.FAILED, 1, "boom", "trace");
        Assert.Equal(1, report.InternalReport.failures);
        Assert.Equal("FAILED", report.InternalReport.testResults[3].failureText);
        Assert.Equal("trace", report.InternalReport.testResults[3].stacktrace);

        var green = new UUnitTestReport("Green");
        green.TestStarted();
        green.TestComplete("ok", UUnitFinishState.PASSED, 1, "", null);
        green.TestStarted();
        green.TestComplete("skip", UUnitFinishState.SKIPPED, 1, "", null);
        Assert.True(green.AllTestsPassed());
    }
}
