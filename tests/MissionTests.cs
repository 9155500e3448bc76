using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in's state is static, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class MissionTests
{
	public MissionTests()
	{
		MissionScene.Register();
		PlayerPrefs.DeleteAll();
	}

	static void Load(int level)
	{
		PlayerPrefs.SetInt("CurrentLevel", level);
		SceneManager.LoadScene("Level1");
	}

	static bool Active(string name) { return GameObject.Find(name); }

	[Fact]
	public void MissionStartShowsTheObjectiveTwoSecondsLater()
	{
		Load(3);
		Assert.Equal(4, Constant.TotalEnemy);
		Assert.False(Active("HUD"));
		Assert.False(GameObject.Find("Holster").GetComponent<UnityEngine.UI.Image>().enabled);
		Engine.Run(1.9f);
		Assert.False(Active("ObjectivePanel"));
		Engine.Run(0.2f);
		Assert.True(Active("ObjectivePanel"));
		Assert.True(Active("Next"));
	}
}
