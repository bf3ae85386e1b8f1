using System;

namespace ConfigView
{
    /// <summary>
    /// Function button definition
    /// </summary>
    public enum ConfigMenu : int
    {
        /// <summary>
        /// Numbering starts at 13, and the values are used directly as indexes into the menu array,
        /// so entries must not be reordered or inserted without moving the array entries to match.
        /// For example, MENUTOP2 is 14 and MENU_SYSTEMINFO1 is 18.
        /// </summary>
        MENUTOP1 = 13,          // Configuration Menu Top1
        MENUTOP2,               // Configuration Menu Top2
        MENU_COMDATASETTING,    // Communication / Data Setting Menu
        MENU_APPSWITCHSETTING1, // Main Sw setting menu 1
        MENU_APPSWITCHSETTING2, // Main Sw setting menu 2
        MENU_SYSTEMINFO1,       // System information menu 1
        MENU_SYSTEMINFO2,       // System information menu 2
        MENU_FILEOPERATION1,    // File Operation Menu 1
        MENU_FILEOPERATION2,    // File Operation Menu 2
        MENU_FILEOPERATION3,    // File Operation Menu 3
        MENU_FILEOPERATION4,    // File Operation Menu 4
        MENU_SELECTINSTALL,     // Installation selection menu
        MENU_SELECTINSTALLTYPE, // Install Type Select Menu
        MENU_SELECTUNINSTALLTYPE, // Uninstall Type Select Menu
        MENU_SELECTREADDEVICE,    // Device Select Menu
        MENU_SOFTWAREINSTALL,   // Install Softwaer Copy Menu
        MENU_SOFTWAREUNINSTALL, // Uninstall Softwaer Delete Menu
        MENU_CONFIRM_INSTALL,   // Installation confirmation menu
        MENU_CONFIRM_UNINSTALL, // Uninstallation confirmation menu
        MENU_CLOSE,             // Close menu
        MENU_SET,               // Set menu
        MENU_UNITHZ,            // Menu for selecting inspection unit frequency
        PRESET,                 // Preset menu
        MENU_DEVICE_SET,		// Board Measure Select Menu
        MENU_CORRECTION,		// Correction Measure Menu
        MENU_SAVE_CORR,			// Save Correction Measure
        MENU_LOAD_CORR,			// Load Correction Measure
        /// <summary>
        /// MENU_END is 41, one past the last menu.
        /// </summary>
        MENU_END,
    };

    /// <summary>
    /// Values count up from 0: Software is 0, SoftLicense is 1 and SgWaveLicese is 2.
    /// </summary>
    public enum InstallTypeId : int
    {
        Software,
        SoftLicense,
        SgWaveLicese,
    }
}
