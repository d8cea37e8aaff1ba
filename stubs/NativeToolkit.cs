// Stand-in for the native toolkit's billing bridge. It answers unpaid: freeApp stays true unless a test sets it.
using System;

public static class NativeToolkitManager
{
	public static bool freeApp = true;
}

public static class NativeToolkitBinding
{
	public static void activateUIWithController(string controller)
	{
		Console.WriteLine("native screen: " + controller + (controller == "func_InApp" ? " (in-app purchase)" : ""));
	}
}
