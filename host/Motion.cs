// Motion: the track mover's Dummy that DoublePlay loads by name, and the track mover's own scene
// "TrackMover", where a character's clips are previewed (CA_Player__PS0004), recorded into its track
// file and played back along it (TrackMover__PS0007). Open it with the scene's name as the argument.
using UnityEngine;

namespace Start
{
	public static partial class Game
	{
		public const string TrackMoverScene = "TrackMover";
		public const string TrackFolder = "0007.TrackMover/";

		static partial void RegisterMotion()
		{
			Host.RegisterPrefab(TrackFolder + "Dummy", () => new GameObject("Dummy"));
			Host.RegisterScene(TrackMoverScene, TrackMoverTool);
		}

		/// <summary>
		/// A floor, and the character: a body that gravity pulls, its model with the clips listed from
		/// 0007.TrackMover/Anims, the hips the recorder follows, a head collider kept at the track's height,
		/// the preview panel and the track mover with its recorder and player on the track file "Track".
		/// </summary>
		static void TrackMoverTool()
		{
			Box(null, "Floor", new Vector3(0, -0.5f, 0), new Vector3(40, 1, 40), false).AddComponent<BlockUnder__PS0012>();

			GameObject root = new GameObject("Mover");
			root.AddComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeRotationX | RigidbodyConstraints.FreezeRotationY | RigidbodyConstraints.FreezeRotationZ;
			CapsuleCollider body = root.AddComponent<CapsuleCollider>();
			body.center = new Vector3(0, 1, 0);
			CharacterPhysics__PS0007 physics = root.AddComponent<CharacterPhysics__PS0007>();
			TrackMoverPlayer__PS0007 player = root.AddComponent<TrackMoverPlayer__PS0007>();
			player.MainAdjuster = root.AddComponent<CP_MainColliderAdjuster__PS0007>();
			player.tmDataFile = Resources.Load<TextAsset>(TrackFolder + "Track");
			GameObject head = new GameObject("Head");
			head.transform.parent = root.transform;
			head.AddComponent<SphereCollider>().center = new Vector3(0, 1.7f, 0);
			head.AddComponent<CP_ColliderAdjuster__PS0007>().TMPlayer = player;

			GameObject hips;
			GameObject model = Model(root, out hips);
			CA_ListSet__PS0004 clips = model.AddComponent<CA_ListSet__PS0004>();
			clips.AlreadyAnims = new AnimationClip[0];
			clips.Path = TrackFolder + "Anims";
			CharacterAction__PS0004 action = model.AddComponent<CharacterAction__PS0004>();
			Inspect(action, "ListSets", new[] { clips });
			action.lockObj = hips;
			action.ListUp();
			model.AddComponent<CA_Player__PS0004>().cAction = action;

			TrackMoverRecorder__PS0007 recorder = root.AddComponent<TrackMoverRecorder__PS0007>();
			recorder.targetObject = hips;
			TrackMover__PS0007 mover = root.AddComponent<TrackMover__PS0007>();
			mover.player = action;
			mover._tmRecorder = recorder;
			mover._tmPlayer = player;
			mover._cPhy = physics;
			mover.resName = TrackFolder + "Track";
		}
	}
}
