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

		/// <summary>The world map's cloud and bird, which its WorldEnvirontment makes.</summary>
		public static GameObject Cloud, Bird;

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
					Resources.Register(path, Effect(path));
				Cloud = Quad("Cloud", null);
				Cloud.AddComponent<ParticleEmitter>().emit = true;
				Cloud.AddComponent<Cloud>();
				Bird = Quad("Bird", null);
				Bird.transform.localScale = new Vector3(0.5f, 0.5f, 0.5f);
				Bird.AddComponent<Bird>();
			}
			finally
			{
				EngineLoop.EndPrefab();
			}
		}

		// The activation and attack bursts go by themselves when their particles are done, as the
		// engine's particle animator does. The spell effects under sfx/ turn, grow and fade, then
		// destroy themselves; the flames and
		// poison on a card are particle effects started warm. The effects that stay until the code
		// removes them (the curse, the rain) are plain.
		static GameObject Effect(string path)
		{
			GameObject effect = Quad(path.Substring(path.LastIndexOf('/') + 1), null);
			if (path == "Activated" || path.StartsWith("attacks/"))
			{
				// A burst of particles that goes by itself.
				ParticleEmitter burst = effect.AddComponent<ParticleEmitter>();
				burst.oneShot = true;
				burst.maxEnergy = 1.5f;
				effect.AddComponent<ParticleAnimator>().autodestruct = true;
			}
			else if (path == "Flames" || path == "Poison")
			{
				effect.AddComponent<ParticleEmitter>();
				effect.AddComponent<WarmParticleEmitter>();
			}
			else if (path.StartsWith("sfx/") && path != "sfx/CursePriest" && path != "sfx/RainDelay")
			{
				RotateAndEmit spin = effect.AddComponent<RotateAndEmit>();
				spin.objectToRotate = effect;
				spin.emitter = effect.AddComponent<ParticleEmitter>();
				spin.timeToRotate = 2.5f;
				spin.secsPerRotation = 1.5f;
				spin.endScale = 2f;
				spin.emitDelay = 0.2f;
				spin.timeToEmit = 1f;
			}
			return effect;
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
