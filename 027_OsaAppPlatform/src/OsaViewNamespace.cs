// OsaMain.cs names `using OsaView;`, but OsaAppPlatform does not reference OsaView.dll (the view
// is loaded by path), so the namespace is declared here, empty; MainForm stays the platform's.
namespace OsaView { }
