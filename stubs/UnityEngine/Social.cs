// Stand-in for the Unity engine (not Unity's code): Social (sign-in and leaderboards). Nobody is signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>The player of this device.</summary>
	public interface ILocalUser
	{
		bool authenticated { get; }
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	/// <summary>The game service: leaderboards. Calls print and are recorded in the device stand-in's calls.</summary>
	public static class Social
	{
		class LocalUser : ILocalUser
		{
			public bool authenticated
			{
				get { return false; }
			}
		}

		static readonly ILocalUser sLocalUser = new LocalUser();

		/// <summary>The player; not signed in.</summary>
		public static ILocalUser localUser
		{
			get { return sLocalUser; }
		}

		/// <summary>Would post a score; nobody is signed in, so callback (if any) hears false.</summary>
		public static void ReportScore(long score, string board, Action<bool> callback)
		{
			wj.utils.UBridge.Record("reportScore " + score + " " + board);
			if (callback != null)
				callback(false);
		}

		/// <summary>Would show the leaderboards.</summary>
		public static void ShowLeaderboardUI()
		{
			wj.utils.UBridge.Record("showLeaderboardUI");
		}
	}
}
