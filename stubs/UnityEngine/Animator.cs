// Stand-in for the Unity engine's Animator. There are no animation clips: the controller is data
// the scene gives it (which trigger or bool leads to which state, each state's length, and the
// message a state sends when it has run its length, as an animation event would).
using System.Collections.Generic;

namespace UnityEngine
{
	public class RuntimeAnimatorController : Object
	{
		internal readonly Dictionary<string, string> transitions = new Dictionary<string, string>();
		internal readonly Dictionary<string, float> lengths = new Dictionary<string, float>();
		internal readonly Dictionary<string, string> events = new Dictionary<string, string>();
		internal readonly Dictionary<string, string> nexts = new Dictionary<string, string>();
		internal string defaultState = "Idle";

		/// <summary>The state an animator starts in ("Idle" unless set).</summary>
		public RuntimeAnimatorController Default(string state)
		{
			defaultState = state;
			return this;
		}

		/// <summary>A trigger, or a bool set to true ("!name" for false), leads to that state (from any state, or only from one).</summary>
		public RuntimeAnimatorController On(string parameter, string state, string from = null)
		{
			transitions[from == null ? parameter : from + "|" + parameter] = state;
			return this;
		}

		/// <summary>A state's length; when it has run, it may send a message and move on.</summary>
		public RuntimeAnimatorController State(string state, float length, string message = null, string next = null)
		{
			lengths[state] = length;
			if (message != null) events[state] = message;
			if (next != null) nexts[state] = next;
			return this;
		}
	}

	public struct AnimatorStateInfo
	{
		readonly string state;

		public float length { get; private set; }

		internal AnimatorStateInfo(string state, float length)
		{
			this.state = state;
			this.length = length;
		}

		public bool IsName(string name) { return state == name; }
	}

	public class Animator : Behaviour
	{
		public RuntimeAnimatorController runtimeAnimatorController;
		public float speed = 1f;
		string state;
		float stateTime;
		bool ended;

		/// <summary>The state now playing (for the host's screen).</summary>
		public string State
		{
			get
			{
				if (state == null) state = runtimeAnimatorController != null ? runtimeAnimatorController.defaultState : "Idle";
				return state;
			}
		}

		void Go(string parameter)
		{
			string next;
			if (runtimeAnimatorController == null) return;
			if (runtimeAnimatorController.transitions.TryGetValue(State + "|" + parameter, out next) || runtimeAnimatorController.transitions.TryGetValue(parameter, out next))
				Enter(next);
		}

		void Enter(string next)
		{
			state = next;
			stateTime = 0f;
			ended = false;
		}

		public void SetTrigger(string name) { Go(name); }

		public void SetBool(string name, bool value) { Go(value ? name : "!" + name); }

		float Length
		{
			get
			{
				float length;
				return runtimeAnimatorController != null && runtimeAnimatorController.lengths.TryGetValue(State, out length) ? length : 0f;
			}
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo(State, Length); }

		internal override void EngineUpdate(float deltaTime)
		{
			if (!enabled || ended || runtimeAnimatorController == null || !runtimeAnimatorController.lengths.ContainsKey(State)) return;
			stateTime += deltaTime * speed;
			if (stateTime < Length) return;
			ended = true;
			string playing = state;
			string message, next;
			if (runtimeAnimatorController.events.TryGetValue(playing, out message))
				Player.SendMessage(gameObject, message);
			if (state == playing && runtimeAnimatorController.nexts.TryGetValue(playing, out next))
				Enter(next);
		}
	}
}
