/*
 * Runs CheckForUpdate against a one-shot local HTTP server that serves chosen text. A newer
 * version must return true and appear in the update form. The same version, a body with no
 * version, and an unreachable server must each return false. The tests overwrite UpdateUrl, a
 * static field.
 */
using System;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using Tekken7Toolkit.Forms;
using Tekken7Toolkit.Management;
using Xunit;

public class VersionControlTests
{
    static int FreePort()
    {
        // Port 0 lets the system pick a free port, which is released at once so HttpListener can
        // bind it.
        var tcp = new TcpListener(IPAddress.Loopback, 0);
        tcp.Start();
        int port = ((IPEndPoint)tcp.LocalEndpoint).Port;
        tcp.Stop();
        return port;
    }

    // Serves text once on 127.0.0.1 and runs the check against it.
    static bool CheckAgainst(string text)
    {
        int port = FreePort();
        using (var listener = new HttpListener())
        {
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            // The server answers exactly one request on a background task, since GetContext blocks
            // until that request arrives.
            Task.Run(() =>
            {
                var context = listener.GetContext();
                var body = Encoding.UTF8.GetBytes(text);
                context.Response.OutputStream.Write(body, 0, body.Length);
                context.Response.Close();
            });
            VersionControl.UpdateUrl = "http://127.0.0.1:" + port + "/version.txt";
            return VersionControl.CheckForUpdate();
        }
    }

    [Fact]
    public void NewerVersionIsShownByTheUpdateForm()
    {
        Assert.True(CheckAgainst("9.1.0\n- First change\n- Second change\n"));
        Assert.Equal("9.1.0", VersionControl.ServerVersion);

        using (var form = new UpdateForm())
        {
            form.Show();
            Assert.Contains("(Version: 9.1.0)", form.Controls["updateLabel"].Text);
            Assert.Contains("- First change", form.Controls["changelogRTB"].Text);
            Assert.Contains("- Second change", form.Controls["changelogRTB"].Text);
        }
    }

    [Fact]
    public void SameVersionNoVersionOrNoServerIsNoUpdate()
    {
        // The running assembly's own version is not newer than itself, so there is no update.
        Assert.False(CheckAgainst(typeof(VersionControl).Assembly.GetName().Version + "\n- Nothing new\n"));
        Assert.False(CheckAgainst("<html>not found</html>"));

        // Nothing listens on the just-released port, so the download fails and CheckForUpdate
        // returns false.
        VersionControl.UpdateUrl = "http://127.0.0.1:" + FreePort() + "/version.txt";
        Assert.False(VersionControl.CheckForUpdate());
    }
}
