// Stand-in for the UnityScript runtime (UnityScript.Lang.dll), which can't be had here: the
// string `length` property as UI_SizeText's decompiled code calls it. Namespace UnityScript.Lang
// also makes `using UnityScript;` valid.
namespace UnityScript.Lang
{
	public static class Extensions
	{
		public static int get_length(string s)
		{
			return s.Length;
		}
	}
}
