// Stand-in for the Final IK plug-in (RootMotion.FinalIK), which can't be had here: a limb IK
// component that keeps the solver weight the scripts set (HandsWeis, ThePastFlowerStady,
// ThePastTreeHoleStady). Nothing is solved; the bones are never moved.
using UnityEngine;

namespace RootMotion.FinalIK
{
	public class LimbIK : MonoBehaviour
	{
		public LimbIKSolver solver = new LimbIKSolver();
	}

	// Serializable as the plug-in's solver is, so that a copied component gets its own solver.
	[System.Serializable]
	public class LimbIKSolver
	{
		// 0..1: how much the IK would pull the limb to its target. A scene sets it.
		public float IKPositionWeight;
	}
}
