using System;
using System.IO;

using Microsoft.Win32;
using Xunit;

namespace ElroNex
{
    // run.sh points HOME and MONO_REGISTRY_PATH at a fresh folder: these keys are the tests' own.
    public class VallelixPluginTests
    {
        public VallelixPluginTests()
        {
            foreach (RegistryKey root in new[] { Registry.CurrentUser, Registry.LocalMachine })
            {
                root.DeleteSubKeyTree("Software\\Autodesk", false);
            }
        }

        static void setValue(RegistryKey root, string key, string name, string value)
        {
            using (RegistryKey regKey = root.CreateSubKey("Software\\" + key))
            {
                regKey.SetValue(name, value);
            }
        }

        [Fact]
        public void LoadingLocalizesFromAutoCADsLocale()
        {
            setValue(Registry.CurrentUser, "Autodesk\\AutoCAD\\R17.2", "CurVer", "ACAD-7001:411");
            setValue(Registry.LocalMachine, "Autodesk\\Hardcopy", "Autodesk\\AutoCAD\\R17.2\\ACAD-7001:411", "");
            setValue(Registry.LocalMachine, "Autodesk\\AutoCAD\\R17.2\\ACAD-7001:411", "LocaleID", "411");
            VallelixMain plugIn = new VallelixMain();
            plugIn.Initialize();
            Assert.Equal("エラー", VallelixLocalize.GetResourceString(VallelixResources.MsgBoxErr));
            Assert.IsType<System.Drawing.Bitmap>(VallelixLocalize.GetResourceImage(VallelixResources.LongIcon));
            plugIn.Terminate();

            Registry.CurrentUser.DeleteSubKeyTree("Software\\Autodesk");
            new VallelixMain();
            Assert.Equal("Error", VallelixLocalize.GetResourceString(VallelixResources.MsgBoxErr));
        }
    }
}
