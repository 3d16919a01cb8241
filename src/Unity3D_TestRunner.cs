using UnityEngine;
using SharpUnit;
using System;
using System.Collections;
using System.Collections.Generic;

using Assert = SharpUnit.Assert;

public class Unity3D_TestRunner : MonoBehaviour {
	
	/// <summary>
	/// Unity runs an IEnumerator Start as a coroutine, so each yield hands control back to the
	/// engine and the rest of the method resumes on a later frame instead of blocking startup.
	/// </summary>
	IEnumerator Start () {
		// Half a second of scaled game time passes before any test object is built, so other scene
		// objects get their own Start calls and first frames first. With Time.timeScale at zero
		// this wait never ends and no tests run.
		yield return new WaitForSeconds(.5f);

		// instantiate test classes
		TestSuite suite = new TestSuite();
		// AddAll gathers the test methods of each instance into the one suite. Leaving a line out
		// silently drops that class's tests from the run, and nothing here checks that every card
		// set is listed.
		suite.AddAll(new ShadowEraCard_Test());
		suite.AddAll(new GameModel_Test());
		suite.AddAll(new Bugs_Test());
		suite.AddAll(new AI_Test());
		// Card set tests are listed by number, se001 through se200 and then ex001 through ex040
		// and ex101 through ex152. Gaps in a numbered run show up only as missing tests, not as
		// errors.
		suite.AddAll(new se001_Test());
		suite.AddAll(new se002_Test());
		suite.AddAll(new se003_Test());
		suite.AddAll(new se004_Test());
		suite.AddAll(new se005_Test());
		suite.AddAll(new se006_Test());
		suite.AddAll(new se007_Test());
		suite.AddAll(new se008_Test());
		suite.AddAll(new se009_Test());
		suite.AddAll(new se010_Test());
		suite.AddAll(new se011_Test());
		suite.AddAll(new se012_Test());
		suite.AddAll(new se013_Test());
		suite.AddAll(new se014_Test());
		suite.AddAll(new se015_Test());
		suite.AddAll(new se016_Test());
		suite.AddAll(new se017_Test());
		suite.AddAll(new se018_Test());
		suite.AddAll(new se019_Test());
		suite.AddAll(new se020_Test());
		suite.AddAll(new se021_Test());
		suite.AddAll(new se022_Test());
		suite.AddAll(new se023_Test());
		suite.AddAll(new se024_Test());
		suite.AddAll(new se025_Test());
		suite.AddAll(new se026_Test());
		suite.AddAll(new se027_Test());
		suite.AddAll(new se028_Test());
		suite.AddAll(new se029_Test());
		suite.AddAll(new se030_Test());
		suite.AddAll(new se031_Test());
		suite.AddAll(new se032_Test());
		suite.AddAll(new se033_Test());
		suite.AddAll(new se034_Test());
		suite.AddAll(new se035_Test());
		suite.AddAll(new se036_Test());
		suite.AddAll(new se037_Test());
		suite.AddAll(new se038_Test());
		suite.AddAll(new se039_Test());
		suite.AddAll(new se040_Test());
		suite.AddAll(new se041_Test());
		suite.AddAll(new se042_Test());
		suite.AddAll(new se043_Test());
		suite.AddAll(new se044_Test());
		suite.AddAll(new se045_Test());
		suite.AddAll(new se046_Test());
		suite.AddAll(new se047_Test());
		suite.AddAll(new se048_Test());
		suite.AddAll(new se049_Test());
		suite.AddAll(new se050_Test());
		suite.AddAll(new se051_Test());
		suite.AddAll(new se052_Test());
		suite.AddAll(new se053_Test());
		suite.AddAll(new se054_Test());
		suite.AddAll(new se055_Test());
		suite.AddAll(new se056_Test());
		suite.AddAll(new se057_Test());
		suite.AddAll(new se058_Test());
		suite.AddAll(new se059_Test());
		suite.AddAll(new se060_Test());
		suite.AddAll(new se061_Test());
		suite.AddAll(new se062_Test());
		suite.AddAll(new se063_Test());
		suite.AddAll(new se064_Test());
		suite.AddAll(new se065_Test());
		suite.AddAll(new se066_Test());
		suite.AddAll(new se067_Test());
		suite.AddAll(new se068_Test());
		suite.AddAll(new se069_Test());
		suite.AddAll(new se070_Test());
		suite.AddAll(new se071_Test());
		suite.AddAll(new se072_Test());
		suite.AddAll(new se073_Test());
		suite.AddAll(new se074_Test());
		suite.AddAll(new se075_Test());
		suite.AddAll(new se076_Test());
		suite.AddAll(new se077_Test());
		suite.AddAll(new se078_Test());
		suite.AddAll(new se079_Test());
		suite.AddAll(new se080_Test());
		suite.AddAll(new se081_Test());
		suite.AddAll(new se082_Test());
		suite.AddAll(new se083_Test());
		suite.AddAll(new se084_Test());
		suite.AddAll(new se085_Test());
		suite.AddAll(new se086_Test());
		suite.AddAll(new se087_Test());
		suite.AddAll(new se088_Test());
		suite.AddAll(new se089_Test());
		suite.AddAll(new se090_Test());
		suite.AddAll(new se091_Test());
		suite.AddAll(new se092_Test());
		suite.AddAll(new se093_Test());
		suite.AddAll(new se094_Test());
		suite.AddAll(new se095_Test());
		suite.AddAll(new se096_Test());
		suite.AddAll(new se097_Test());
		suite.AddAll(new se098_Test());
		suite.AddAll(new se099_Test());
		suite.AddAll(new se100_Test());
		suite.AddAll(new se101_Test());
		suite.AddAll(new se102_Test());
		suite.AddAll(new se103_Test());
		suite.AddAll(new se104_Test());
		suite.AddAll(new se105_Test());
		suite.AddAll(new se106_Test());
		suite.AddAll(new se107_Test());
		suite.AddAll(new se108_Test());
		suite.AddAll(new se109_Test());
		suite.AddAll(new se110_Test());
		suite.AddAll(new se111_Test());
		suite.AddAll(new se112_Test());
		suite.AddAll(new se113_Test());
		suite.AddAll(new se114_Test());
		suite.AddAll(new se115_Test());
		suite.AddAll(new se116_Test());
		suite.AddAll(new se117_Test());
		suite.AddAll(new se118_Test());
		suite.AddAll(new se119_Test());
		suite.AddAll(new se120_Test());
		suite.AddAll(new se121_Test());
		suite.AddAll(new se122_Test());
		suite.AddAll(new se123_Test());
		suite.AddAll(new se124_Test());
		suite.AddAll(new se125_Test());
		suite.AddAll(new se126_Test());
		suite.AddAll(new se127_Test());
		suite.AddAll(new se128_Test());
		suite.AddAll(new se129_Test());
		suite.AddAll(new se130_Test());
		suite.AddAll(new se131_Test());
		suite.AddAll(new se132_Test());
		suite.AddAll(new se133_Test());
		suite.AddAll(new se134_Test());
		suite.AddAll(new se135_Test());
		suite.AddAll(new se136_Test());
		suite.AddAll(new se137_Test());
		suite.AddAll(new se138_Test());
		suite.AddAll(new se139_Test());
		suite.AddAll(new se140_Test());
		suite.AddAll(new se141_Test());
		suite.AddAll(new se142_Test());
		suite.AddAll(new se143_Test());
		suite.AddAll(new se144_Test());
		suite.AddAll(new se145_Test());
		suite.AddAll(new se146_Test());
		suite.AddAll(new se147_Test());
		suite.AddAll(new se148_Test());
		suite.AddAll(new se149_Test());
		suite.AddAll(new se150_Test());
		suite.AddAll(new se151_Test());
		suite.AddAll(new se152_Test());
		suite.AddAll(new se153_Test());
		suite.AddAll(new se154_Test());
		suite.AddAll(new se155_Test());
		suite.AddAll(new se156_Test());
		suite.AddAll(new se157_Test());
		suite.AddAll(new se158_Test());
		suite.AddAll(new se159_Test());
		suite.AddAll(new se160_Test());
		suite.AddAll(new se161_Test());
		suite.AddAll(new se162_Test());
		suite.AddAll(new se163_Test());
		suite.AddAll(new se164_Test());
		suite.AddAll(new se165_Test());
		suite.AddAll(new se166_Test());
		suite.AddAll(new se167_Test());
		suite.AddAll(new se168_Test());
		suite.AddAll(new se169_Test());
		suite.AddAll(new se170_Test());
		suite.AddAll(new se171_Test());
		suite.AddAll(new se172_Test());
		suite.AddAll(new se173_Test());
		suite.AddAll(new se174_Test());
		suite.AddAll(new se175_Test());
		suite.AddAll(new se176_Test());
		suite.AddAll(new se177_Test());
		suite.AddAll(new se178_Test());
		suite.AddAll(new se179_Test());
		suite.AddAll(new se180_Test());
		suite.AddAll(new se181_Test());
		suite.AddAll(new se182_Test());
		suite.AddAll(new se183_Test());
		suite.AddAll(new se184_Test());
		suite.AddAll(new se185_Test());
		suite.AddAll(new se186_Test());
		suite.AddAll(new se187_Test());
		suite.AddAll(new se188_Test());
		suite.AddAll(new se189_Test());
		suite.AddAll(new se190_Test());
		suite.AddAll(new se191_Test());
		suite.AddAll(new se192_Test());
		suite.AddAll(new se193_Test());
		suite.AddAll(new se194_Test());
		suite.AddAll(new se195_Test());
		suite.AddAll(new se196_Test());
		suite.AddAll(new se197_Test());
		suite.AddAll(new se198_Test());
		suite.AddAll(new se199_Test());
		suite.AddAll(new se200_Test());
		// The ex classes run after the whole se range because they are added after it. The order
		// tests are added in is the order the results come back in.
		suite.AddAll(new ex001_Test());
		suite.AddAll(new ex002_Test());
		suite.AddAll(new ex003_Test());
		suite.AddAll(new ex004_Test());
		suite.AddAll(new ex005_Test());
		suite.AddAll(new ex006_Test());
		suite.AddAll(new ex007_Test());
		suite.AddAll(new ex008_Test());
		suite.AddAll(new ex009_Test());
		suite.AddAll(new ex010_Test());
		suite.AddAll(new ex011_Test());
		suite.AddAll(new ex012_Test());
		suite.AddAll(new ex013_Test());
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
		suite.AddAll(new ex030_Test());
		suite.AddAll(new ex031_Test());
		suite.AddAll(new ex032_Test());
		suite.AddAll(new ex033_Test());
		suite.AddAll(new ex034_Test());
		suite.AddAll(new ex035_Test());
		suite.AddAll(new ex036_Test());
		suite.AddAll(new ex037_Test());
		suite.AddAll(new ex038_Test());
		suite.AddAll(new ex039_Test());
		suite.AddAll(new ex040_Test());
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
		suite.AddAll(new ex126_Test());
		suite.AddAll(new ex127_Test());
		suite.AddAll(new ex128_Test());
		suite.AddAll(new ex129_Test());
		suite.AddAll(new ex130_Test());
		suite.AddAll(new ex131_Test());
		suite.AddAll(new ex132_Test());
		suite.AddAll(new ex133_Test());
		suite.AddAll(new ex134_Test());
		suite.AddAll(new ex135_Test());
		suite.AddAll(new ex136_Test());
		suite.AddAll(new ex137_Test());
		suite.AddAll(new ex138_Test());
		suite.AddAll(new ex139_Test());
		suite.AddAll(new ex140_Test());
		suite.AddAll(new ex141_Test());
		suite.AddAll(new ex142_Test());
		suite.AddAll(new ex143_Test());
		suite.AddAll(new ex144_Test());
		suite.AddAll(new ex145_Test());
		suite.AddAll(new ex146_Test());
		suite.AddAll(new ex147_Test());
		suite.AddAll(new ex148_Test());
		suite.AddAll(new ex149_Test());
		suite.AddAll(new ex150_Test());
		suite.AddAll(new ex151_Test());
		suite.AddAll(new ex152_Test());
		
		// This message is logged before the short wait so it reaches the console before the suite
		// runs synchronously and holds the main thread.
		Debug.Log("Running unit tests...");
		// The extra tenth of a second lets at least one frame pass, so the log line above and any
		// pending rendering appear before the frame freezes during the run.
		yield return new WaitForSeconds(.1f);
		
		// DateTime.Now reads the wall clock, so the measured time includes any clock adjustment
		// made during the run. It also counts the time of every test, since Run finishes before
		// the next line.
		DateTime startTime = DateTime.Now;
		
		// The whole suite runs inside one frame. Nothing is drawn and no input is handled until it
		// returns, and that span grows with the number of classes added above. The null argument
		// is passed through to Run as it is.
		TestResult res = suite.Run(null);
		
		DateTime stopTime = DateTime.Now;
		// Subtracting the two DateTime values gives a TimeSpan. For example, a start at 12.250 s
		// and a stop at 14.000 s give a TotalSeconds of 1.75.
		TimeSpan elapsedTime = stopTime - startTime;
		// TotalSeconds is a double, so the log shows fractional seconds, for example "Finished in
		// 1.75s", and not a rounded whole number.
		Debug.Log("Finished in " + elapsedTime.TotalSeconds + "s");

		// instantiate unity3d reporter
		Unity3D_TestReporter reporter = new Unity3D_TestReporter();

		// The reporter gets results only after the timing line is logged, so its output follows
		// the elapsed time in the log. Reporting reads the finished result and does not rerun any
		// test.
		reporter.LogResults(res);
	}
}
