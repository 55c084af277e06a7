// Stand-in for the Boo runtime (Boo.Lang.dll) that UnityScript compiled against, which can't be
// had here: the two helpers the decompiled UnityScript files call (ObjectArtefact, Text3dSpeak,
// ExitInPlace, SaveThePastDolirraLonace). Namespace Boo.Lang.Runtime also makes `using Boo.Lang;`
// valid.
namespace Boo.Lang.Runtime
{
	public static class RuntimeServices
	{
		// UnityScript's string + string; a null side counts as "".
		public static string op_Addition(string lhs, string rhs)
		{
			return string.Concat(lhs, rhs);
		}

		// UnityScript's == on two objects: both null, the same object, or Equals.
		public static bool EqualityOperator(object lhs, object rhs)
		{
			return object.Equals(lhs, rhs);
		}
	}
}
