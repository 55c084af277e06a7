// Stand-in for the Final IK plug-in (RootMotion.FinalIK), which can't be had here: a look-at IK
// component that keeps the solver fields the scripts set and read (HeadForce,
// ThePastWaterTrigger). Nothing is solved; the head and body are never turned.
using UnityEngine;

namespace RootMotion.FinalIK
{
	public class LookAtIK : MonoBehaviour
	{
		public LookAtIKSolver solver = new LookAtIKSolver();
	}

	// Serializable as the plug-in's solver is, so that a copied component gets its own solver.
	[System.Serializable]
	public class LookAtIKSolver
	{
		public float IKPositionWeight;
		public float headWeight;
		public float bodyWeight;
		// What the head would look at.
		public Transform target;
		public LookAtIKBone head = new LookAtIKBone();
	}

	[System.Serializable]
	public class LookAtIKBone
	{
		// The head bone's local axis that would be pointed at the target.
		public Vector3 axis;
	}
}
