// Stand-in for the Unity engine (not Unity's code): Time, the clock that EngineHost's frame loop advances.
namespace UnityEngine
{
	/// <summary>The game clock: EngineHost.Frame advances it by one 60th of a second.</summary>
	public static class Time
	{
		/// <summary>Seconds since the start (of the run, or since EngineHost.Reset), at the current frame.</summary>
		public static float time { get; internal set; }

		/// <summary>Seconds the last frame took.</summary>
		public static float deltaTime { get; internal set; } = EngineHost.FrameSeconds;
	}
}
