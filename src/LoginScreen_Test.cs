/*
 * Checks that a remembered login stores only the password's MD5. SetUp saves the three PlayerPrefs
 * keys and GameManager's password that the test changes, then adds a LoginScreen to a new object.
 * TearDown destroys that object and writes the saved values back, so the test leaves the stored
 * prefs as it found them.
 */
using System.Reflection;
using SharpUnit;
using UnityEngine;

public class LoginScreen_Test : TestCase {
	GameObject loginObject;
	LoginScreen login;
	string savedEmail;
	string savedPassword;
	string savedRememberedMd5;
	string savedMd5;

	public LoginScreen_Test() {
	}

	public override void SetUp() {
		savedEmail = PlayerPrefs.GetString("email");
		savedPassword = PlayerPrefs.GetString("password");
		savedRememberedMd5 = PlayerPrefs.GetString("md5");
		savedMd5 = GameManager.Instance.password;
		loginObject = new GameObject("LoginScreen");
		login = loginObject.AddComponent<LoginScreen>();
	}

	public override void TearDown() {
		Object.Destroy(loginObject);
		PlayerPrefs.SetString("email", savedEmail);
		PlayerPrefs.SetString("password", savedPassword);
		PlayerPrefs.SetString("md5", savedRememberedMd5);
		GameManager.Instance.password = savedMd5;
	}

	/// <summary>
	/// A login with "Remember me" keeps the MD5 that logged in, never the password itself.
	/// </summary>
	[Test]
	public void TestRememberKeepsNoPassword() {
		// The typed password is set through reflection because the field is not public. If the
		// field is renamed, GetField returns null and SetValue throws.
		typeof(LoginScreen).GetField("password", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(login, "secret");
		// The MD5 placed here is what the md5 assertion expects to find saved.
		GameManager.Instance.password = GameManager.Md5Sum("secret");
		login.OnLogin("OK");
		Assert.True(PlayerPrefs.GetString("password") == string.Empty);
		Assert.True(PlayerPrefs.GetString("md5") == GameManager.Md5Sum("secret"));
	}
}
