using System;
using System.Reflection;
using System.Windows.Forms;

/// <summary>
/// Test helper: runs InstMSDE.exe's entry point, printing then closing each message box it opens.
/// With an argument, it starts the entry point once more while the first box is open.
/// </summary>
class Boxes {
    static void Main(string[] args) {
		MethodInfo main = Assembly.Load("InstMSDE").EntryPoint;
		bool again = args.Length > 0;
		Application.Idle += delegate {
		    if(Application.OpenForms.Count == 0) return;
		    Form box = Application.OpenForms[Application.OpenForms.Count - 1];
		    if(again) { again = false; main.Invoke(null, new object[] { args }); }
		    Console.WriteLine(box.GetType().GetField("msgbox_text", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(box));
		    box.Close();
		};
		main.Invoke(null, new object[] { args });
    }
}
