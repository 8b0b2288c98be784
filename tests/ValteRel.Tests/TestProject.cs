using System;
using System.IO;
using SQProxyWrapper;

namespace ValteRel.Tests
{
    /// <summary>Writes a project folder with the given project.xml into a new temp folder.</summary>
    internal static class TestProject
    {
        internal static string Write(string xml)
        {
            string folder = Path.Combine(Path.GetTempPath(), "valterel-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "project.xml"), xml);
            return folder;
        }

        /// <summary>Loads a project with two users into a new proxy as "ann", with the data source given.</summary>
        internal static SQProxy Load(string body = "", string attributes = "", string datasource = "")
        {
            SQProxy proxy = new SQProxy();
            string folder = Write("<Project ApplicationName='Sales' ShortApplicationName='SA' SerialNumber='SN-1' " + attributes + ">"
                + "<Users><User UserName='ann' Password='pw' Administrator='true' License='1'/><User UserName='bob' Password='x' License='2'/></Users>"
                + body + "</Project>");
            if (!proxy.LoadProject(folder, "ann", "pw", datasource))
                throw new InvalidOperationException(proxy.ErrorMessage);
            return proxy;
        }
    }
}
