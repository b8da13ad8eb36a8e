/*
 * Tests MyForm from a fresh temporary working folder per test, checking the driver version label,
 * closing, and the status text after Install, with and without a package file. Worker resolves
 * drivers\sundtekmtv.inf against the current directory, so whether writePackage ran decides what
 * the form finds.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using CyvoRix;
using Xunit;

// Each test runs in a fresh working folder; the folder is process-wide, so these tests run one at a time
public class MyFormTests : IDisposable
{
    private string oldFolder = Directory.GetCurrentDirectory();
    /// <summary>
    /// A random name under the temp path gives each test instance its own folder.
    /// </summary>
    private string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

    public MyFormTests()
    {
        Directory.CreateDirectory(folder);
        Directory.SetCurrentDirectory(folder);
    }

    public void Dispose()
    {
        // Restored first, so the folder is no longer current when it is deleted.
        Directory.SetCurrentDirectory(oldFolder);
        Directory.Delete(folder, true);
    }

    private static void writePackage()
    {
        // The DriverVer value is the text StartShowsDriverVersion expects after its label prefix.
        File.WriteAllText("drivers\\sundtekmtv.inf", "[Version]\r\nSignature=\"$WINDOWS NT$\"\r\nDriverVer=03/15/2012,1.2.3.4\r\nClass=Media\r\n");
    }

    [Fact]
    public void StartShowsDriverVersion()
    {
        writePackage();
        using (MyForm form = new MyForm())
        {
            Assert.Equal("Driver Version: 03/15/2012,1.2.3.4", form.Controls["driverVersionLabel"].Text);
            Assert.Equal("", form.Controls["statusLine"].Text);
        }
    }

    [Fact]
    public void StartWithoutPackageShowsNoDrivers()
    {
        using (MyForm form = new MyForm())
            Assert.Equal("No installable drivers available", form.Controls["driverVersionLabel"].Text);
    }

    [Fact]
    public void CloseEndsTheProgram()
    {
        using (MyForm form = new MyForm())
        {
            // The click fires once the message loop runs, and the test ends only if the click
            // makes Application.Run return.
            form.Shown += (sender, e) => ((Button)form.Controls["close_button"]).PerformClick();
            Application.Run(form);
        }
    }

    // Clicks Install and pumps messages until Install is enabled again
    private static string install()
    {
        using (MyForm form = new MyForm())
        {
            form.Show();
            Button installButton = (Button)form.Controls["install_button"];
            installButton.PerformClick();
            Stopwatch watch = Stopwatch.StartNew();
            // DoEvents lets timer ticks run; the 5000 ms cap keeps a stuck install from hanging
            // the test, and the assert below then fails.
            while (!installButton.Enabled && watch.ElapsedMilliseconds < 5000)
                Application.DoEvents();
            form.timer1.Stop();
            Assert.True(installButton.Enabled);
            return form.Controls["statusLine"].Text;
        }
    }

    [Fact]
    public void InstallShowsDriverInstalled()
    {
        writePackage();
        Assert.Equal("Driver installed", install());
    }

    [Fact]
    public void InstallWithoutPackageFails()
    {
        Assert.Equal("Failed to install", install());
    }
}
