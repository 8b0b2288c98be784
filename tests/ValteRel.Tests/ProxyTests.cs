/*
 * Tests loading a project into an SQProxy and the error codes it reports. A successful load with
 * logging and a parameters file fills in the application and parameters, and the test then reads
 * the private host object to check that Dispose clears it. A folder with no project.xml fails with
 * code 1, and a wrong password fails with code 2.
 */
using System;
using System.IO;
using System.Reflection;
using SQProxyWrapper;
using Xunit;

namespace ValteRel.Tests
{
    public class ProxyTests
    {
        [Fact]
        public void LoadProjectOpensTheFolderAndDisposeReleasesIt()
        {
            string log = Path.GetTempFileName();
            string parameters = Path.GetTempFileName();
            // Each line of this file is expected back in Parameters, with each line prefixed by a
            // newline.
            File.WriteAllLines(parameters, new[] { "Region=North", "Year=2024" });
            SQProxy proxy = new SQProxy { LogProgress = true, LogFile = log, ParametersFile = parameters };
            string folder = TestProject.Write("<Project ApplicationName='Sales'><Users><User UserName='ann' Password='pw'/></Users></Project>");

            Assert.True(proxy.LoadProject(folder, "ann", "pw"));
            Assert.True(proxy.ProjectLoaded);
            Assert.True(proxy.Ready);
            Assert.Equal(0, proxy.ErrorCode);
            // After a successful load, ToString returns the project folder path; before any load
            // it returns an empty string.
            Assert.Equal(folder, proxy.ToString());
            Assert.Equal("Sales", proxy.SQApplication.ApplicationName);
            Assert.Equal("\nRegion=North\nYear=2024", proxy.Parameters.ToString());
            Assert.Contains("Sales", File.ReadAllText(log));

            // The host object sits in a private field, so reflection is needed to inspect it after
            // the wrapper has been disposed.
            var host = (sqproxy.sqproxyClass)typeof(SQProxy).GetField("_sqProxy", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(proxy);
            proxy.Dispose();
            // Dispose must release the host's application and clear its loaded flag, not only
            // reset the wrapper.
            Assert.Null(host.SQApplication);
            Assert.False(host.ProjectLoaded);
        }

        [Fact]
        public void LoadProjectFailsWithoutProjectXmlOrWithAWrongPassword()
        {
            string empty = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(empty);
            using (SQProxy proxy = new SQProxy())
            {
                Assert.False(proxy.LoadProject(empty));
                Assert.Equal(1, proxy.ErrorCode);
                // The error message names the folder that was searched.
                Assert.Contains(empty, proxy.ErrorMessage);
                Assert.Equal("", proxy.ToString());

                string folder = TestProject.Write("<Project><Users><User UserName='ann' Password='pw'/></Users></Project>");
                Assert.False(proxy.LoadProject(folder, "ann", "wrong"));
                Assert.Equal(2, proxy.ErrorCode);
                Assert.False(proxy.ProjectLoaded);
                // After a failed load the SQApplication wrapper is still present, but it holds no
                // underlying item.
                Assert.Null(proxy.SQApplication.UnderlyingItem);
            }
        }
    }
}
