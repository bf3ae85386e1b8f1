using System;
using System.Collections;
using Microsoft.Win32;

namespace AppMainPlatform
{
    /// <summary>
    /// Reads the software installed on the instrument from the Windows uninstall registry
    /// (32- and 64-bit views): the maker's products with their display versions.
    /// </summary>
    public class InstallReg
    {
        private static readonly string[] UninstallKeys = {
            @"SOFTWARE\Microsoft\Windows\CurrentVersion\Uninstall",
            @"SOFTWARE\Wow6432Node\Microsoft\Windows\CurrentVersion\Uninstall",
        };
        private const string Maker = "Rendalor";

        /// <summary>Adds an OTHER_INSTALL_ITEM for each installed product of the maker.</summary>
        public bool GetWindowsInstallReg(ref ArrayList items)
        {
            foreach (string keyName in UninstallKeys)
            {
                using (RegistryKey key = Registry.LocalMachine.OpenSubKey(keyName))
                {
                    if (key == null)
                        continue;
                    foreach (string subName in key.GetSubKeyNames())
                    {
                        using (RegistryKey sub = key.OpenSubKey(subName))
                        {
                            string publisher = sub == null ? null : sub.GetValue("Publisher") as string;
                            string name = sub == null ? null : sub.GetValue("DisplayName") as string;
                            if (publisher == null || name == null || publisher.IndexOf(Maker, StringComparison.OrdinalIgnoreCase) < 0)
                                continue;
                            OTHER_INSTALL_ITEM item = new OTHER_INSTALL_ITEM();
                            item.strName = name;
                            item.strVersion = sub.GetValue("DisplayVersion", "") as string;
                            items.Add(item);
                        }
                    }
                }
            }
            return true;
        }
    }
}
