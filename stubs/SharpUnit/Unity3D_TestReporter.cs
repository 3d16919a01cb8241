// Replacement for SharpUnit's Unity reporter: logs each failure and the totals through the
// engine's Debug.Log, and makes the process exit with 1 when a test failed.
using SharpUnit;

public class Unity3D_TestReporter : TestReporter
{
	public override void LogResults(TestResult result)
	{
		base.LogResults(result);
		if (result.Failures.Count > 0)
			System.Environment.ExitCode = 1;
	}

	protected override void Log(string line)
	{
		UnityEngine.Debug.Log(line);
	}
}
