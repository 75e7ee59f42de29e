/*
 * Launches MSDE 2000 setup from the .NET Framework SDK samples folder, unless another launch is
 * already running or the NetSDK MSDE is installed. Any exception is reported in a message box
 * rather than ending the program.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Diagnostics;
using Microsoft.Win32;
using System.Security;
using System.Threading;

class InstMSDE {
    static void Main(string[] args) {
		try {
		// Prevent more than one copy from running at the same time...
		bool fCreated;
		// The first launch owns this named mutex, so a concurrent launch gets fCreated false and
		// exits.
		new Mutex(true, "InstMSDE", out fCreated);
		if(!fCreated) return;
		
		// Check for NetSDK version already installed, can't install over it...
		if(Registry.LocalMachine.OpenSubKey("SOFTWARE\\Microsoft\\Microsoft SQL Server\\NetSDK\\Setup") != null) {
		    MessageBox.Show("Setup has detected that the NetSDK version of MSDE is already installed on your machine.\nMSDE 2000 will not be installed.");
		    return;
		}
		
		// If the directory exists, then install it...
		RegistryKey Reg = Registry.LocalMachine.OpenSubKey ("SOFTWARE\\Microsoft\\.NETFramework", false);
		string strSDKInstallRoot = (string) Reg.GetValue ("sdkInstallRoot");
		string strSetupPath = Path.Combine(strSDKInstallRoot, "Samples\\Setup\\MSDE");
		string strSetupExe = Path.Combine(strSetupPath, "Setup.exe");  
		string strMsiFile = Path.Combine(strSetupPath, "Setup\\SQL2000.msi");  
		string strIniFile = Path.Combine(strSetupPath, "Setup.ini");  

		// When the folder is absent nothing runs and Main ends silently.
		if(Directory.Exists(strSetupPath)) { 
		ProcessStartInfo info = new ProcessStartInfo();
		info.FileName = strSetupExe;
		// Both paths are quoted so that spaces in the SDK install root stay within one argument.
		info.Arguments = "/settings \"" + strIniFile + "\" /i \"" + strMsiFile + "\" /qr+";
		info.WindowStyle = ProcessWindowStyle.Normal;
		// Setup is not awaited; Main returns immediately after starting it.
		Process.Start(info);
		}
		} 
		catch (SecurityException ) {
 		    MessageBox.Show("You must be running as Administrator to install MSDE.\nPlease login using an Administrator account and try again.");
		}
		catch (Exception e){
			// Show friendly message dialog...
			MessageBox.Show("The following error occured during installation:\n" + e.Message);
		}		
    }
}
