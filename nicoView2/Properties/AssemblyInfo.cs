using System.Reflection;
using System.Runtime.InteropServices;

// アセンブリに関する一般情報は以下の属性セットをとおして制御されます。
// Application.ProductName (the single-instance mutex and the IPC channel name) and
// Application.ProductVersion (the window title, plug-ins, the updater) come from these.
[assembly: AssemblyTitle("nicoView2")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("co278640")]
[assembly: AssemblyProduct("nicoView2")]
[assembly: AssemblyCopyright("")]
[assembly: AssemblyTrademark("")]
[assembly: AssemblyCulture("")]

// ComVisible を false に設定すると、このアセンブリ内の型は COM コンポーネントから参照できなくなります。
[assembly: ComVisible(false)]

// アセンブリのバージョン情報は次の 4 つの値で構成されています:
//      メジャー バージョン, マイナー バージョン, ビルド番号, リビジョン
[assembly: AssemblyVersion("1.0.0.0")]
[assembly: AssemblyFileVersion("1.0.0.0")]
