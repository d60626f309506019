// The first stage scene, built from the game's own classes with their inspector values set, the way
// the scene file would have them. Each area adds its part in its own file (host/<Area>.cs).
using UnityEngine;

namespace Start
{
	public static partial class Game
	{
		static partial void RegisterStage()
		{
			Host.RegisterScene(FirstStage, BuildStage);
		}

		static void BuildStage()
		{
			StageWorld();
			StageCharacters();
			StageFight();
			StageScreen();
			StageData();
			JoinWorld();
		}

		static partial void StageWorld();
		static partial void StageCharacters();
		static partial void StageFight();
		static partial void StageScreen();
		static partial void StageData();
		// The world's parts that follow the hero and the enemies, once they are in the stage.
		static partial void JoinWorld();
	}
}
