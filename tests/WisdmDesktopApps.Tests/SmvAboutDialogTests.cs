using System;
using System.Reflection;
using System.Windows.Forms;
using WisdmSmvDesktopAppWF;
using Xunit;

namespace WisdmDesktopApps.Tests
{
    public class SmvAboutDialogTests
    {
        [Fact]
        public void ShowsVersionProductAndCompanyOfTheAssembly()
        {
            using (var dialog = new SmvAboutDialog())
            {
                dialog.Show();
                Assembly assembly = typeof(SmvAboutDialog).Assembly;
                Version version = assembly.GetName().Version;
                Assert.Equal($"Version {version.Major}.{version.Minor} (build {version.Build})", Text(dialog, "label_Version"));
                Assert.Equal("Version 1.0 (build 2)", Text(dialog, "label_Version"));
                Assert.Equal(assembly.GetCustomAttribute<AssemblyProductAttribute>().Product, Text(dialog, "label_AppName"));
                Assert.Equal(assembly.GetCustomAttribute<AssemblyCompanyAttribute>().Company, Text(dialog, "label_Publisher"));
                Assert.Equal($"Copyright © {DateTime.Now.Year}", Text(dialog, "label_Copyright"));
                dialog.Close();
            }
        }

        private static string Text(Form form, string controlName)
        {
            // Searches nested controls too; indexing the first match throws when no control has
            // that name.
            return form.Controls.Find(controlName, true)[0].Text;
        }
    }
}
