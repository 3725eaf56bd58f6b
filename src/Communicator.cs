using System.IO;
using System.Xml.Serialization;
using UnityEngine;

/// <summary>
/// The shared state of a level run, and the save data. GetInstance makes it on first call, and
/// anew after DestroyInstance, so each level starts with a fresh state.
/// </summary>
public class Communicator
{
	private static Communicator instance;

	public GameStats saveGame;
	public int gameState;
	public int level;
	public int currentCameraState;
	public bool isTooSlow;
	public bool isCrashed;
	public bool isFrontTriggered;
	public bool isRearTriggered;
	public bool tapToStartPressed;
	public bool rateWindowShown;
	public int crashCount;
	public int numberOfStars = 3;
	public int completionTime;

	private Communicator()
	{
		// The save data is read back when there is any, else it starts anew.
		if (File.Exists (SavePath ()))
		{
			using (FileStream file = File.OpenRead (SavePath ()))
			{
				saveGame = (GameStats)new XmlSerializer (typeof(GameStats)).Deserialize (file);
			}
		}
		else
		{
			saveGame = new GameStats ();
		}
	}

	public static Communicator GetInstance()
	{
		if (instance == null)
		{
			instance = new Communicator ();
		}
		return instance;
	}

	public void DestroyInstance()
	{
		instance = null;
	}

	public void SaveDataToFile()
	{
		Directory.CreateDirectory (Application.persistentDataPath);
		using (FileStream file = File.Create (SavePath ()))
		{
			new XmlSerializer (typeof(GameStats)).Serialize (file, saveGame);
		}
	}

	static string SavePath()
	{
		return Path.Combine (Application.persistentDataPath, "saveGame.xml");
	}
}
