// Stand-in for UnityEngine.Application (Unity can't run here). persistentDataPath comes from the environment
// variable PROGRAM_DATA_PATH (or Host.Reset), else ./data beside the working folder.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		static string dataPath;
		public static NetworkReachability internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		public static int targetFrameRate = -1;
		/// <summary>The addresses the game asked to open, for the host to read.</summary>
		public static readonly List<string> OpenedUrls = new List<string>();

		public static string persistentDataPath
		{
			get
			{
				if (dataPath == null)
					dataPath = Environment.GetEnvironmentVariable("PROGRAM_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "data");
				Directory.CreateDirectory(dataPath);
				return dataPath;
			}
		}

		internal static void Reset(string path)
		{
			dataPath = path;
			internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
			targetFrameRate = -1;
			OpenedUrls.Clear();
		}

		public static int loadedLevel { get { return SceneManagement.SceneManager.GetActiveScene().buildIndex; } }
		public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
		public static void LoadLevel(int index) { SceneManagement.SceneManager.LoadScene(index); }
		public static void OpenURL(string url) { OpenedUrls.Add(url); Debug.Log("OpenURL " + url); }
		public static void Quit() { Host.Quit(); }
		[Obsolete("Application.CaptureScreenshot is obsolete. Use ScreenCapture.CaptureScreenshot instead.")]
		public static void CaptureScreenshot(string filename, int superSize) { ScreenCapture.CaptureScreenshot(filename, superSize); }
	}
}
