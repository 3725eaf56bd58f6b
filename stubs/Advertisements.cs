// Stand-in for the Unity Ads SDK: no network. Every placement is ready from the frame after
// Initialize unless a test has emptied the network (Advertisement.empty); a show prints the
// placement and ends at once.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		/// <summary>
		/// Set only by a test, to leave every placement unready.
		/// </summary>
		public static bool empty;
		internal static bool initialised;

		public static bool isShowing { get { return false; } }

		public static void Initialize(string appId, bool testMode)
		{
			Engine.Later(() => initialised = true);
		}

		/// <summary>
		/// A null placement is the default one.
		/// </summary>
		public static bool isReady(string zoneId = null)
		{
			return initialised && !empty;
		}

		public static void Show(string zoneId = null)
		{
			if (isReady(zoneId))
			{
				Debug.Log("Unity Ads shows " + (zoneId ?? "the default placement"));
			}
		}
	}
}
