// The assets that the game loads by path with Resources.Load, built in code: the GUI skins, the
// header menu, the card prefabs, the number and the effect objects. Art is blank.
using System;
using System.Reflection;
using UnityEngine;

namespace Player
{
	static class Prefabs
	{
		static readonly string[] effects = {
			"Activated", "HealEffect", "Flames", "Ice", "Poison", "Stoned", "Webs", "Distracted",
			"attacks/AttackSword", "attacks/AttackClaw", "attacks/AttackBow", "attacks/RetaliateBow",
			"sfx/ArcaneMage", "sfx/Conversion", "sfx/CursePriest", "sfx/EnergyDischarge-EnemyHero",
			"sfx/EnergyDischarge-PlayerHero", "sfx/FireBall", "sfx/FireBalls", "sfx/Fireball", "sfx/FlameMage",
			"sfx/FreezeMage", "sfx/HolyShieldPriest", "sfx/IceShardEladwen", "sfx/IceStormPriest-PositionEnemy",
			"sfx/IceStormPriest-PositionPlayer", "sfx/Lightning", "sfx/MindControl", "sfx/PlaguePriest",
			"sfx/PlasmaBlastNishaven", "sfx/PlasmaBolt", "sfx/PoisonGasMage", "sfx/PriestBuff", "sfx/RainDelay",
			"sfx/RessurectionPriest", "sfx/ShardofPower", "sfx/SmitePriest", "sfx/SoulReaper-Enemy",
			"sfx/SoulReaper-Player", "sfx/SuperNovaMage", "sfx/TidalWavePriest"
		};

		public static void Register()
		{
			foreach (string skin in new string[] { "GUI/GUISkin", "GUI/GUISkin960", "GUI/GUISkin2048" })
				Resources.Register(skin, Skin());
			EngineLoop.BeginPrefab();
			try
			{
				GameObject header = new GameObject("HeaderMenu");
				Blank(header.AddComponent<HeaderMenu>());
				Resources.Register("GUI/HeaderMenu", header);
				Resources.Register("card", Card());
				Resources.Register("BasicCard", BasicCardPrefab());
				Resources.Register("HealNumber", Quad("HealNumber", null));
				foreach (string path in effects)
					Resources.Register(path, Quad(path.Substring(path.LastIndexOf('/') + 1), null));
			}
			finally
			{
				EngineLoop.EndPrefab();
			}
		}

		static GUISkin Skin()
		{
			GUISkin skin = new GUISkin();
			foreach (string style in new string[] { "button_box", "bottom", "glow", "blank", "red", "button_box_arial", "labelSmall", "card_sample" })
				skin.AddStyle(style);
			return skin;
		}

		/// <summary>A plane with a mesh and a renderer, as the number and card faces are.</summary>
		public static GameObject Quad(string name, Transform parent)
		{
			GameObject go = new GameObject(name);
			go.AddComponent<MeshFilter>();
			go.AddComponent<MeshRenderer>();
			if (parent != null)
				go.transform.parent = parent;
			return go;
		}

		// The Gameplay card: CardObject with the faces and markers that it and ShadowEraCard find.
		static GameObject Card()
		{
			GameObject card = new GameObject("card");
			card.AddComponent<BoxCollider>();
			card.AddComponent<CardObject>();
			foreach (string child in new string[] { "Card Front", "Card Back", "Foil", "Highlight", "health", "attack", "ShadowEnergy", "AbilityExhausted", "AbilityExhaustedFull" })
				Quad(child, card.transform);
			return card;
		}

		// The card of the deck builders and the Merchant.
		static GameObject BasicCardPrefab()
		{
			GameObject card = new GameObject("BasicCard");
			card.AddComponent<BoxCollider>();
			card.AddComponent<BasicCard>();
			foreach (string child in new string[] { "Card Front", "Card Back", "Foil", "health", "attack" })
				Quad(child, card.transform);
			return card;
		}

		/// <summary>Gives every texture field that the inspector would fill a blank texture.</summary>
		public static void Blank(Component component)
		{
			foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
				if (typeof(Texture).IsAssignableFrom(f.FieldType) && f.GetValue(component) == null)
					f.SetValue(component, Blank(f.Name));
		}

		public static Texture2D Blank(string name)
		{
			Texture2D t = new Texture2D(256, 256);
			t.name = name;
			return t;
		}

		public static Texture2D[] Blanks(string name, int count)
		{
			Texture2D[] list = new Texture2D[count];
			for (int i = 0; i < count; i++)
				list[i] = Blank(name + i);
			return list;
		}
	}
}
