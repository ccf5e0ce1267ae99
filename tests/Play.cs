using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is static, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts as a new player (no saved prefs, billing unpaid) and plays through the host
// calls that the console player uses.
public class Play {
	public Play () {
		PlayerPrefs.DeleteAll ();
		Prime31.GoogleIAB.pays = false;
	}

	protected static string Shown {
		get { return Host.ScreenText (); }
	}

	protected static string Prefs {
		get { return Host.PrefsText (); }
	}

	protected static string Logged {
		get { return string.Join ("\n", Host.Log); }
	}

	// The line that `objects` prints for an object.
	protected static string Line (string name) {
		return Host.ObjectsText ().Split ('\n').FirstOrDefault (l => l.StartsWith (name + " (")) ?? "";
	}

	protected static void Shoot (string name) {
		Host.Aim (name);
		Host.Hold ("texFire");
		Host.Wait (0.2f);
		Host.Release ();
	}

	protected static void Tap (params string[] names) {
		foreach (string name in names)
			Host.Tap (name);
	}
}
