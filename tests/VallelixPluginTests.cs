/*
 * Drives the plug-in through the stub host, each test writing the registry values it needs before
 * loading it. The constructor deletes both vendor key trees under the user and machine roots, and
 * xUnit builds a new instance for each test, so no values carry over. The tests check the locale
 * choice, the PDF command with and without the external program, the output folder fallbacks, the
 * log line and the ribbon's wait at Idle.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Ribbon;
using Microsoft.Win32;
using Xunit;

namespace ElroNex
{
    // run.sh points HOME and MONO_REGISTRY_PATH at a fresh folder: these keys are the tests' own.
    public class VallelixPluginTests
    {
        const string DpsKey = "Canon\\imagePROGRAF Direct Print & Share\\";

        public VallelixPluginTests()
        {
            foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                // false skips a tree that is not there instead of throwing.
                root.DeleteSubKeyTree("Software\\Autodesk", false);
                root.DeleteSubKeyTree("Software\\Canon", false);
            }
        }

        static void setValue(RegistryKey root, string key, string name, string value)
        {
            using (RegistryKey regKey = root.CreateSubKey("Software\\" + key))
            {
                regKey.SetValue(name, value);
            }
        }

        static string newFolder()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString())).FullName;
        }

        [Fact]
        public void LoadingLocalizesFromAutoCADsLocale()
        {
            // These keys point the user's current R17.2 profile, the release of the stub's
            // Application.Version, at LocaleID 411, from which Japanese text is expected.
            setValue(Registry.CurrentUser, "Autodesk\\AutoCAD\\R17.2", "CurVer", "ACAD-7001:411");
            setValue(Registry.LocalMachine, "Autodesk\\Hardcopy", "Autodesk\\AutoCAD\\R17.2\\ACAD-7001:411", "");
            setValue(Registry.LocalMachine, "Autodesk\\AutoCAD\\R17.2\\ACAD-7001:411", "LocaleID", "411");
            VallelixMain plugIn = new VallelixMain();
            plugIn.Initialize();
            Assert.Equal("エラー", VallelixLocalize.GetResourceString(VallelixResources.MsgBoxErr));
            Assert.IsType<System.Drawing.Bitmap>(VallelixLocalize.GetResourceImage(VallelixResources.LongIcon));
            plugIn.Terminate();

            // Without the user key, a newly created plug-in is expected to fall back to English.
            Registry.CurrentUser.DeleteSubKeyTree("Software\\Autodesk");
            new VallelixMain();
            Assert.Equal("Error", VallelixLocalize.GetResourceString(VallelixResources.MsgBoxErr));
        }

        [Fact]
        public void PdfPrintHandsThePdfToDirectPrintAndShare()
        {
            string outPath = newFolder();
            string exePath = Path.Combine(newFolder(), "dps.sh");
            // The script saves its first argument in a file beside itself, showing what the
            // plug-in passed.
            File.WriteAllText(exePath, "#!/bin/sh\necho \"$1\" > \"$0.arg\"\n");
            Process.Start("chmod", "+x " + exePath).WaitForExit();
            setValue(Registry.CurrentUser, DpsKey + "Settings", "AutoCadDataFolder", outPath);
            setValue(Registry.LocalMachine, DpsKey + "Installation", "ExePath", exePath);
            new VallelixMain();

            // The stub strips the leading ._ and the trailing space before matching the command
            // name.
            Application.DocumentManager.Open("Drawing1.dwg").SendStringToExecute("._CNWPDFPRINT ", true, false, false);

            string pdfPath = Path.Combine(outPath, "Drawing1.pdf");
            Assert.StartsWith("%PDF", File.ReadAllText(pdfPath));
            // Process.Start does not wait, so this polls up to 100 times 100 ms for the file, then
            // waits once more for echo to finish writing.
            for (int wait = 0; wait < 100 && !File.Exists(exePath + ".arg"); wait++)
            {
                Thread.Sleep(100);
            }
            Thread.Sleep(100);
            // The quotes PdfPrint puts around the path are removed when the argument is split, and
            // echo adds the newline.
            Assert.Equal(pdfPath + "\n", File.ReadAllText(exePath + ".arg"));
        }

        [Fact]
        public void PdfPrintWithoutDirectPrintAndShareWritesNothing()
        {
            string outPath = newFolder();
            setValue(Registry.CurrentUser, DpsKey + "Settings", "AutoCadDataFolder", outPath);
            new VallelixMain();

            Application.DocumentManager.Open("Drawing1.dwg").SendStringToExecute("._CNWPDFPRINT ", true, false, false);

            // With no program path the command stops before plotting, so the folder stays empty.
            Assert.Empty(Directory.GetFiles(outPath));
        }

        [Fact]
        public void OutputPathIsTheUsersElseTheMachinesElseTemp()
        {
            string user = newFolder(), machine = newFolder(), temp = newFolder();
            Environment.SetEnvironmentVariable("TEMP", temp);
            setValue(Registry.LocalMachine, DpsKey + "Settings", "AutoCadDataFolder", machine);
            setValue(Registry.CurrentUser, DpsKey + "Settings", "AutoCadDataFolder", user);
            // The user's folder is expected to win while it exists, then the machine's, then the
            // TEMP variable.
            Assert.Equal(user, VallelixRegAccess.GetRegOutputPath());

            setValue(Registry.CurrentUser, DpsKey + "Settings", "AutoCadDataFolder", Path.Combine(user, "missing"));
            Assert.Equal(machine, VallelixRegAccess.GetRegOutputPath());

            Registry.LocalMachine.DeleteSubKeyTree("Software\\Canon");
            Assert.Equal(temp, VallelixRegAccess.GetRegOutputPath());
        }

        [Fact]
        public void DebugPrintWritesTheLogFileBehindItsTimeStamp()
        {
            new VallelixMain();
            string msg = Guid.NewGuid().ToString();

            VallelixDebug.DebugPrint(VallelixDebugLv.LvInfo, "PDF : {0}", msg);

            // The log sits beside the plug-in assembly, with its extension changed to .log.
            string log = File.ReadAllText(Path.ChangeExtension(typeof(VallelixMain).Assembly.Location, ".log"));
            // Expects a bracketed stamp of three two-digit fields and a time before the formatted
            // message.
            Assert.Matches(@"\[\d\d\.\d\d\.\d\d \d\d:\d\d:\d\d\] PDF : " + msg, log);
        }

        [Fact]
        public void RibbonWaitsForItsPaletteSetAtIdle()
        {
            RibbonPaletteSet paletteSet = RibbonServices.RibbonPaletteSet;
            RibbonServices.RibbonPaletteSet = null;
            VallelixSubRibbonMenu2009 menu = new VallelixSubRibbonMenu2009();
            try
            {
                menu.Initialize();
                // The stub never raises Idle, so the handler is called by hand; with the palette
                // set still null it is expected to stay hooked.
                menu.OnIdle(null, EventArgs.Empty);

                // The event's handlers are read from its private field of the same name, as an
                // event cannot be read from outside its class.
                EventHandler idle = (EventHandler)typeof(Application).GetField("Idle", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null);
                Assert.Contains(idle.GetInvocationList(), handler => handler.Target == menu);
            }
            finally
            {
                // Restores the shared host state so later tests see a palette set and no stray
                // Idle handler.
                Application.Idle -= menu.OnIdle;
                RibbonServices.RibbonPaletteSet = paletteSet;
            }
        }
    }
}
