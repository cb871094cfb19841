using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts the example's scene anew: no objects, prefs or game statics left from another.
public abstract class GameTest
{
	// Opens the game, then runs frames until its connection check has answered, as the example's start does.
	protected static void Start(params object[] prefs)
	{
		Open(prefs);
		Scene.Connect();
	}

	// Sets the saved prefs (an int or a string each, as "key", value, ...), builds the scene, runs the first frame.
	protected static void Open(params object[] prefs)
	{
		Host.Reset();
		foreach (FieldInfo field in typeof(AllScreen).Assembly.GetTypes().SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic)))
			if (!field.IsLiteral && !field.IsInitOnly)
				field.SetValue(null, field.FieldType.IsValueType ? System.Activator.CreateInstance(field.FieldType) : null);
		for (int i = 0; i < prefs.Length; i += 2)
			if (prefs[i + 1] is int n) PlayerPrefs.SetInt((string)prefs[i], n);
			else PlayerPrefs.SetString((string)prefs[i], (string)prefs[i + 1]);
		UnityEngine.Random.InitState(7);
		Scene.Build();
		Host.Frame();
	}

	protected static void Do(params string[] lines) { foreach (string line in lines) Scene.Do(line); }
	protected static GameObject Get(string name) { return Scene.Get(name); }
	protected static string TextOf(string name) { return Get(name).GetComponent<Text>().text; }
	protected static bool Active(string name) { return Get(name).activeInHierarchy; }
	protected static bool Animated(string name, string value) { return Get(name).GetComponent<Animator>().GetBool(value); }
	protected static object Flag(int character) { return CharacterList.tableHash[character]; }
}
