// The first stage scene, built from the game's own classes with their inspector values set, the way
// the scene file would have them.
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
			new GameObject("Stage");
		}
	}
}
