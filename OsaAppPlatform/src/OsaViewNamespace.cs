// OsaMain.cs names `using OsaView;` and `using AppMainPlatform.PlatformManager;`. OsaAppPlatform does
// not reference OsaView.dll (the view is loaded by path) and no type stands in PlatformManager, so
// both namespaces are declared here, empty; MainForm stays the platform's.
namespace OsaView { }
namespace AppMainPlatform.PlatformManager { }
