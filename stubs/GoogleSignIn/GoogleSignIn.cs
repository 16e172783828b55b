// Points DllImport("__Internal") (the phone's natively linked plug-ins) at libGoogleSignIn.so, the
// stand-in of the Google sign-in plug-in built from GoogleSignIn.c next to the program.
using System;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

static class GoogleSignInLibrary
{
	[ModuleInitializer]
	internal static void Resolve()
	{
		NativeLibrary.SetDllImportResolver(typeof(GoogleSignInLibrary).Assembly, (name, assembly, path) =>
			name == "__Internal" ? NativeLibrary.Load(Path.Combine(AppContext.BaseDirectory, "libGoogleSignIn.so")) : IntPtr.Zero);
	}
}
