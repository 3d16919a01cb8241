/*
 * Runs the game's unit tests inside a Unity scene. Start runs as a coroutine: it waits half a
 * second, builds one SharpUnit TestSuite from a fresh instance of each test class, logs a start
 * message, yields once more and then runs the whole suite in one blocking call. The run is timed
 * by wall clock and the elapsed seconds are logged. Then the TestResult is handed to
 * Unity3D_TestReporter, which writes the outcome.
 */
using UnityEngine;
using SharpUnit;
using System;
using System.Collections;
using System.Collections.Generic;

using Assert = SharpUnit.Assert;

/// <summary>
/// Being a MonoBehaviour, this only runs when the component sits on an active GameObject in a
/// loaded scene, because Unity calls Start itself.
/// </summary>
public class Unity3D_TestRunner : MonoBehaviour {
	
	/// <summary>
	/// Because Start returns IEnumerator, Unity runs it as a coroutine. Each yield hands control
	/// back to the engine, so the scene keeps updating between the steps below.
	/// </summary>
	IEnumerator Start () {
		// WaitForSeconds counts scaled game time. The delay lets the scene finish its first frames
		// before any test is built. If Time.timeScale were zero, the coroutine would never resume.
		yield return new WaitForSeconds(.5f);

		// instantiate test classes
		TestSuite suite = new TestSuite();
		// AddAll gathers the test methods of each instance into the one suite. Leaving a line out
		// silently drops that class's tests from the run, and nothing here checks that every card
		// set is listed.
		// Card set tests are listed by number: the expansion cards ex014 through ex037, ex067
		// through ex125, ex127 and ex150 through ex152.
		suite.AddAll(new AI_Test());
		// Each test class is constructed right here, before any test runs. A constructor that
		// throws ends the coroutine with an exception, so no test in the suite runs and nothing is
		// reported.
		suite.AddAll(new ex014_Test());
		suite.AddAll(new ex015_Test());
		suite.AddAll(new ex016_Test());
		suite.AddAll(new ex017_Test());
		suite.AddAll(new ex018_Test());
		suite.AddAll(new ex019_Test());
		suite.AddAll(new ex020_Test());
		suite.AddAll(new ex021_Test());
		suite.AddAll(new ex022_Test());
		suite.AddAll(new ex023_Test());
		suite.AddAll(new ex024_Test());
		suite.AddAll(new ex025_Test());
		suite.AddAll(new ex026_Test());
		suite.AddAll(new ex027_Test());
		suite.AddAll(new ex028_Test());
		suite.AddAll(new ex029_Test());
		suite.AddAll(new ex031_Test());
		suite.AddAll(new ex032_Test());
		suite.AddAll(new ex068_Test());
		suite.AddAll(new ex071_Test());
		suite.AddAll(new ex072_Test());
		suite.AddAll(new ex073_Test());
		suite.AddAll(new ex074_Test());
		suite.AddAll(new ex075_Test());
		suite.AddAll(new ex076_Test());
		suite.AddAll(new ex077_Test());
		suite.AddAll(new ex079_Test());
		suite.AddAll(new ex080_Test());
		suite.AddAll(new ex082_Test());
		suite.AddAll(new ex086_Test());
		suite.AddAll(new ex088_Test());
		suite.AddAll(new ex089_Test());
		suite.AddAll(new ex090_Test());
		suite.AddAll(new ex091_Test());
		suite.AddAll(new ex092_Test());
		suite.AddAll(new ex093_Test());
		suite.AddAll(new ex094_Test());
		suite.AddAll(new ex095_Test());
		suite.AddAll(new ex097_Test());
		suite.AddAll(new ex098_Test());
		suite.AddAll(new ex099_Test());
		suite.AddAll(new ex100_Test());
		suite.AddAll(new ex101_Test());
		suite.AddAll(new ex102_Test());
		suite.AddAll(new ex103_Test());
		suite.AddAll(new ex104_Test());
		suite.AddAll(new ex105_Test());
		suite.AddAll(new ex106_Test());
		suite.AddAll(new ex107_Test());
		suite.AddAll(new ex108_Test());
		suite.AddAll(new ex109_Test());
		suite.AddAll(new ex110_Test());
		suite.AddAll(new ex111_Test());
		suite.AddAll(new ex112_Test());
		suite.AddAll(new ex113_Test());
		suite.AddAll(new ex114_Test());
		suite.AddAll(new ex115_Test());
		suite.AddAll(new ex116_Test());
		suite.AddAll(new ex117_Test());
		suite.AddAll(new ex118_Test());
		suite.AddAll(new ex119_Test());
		suite.AddAll(new ex120_Test());
		suite.AddAll(new ex121_Test());
		suite.AddAll(new ex122_Test());
		suite.AddAll(new ex123_Test());
		suite.AddAll(new ex124_Test());
		suite.AddAll(new ex125_Test());
		suite.AddAll(new ex127_Test());
		suite.AddAll(new ex150_Test());
		suite.AddAll(new ex151_Test());
		// Tests named after the card class they test, in alphabetical order, including the test
		// classes that sit inside their card's own file.
		suite.AddAll(new AllyBonusWeapon_Test());
		suite.AddAll(new AllyCountWeapon_Test());
		suite.AddAll(new AllyGuardArmorCard_Test());
		suite.AddAll(new AllyHealBuffCard_Test());
		suite.AddAll(new AllyShieldArmor_Test());
		suite.AddAll(new AttachmentMovingArmorCard_Test());
		suite.AddAll(new AttachmentRecallCard_Test());
		suite.AddAll(new AttackDebuffArmorCard_Test());
		suite.AddAll(new AttackTargets_Test());
		suite.AddAll(new Bid_Test());
		suite.AddAll(new BonusVersusHighCostCard_Test());
		suite.AddAll(new BowDrawWeapon_Test());
		suite.AddAll(new CombatEnergyWeapon_Test());
		suite.AddAll(new CommonHunterAbilityCard_Test());
		suite.AddAll(new CommonMageAbilityCard_Test());
		suite.AddAll(new CommonMageFireAbilityCard_Test());
		suite.AddAll(new CommonMageRemoveAlliesAbilityCard_Test());
		suite.AddAll(new DamageReducingAlly_Test());
		suite.AddAll(new DeckMillingCard_Test());
		suite.AddAll(new DeckRules_Test());
		suite.AddAll(new DeckSwapAlly_Test());
		suite.AddAll(new DrawOnEnergyArmor_Test());
		suite.AddAll(new DurabilityDrainWeapon_Test());
		suite.AddAll(new ExitCombatStrikeWeapon_Test());
		suite.AddAll(new GameManager_Test());
		suite.AddAll(new GameModel_Test());
		suite.AddAll(new GraveyardAvoidingStrikeCard_Test());
		suite.AddAll(new GraveyardShieldAlly_Test());
		suite.AddAll(new HasteLimitAlly_Test());
		suite.AddAll(new HealthBoostArmorCard_Test());
		suite.AddAll(new HeavyAllySlayerWeapon_Test());
		suite.AddAll(new HeroAbilityBlockingArmorCard_Test());
		suite.AddAll(new HunterAbilityCard59_Test());
		suite.AddAll(new HunterAllyCard57_Test());
		suite.AddAll(new HunterAllyCard58_Test());
		suite.AddAll(new IceWardArmorCard_Test());
		suite.AddAll(new ItemToAllyWeapon_Test());
		suite.AddAll(new LoginScreen_Test());
		suite.AddAll(new LowCostItemBanishCard_Test());
		suite.AddAll(new NegativeEffectCleanser_Test());
		suite.AddAll(new OpposingHighCostBoostAlly_Test());
		suite.AddAll(new Playmat_Test());
		suite.AddAll(new PriestAbilityCard64_Test());
		suite.AddAll(new PriestAbilityCard65_Test());
		suite.AddAll(new PriestAllyCard63_Test());
		suite.AddAll(new PriestItemCard66_Test());
		suite.AddAll(new ProtectorAllyCard_Test());
		suite.AddAll(new RareHunterAllyCard60_Test());
		suite.AddAll(new RareMageAllyCard_Test());
		suite.AddAll(new ReplayController_Test());
		suite.AddAll(new ShadowArmorGrowth_Test());
		suite.AddAll(new ShadowEnergyImmuneAlly_Test());
		suite.AddAll(new SimulationCopy_Test());
		suite.AddAll(new SoloAllyBow_Test());
		suite.AddAll(new StealthGrantingArmorCard_Test());
		suite.AddAll(new SuppressingAlly_Test());
		suite.AddAll(new TargetedStrikeCard_Test());
		suite.AddAll(new TimedBombCard_Test());
		suite.AddAll(new TurnEndResourceCard_Test());
		suite.AddAll(new UncommonMageAllyCard_Test());
		suite.AddAll(new UncommonMageElectricItemCard_Test());
		suite.AddAll(new UncommonMageFreezeAbilityCard_Test());
		suite.AddAll(new TournamentDraftMode_Test());
		suite.AddAll(new UncommonMageResourceAbilityCard_Test());
		suite.AddAll(new UncommonWarriorAllyCard_Test());
		suite.AddAll(new WispAttachmentAlly_Test());
		
		// The log is written before the short wait so that it reaches the console before the
		// blocking run ties up the main thread.
		Debug.Log("Running unit tests...");
		// The frame that holds the log message can finish during this pause. Everything after this
		// point runs in one frame, without yielding.
		yield return new WaitForSeconds(.1f);
		
		// The timing brackets only the Run call, not the waits. It uses wall-clock DateTime.Now,
		// so a clock change during the run would skew the figure.
		DateTime startTime = DateTime.Now;
		
		// Run executes every gathered test synchronously on Unity's main thread, so the game stops
		// responding until it returns. The outcomes come back together in one TestResult.
		TestResult res = suite.Run(null);
		
		DateTime stopTime = DateTime.Now;
		// The difference of the two timestamps is a TimeSpan. For example, a start at 12.25 s and
		// a stop at 15.75 s past the minute give TotalSeconds 3.5, logged as "Finished in 3.5s".
		TimeSpan elapsedTime = stopTime - startTime;
		Debug.Log("Finished in " + elapsedTime.TotalSeconds + "s");

		// instantiate unity3d reporter
		Unity3D_TestReporter reporter = new Unity3D_TestReporter();

		// The reporter gets the result only after the suite has finished. Nothing is kept or
		// returned afterwards, and the coroutine ends with this call.
		reporter.LogResults(res);
	}
}
