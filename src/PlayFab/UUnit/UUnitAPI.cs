/*
 * Builds a report for one run of a test class. The constructor stamps the suite name and start
 * time, TestStarted counts each test begun, and TestComplete stores one case and adds to the tally
 * for its outcome. AllTestsPassed then compares those tallies. Each test should get one
 * TestStarted and one TestComplete, because the pass check needs the started count to match the
 * completed outcomes.
 */
using System;
using System.Collections.Generic;

namespace PlayFab.UUnit
{
    public class UUnitTestReport
    {
        public readonly TestSuiteReport InternalReport = new TestSuiteReport();

        public UUnitTestReport(string classname)
        {
            InternalReport.name = classname;
            InternalReport.timestamp = DateTime.UtcNow;
        }

        public void TestStarted()
        {
            InternalReport.tests++;
        }

        public void TestComplete(string testName, UUnitFinishState finishState, long stopwatchMs, string message, string stacktrace)
        {
            var caseReport = new TestCaseReport
            {
                message = message,
                classname = InternalReport.name,
                failureText = finishState.ToString(),
                finishState = finishState,
                name = testName,
                stacktrace = stacktrace,
                time = TimeSpan.FromMilliseconds(stopwatchMs)
            };

            // The list starts as null, so the first completed case creates it.
            if (InternalReport.testResults == null)
                InternalReport.testResults = new List<TestCaseReport>();
            InternalReport.testResults.Add(caseReport);

            // A finish state other than these three is still stored in the list but adds to no
            // tally.
            switch (finishState)
            {
                case UUnitFinishState.PASSED: InternalReport.passed++; break;
                case UUnitFinishState.FAILED: InternalReport.failures++; break;
                case UUnitFinishState.SKIPPED: InternalReport.skipped++; break;
            }
            // This is overwritten on each completion, so it ends as the time from construction to
            // the last completed test.
            InternalReport.time = DateTime.UtcNow - InternalReport.timestamp;
        }

        public bool AllTestsPassed()
        {
            // Example: 5 started, 4 passed, 1 skipped and 0 failed gives true. With 0 started it
            // gives false. A started test that never completes keeps tests above passed plus
            // skipped, which also gives false.
            return InternalReport.tests > 0 && InternalReport.tests == InternalReport.passed + InternalReport.skipped && InternalReport.failures == 0;
        }
    }

    public class TestSuiteReport
    {
        public List<TestCaseReport> testResults;
        public string name;
        public int tests;
        public int failures;
        public int errors;
        public int skipped;
        public TimeSpan time;
        public DateTime timestamp;
        public Dictionary<string, string> properties;

        public int passed;
    }

    public class TestCaseReport
    {
        public string classname;
        public string name;
        public TimeSpan time;
        public string message;
        public string failureText;
        public UUnitFinishState finishState;
        public string stacktrace;
    }

    /// Indicates that a method is a test method.
    [AttributeUsage(AttributeTargets.Method)]
    public class UUnitTestAttribute : Attribute
    {
    }
}
