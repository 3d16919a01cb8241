// The scene table: for each scene that the game loads, the objects it finds by name, with their
// components and the inspector values that the code reads, and a Main Camera. Art is blank.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Player
{
	static class Scenes
	{
		/// <summary>
		/// Keys ignore case, so "gameplay" builds the Gameplay scene; Victory, Defeat and Draw
		/// share one builder that makes a single EndGame object.
		/// </summary>
		static readonly Dictionary<string, Action> table = new Dictionary<string, Action>(StringComparer.OrdinalIgnoreCase)
		{
			{ "Login", Login },
			{ "Choose", Choose },
			{ "Loading", Loading },
			{ "WorldMap", WorldMap },
			{ "Gameplay", Gameplay },
			{ "Victory", EndGameScene },
			{ "Defeat", EndGameScene },
			{ "Draw", EndGameScene },
			{ "Lobby", Lobby },
			{ "DeckBuilder", DeckBuilder },
			{ "AIDeckBuilder", AIDeckBuilder },
			{ "Merchant", Merchant },
			{ "DraftMode", DraftMode },
			{ "Tournaments", Tournaments },
			{ "Test", Test },
		};

		public static IEnumerable<string> Names { get { return table.Keys; } }

		public static bool Exists(string name)
		{
			// The null test comes first because Dictionary lookups throw on a null key.
			return name != null && table.ContainsKey(name);
		}

		public static bool Build(string name)
		{
			Action build;
			// An unknown or null name builds nothing and returns false; otherwise the builder adds
			// its objects to whatever scene is current.
			if (name == null || !table.TryGetValue(name, out build))
				return false;
			build();
			return true;
		}

		/// <summary>
		/// Each screen scene gets, in this order, a camera, the music object, then its named object
		/// with component T, whose public textures that are still null are given blank ones.
		/// </summary>
		static T Screen<T>(string name) where T : MonoBehaviour
		{
			Camera();
			Music();
			T screen = new GameObject(name).AddComponent<T>();
			Prefabs.Blank(screen);
			return screen;
		}

		// The songs that AudioManager plays, as blank clips on a "Music" object, so no scene streams.
		static readonly string[] songs = { "MainTheme", "Menu2", "MenuTheme", "Battle1", "Battle2", "Battle3", "Victory", "Failure" };

		static void Music()
		{
			// The clips follow the songs array in count and order, so music[3] is the clip named
			// "Battle1".
			Music music = new GameObject("Music").AddComponent<Music>();
			music.music = new AudioClip[songs.Length];
			for (int i = 0; i < songs.Length; i++)
			{
				music.music[i] = new AudioClip();
				music.music[i].name = songs[i];
			}
		}

		static Camera Camera()
		{
			GameObject go = new GameObject("Main Camera");
			// The camera sits 420 above the origin, pitched 90 degrees so that it looks straight
			// down, and turned 180 degrees about the vertical axis.
			go.transform.position = new Vector3(0, 420, -150);
			go.transform.rotation = Quaternion.Euler(90, 180, 0);
			go.AddComponent<AudioListener>();
			return go.AddComponent<Camera>();
		}

		static void Login()
		{
			Screen<LoginScreen>("LoginScreen");
		}

		static void Choose()
		{
			ChooseHero choose = Screen<ChooseHero>("ChooseHero");
			// Ten portraits with cardNumber 0 to 9, spaced 20 apart along x: portrait 0 at -90 and
			// portrait 9 at 90, each with a "health" quad child.
			choose.portraits = new GameObject[10];
			for (int i = 0; i < 10; i++)
			{
				GameObject portrait = new GameObject("Portrait " + i);
				portrait.AddComponent<BoxCollider>();
				portrait.AddComponent<ChoosePortrait>().cardNumber = i;
				Prefabs.Quad("health", portrait.transform);
				portrait.transform.position = new Vector3(-90 + 20 * i, 0, 0);
				choose.portraits[i] = portrait;
			}
		}

		static void Loading()
		{
			Screen<UpdateGame>("UpdateGame");
		}

		static void WorldMap()
		{
			WorldMap map = Screen<WorldMap>("WorldMap");
			map.heroIcons = Prefabs.Blanks("hero", 21);
			WorldEnvirontment environment = new GameObject("WorldEnvirontment").AddComponent<WorldEnvirontment>();
			// These are the objects that Prefabs.Register makes, so Register has to run before
			// this scene is built, or both fields stay null.
			environment.cloudPrefab = Prefabs.Cloud;
			environment.birdPrefab = Prefabs.Bird;
		}

		static void Gameplay()
		{
			// Gameplay skips Screen: it builds its own camera with CameraControl and its music,
			// and creates the Gameplay component last, after the environment, mats and stage,
			// giving it the Environment object.
			Camera camera = Camera();
			camera.gameObject.AddComponent<CameraControl>();
			Music();

			GameObject env = new GameObject("Environment");
			env.AddComponent<BoxCollider>();
			Environment environment = env.AddComponent<Environment>();
			environment.envObject = Prefabs.Quad("Table", env.transform);
			environment.envObject.AddComponent<ScrollingUVsRandom>();
			environment.environmentTextures = Prefabs.Blanks("environment", 4);

			// Side 0 gets the mat named "Player Mat 2" with GraveyardActivate; side 1 gets "Player
			// Mat 1" with EnemyGraveyardActivate.
			Playmat("Player Mat 2", 0, "GraveyardActivate");
			Playmat("Player Mat 1", 1, "EnemyGraveyardActivate");
			// The two graveyard display objects are bare, with no components.
			new GameObject("GraveyardDisplay");
			new GameObject("EnemyGraveyardDisplay");

			GameObject stage = new GameObject("Stage");
			stage.AddComponent<GUITexture>();
			Prefabs.Blank(stage.AddComponent<Stage>());

			Gameplay gameplay = new GameObject("Gameplay").AddComponent<Gameplay>();
			Prefabs.Blank(gameplay);
			gameplay.environment = env;
		}

		static void Playmat(string name, int side, string graveyardName)
		{
			GameObject mat = new GameObject(name);
			mat.AddComponent<BoxCollider>();
			Playmat playmat = mat.AddComponent<Playmat>();
			playmat.playerSide = side;
			// Each mat gets three deck, two graveyard and five resource quads as children, plus a
			// graveyard object with a collider whose GraveyardListDisplay has the mat's side.
			playmat.deck0 = Prefabs.Quad("deck0", mat.transform);
			playmat.deck1 = Prefabs.Quad("deck1", mat.transform);
			playmat.deck2 = Prefabs.Quad("deck2", mat.transform);
			playmat.graveyard0 = Prefabs.Quad("graveyard0", mat.transform);
			playmat.graveyard1 = Prefabs.Quad("graveyard1", mat.transform);
			playmat.resources0 = Prefabs.Quad("resources0", mat.transform);
			playmat.resources1 = Prefabs.Quad("resources1", mat.transform);
			playmat.resources2 = Prefabs.Quad("resources2", mat.transform);
			playmat.resources3 = Prefabs.Quad("resources3", mat.transform);
			playmat.resources4 = Prefabs.Quad("resources4", mat.transform);
			GameObject graveyard = new GameObject(graveyardName);
			graveyard.AddComponent<BoxCollider>();
			graveyard.AddComponent<GraveyardListDisplay>().side = side;
			graveyard.transform.parent = mat.transform;
		}

		static void EndGameScene()
		{
			Screen<EndGame>("EndGame");
		}

		static void Lobby()
		{
			Screen<Lobby>("Lobby");
		}

		static void DeckBuilder()
		{
			DeckBuilder builder = Screen<DeckBuilder>("DeckBuilder");
			// Both icon arrays hold 21 blank textures, named hero0 to hero20 and deck0 to deck20.
			builder.heroIcons = Prefabs.Blanks("hero", 21);
			builder.extraDeckIcons = Prefabs.Blanks("deck", 21);
		}

		static void AIDeckBuilder()
		{
			AIDeckBuilder builder = Screen<AIDeckBuilder>("AIDeckBuilder");
			builder.heroIcons = Prefabs.Blanks("hero", 21);
		}

		static void Merchant()
		{
			Screen<Merchant>("Merchant");
			// The Bid object is a separate root object beside the Merchant screen.
			new GameObject("Bid").AddComponent<Bid>();
		}

		static void DraftMode()
		{
			DraftMode draft = Screen<DraftMode>("DraftMode");
			draft.heroIcons = Prefabs.Blanks("hero", 21);
			draft.extraDeckIcons = Prefabs.Blanks("deck", 21);
		}

		static void Tournaments()
		{
			Screen<Tournament>("Tournament");
		}

		static void Test()
		{
			// The test scene gets only a camera, with no music object and no texture blanking.
			Camera();
			new GameObject("TestRunner").AddComponent<Unity3D_TestRunner>();
		}
	}
}
