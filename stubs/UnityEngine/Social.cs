// Stand-in for UnityEngine.Social (the Google Play Games sign-in is not rebuilt): a local user who is never signed in.
using System;

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
		string userName { get; }
		string id { get; }
		void Authenticate(Action<bool> callback);
	}
}

namespace UnityEngine
{
	using UnityEngine.SocialPlatforms;

	public static class Social
	{
		sealed class LocalUser : ILocalUser
		{
			public bool authenticated => false;
			public string userName => "";
			public string id => "";
			public void Authenticate(Action<bool> callback) { callback?.Invoke(false); }
		}
		public static ILocalUser localUser { get; } = new LocalUser();
		public static void ReportScore(long score, string board, Action<bool> callback) { callback?.Invoke(false); }
		public static void ShowLeaderboardUI() { }
	}
}
