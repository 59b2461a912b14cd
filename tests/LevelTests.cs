using UnityEngine;
using Xunit;

// The engine's state is global, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class LevelTests {
	[Fact]
	public void NextLevelAfterBuildIndexFiveWrapsToBreakfastAndCountsOn() {
		Engine.scenes.Clear();
		foreach (string name in new[] { "Menu", "01Breakfast", "02", "03", "04", "05" }) Engine.scenes.Add((name, () => { }));
		Engine.Start(5);
		LevelManager manager = new GameObject("LevelManager").AddComponent<LevelManager>();
		manager.NextLevel();
		Engine.Frame(0.02f, null, new Vector3());
		Assert.Equal("01Breakfast", Application.loadedLevelName);
		Assert.Equal(2, manager.level);
	}
}
