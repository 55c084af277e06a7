// Stand-in for the Unity engine's animation system, which can't be had here: nothing is
// animated. An Animator keeps its named parameters, speed, root motion, controller and the state
// that Play sets; StateMachineBehaviour's callbacks are called by whoever plays the animator.
using System.Collections.Generic;

namespace UnityEngine
{
	public sealed class AnimationClip : Object
	{
		public float length;
	}

	public class RuntimeAnimatorController : Object { }

	public enum AnimatorControllerParameterType { Float = 1, Bool = 4 }

	public class AnimatorControllerParameter
	{
		public string name;
		public AnimatorControllerParameterType type;
	}

	public struct AnimatorStateInfo
	{
		internal string stateName;
		public int shortNameHash { get; internal set; }
		public float normalizedTime { get; internal set; }

		public bool IsName(string name) { return stateName == name; }
	}

	public sealed class Animator : Behaviour
	{
		readonly Dictionary<string, AnimatorControllerParameter> parameterList = new Dictionary<string, AnimatorControllerParameter>();
		readonly List<AnimatorControllerParameter> order = new List<AnimatorControllerParameter>();
		readonly Dictionary<string, float> values = new Dictionary<string, float>();
		static readonly Dictionary<int, string> names = new Dictionary<int, string>();
		AnimatorStateInfo state;
		public float speed = 1;
		public bool applyRootMotion;
		public RuntimeAnimatorController runtimeAnimatorController;

		public AnimatorControllerParameter[] parameters { get { return order.ToArray(); } }

		public static int StringToHash(string name)
		{
			unchecked
			{
				int h = (int)2166136261;
				foreach (char c in name) h = (h ^ c) * 16777619;
				names[h] = name;
				return h;
			}
		}

		/// <summary>
		/// A name not yet seen becomes a new parameter here, whereas Unity's animator has only its
		/// controller's parameters and warns about and ignores a set of an unknown one.
		/// </summary>
		void Set(string name, float value, AnimatorControllerParameterType type)
		{
			if (!parameterList.ContainsKey(name))
			{
				AnimatorControllerParameter p = new AnimatorControllerParameter { name = name, type = type };
				parameterList[name] = p;
				order.Add(p);
			}
			values[name] = value;
		}

		public void SetBool(string name, bool value) { Set(name, value ? 1 : 0, AnimatorControllerParameterType.Bool); }

		public bool GetBool(string name) { return values.TryGetValue(name, out float v) && v != 0; }

		public void SetFloat(string name, float value) { Set(name, value, AnimatorControllerParameterType.Float); }

		public float GetFloat(string name) { return values.TryGetValue(name, out float v) ? v : 0; }

		public void Play(string stateName) { Play(stateName, -1, 0); }

		public void Play(string stateName, int layer) { Play(stateName, layer, 0); }

		/// <summary>
		/// The state is taken at once and keeps this normalized time, while Unity switches state at
		/// its next update.
		/// </summary>
		public void Play(string stateName, int layer, float normalizedTime)
		{
			state = new AnimatorStateInfo { stateName = stateName, shortNameHash = StringToHash(stateName), normalizedTime = normalizedTime };
		}

		public void Play(int stateNameHash, int layer, float normalizedTime)
		{
			names.TryGetValue(stateNameHash, out string n);
			state = new AnimatorStateInfo { stateName = n, shortNameHash = stateNameHash, normalizedTime = normalizedTime };
		}

		/// <summary>
		/// The layer is ignored: every layer reports the last played state.
		/// </summary>
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return state; }

		internal override void CopyTo(Component clone)
		{
			Animator a = (Animator)clone;
			foreach (AnimatorControllerParameter p in order) a.Set(p.name, values[p.name], p.type);
		}
	}

	public abstract class StateMachineBehaviour : ScriptableObject
	{
		public virtual void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }

		public virtual void OnStateExit(Animator animator, AnimatorStateInfo stateInfo, int layerIndex) { }
	}
}
