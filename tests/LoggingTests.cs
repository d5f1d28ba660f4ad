/*
 * Tests the logger's CSV output. Each entry is a line of quoted fields holding the level, the
 * source and "Class.Method - message", where the class and method are the caller's. Errors add a
 * call stack listing, types in TypesToSkip are passed over when the caller is named, and
 * InitializeLogging names the file after the program.
 */
using System;
using System.IO;
using cproxy;
using NorveRio;
using Xunit;

namespace tests
{
    /// <summary>
    /// A type in between the test and the logger, so SkippedTypesAreNotNamedAsTheCaller can put it
    /// in TypesToSkip.
    /// </summary>
    static class Relay
    {
        public static void Log(String message)
        {
            LANDETROLog.LogInfo(message);
        }
    }

    public class LoggingTests : PageTest
    {
        private readonly String m_strLog;

        public LoggingTests()
        {
            // Source and ActualFile are static, so every test sets them again and its own entries
            // go to test.csv with "Tests" as the source.
            m_strLog = Path.Combine(m_strFolder, "test.csv");
            LANDETROLog.Source = "Tests";
            LANDETROLog.ActualFile = m_strLog;
        }

        [Fact]
        public void PageStepsAreLoggedToTheFrameworkLogInTheWorkingFolder()
        {
            // The page logs to the framework log in the working folder, not to ActualFile.
            // Deleting that log first makes the matched line come from this test.
            File.Delete("lanss_v110_framework.csv");
            CompositeProxy page = Show("idRemediate");

            page.SelectPagePart("deployspsui");

            Assert.Contains(File.ReadAllLines("lanss_v110_framework.csv"),
                line => line.Contains("\"Information\",\"CompositeProxy\"") && line.EndsWith("\"CompositeProxy.SelectPagePart - >> deployspsui\""));
        }

        [Fact]
        public void MessagesAreFormattedOnlyWhenArgumentsAreGiven()
        {
            // With no arguments the text is not formatted, so the braces stay as written;
            // string.Format would throw a FormatException on them.
            LANDETROLog.LogWarning("keep {braces}");
            LANDETROLog.LogInfo("{0} items", 3);

            String[] lines = File.ReadAllLines(m_strLog);
            // A warning writes one line only; unlike an error, it lists no call stack.
            Assert.Equal(2, lines.Length);
            Assert.Contains("\"Warning\",\"Tests\"", lines[0]);
            Assert.EndsWith("LoggingTests.MessagesAreFormattedOnlyWhenArgumentsAreGiven - keep {braces}\"", lines[0]);
            Assert.EndsWith(" - 3 items\"", lines[1]);
        }

        [Fact]
        public void AnErrorListsItsCallStack()
        {
            LANDETROLog.LogError("boom");

            String[] lines = File.ReadAllLines(m_strLog);
            Assert.Contains("\"Error\"", lines[0]);
            Assert.EndsWith(" - boom\"", lines[0]);
            Assert.EndsWith("\"CALL STACK LISTING :\"", lines[1]);
            // The listing starts with the caller, so its first frame is the test method itself.
            Assert.EndsWith("StackFrame: LoggingTests.AnErrorListsItsCallStack\"", lines[2]);
            Assert.EndsWith("\"CALL STACK LISTING END.\"", lines[lines.Length - 1]);
        }

        [Fact]
        public void AStackLevelStartsTheListingFurtherOut()
        {
            // With level 3 the message line still names the test method, but the listing starts
            // further out and its first frame is no longer that method.
            LANDETROLog.LogEntry(LANDETROLog.GFILOG_TYPE_ERROR, 3, "deep");

            String[] lines = File.ReadAllLines(m_strLog);
            Assert.EndsWith("LoggingTests.AStackLevelStartsTheListingFurtherOut - deep\"", lines[0]);
            Assert.DoesNotContain("LoggingTests.AStackLevelStartsTheListingFurtherOut", lines[2]);
        }

        [Fact]
        public void SkippedTypesAreNotNamedAsTheCaller()
        {
            LANDETROLog.TypesToSkip.Add("Relay");
            try
            {
                Relay.Log("via relay");

                Assert.EndsWith("LoggingTests.SkippedTypesAreNotNamedAsTheCaller - via relay\"", File.ReadAllLines(m_strLog)[0]);
            }
            finally
            {
                // TypesToSkip is static and shared by all tests, so the entry is removed even when
                // the assertion fails.
                LANDETROLog.TypesToSkip.Remove("Relay");
            }
        }

        [Fact]
        public void InitializeLoggingNamesTheFileAfterTheProgram()
        {
            // The name is "lanss_v110_" plus the lowercased program name plus ".csv": MyTool gives
            // lanss_v110_mytool.csv.
            LANDETROLog.InitializeLogging("Tool", "MyTool");
            Assert.Equal("lanss_v110_mytool.csv", LANDETROLog.ActualFile);

            // A null source and an empty program name leave the earlier file and source in place.
            LANDETROLog.InitializeLogging(null, "");
            Assert.Equal("lanss_v110_mytool.csv", LANDETROLog.ActualFile);
            Assert.Equal("Tool", LANDETROLog.Source);
        }
    }
}
