/*
 * Tests the application object reached through SQProxy after TestProject.Load opens a project.
 * They cover its fixed facts and settings; its INI, encryption, registry, process and prompt
 * services; user logins and licence counts; ordered parameters; and value lists with their text
 * forms. Each test holds its proxy in a using block, so the proxy is disposed when that test ends.
 */
using System;
using System.IO;
using SQProxyWrapper;
using Xunit;

namespace ValteRel.Tests
{
    public class ApplicationTests
    {
        [Fact]
        public void ApplicationFactsComeFromTheProject()
        {
            using (SQProxy proxy = TestProject.Load("<Settings Company='Acme' City='Leeds'/>", "CanEditReports='false'"))
            {
                LANRANIAApplication app = proxy.SQApplication;
                // For this project the short name and serial number are expected to read SA and
                // SN-1, CanEditReports to follow the false passed above, and ReportsDirectory to
                // be the Reports folder under the path proxy.ToString() gives.
                Assert.Equal("SA", app.ShortApplicationName);
                Assert.Equal("SN-1", app.SerialNumber);
                Assert.False(app.CanEditReports);
                Assert.True(app.CalledFromProxy);
                Assert.Equal(Path.Combine(proxy.ToString(), "Reports"), app.ReportsDirectory);
                Assert.Equal("Acme", new Settings(app["Settings"]).Company);
                // Setting through the indexer must show up through GetProperty, so both reach the
                // same property.
                app["SerialNumber"] = "SN-2";
                Assert.Equal("SN-2", app.GetProperty("SerialNumber"));
            }
        }

        [Fact]
        public void ApplicationServicesWork()
        {
            using (SQProxy proxy = TestProject.Load())
            {
                LANRANIAApplication app = proxy.SQApplication;
                // A written INI value reads back, and a missing key gives the default passed as
                // the fourth argument.
                Assert.True(app.SetINIValue("test.ini", "Main", "Colour", "red"));
                Assert.Equal("red", app.GetINIValue("test.ini", "Main", "Colour"));
                Assert.Equal("none", app.GetINIValue("test.ini", "Main", "Size", "none"));

                // Encrypt must change the text, and decrypting with any key but k1 must not
                // restore it.
                string secret = app.Encrypt("hello", "k1");
                Assert.NotEqual("hello", secret);
                Assert.Equal("hello", app.Decrypt(secret, "k1"));
                Assert.NotEqual("hello", app.Decrypt(secret, "k2"));

                // A fresh GUID node keeps each run clear of values left by earlier runs.
                // SetRegistryValue returns the previous value: "" the first time, then "10".
                string node = Guid.NewGuid().ToString("N");
                Assert.Equal("", app.SetRegistryValue("Size", "10", node));
                Assert.Equal("10", app.SetRegistryValue("Size", "12", node));
                Assert.Equal("12", app.GetRegistryValue("Size", "", node));

                // With verb open, Execute returns the process exit code, 3 from the shell here.
                // With verb print it gives -1.
                Assert.Equal(3, app.Execute("sh", "open", Path.GetTempPath(), "-c \"exit 3\""));
                Assert.Equal(-1, app.Execute("sh", "print", "", ""));
                Assert.Equal("x", app.PromptUserForValue("Name?", "Ask", "x"));
                app.ShowErrorMessage("disk full");
                Assert.Equal("disk full", app.ErrorMessage);

                // Shutting down from the application side must reach the proxy, whose
                // ProjectLoaded turns false.
                app.Shutdown();
                Assert.False(proxy.ProjectLoaded);
            }
        }

        [Fact]
        public void UsersLogInAndCountLicences()
        {
            using (SQProxy proxy = TestProject.Load())
            {
                Users users = proxy.SQApplication.Users;
                // A failed login leaves the current user, ann, in place. IsValidUser is expected
                // to compare names by exact case.
                Assert.False(users.Login("bob", "wrong"));
                Assert.Equal("ann", users.UserName);
                Assert.True(users.Login("bob", "x"));
                Assert.Equal("bob", users.UserName);
                Assert.False(users.Administrator);
                Assert.True(users.IsValidUser("ann"));
                Assert.False(users.IsValidUser("Ann"));
                Assert.Equal(1, users.GetLicenseCount(2));
                Assert.Equal(2, users.GetLicenseCount());
            }
        }

        [Fact]
        public void ParametersKeepTheirOrderThroughTheProxy()
        {
            using (SQProxy proxy = TestProject.Load())
            {
                Parameters parameters = proxy.SQApplication.Parameters;
                parameters.AddItem("A", 1);
                parameters.AddItem("B", 2);
                // ToString puts a newline before each Name=Value pair, in the order the items were
                // added.
                Assert.Equal("\nA=1\nB=2", parameters.ToString());

                proxy.Parameters = parameters;
                Assert.Equal("A", proxy.Parameters.Item(0).Name);
                Assert.Equal(2, proxy.Parameters.Item("B").Value);
            }
        }

        [Fact]
        public void ValueListsFormatTheirValues()
        {
            using (SQProxy proxy = TestProject.Load())
            {
                Values dates = proxy.SQApplication.GetValuesCollection();
                // A date prints as yyyy-MM-dd HH:mm:ss and drops the time once IncludeTime is
                // false.
                ValueItem date = dates.AddItem(new DateTime(2024, 3, 5, 9, 7, 3));
                Assert.Equal("2024-03-05 09:07:03", date.ToString());
                date.IncludeTime = false;
                Assert.Equal("2024-03-05", date.ToString());

                Values numbers = proxy.SQApplication.GetValuesCollection();
                numbers.AddItem(1);
                numbers.AddItem("k", 2);
                // The list text joins values with commas and leaves out names, so 1 and the keyed
                // 2 give "1,2".
                Assert.Equal("1,2", numbers.ToString());
                AskAtRuntimeValues values = new AskAtRuntimeValues();
                values.AddItem(numbers);
                values.AddItem(dates);
                // Each list becomes one value element, in the order added, which is the shape
                // Report.Run dequeues for ask-at-runtime conditions. A list-taking condition there
                // splits "1,2" on commas. The expected text for dates still shows the time, though
                // that item's IncludeTime was turned off above.
                Assert.Equal("<values><value>1,2</value><value>2024-03-05 09:07:03</value></values>", values.ToString());

                // RemoveItem takes an index and reports success, so removing index 0 leaves only
                // "2".
                Assert.True(numbers.RemoveItem(0));
                Assert.Equal("2", numbers.ToString());
                numbers.Clear();
                Assert.Equal(0, numbers.Count);
            }
        }
    }
}
